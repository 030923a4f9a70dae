using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace BRALETIA
{
    /// <summary>
    /// 东测接口协议
    /// </summary>
    public class DCJMProtocol
    {
        /// <summary>
        /// Every frame starts with these 8 bytes; ReceiveRest and SendGetMsg reject or stop
        /// reassembling a reply whose first 8 bytes differ.
        /// </summary>
        protected byte[] startBytes = new byte[] { 0xb6, 0x1d, 0x27, 0xf6, 0xdb, 0x7d, 0xf2, 0x3f };//启动符
        /// <summary>
        /// Written at frame offset 8 of every outgoing frame; replies must carry answerByte at the
        /// same offset instead.
        /// </summary>
        protected byte requestByte = 0x01;//请求帧标识
        protected byte answerByte = 0x02;//应答帧标识

        /// <summary>
        /// Passed as the requesttype argument by all readers in this class, so it lands at frame
        /// offset 9.
        /// </summary>
        protected byte requestRead = 0x02;//请求读
        /// <summary>
        /// Compared with reply byte 9: answerFail makes the call return Fail, answerSucc continues
        /// parsing, anything else is WorryDataBack.
        /// </summary>
        protected byte answerSucc = 0x00;//应答成功
        protected byte answerFail = 0x01;//应答失败

        /// <summary>
        /// Read/write code placed at frame offset 10; the readers here always send readCode with
        /// needFeedBack at offset 11.
        /// </summary>
        protected byte readCode = 0x52;//读值
        protected byte writeCode = 0x57;//写值
        protected byte needFeedBack = 0x00;//需要回复
        protected byte noNeedFeedBack = 0x01;//不需要回复

        /// <summary>
        /// Backed by ParamList under "_maxsize" as a string, default 2048; it sets the receive
        /// buffer size, so a reply longer than this cannot be taken in by one call.
        /// </summary>
        protected int maxSize { set { BaseClass.SetSetting(ParamList, "_maxsize", value.ToString()); } get { return BaseClass.GetSetting(ParamList, "_maxsize", 2048); } }//最大值

        /// <summary>
        /// Width of the type-name field; the name is copied left-aligned and the unused tail stays
        /// zero.
        /// </summary>
        protected int headExplainLength = 24;//数据包头部说明长度
        /// <summary>
        /// The length field holds the payload size only, written low byte first by GetDataLength.
        /// </summary>
        protected int dataLengthLength = 4;//数据长度长度

        /// <summary>
        /// Every frame carries a fixed 56 bytes of framing around the payload: 8 start + 8 header +
        /// 24 type + 4 length + 4 CRC + 8 end.
        /// </summary>
        protected int crcLength = 4;//crc32校验长度
        protected byte[] endBytes = new byte[] { 0x71, 0xd4, 0x45, 0x0b, 0x58, 0x14, 0x21, 0x40 };//包尾

        byte[] testbyte = new byte[20480];

        /// <summary>
        /// 将数据转换为包含报头和数据的字节数组
        /// </summary>
        /// <returns></returns>
        protected byte[] GetBytes(string data)
        {
            // An empty array is the result for null or empty text and for any encoding failure, so
            // callers always get a non-null array.
            byte[] barr = new byte[0];
            try
            {
                // Encoding.Default is the platform default code page, so non-ASCII text gives
                // different bytes on machines with different settings.
                if (!String.IsNullOrEmpty(data) && data.Length > 0)//判断数据是否有效
                    barr = Encoding.Default.GetBytes(data);//将数据转换为字节数组
            }
            catch
            { }
            return barr;
        }

        /// <summary>
        /// 获取发送数据
        /// </summary>
        /// <param name="requesttype">请求帧标识</param>
        /// <param name="code_RorW">读写</param>
        /// <param name="feedbacktype">是否回复</param>
        /// <param name="datagettype">标志符,类型</param>
        /// <param name="data">发送数据集合</param>
        /// <returns></returns>
        protected byte[] GetSendBytes(byte requesttype, byte code_RorW, byte feedbacktype, string datagettype, byte[] datas)
        {
            // A null payload is treated as empty, giving a frame of exactly 56 bytes with a zero
            // length field.
            if (datas == null)
                datas = new byte[0];
            // Size example: type "ATLWEIGHT_1" with a 5-byte payload gives 8 + 8 + 24 + 4 + 5 + 4
            // + 8 = 61 bytes.
            byte[] sendbytes = new byte[startBytes.Length + 8 + headExplainLength + dataLengthLength + datas.Length + crcLength + endBytes.Length];
            Array.Clear(sendbytes, 0, sendbytes.Length);
            int offset = 0;
            Array.Copy(startBytes, 0, sendbytes, offset, startBytes.Length);//启动符
            offset += startBytes.Length;

            // Offset 8 holds the fixed request marker, and offset 9 the caller's requesttype right
            // after it.
            sendbytes[offset] = requestByte;//请求帧标识
            offset++;

            sendbytes[offset] = requesttype;//请求帧标识
            offset++;

            sendbytes[offset] = code_RorW;//读写
            offset++;

            sendbytes[offset] = feedbacktype;//是否回复
            offset++;

            // Offsets 12 to 15 are sent as zeros.
            sendbytes[offset] = 0;
            offset++;

            sendbytes[offset] = 0;
            offset++;

            sendbytes[offset] = 0;
            offset++;

            sendbytes[offset] = 0;
            offset++;

            // The type name is encoded with the default code page and copied to offset 16; offset
            // then skips the whole 24-byte field regardless of the name's length.
            byte[] typebytes = Encoding.Default.GetBytes(datagettype);
            Array.Copy(typebytes, 0, sendbytes, offset, typebytes.Length);//标志符,类型
            offset += headExplainLength;

            // The length is written at offset 40 so the payload always begins at offset 44, which
            // the reply parsers rely on.
            byte[] lenbytes = GetDataLength(datas.Length, dataLengthLength);
            Array.Copy(lenbytes, 0, sendbytes, offset, dataLengthLength);//数据长度
            offset += dataLengthLength;

            if (datas.Length != 0)
            {
                Array.Copy(datas, 0, sendbytes, offset, datas.Length);//数据
                offset += datas.Length;
            }

            // The CRC is computed from the frame and the count of bytes written so far, i.e.
            // everything from the start marker through the payload, and is stored right after the
            // payload.
            byte[] crcbytes = BaseClass.GetCRC32(sendbytes, offset);
            Array.Copy(crcbytes, 0, sendbytes, offset, crcbytes.Length);//crc 校验
            offset += crcbytes.Length;

            Array.Copy(endBytes, 0, sendbytes, offset, endBytes.Length);//结束符
            offset += endBytes.Length;
            return sendbytes;
        }

        /// <summary>
        /// 获取数据长度
        /// </summary>
        /// <param name="length"></param>
        /// <param name="bytelength"></param>
        /// <returns></returns>
        protected byte[] GetDataLength(Int32 length, int bytelength)
        {
            // Builds the value as hex text and then reads it back two digits at a time from the
            // right, so the result is little-endian.
            string str = length.ToString("X");//将数据转成16进制
            // Keeps only the lowest bytelength bytes when the hex text is longer than the field
            // allows.
            if (str.Length > bytelength * 2)
                str = str.Substring(str.Length - bytelength * 2, bytelength * 2);
            // Pads to an even digit count so every byte gets two digits; e.g. 300 gives "12C",
            // then "012C".
            if (str.Length % 2 == 1)
                str = "0" + str;
            byte[] len = new byte[bytelength];
            Array.Clear(len, 0, len.Length);
            // Example for 300 with bytelength 4: i=0 takes "2C" into len[0], i=1 takes "01" into
            // len[1], and len[2], len[3] stay 0, giving 2C 01 00 00.
            for (int i = 0; i < str.Length / 2; i++)
            {
                len[i] = Convert.ToByte(str.Substring(str.Length - 2 - 2 * i, 2), 16);
            }
            return len;
        }

        /// <summary>
        /// Used in milliseconds both as the socket ReceiveTimeout and as the polling deadline in
        /// SendGetMsg_Special and GetMessageData; default 100.
        /// </summary>
        protected int timeOut { get { return BaseClass.GetSetting(ParamList, "_readtimeout", 100); } }//读取信息超时时间
        /// <summary>
        /// Total number of send attempts in SendMsg, default 1, meaning no retry.
        /// </summary>
        protected int tryTime { get { return BaseClass.GetSetting(ParamList, "_readtrytime", 1); } }//读取信息失败重试次数

        /// <summary>
        /// Settings read by every configurable property here; it must be set through Init before
        /// any property or Connect is used.
        /// </summary>
        public Dictionary<string, string> ParamList;

        protected Socket baseSocket;
        protected IPAddress serviceIp;
        protected int servicePort;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="paramlist"></param>
        public virtual void Init(Dictionary<string, string> paramlist)
        {
            // Any open socket is closed so the next Connect uses the new settings.
            ParamList = paramlist;
            Close();
            baseSocket = null;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public virtual void Close()
        {
            try
            {
                // Clearing the field after Close lets Connect and IsConnect treat the connection
                // as absent.
                if (baseSocket != null)
                {
                    baseSocket.Close();
                    baseSocket = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; Close never throws.
                BaseClass.SaveExcept("关闭连接时报错：" + ex.ToString());
            }
        }

        /// <summary>
        /// 开启连接
        /// </summary>
        public virtual void Connect()
        {
            try
            {
                // A new socket is only created when none exists; missing or unparsable
                // "_serviceip" or "_serviceport" makes the method return silently with no socket,
                // so IsConnect stays false.
                if (baseSocket == null)
                {
                    if (!ParamList.ContainsKey("_serviceip") || !IPAddress.TryParse(ParamList["_serviceip"], out serviceIp) || !ParamList.ContainsKey("_serviceport") || !Int32.TryParse(ParamList["_serviceport"], out servicePort))
                        return;
                    baseSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    baseSocket.Connect(serviceIp, servicePort);
                }
                // A socket that exists but reports not connected is replaced by a fresh one to the
                // last parsed address and port.
                if (!baseSocket.Connected)
                {
                    Close();
                    baseSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    baseSocket.Connect(serviceIp, servicePort);
                }
                // With this set, a Receive that waits longer than timeOut throws, and the callers'
                // catch blocks turn that into UnKnownFail.
                baseSocket.ReceiveTimeout = timeOut;
            }
            catch (Exception ex)
            {
                // Connection failures are only logged; callers learn of them through IsConnect or
                // a ConnClose result.
                BaseClass.SaveExcept("连接时报错：" + ex.ToString());
            }
        }

        /// <summary>
        /// 已连接
        /// </summary>
        public virtual bool IsConnect { get { return baseSocket == null ? false : baseSocket.Connected; } }

        /// <summary>
        /// 将字节转为Int32
        /// </summary>
        /// <param name="getcode"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected Int32 GetInt(byte[] getcode, int offset)
        {
            // Reads 4 bytes in the machine's native byte order; a null array or one too short for
            // offset + 4 yields 0 rather than an exception.
            int size = Marshal.SizeOf(typeof(Int32));//计算int型数据在内存中的大小
            if (getcode == null || getcode.Length < offset + size)
                return 0;
            System.IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(getcode, offset, buffer, size);
            int data = (Int32)Marshal.PtrToStructure(buffer, typeof(Int32));
            Marshal.FreeHGlobal(buffer);//释放buffer的内存空间
            return data;
        }

        /// <summary>
        /// 将字节转为float
        /// </summary>
        /// <param name="getcode"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected float GetFloat(byte[] getcode, int offset)
        {
            // Same copy-through-unmanaged-memory approach as GetInt, reinterpreting 4 bytes as a
            // float; out-of-range reads yield 0, which GetMeasureData relies on for missing
            // trailing values.
            int size = Marshal.SizeOf(typeof(float));//计算float型数据在内存中的大小
            if (getcode == null || getcode.Length < offset + size)
                return 0;
            System.IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(getcode, offset, buffer, size);
            float data = (float)Marshal.PtrToStructure(buffer, typeof(float));
            Marshal.FreeHGlobal(buffer);//释放buffer的内存空间
            return data;
        }

        /// <summary>
        /// 将字节转为Byte
        /// </summary>
        /// <param name="getcode"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected byte GetByte(byte[] getcode, int offset)
        {
            // Returns the single byte at offset, or 0 when the array is null or too short.
            int size = Marshal.SizeOf(typeof(byte));//计算byte型数据在内存中的大小
            if (getcode == null || getcode.Length < offset + size)
                return 0;
            System.IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(getcode, offset, buffer, size);
            byte data = (byte)Marshal.PtrToStructure(buffer, typeof(byte));
            Marshal.FreeHGlobal(buffer);//释放buffer的内存空间
            return data;
        }

        /// <summary>
        /// 获取int数据列表
        /// </summary>
        /// <param name="datagettype"></param>
        /// <param name="intvals"></param>
        /// <returns></returns>
        protected virtual DataGetResult GetIntList(string datagettype, out Int32[] intvals)
        {
            // intvals stays null on every non-success path, so callers must check the result
            // before using it.
            intvals = null;
            try
            {
                byte[] getmsg;
                string receivemsg;
                string sendmsg;
                DataGetResult result = SendGetMsg(requestRead, readCode, needFeedBack, datagettype, "",
                   out getmsg, out receivemsg, out sendmsg);
                if (result != DataGetResult.Succ)
                    return result;

                // The payload must be non-empty and a whole number of 4-byte values; e.g. 12 bytes
                // give three ints, 10 bytes give WorryDataBack.
                if (getmsg == null || getmsg.Length == 0 || getmsg.Length % 4 != 0)
                    return DataGetResult.WorryDataBack;

                intvals = new Int32[getmsg.Length / 4];

                for (int i = 0; i < intvals.Length; i++)
                {
                    intvals[i] = GetInt(getmsg, i * 4);//低
                }
                return result;
            }
            catch (Exception ex)
            {
                BaseClass.SaveExcept("转换int数组时报错：" + ex.ToString());
                return DataGetResult.UnKnownFail;
            }
        }

        /// <summary>
        /// 获取float数据列表
        /// </summary>
        /// <param name="datagettype"></param>
        /// <param name="floatvals"></param>
        /// <returns></returns>
        protected virtual DataGetResult GetFloatList(string datagettype, out float[] floatvals, int offset = 0)
        {
            // The optional offset skips leading payload bytes before decoding; e.g. 14 bytes with
            // offset 2 give three floats read from 2, 6 and 10.
            floatvals = null;
            try
            {
                byte[] getmsg;
                string receivemsg;
                string sendmsg;
                DataGetResult result = SendGetMsg(requestRead, readCode, needFeedBack, datagettype, "",
                   out getmsg, out receivemsg, out sendmsg);
                if (result != DataGetResult.Succ)
                    return result;

                if (getmsg == null || getmsg.Length == 0 || (getmsg.Length - offset) % 4 != 0)
                    return DataGetResult.WorryDataBack;

                floatvals = new float[(getmsg.Length - offset) / 4];

                for (int i = 0; i < floatvals.Length; i++)
                {
                    floatvals[i] = GetFloat(getmsg, offset + i * 4);//低
                }
                return result;
            }
            catch (Exception ex)
            {
                BaseClass.SaveExcept("转换float数组时报错：" + ex.ToString());
                return DataGetResult.UnKnownFail;
            }
        }

        /// <summary>
        /// 获取测量结果
        /// </summary>
        /// <param name="smd"></param>
        /// <returns></returns>
        protected virtual DataGetResult GetMeasureData(string datagettype, out SMeasureData smd)
        {
            // smd is created before the request so the send and receive hex strings are filled in
            // even when the read fails.
            smd = new SMeasureData();
            try
            {
                byte[] getmsg;
                string receivemsg;
                string sendmsg;
                DataGetResult result = SendGetMsg(requestRead, readCode, needFeedBack, datagettype, "",
                   out getmsg, out receivemsg, out sendmsg);
                smd.ReceiveMessage = receivemsg;
                smd.SendMessage = sendmsg;
                if (result != DataGetResult.Succ)
                    return result;
                // The payload must be longer than measureOffset, otherwise the reply counts as
                // malformed.
                if (getmsg == null || getmsg.Length <= measureOffset)
                    return DataGetResult.WorryDataBack;

                // A first float of -11 marks the multi-area layout: float count at byte 4, that
                // many weights from byte 8, then the mean.
                if (GetFloat(getmsg, 0) == -11)//多区数据传输
                {
                    smd.measureTime = DateTime.Now;//默认当前时间
                    // Example: areaNbr 3 puts weights at bytes 8, 12 and 16 and the mean at 8 +
                    // 3*4 = 20; a payload too short for these reads gets 0 from GetFloat.
                    smd.areaNbr = (int)GetFloat(getmsg, 4);//测量区域数量
                    smd.measureCount = 0;
                    smd.location = 0;
                    smd.weightList = new List<float>();

                    for (int i = 0; i < smd.areaNbr; i++)
                    {
                        smd.weightList.Add(GetFloat(getmsg, 8 + i * 4));//重量数据
                    }
                    smd.mean = GetFloat(getmsg, smd.areaNbr * 4 + 8);
                    return result;
                }

                smd.measureTime = DateTime.Now;//默认当前时间
                smd.areaNbr = 0;
                smd.measureCount = 0;
                smd.location = 0;
                // In the plain layout every whole 4-byte float from measureOffset to the end of
                // the payload becomes a weight; e.g. offset 0 and 12 bytes give three weights.
                int dataindex = measureOffset;
                smd.weightList = new List<float>();
                for (int i = 0; 4 + dataindex <= getmsg.Length; i++)
                {
                    smd.weightList.Add(GetFloat(getmsg, dataindex));
                    // Values equal to MP_PublicClass.FailNum are stored as 0.
                    if (smd.weightList[i] == MP_PublicClass.FailNum)
                        smd.weightList[i] = 0.0f;
                    dataindex += 4;
                }
                return result;
            }
            catch (Exception ex)
            {
                BaseClass.SaveExcept("获取测量结果时报错（" + datagettype + "）：" + ex.ToString());
                return DataGetResult.UnKnownFail;
            }
        }

        /// <summary>
        /// 发送获取数据
        /// </summary>
        /// <param name="requesttype"></param>
        /// <param name="code_RorW"></param>
        /// <param name="feedbacktype"></param>
        /// <param name="datagettype"></param>
        /// <param name="data"></param>
        /// <param name="getcode"></param>
        /// <returns></returns>
        protected DataGetResult SendGetMsg(byte requesttype, byte code_RorW, byte feedbacktype, string datagettype, string data, out byte[] getcode, out string receivemsg, out string sendmsg)
        {
            // Converts the string payload with GetBytes, so null or empty data sends a zero-length
            // payload.
            return SendGetMsg(requesttype, code_RorW, feedbacktype, datagettype, GetBytes(data), out getcode, out receivemsg, out sendmsg);
        }

        /// <summary>
        /// 发送获取数据
        /// </summary>
        /// <param name="requesttype"></param>
        /// <param name="code_RorW"></param>
        /// <param name="feedbacktype"></param>
        /// <param name="datagettype"></param>
        /// <param name="data"></param>
        /// <param name="getcode"></param>
        /// <returns></returns>
        protected DataGetResult SendGetMsg(byte requesttype, byte code_RorW, byte feedbacktype, string datagettype, byte[] data, out byte[] getcode, out string receivemsg, out string sendmsg)
        {
            getcode = null;
            receivemsg = null;
            sendmsg = null;
            // Builds the full frame and hands it to the byte[] overload, which does the send,
            // receive and validation.
            byte[] sendcode = GetSendBytes(requesttype, code_RorW, feedbacktype, datagettype, data);
            return SendGetMsg(sendcode, out getcode, out receivemsg, out sendmsg);
        }

        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="requesttype"></param>
        /// <param name="code_RorW"></param>
        /// <param name="feedbacktype"></param>
        /// <param name="datagettype"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        protected DataGetResult SendMsg(byte requesttype, byte code_RorW, byte feedbacktype, string datagettype, byte[] data)
        {
            // Returns ConnClose without sending when no socket is connected; nothing is received,
            // so this only suits requests that need no reply.
            if (!IsConnect)
                return DataGetResult.ConnClose;
            byte[] sendcode = GetSendBytes(requesttype, code_RorW, feedbacktype, datagettype, data);
            DataGetResult result = SendMsg(sendcode);
            if (result != DataGetResult.Succ)
            {
                // The loop starts at 1 because the first attempt has already been made; e.g.
                // tryTime 3 allows up to three sends.
                for (int i = 1; i < tryTime; i++)
                {
                    result = SendMsg(sendcode);
                    if (result == DataGetResult.Succ)
                        return result;
                }
            }
            return result;
        }

        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="sendcode"></param>
        /// <returns></returns>
        protected DataGetResult SendMsg(byte[] sendcode)
        {
            // The hex dump is only logged when the system runs in Test status.
            if (SystemSetting.systemStatu == SystemStatus.Test)
            {
                string showreceive = "";
                for (int i = 0; i < sendcode.Length; i++)
                {
                    showreceive += sendcode[i].ToString("X2") + " ";
                }
                BaseClass.SaveDebug("发送报文：" + showreceive);
            }
            try
            {
                if (!IsConnect)
                    return DataGetResult.ConnClose;
                
                baseSocket.Send(sendcode);
                return DataGetResult.Succ;
            }
            catch (Exception ex)
            {
                BaseClass.SaveExcept("跟测量软件通信时报错：" + ex.ToString());
                return DataGetResult.UnKnownFail;
            }
        }

        /// <summary>
        /// 发送信息并接收
        /// </summary>
        /// <param name="sendcode"></param>
        /// <param name="getcode"></param>
        /// <returns></returns>
        protected DataGetResult SendGetMsg(byte[] sendcode, out byte[] getmsg, out string receivemsg, out string sendmsg)
        {
            // The hex dump of the outgoing frame is logged and returned even when the connection
            // turns out to be closed.
            sendmsg = null;
            string showsend = "";
            for (int i = 0; i < sendcode.Length; i++)
            {
                showsend += sendcode[i].ToString("X2") + " ";
            }
            BaseClass.SaveDebug("发送报文：" + showsend);
            sendmsg = showsend;
            getmsg = null;
            receivemsg = null;
            try
            {
                if (!IsConnect)
                    return DataGetResult.ConnClose;
                DateTime timeOutTime = DateTime.Now.AddMilliseconds(timeOut);
                baseSocket.Send(sendcode);
                byte[] receivebytes = new byte[maxSize];
                // The first Receive may return only part of a frame; ReceiveRest keeps reading
                // until the declared frame length is reached.
                int receiveLength = ReceiveRest(receivebytes, baseSocket.Receive(receivebytes));
                if (receiveLength > 0)
                {
                    // The received bytes are copied into the instance field receivebyte, which is
                    // overwritten on every call.
                    receivebyte = new byte[receiveLength];
                    Array.Copy(receivebytes, 0, receivebyte, 0, receiveLength);
                }
                else
                    receivebyte = new byte[0];

                string showcode = "";
                for (int i = 0; i < receivebyte.Length; i++)
                {
                    showcode += receivebyte[i].ToString("X2") + " ";
                }
                BaseClass.SaveDebug("接收报文：" + showcode);
                receivemsg = showcode;

                // Anything shorter than the 56 bytes of framing cannot be a valid reply.
                if (receivebyte.Length < startBytes.Length + 8 + headExplainLength + dataLengthLength + crcLength + endBytes.Length)
                    return DataGetResult.WorryDataBack;

                int beginindex = 0;

                for (int i = 0; i < startBytes.Length; i++)
                {
                    if (receivebyte[i] != startBytes[i])
                        return DataGetResult.WorryDataBack;
                }
                beginindex += startBytes.Length;

                // Byte 8 must be answerByte, and byte 9 is the status byte checked below.
                if (receivebyte[beginindex] != answerByte)
                    return DataGetResult.WorryDataBack;
                beginindex++;

                DataGetResult result = DataGetResult.Succ;
                if (receivebyte[beginindex] == answerFail)
                    return DataGetResult.Fail;

                if (receivebyte[beginindex] != answerFail && receivebyte[beginindex] != answerSucc)
                    return DataGetResult.WorryDataBack;
                beginindex++;

                // Bytes 10 and 11 must both be zero, otherwise the reply is reported as Fail.
                if (receivebyte[beginindex] != 0)
                    return DataGetResult.Fail;
                beginindex++;

                if (receivebyte[beginindex] != 0)
                    return DataGetResult.Fail;
                beginindex++;

                //解析头部说明
                beginindex += 4 + headExplainLength;

                //解析数据长度
                string datalen = "";
                // Reads the four length bytes from last to first so the hex text is most
                // significant first; e.g. 2C 01 00 00 gives "0000012C", which is 300.
                for (int i = dataLengthLength; i > 0; i--)
                {
                    datalen += receivebyte[beginindex + i - 1].ToString("X2");
                }
                beginindex += dataLengthLength;

                int dataLen = Convert.ToInt32(datalen, 16);
                // The frame length must match exactly; extra trailing bytes are rejected, as are
                // short frames.
                if (receivebyte.Length != startBytes.Length + 8 + headExplainLength + dataLengthLength + dataLen + crcLength + endBytes.Length)
                    return DataGetResult.WorryDataBack;

                beginindex += dataLen;
                // The CRC is recomputed over everything before the CRC field and compared byte by
                // byte with the received one.
                byte[] crc32 = BaseClass.GetCRC32(receivebyte, beginindex);
                for (int i = 0; i < crc32.Length; i++)
                {
                    if (crc32[i] != receivebyte[beginindex + i])
                        return DataGetResult.WorryDataBack;
                }
                beginindex += crcLength;

                for (int i = 0; i < endBytes.Length; i++)
                {
                    if (receivebyte[beginindex + i] != endBytes[i])
                        return DataGetResult.WorryDataBack;
                }

                // On success getmsg holds only the payload, taken from offset 44; a zero length
                // gives an empty array rather than null.
                if (dataLen > 0)
                {
                    getmsg = new byte[dataLen];
                    Array.Copy(receivebyte, startBytes.Length + 8 + headExplainLength + dataLengthLength, getmsg, 0, dataLen);
                }
                else
                    getmsg = new byte[0];
                return result;
            }
            catch (Exception ex)
            {
                BaseClass.SaveExcept("跟测量软件通信时报错：" + ex.ToString());
                return DataGetResult.UnKnownFail;
            }
        }

        /// <summary>
        /// 应答帧未收全时接着收，返回已收长度
        /// </summary>
        /// <param name="receivebytes"></param>
        /// <param name="receiveLength">已收长度</param>
        /// <returns></returns>
        protected int ReceiveRest(byte[] receivebytes, int receiveLength)
        {
            // Only keeps reading while the buffer begins with the start marker, so a reply with a
            // wrong start is returned as first received.
            int getLength = receiveLength;
            // Expected total is 56 plus the length field read at offset 40; e.g. a declared length
            // of 300 keeps reading until 356 bytes have arrived.
            while (getLength > 0 && receivebytes.Take(startBytes.Length).SequenceEqual(startBytes)
                && receiveLength < startBytes.Length + 8 + headExplainLength + dataLengthLength + GetInt(receivebytes, startBytes.Length + 8 + headExplainLength) + crcLength + endBytes.Length)
            {
                // Each read appends after the bytes already held; a read of 0 bytes ends the loop.
                getLength = baseSocket.Receive(receivebytes, receiveLength, receivebytes.Length - receiveLength, SocketFlags.None);
                receiveLength += getLength;
            }
            return receiveLength;
        }

        /// <summary>
        /// Byte offset within the payload at which GetMeasureData starts reading plain weights;
        /// default 0.
        /// </summary>
        protected virtual int measureOffset { get { return BaseClass.GetSetting(ParamList, "_measureoffset", 0); } }
        protected virtual DataGetResult GetMMData(string datagettype, out MMDate mmdate)
        {

            mmdate = new MMDate()
            {
                MeasureCount = 0,
                locationlist = new List<int>(),
                weightlist = new List<double>()
            };

            try
            {
                // Raises the buffer size to at least 10240 bytes, storing it back in ParamList so
                // the change persists for later calls.
                if (maxSize < 1024 * 10)
                    maxSize = 1024 * 10;
                byte[] getmsg;
                string receivemsg, sendmsg;
                // SendGetMsg_Special returns the whole received frame, not the payload, and does
                // no CRC or length checks.
                DataGetResult result = SendGetMsg_Special(requestRead, readCode, needFeedBack, datagettype, "",
                    out getmsg, out receivemsg, out sendmsg);

                mmdate.ReceiveMessage = receivemsg;
                mmdate.SendMessage = sendmsg;
                if (result != DataGetResult.Succ)
                    return result;

                // Reinterprets the raw bytes as floats, four bytes each; a length that is not a
                // multiple of 4 makes BlockCopy throw and the call return UnKnownFail.
                float[] getfloat = new float[getmsg.Length / 4];
                Buffer.BlockCopy(getmsg, 0, getfloat, 0, getmsg.Length);

                System.Text.StringBuilder str = new StringBuilder();
                for (int i = 0; i < getfloat.Length; i++)
                {

                    str.Append(getfloat[i] + ",");
                }

                // With IsAgreementJudge 1 the first float of the received bytes is taken as the
                // measurement count and all floats are joined with commas into MMData.
                if (MainForm.IsAgreementJudge == 1)
                {
                    // int.Parse of the float's text throws on a non-integer value, which the catch
                    // reports as UnKnownFail.
                    mmdate.MeasureCount = int.Parse(getfloat[0].ToString());

                    for (int i = 0; i < getfloat.Length; i++)
                    {
                        mmdate.MMData = str.ToString();
                    }
                }

                // 56 is the total framing size, so this holds exactly the payload; a frame shorter
                // than 56 bytes makes this allocation throw, and the catch returns UnKnownFail.
                byte[] all = new byte[getmsg.Length - 56];


                if (MainForm.IsAgreementJudge == 0)
                {
                    // Copies the payload between the 44 header bytes and the 12 trailing CRC and
                    // end-marker bytes; e.g. a 64-byte frame yields 8 payload bytes, two floats.
                    for (int i = 44; i < getmsg.Length - 12; i++)
                    {
                        all[i - 44] = getmsg[i];
                    }
                    float[] a = new float[all.Length / 4];
                    System.Buffer.BlockCopy(all, 0, a, 0, all.Length);
                    // The first payload float is the measurement count, and every payload float,
                    // including it, goes into the comma-separated MMData.
                    mmdate.MeasureCount = int.Parse(a[0].ToString());
                    System.Text.StringBuilder stra = new StringBuilder();
                    for (int i = 0; i < a.Length; i++)
                    {
                        stra.Append(a[i] + ",");
                    }
                    mmdate.MMData = stra.ToString();


                }
                return result;
            }
            catch (Exception ex)
            {
                BaseClass.SaveExcept("获取毫米测量结果时报错（" + datagettype + "）：" + ex.ToString());
                return DataGetResult.UnKnownFail;
            }
        }

        /// <summary>
        /// 获取电测精密重量
        /// </summary>
        /// <param name="datagettype"></param>
        /// <param name="smd"></param>
        /// <returns></returns>
        protected virtual DataGetResult GetMessage(string datagettype, out Message message)
        {
            // message is created up front so its hex strings are filled even when the request
            // fails.
            message = new Message();

            try
            {
                byte[] bytes;
                string messageData = null, sendMessage = null;
                // Raises the receive buffer to at least 10240 bytes, stored back into ParamList.
                if (maxSize < 1024 * 10)
                    maxSize = 1024 * 10;
                // The received bytes themselves are discarded; only the hex text of the send and
                // reply is kept in message.
                DataGetResult result = GetMessageData(requestRead, readCode, needFeedBack, datagettype, "",
                    out bytes, out messageData, out sendMessage);

                message.ReceiveMessageData = messageData;
                message.SendMessage = sendMessage;
                return result;
            }
            catch (Exception ex)
            {
                BaseClass.SaveExcept("获取数据时报错（" + datagettype + "）：" + ex.ToString());
                return DataGetResult.UnKnownFail;
            }
        }

        /// <summary>
        /// Sends one request frame and returns the first non-empty reply as raw bytes, including
        /// all framing, without validating it.
        /// </summary>
        protected DataGetResult SendGetMsg_Special(byte requesttype, byte code_RorW, byte feedbacktype, string datagettype, string data, out byte[] getmsg, out string receivemsg, out string sendmsg)
        {
            getmsg = null;
            receivemsg = null;
            sendmsg = null;
            try
            {
                if (!IsConnect)
                    return DataGetResult.ConnClose;
                // Builds the frame only after the connection check, so nothing is logged when no
                // socket is connected.
                byte[] sendcode = GetSendBytes(requesttype, code_RorW, feedbacktype, datagettype, GetBytes(data));
                string showsend = "";
                for (int i = 0; i < sendcode.Length; i++)
                {
                    showsend += sendcode[i].ToString("X2") + " ";
                }
                BaseClass.SaveDebug("发送报文：" + showsend);
                sendmsg = showsend;
                if (!IsConnect)
                    return DataGetResult.ConnClose;
                DateTime timeOutTime = DateTime.Now.AddMilliseconds(timeOut);
                baseSocket.Send(sendcode);
                byte[] receivebytes = new byte[maxSize];
                // Each pass blocks in Receive for up to timeOut; a zero-length read sleeps 200 ms
                // and retries until the deadline passes.
                do
                {
                    if (!baseSocket.Connected)
                        return DataGetResult.ConnClose;
                    int receiveLength;
                    receiveLength = ReceiveRest(receivebytes, baseSocket.Receive(receivebytes));

                    // With the default timeOut of 100, a first empty read sleeps past the
                    // deadline, so the loop ends after one pass and returns Fail.
                    if (receiveLength > 0)
                    {
                        string showcode = "";
                        for (int j = 0; j < receiveLength; j++)
                        {
                            showcode += receivebytes[j].ToString("X2") + " ";
                        }
                        BaseClass.SaveDebug("接收报文：" + showcode);
                        receivemsg = showcode;

                        // getmsg receives the whole frame as read, header and trailer included.
                        getmsg = new byte[receiveLength];
                        Array.Copy(receivebytes, 0, getmsg, 0, receiveLength);

                        return DataGetResult.Succ;

                    }
                    else
                        System.Threading.Thread.Sleep(200);
                }
                while (timeOutTime > DateTime.Now);
                return DataGetResult.Fail;
            }
            catch (Exception ex)
            {
                BaseClass.SaveExcept("跟测量软件通信时报错：" + ex.ToString());
                return DataGetResult.UnKnownFail;
            }


        }

        /// <summary>
        /// Same send-and-poll sequence as SendGetMsg_Special: the first non-empty reply is returned
        /// raw and unchecked, and timeOut bounds the polling.
        /// </summary>
        public virtual DataGetResult GetMessageData(byte requesttype, byte code_RorW, byte feedbacktype, string datagettype, string data, out byte[] getmsg, out string receivemessage, out string sendmessage)
        {

            getmsg = null;
            receivemessage = null;
            sendmessage = null;
            try
            {
                if (!IsConnect)
                    return DataGetResult.ConnClose;
                byte[] sendcode = GetSendBytes(requesttype, code_RorW, feedbacktype, datagettype, GetBytes(data));
                string showsend = "";
                for (int i = 0; i < sendcode.Length; i++)
                {
                    showsend += sendcode[i].ToString("X2") + " ";
                }
                BaseClass.SaveDebug("发送报文：" + showsend);
                sendmessage = showsend;
                if (!IsConnect)
                    return DataGetResult.ConnClose;

                // The deadline is fixed before sending, so time spent in Send also counts against
                // it.
                DateTime timeOutTime = DateTime.Now.AddMilliseconds(timeOut);
                baseSocket.Send(sendcode);

                byte[] receivebytes = new byte[maxSize];

                do
                {
                    if (!baseSocket.Connected)
                        return DataGetResult.ConnClose;

                    int receiveLength;
                    // Receive throws once ReceiveTimeout passes with no data, ending the loop
                    // through the catch with UnKnownFail rather than Fail.
                    receiveLength = ReceiveRest(receivebytes, baseSocket.Receive(receivebytes));

                    if (receiveLength > 0)
                    {
                        string showcode = "";
                        for (int j = 0; j < receiveLength; j++)
                        {
                            showcode += receivebytes[j].ToString("X2") + " ";
                        }
                        BaseClass.SaveDebug("接收报文：" + showcode);
                        receivemessage = showcode;

                        getmsg = new byte[receiveLength];
                        Array.Copy(receivebytes, 0, getmsg, 0, receiveLength);

                        return DataGetResult.Succ;

                    }
                    else
                        System.Threading.Thread.Sleep(200);
                }
                while (timeOutTime > DateTime.Now);
                return DataGetResult.Fail;
            }
            catch (Exception ex)
            {
                BaseClass.SaveExcept("跟测量软件通信时报错：" + ex.ToString());
                return DataGetResult.UnKnownFail;
            }
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="smd"></param>
        /// <returns></returns>
        public virtual DataGetResult GetMeasureData1(out SMeasureData smd)
        {
            // Each wrapper differs only in the type-name setting it sends; all return results
            // through GetMeasureData.
            return GetMeasureData(pCodeGetWeight1, out smd);
        }
        public virtual DataGetResult GetMeasureData2(out SMeasureData smd)
        {
            return GetMeasureData(pCodeGetWeight2, out smd);
        }
        public virtual DataGetResult GetMeasureData3(out SMeasureData smd)
        {
            return GetMeasureData(pCodeGetWeight3, out smd);
        }
        public virtual DataGetResult GetMeasureData4(out SMeasureData smd)
        {
            return GetMeasureData(pCodeGetWeight4, out smd);
        }
        public virtual DataGetResult GetMeasureData5(out SMeasureData smd)
        {
            return GetMeasureData(pCodeGetWeight5, out smd);
        }
        public virtual DataGetResult GetMeasureDataA(out SMeasureData smd)
        {
            return GetMeasureData(pCodeGetWeightA, out smd);
        }
        public virtual DataGetResult GetMeasureDataB(out SMeasureData smd)
        {
            return GetMeasureData(pCodeGetWeightB, out smd);
        }

        /// <summary>
        /// 获取毫米布希卷
        /// </summary>
        /// <param name="wm"></param>
        /// <returns></returns>
        public virtual DataGetResult GetMeasureFilterMMData1(out MMDate smd)
        {
            // Each wrapper sends its own filter type name and decodes the reply through GetMMData,
            // so IsAgreementJudge selects the layout.
            return GetMMData(pCodeGetFilterMMWeight1, out smd);
        }
        public virtual DataGetResult GetMeasureFilterMMData2(out MMDate smd)
        {
            return GetMMData(pCodeGetFilterMMWeight2, out smd);
        }
        public virtual DataGetResult GetMeasureFilterMMData3(out MMDate smd)
        {
            return GetMMData(pCodeGetFilterMMWeight3, out smd);
        }
        public virtual DataGetResult GetMeasureFilterMMData4(out MMDate smd)
        {
            return GetMMData(pCodeGetFilterMMWeight4, out smd);
        }
        public virtual DataGetResult GetMeasureFilterMMData5(out MMDate smd)
        {
            return GetMMData(pCodeGetFilterMMWeight5, out smd);
        }
        public virtual DataGetResult GetMeasureFilterMMDataA(out MMDate smd)
        {
            return GetMMData(pCodeGetFilterMMWeightA, out smd);
        }
        public virtual DataGetResult GetMeasureFilterMMDataB(out MMDate smd)
        {
            return GetMMData(pCodeGetFilterMMWeightB, out smd);
        }

        /// <summary>
        /// 获取电测精密重量
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public virtual DataGetResult GetMessage(out Message msg)
        {
            // Uses the interface name from GetAllMesage as the type name.
            return GetMessage(GetAllMesage, out msg);
        }

        /// <summary>
        /// 获取相应数据时发送的类型标志符
        /// </summary>
        protected virtual string pCodeGetWeight1 { get { return BaseClass.GetSetting(ParamList, "_getweight1", "ATLWEIGHT_1"); } }
        protected virtual string pCodeGetWeight2 { get { return BaseClass.GetSetting(ParamList, "_getweight2", "ATLWEIGHT_2"); } }
        protected virtual string pCodeGetWeight3 { get { return BaseClass.GetSetting(ParamList, "_getweight3", "ATLWEIGHT_3"); } }
        protected virtual string pCodeGetWeight4 { get { return BaseClass.GetSetting(ParamList, "_getweight4", "ATLWEIGHT_4"); } }
        protected virtual string pCodeGetWeight5 { get { return BaseClass.GetSetting(ParamList, "_getweight5", "ATLWEIGHT_5"); } }
        protected virtual string pCodeGetWeightA { get { return BaseClass.GetSetting(ParamList, "_getweightA", "ATLWEIGHT_A"); } }
        protected virtual string pCodeGetWeightB { get { return BaseClass.GetSetting(ParamList, "_getweightB", "ATLWEIGHT_B"); } }
        protected virtual string pCodeGetFilterMMWeight1 { get { return BaseClass.GetSetting(ParamList, "_getfiltermmweight1", "QueryLatestFilterMMData1"); } }
        protected virtual string pCodeGetFilterMMWeight2 { get { return BaseClass.GetSetting(ParamList, "_getfiltermmweight2", "QueryLatestFilterMMData2"); } }
        protected virtual string pCodeGetFilterMMWeight3 { get { return BaseClass.GetSetting(ParamList, "_getfiltermmweight3", "QueryLatestFilterMMData3"); } }
        protected virtual string pCodeGetFilterMMWeight4 { get { return BaseClass.GetSetting(ParamList, "_getfiltermmweight4", "QueryLatestFilterMMData4"); } }
        protected virtual string pCodeGetFilterMMWeight5 { get { return BaseClass.GetSetting(ParamList, "_getfiltermmweight5", "QueryLatestFilterMMData5"); } }
        protected virtual string pCodeGetFilterMMWeightA { get { return BaseClass.GetSetting(ParamList, "_getfiltermmweightA", "QueryLatestFilterMMDataA"); } }
        protected virtual string pCodeGetFilterMMWeightB { get { return BaseClass.GetSetting(ParamList, "_getfiltermmweightB", "QueryLatestFilterMMDataB"); } }

        private string pCodeStartMoJuanHao { get { return BaseClass.GetSetting(ParamList, "_startfilmroll", "CREATEANDSTARTFILMROLL"); } }
        private string BSF { get { return BaseClass.GetSetting(ParamList, "_startfilmroll", "BSF"); } }

        /// <summary>
        /// Falls back to MainForm.InterFaceName, or an empty type name when that is null.
        /// </summary>
        protected virtual string GetAllMesage { get { return BaseClass.GetSetting(ParamList, "_InterFaceName", MainForm.InterFaceName ?? ""); } }

        bool isReceive = false;
        /// <summary>
        /// Holds the last reply read by SendGetMsg, shared by all calls on this instance.
        /// </summary>
        byte[] receivebyte = null;
    }
}
