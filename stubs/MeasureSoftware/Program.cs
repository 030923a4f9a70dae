// 测量软件的替身（stand-in for the measurement software）：不是测量软件本身。
// 按东测DCJM帧协议应答本工具的请求，数据取自数据文件（NAME=v1,v2,…，*开头为注释），每次请求都重新读取。
// 用法：mono MeasureSoftware.exe DATAFILE [PORT] [raw]
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Hashing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MeasureSoftware
{
    public static class Program
    {
        static readonly byte[] startBytes = { 0xb6, 0x1d, 0x27, 0xf6, 0xdb, 0x7d, 0xf2, 0x3f };//启动符
        static readonly byte[] endBytes = { 0x71, 0xd4, 0x45, 0x0b, 0x58, 0x14, 0x21, 0x40 };//包尾
        const int headLength = 44;//启动符8 + 帧标识等8 + 头部说明24 + 数据长度4

        public static void Main(string[] args)
        {
            string datafile = args[0];
            int port = args.Length > 1 && int.TryParse(args[1], out int p) ? p : 31416;
            bool raw = args.Contains("raw");
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("测量软件替身监听 127.0.0.1:" + port);
            while (true)
            {
                Socket client = listener.AcceptSocket();
                new Thread(() => Serve(client, datafile, raw)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// 一个连接上循环应答，直到对方关闭
        /// </summary>
        static void Serve(Socket client, string datafile, bool raw)
        {
            try
            {
                byte[] head;
                while ((head = ReceiveAll(client, headLength)) != null)
                {
                    byte[] rest = ReceiveAll(client, BitConverter.ToInt32(head, 40) + 12);
                    if (rest == null)
                        break;
                    byte[] frame = head.Concat(rest).ToArray();
                    string name = Encoding.Default.GetString(frame, 16, 24).TrimEnd('\0');
                    int crcIndex = frame.Length - 12;
                    bool valid = frame.Take(8).SequenceEqual(startBytes)
                        && Crc32.Hash(frame.Take(crcIndex).ToArray()).SequenceEqual(frame.Skip(crcIndex).Take(4));
                    float[] values = null;
                    if (valid)
                        ReadData(datafile).TryGetValue(name, out values);
                    Console.WriteLine(name + (values == null ? "：失败" : "：" + values.Length + "个值"));
                    byte[] data = values == null ? new byte[0] : values.SelectMany(BitConverter.GetBytes).ToArray();
                    if (raw && values != null && name.StartsWith("QueryLatestFilterMMData"))
                        client.Send(data);
                    else
                        client.Send(Answer(frame, values != null, data));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            client.Close();
        }

        static byte[] ReceiveAll(Socket client, int length)
        {
            byte[] buffer = new byte[length];
            for (int got = 0, n; got < length; got += n)
            {
                n = client.Receive(buffer, got, length - got, SocketFlags.None);
                if (n == 0)
                    return null;
            }
            return buffer;
        }

        /// <summary>
        /// 应答帧：启动符、应答标识、成败、名称、数据长度、数据、CRC-32、包尾
        /// </summary>
        static byte[] Answer(byte[] request, bool succ, byte[] data)
        {
            List<byte> answer = new List<byte>(startBytes) { 0x02, (byte)(succ ? 0x00 : 0x01), 0, 0 };
            answer.AddRange(request.Skip(12).Take(28));
            answer.AddRange(BitConverter.GetBytes(data.Length));
            answer.AddRange(data);
            answer.AddRange(Crc32.Hash(answer.ToArray()));
            answer.AddRange(endBytes);
            return answer.ToArray();
        }

        /// <summary>
        /// 读数据文件，同名取第一个
        /// </summary>
        static Dictionary<string, float[]> ReadData(string datafile)
        {
            Dictionary<string, float[]> vals = new Dictionary<string, float[]>();
            foreach (string line in File.ReadAllLines(datafile))
            {
                int eq = line.IndexOf('=');
                if (line.StartsWith("*") || eq < 1 || vals.ContainsKey(line.Substring(0, eq)))
                    continue;
                vals.Add(line.Substring(0, eq), line.Substring(eq + 1).Split(',')
                    .Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray());
            }
            return vals;
        }
    }
}
