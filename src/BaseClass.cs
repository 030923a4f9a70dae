/*
 * Provides shared extension helpers: a key=value settings reader whose entries can be overridden
 * by a language file, typed reads and writes on the resulting dictionary, a table-driven CRC32
 * over a byte range, float-list joining, and logging to files and a ListBox. GetSettings parses a
 * file into a dictionary and then calls RefreshSettings, which parses the file named by the
 * LanguageSign entry by the same rules and merges it over the result. The CRC table is built
 * lazily on first use and kept in a static field. SaveExcept, SaveNormal and SaveDebug pass
 * through SaveLog, which filters by level before SaveMsg appends to a dated file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BRALETIA
{
    public static class BaseClass
    {
        //语言标识
        public static string LanguageSign = "LanguageSign";

        /// <summary>
        /// 获取参数文件的配置信息
        /// </summary>
        /// <param name="fileway"></param>
        /// <returns></returns>
        public static Dictionary<string,string> GetSettings(this string fileway)
        {
            // An empty dictionary, not null, comes back when the path is null, empty or names no
            // existing file.
            Dictionary<string, string> vals = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(fileway) || !File.Exists(fileway))
                return vals;
            // Lines are decoded with the system default encoding, so the settings file must be
            // saved in that encoding.
            var ss = File.ReadAllLines(fileway, System.Text.Encoding.Default);
            foreach (var item in ss)
            {
                //无数据，跳出
                if ((string.IsNullOrEmpty(item) || string.IsNullOrEmpty(item.Trim())))
                {
                    continue;
                }
                // TrimStart with an empty array strips leading whitespace, so an indented line
                // starting with '*' still counts as a comment.
                string valItem = item.TrimStart(new char[] { });
                //注释行，跳出
                if (valItem.Length < 1 || valItem[0] == '*' || !valItem.Contains("="))
                {
                    continue;
                }
                // The key is the text before the first '=' and is not trimmed, so "Name = x"
                // yields key "Name " and value " x".
                var vs = valItem.Split('=');//有值
                // Everything after the first '=' is kept, e.g. "Path=a=b" gives key "Path" and
                // value "a=b".
                string val = valItem.Substring(valItem.IndexOf("=") + 1);//配置允许=为值的一部分
                // When a key repeats, the first occurrence wins and later lines are ignored.
                if (vals.ContainsKey(vs[0]))
                {
                    //重复的配置项，跳过
                    continue;
                }
                vals.Add(vs[0], val);
            }
            //刷新语言
            RefreshSettings(vals);
            return vals;
        }
        /// <summary>
        /// 刷新语言,会在最后使用覆盖的方式修改一版用户使用的语言
        /// </summary>
        /// <param name="vals"></param>
        public static void RefreshSettings(this Dictionary<string, string> vals)
        {
            // Nothing is merged unless the dictionary has a LanguageSign entry whose value is an
            // existing file path.
            if (vals == null || vals.Count == 0 || !vals.ContainsKey(LanguageSign) || !File.Exists(vals[LanguageSign]))
            {
                return;
            }
            // The language file goes through GetSettings, so it follows the same parsing rules and
            // its own LanguageSign entry is merged in turn.
            Dictionary<string, string> LanguageVals = GetSettings(vals[LanguageSign]);
            // Language entries win: matching keys are overwritten and new keys are added.
            foreach (var item in LanguageVals)
            {
                if (vals.ContainsKey(item.Key))
                {
                    vals[item.Key] = item.Value;
                }
                else
                {
                    vals.Add(item.Key, item.Value);
                }
            }
        }
        /// <summary>
        /// 获取时间间隔
        /// </summary>
        /// <param name="dataParams">配置参数</param>
        /// <param name="key">键值 采集时间:SampInterval    存储时间:SaveInterval</param>
        /// <param name="defval">默认值</param>
        /// <returns></returns>
        public static int GetSetting(this Dictionary<string, string> dataParams, string key, int defval = 0)
        {
            int val = defval;
            // The default is passed down as text, so a missing key yields defval; text that does
            // not parse also falls back to defval, e.g. "abc" gives defval, while " 5" parses to 5
            // because int.TryParse accepts surrounding whitespace.
            if (!int.TryParse(dataParams.GetSetting(key, defval.ToString()), out val))
                val = defval;
            return val;
        }
        /// <summary>
        /// 获取键值的配置，则返回默认值
        /// </summary>
        /// <param name="dataParams"></param>
        /// <param name="key"></param>
        /// <param name="defval"></param>
        /// <returns></returns>
        public static string GetSetting(this Dictionary<string, string> dataParams, string key, string defval = "")
        {
            // A null dictionary is tolerated and treated like a missing key.
            if (dataParams == null || !dataParams.ContainsKey(key))
            {
                return defval;
            }
            return dataParams[key];
        }

        /// <summary>
        /// Adds the key if absent, otherwise overwrites it; a null dictionary is silently ignored.
        /// </summary>
        public static void SetSetting(this Dictionary<string, string> dataParams, string key, string val)
        {
            if (dataParams == null)
            {
                return;
            }
            if (!dataParams.ContainsKey(key))
            {
                dataParams.Add(key, val);
                return;
            }
            dataParams[key] = val;
        }
        //crc32
        private static ulong[] _crcTable;

        /// <summary> 
        /// CRC32计算 结果是小字节序 
        /// </summary> 
        /// <param name="bytes">字节数组</param> 
        /// <param name="length">要计算的长度</param> 
        /// <returns>字节数组</returns> 
        public static byte[] GetCRC32(this byte[] bytes, int startindex, int length)
        {
            // Returns null for a null or empty array or when startindex + length runs past the
            // end; length 0 on a non-empty array is allowed and yields four zero bytes.
            if (bytes == null || bytes.Length < 1 || bytes.Length < startindex + length)
            {
                return null;
            }
            // The register starts with its low 32 bits all set; since every table entry fits in 32
            // bits, the register never grows beyond them.
            ulong crc = uint.MaxValue;
            for (int i = 0; i < length; i++)
            {
                // Byte-at-a-time update for a reflected CRC: the low byte of the register, XORed
                // with the input byte, selects the table entry, which is XORed into the register
                // shifted right by eight.
                crc = ((crc >> 8) ^ CrcTable[(crc & 0xFF) ^ bytes[i + startindex]]);
            }

            // The final XOR inverts the 32 bits; with length 0 the register is still all ones, so
            // the result is 0.
            byte[] outarray = BitConverter.GetBytes(crc ^ 0xFFFFFFFF);
            byte[] retarray = new byte[4];
            // BitConverter returns eight bytes for a ulong; on a little-endian machine the first
            // four are the low 32 bits, least significant byte first.
            Array.Copy(outarray, retarray, retarray.Length);
            return retarray;
        }

        private static ulong[] CrcTable
        {
            get
            {
                // The table is computed once on first access and reused by every later call.
                if (_crcTable == null || _crcTable.Length == 0)
                {
                    _crcTable = new ulong[256];
                    ulong polynomial = 79764919uL;
                    for (int i = 0; i <= 255; i++)
                    {
                        // The bit-reversed index is placed in the top byte of a 32-bit word before
                        // the eight shift steps.
                        _crcTable[i] = (Reflect((ulong)i, 8) << 24);
                        for (int j = 0; j < 8; j++)
                        {
                            // Each step shifts left and XORs in the polynomial when bit 31 was
                            // set; bits pushed above bit 31 are not masked here, but the Reflect
                            // call below reads only the low 32 bits and drops them.
                            _crcTable[i] = (_crcTable[i] << 1) ^ (((_crcTable[i] & 0x80000000) != 0L) ? polynomial : 0);
                        }

                        _crcTable[i] = Reflect(_crcTable[i], 32);
                    }
                }

                return _crcTable;
            }
        }

        // 值反射() 
        private static ulong Reflect(ulong re, byte ch)
        {
            // Reverses the order of the low ch bits of re and ignores any higher bits, e.g.
            // Reflect(1, 8) = 0x80 and Reflect(6, 8) = 0x60.
            ulong reflected = 0uL;
            for (int i = 1; i < ch + 1; i++)
            {
                if ((re & 1) != 0)
                {
                    reflected |= (ulong)(1L << ch - i);
                }
                re >>= 1;
            }

            return reflected;
        }
        /// <summary> 
        /// CRC32计算 结果是小字节序 
        /// </summary> 
        /// <param name="bytes">字节数组</param> 
        /// <param name="length">要计算的长度</param> 
        /// <returns>字节数组</returns> 
        public static byte[] GetCRC32(this byte[] bytes, int length)
        {
            // Computes the CRC over the first length bytes, starting at index 0.
            return GetCRC32(bytes, 0, length);
        }

        /// <summary>
        /// 将数据转换为字符，用指定符号分割，默认是要显示0值
        /// </summary>
        /// <param name="objlist"></param>
        /// <param name="splitstr"></param>
        /// <param name="isshowzero"></param>
        /// <returns></returns>
        public static string GetListString(this List<float> objlist, string splitstr = ",", bool isshowzero = true)
        {
            // A null or empty list yields an empty string.
            string vals = "";
            string zerostr = "0";
            if (!isshowzero)
            {
                zerostr = "";
            }
            if (objlist != null && objlist.Count > 0)
            {
                // Zeros are written as zerostr, e.g. [1.5, 0, 2] with isshowzero false gives
                // "1.5,,2"; other values use float.ToString with the current culture.
                vals = objlist[0] == 0 ? zerostr : objlist[0].ToString();
                for (int i = 1; i < objlist.Count; i++)
                {
                    vals += splitstr + (objlist[i] == 0 ? zerostr : objlist[i].ToString());
                }
            }
            return vals;
        }

        /// <summary>
        /// 写异常
        /// </summary>
        /// <param name="log"></param>
        public static void SaveExcept(this string log)
        {
            // Logged at the Except level, filtered against the current SystemSetting.systemStatu.
            SaveLog(log, LogLevel.Except, SystemSetting.systemStatu);
        }

        /// <summary>
        /// 保存调试信息，不显示到界面上
        /// </summary>
        /// <param name="log"></param>
        public static void SaveLog(string log, LogLevel ll = LogLevel.Except, SystemStatus ss = SystemStatus.Test)
        {
            // Filtering compares the enum values as integers: a message is written only when its
            // level is not greater than the status.
            if ((int)ll > (int)ss)
            {
                return;
            }
            // Messages go under the "Log" folder, in a file named after the level.
            SaveMsg(log, "Log", ll.ToString());
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="msg"></param>
        private static void SaveMsg(string msg, string logdirec, string logtype)
        {
            // Any I/O failure is swallowed, so logging never throws to the caller and the message
            // is simply lost.
            try
            {
                DateTime now = DateTime.Now;
                // The relative folder name resolves against the current working directory.
                if (!Directory.Exists(logdirec))
                {
                    Directory.CreateDirectory(logdirec);
                }
                string monthdirec = logdirec + "\\" + now.ToString("yyyyMM");
                if (!Directory.Exists(monthdirec))
                {
                    Directory.CreateDirectory(monthdirec);
                }
                // The path is Log, then a yyyyMM folder, then a day-of-month file, e.g.
                // "05Except.log" on the fifth day of the month.
                string logfile = monthdirec + "\\" + now.ToString("dd") + logtype + ".log";
                if (!File.Exists(logfile))
                {
                    File.Create(logfile).Close();
                }
                // A new writer is opened in append mode for each message and closed right after,
                // so no file handle is held between calls.
                StreamWriter streamWriter = new StreamWriter(logfile, append: true);
                streamWriter.WriteLine(now.ToString() + "：" + msg);
                streamWriter.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="log"></param>
        public static void SaveNormal(this string log)
        {
            SaveLog(log, LogLevel.Normal, SystemSetting.systemStatu);
        }
        //保存调试信息
       public static void SaveDebug(this string log)
        {
            SaveLog(log, LogLevel.Debug, SystemSetting.systemStatu);
        }

        /// <summary>
        /// 展示日志
        /// </summary>
        /// <param name="log"></param>
        /// <param name="lb"></param>
        public static void ShowLog(this string log, ListBox lb)
        {
            try
            {
                // Nothing is shown until the ListBox window handle exists.
                if (lb == null || !lb.IsHandleCreated)
                {
                    return;
                }
                if (lb.InvokeRequired)
                {
                    // Invoke runs the insert on the UI thread and blocks the calling thread until
                    // it finishes.
                    lb.Invoke(new EventHandler((o, e) =>
                    {
                        // Inserting at index 0 keeps the newest entry at the top.
                        lb.Items.Insert(0, DateTime.Now.ToString("") + "：" + log);
                    }));
                }
                else
                {
                    lb.Items.Insert(0, DateTime.Now.ToString("") + "：" + log);
                }
            }
            catch (Exception ex)
            {
                ("展示报警信息时出错：" + ex.ToString()).SaveExcept();         
            }
        }
    }
}
