/*
 * Wraps a single StreamWriter that appends text to one file and writes a header only when the file
 * is new. OpenFile must run first: it records the path that the read-only helpers use and opens
 * the writer. WirteFile then writes and flushes each buffer, and Close or CloseFile release the
 * file.
 */
using System;
using System.IO;
using System.Text;

namespace BRALETIA
{
    public class BaseWirteFile
    {
        public BaseWirteFile() { }
        ~BaseWirteFile()
        {
        }
        /// <summary>
        /// Writer opened by OpenFile; Close and CloseFile close it but leave the reference set.
        /// </summary>
        private StreamWriter m_sw;
        private string m_strFilePath;

        //关闭写文件指针
        public void Close()
        {
            if (m_sw != null)
            {
                if(m_sw.Encoding != null)
                {
                    m_sw.Flush();
                }
                m_sw.Close();
            }
        }

        public void OpenFile(string strFilePath,string strHead)
        {
            //保存文件路径名
            m_strFilePath = strFilePath;
             
            // Existence is checked before the writer is created, because creating the writer makes
            // the file.
            bool bFlag = false;

            //判断文件是否存在
            if (File.Exists(strFilePath))
            {
                bFlag = true;
            }

            // Reopening closes any previous writer first, so only one file is held at a time.
            if (m_sw != null)
            {
                m_sw.Close();
            }
            //创建写文件指针
            m_sw = new StreamWriter(strFilePath, true, Encoding.Default);

            // An existing file is appended to as is; only a newly created file gets strHead.
            if (bFlag)
            {
                return;
            }

            //写文件头
            m_sw.Write(strHead);  

            //保存数据
            m_sw.Flush();
        }

        //非Param.csv文件时设置只读属性
        public void SetFileReadAccess(bool SetReadOnly)
        {
            // Any path containing "Param.csv" is left unchanged; m_strFilePath is set only by
            // OpenFile.
            int index = m_strFilePath.IndexOf("Param.csv");
            if(-1 == index)
            {
                FileInfo fileInfo = new FileInfo(m_strFilePath);
                fileInfo.IsReadOnly = SetReadOnly;
            }

        }

        public bool IsFileReadOnly()
        {
            FileInfo fileinfo = new FileInfo(m_strFilePath);

            return (fileinfo.IsReadOnly);
        }

        //关闭文件
        public void CloseFile()
        {
            if (m_sw != null)
            {
                //关闭文件指针
                m_sw.Close();
            }
        }

        //写文件
        public bool WirteFile(string strWriteBuf)
        {
            // Before OpenFile this returns false; after Close, Write throws on the closed writer
            // and the catch also returns false.
            if (m_sw == null)
            {
                return false;
            }

            try
            {       
                m_sw.Write(strWriteBuf);

                //将相关数据写文件
                m_sw.Flush();

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
