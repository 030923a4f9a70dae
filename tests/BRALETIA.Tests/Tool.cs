using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BRALETIA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRALETIA.Tests
{
    /// <summary>
    /// 测试用：在新的临时目录里打开主窗体，在进程内启动测量软件替身
    /// </summary>
    static class Tool
    {
        public static string Dir;

        public static void NewDir()
        {
            Dir = Path.Combine(Path.GetTempPath(), "braletia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // Made current so the form's relative paths land here, which makes ..\ in the tests
            // mean the temp path itself.
            Environment.CurrentDirectory = Dir;
        }

        public static MainForm NewForm()
        {
            NewDir();
            MainForm form = new MainForm();
            // Shown so its controls are visible, which PerformClick needs.
            form.Show();
            return form;
        }

        public static T Find<T>(this Form form, string name) where T : Control
        {
            // Searches nested containers such as tab pages; an unknown name throws at [0].
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Press(this Form form, string name)
        {
            form.Find<Button>(name).PerformClick();
        }

        public static string TextOf(this Form form, string name)
        {
            return form.Find<Control>(name).Text;
        }

        public static string LastLog(this Form form)
        {
            // Reads item 0, so the tests take the newest entry to be first in the list.
            return (string)form.Find<ListBox>("lbxDisplay").Items[0];
        }

        public static void Connect(this Form form, int port, int type = 0, bool agreement = false, bool save = false)
        {
            form.Find<ComboBox>("cbxTypeOfMeasurementSoftware").SelectedIndex = type;
            form.Find<TextBox>("txt_Port").Text = port.ToString();
            form.Find<CheckBox>("cbx_IsAgreement").Checked = agreement;
            form.Find<CheckBox>("cbx_IsSaveDate").Checked = save;
            // All four fields are set on every call, so each connection picks its type, agreement
            // and save flags anew.
            form.Press("btnConnection");
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Port 0 lets the system pick a free port, and the listener is stopped again so the
            // port is left unbound for the next user.
            listener.Stop();
            return port;
        }

        /// <summary>
        /// 写数据文件并启动替身，返回端口
        /// </summary>
        public static int StandIn(string data, bool raw = false)
        {
            string file = Path.Combine(Dir, "data.ini");
            File.WriteAllText(file, data);
            int port = FreePort();
            string[] args = raw ? new[] { file, port.ToString(), "raw" } : new[] { file, port.ToString() };
            // Main never returns, so it runs on a background thread that ends with the test
            // process.
            new Thread(() => MeasureSoftware.Program.Main(args)) { IsBackground = true }.Start();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return port;
                }
                catch (SocketException)
                {
                    Thread.Sleep(50);
                }
            }
            throw new TimeoutException("替身未启动");
        }

        /// <summary>
        /// 只接一个连接的对端：每个请求都回answer，先发前20个字节，停pause毫秒再发其余；answer为null时不回，停pause毫秒后断开
        /// </summary>
        public static int Peer(byte[] answer, int pause)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (Socket socket = listener.AcceptSocket())
                {
                    // Each Receive that returns data counts as one request. With a null answer,
                    // the loop ends at the first request or at close.
                    while (socket.Receive(new byte[1024]) > 0 && answer != null)
                    {
                        socket.Send(answer, 20, SocketFlags.None);
                        Thread.Sleep(pause);
                        socket.Send(answer, 20, answer.Length - 20, SocketFlags.None);
                    }
                    Thread.Sleep(pause);
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            // The listener is already started, so callers can connect at once without polling.
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// 成功的应答帧
        /// </summary>
        public static byte[] Frame(params float[] values)
        {
            List<byte> frame = new List<byte> { 0xb6, 0x1d, 0x27, 0xf6, 0xdb, 0x7d, 0xf2, 0x3f, 0x02 };
            // Start bytes, 0x02 and 31 zero bytes fill the 40 bytes before the length, so the
            // status byte and the name field are zero.
            frame.AddRange(new byte[31]);
            frame.AddRange(BitConverter.GetBytes(values.Length * 4));
            frame.AddRange(values.SelectMany(BitConverter.GetBytes));
            frame.AddRange(BaseClass.GetCRC32(frame.ToArray(), frame.Count));
            frame.AddRange(new byte[] { 0x71, 0xd4, 0x45, 0x0b, 0x58, 0x14, 0x21, 0x40 });
            return frame.ToArray();
        }

        /// <summary>
        /// 毫米数据：扫描趟数加13个值
        /// </summary>
        public static string MM(int count)
        {
            // MM(15) gives 15,1.5,…,13.5: the scan count followed by 13 values.
            return count + "," + string.Join(",", Enumerable.Range(1, 13).Select(i => i + ".5"));
        }

        public static string Hex(string s)
        {
            return BitConverter.ToString(Encoding.Default.GetBytes(s)).Replace("-", " ");
        }

        /// <summary>
        /// 窗体仍开着文件，读时允许共享
        /// </summary>
        public static string[] ReadLines(string path)
        {
            // Empty entries are dropped, so a header-only file gives one line.
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
