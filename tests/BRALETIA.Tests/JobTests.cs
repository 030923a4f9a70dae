using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BRALETIA.Tests
{
    /// <summary>
    /// 窗体上每个按钮的功能，按用户的操作顺序
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Stand keys as they appear in the button names btn_&lt;key&gt;_MeasurementResult and
        /// btn_&lt;key&gt;_FiltrationMMData.
        /// </summary>
        static readonly string[] Stands = { "1", "2", "3", "4", "5", "A", "B" };

        [Fact]
        public void Start_CreatesTheResultFilesWithHeader()
        {
            using (Tool.NewForm())
            {
                // The result files sit in the parent of the test folder, which is the shared temp
                // path. A header-only file therefore shows that a new form starts every file
                // afresh, and SaveData_WritesALineOnlyForANewScan counts lines on that basis.
                foreach (string name in new[] { "1#", "2#", "3#", "4#", "5#", "A面", "B面" })
                {
                    Assert.Equal(new[] { "时间,趟数,数据" }, Tool.ReadLines("..\\" + name + "测量结果.csv"));
                    Assert.Equal(new[] { "时间,趟数,数据" }, Tool.ReadLines("..\\" + name + "MMDate.csv"));
                }
            }
        }

        [Fact]
        public void Connect_ShowsTheButtonsOfTheType_OrLogsFailure()
        {
            using (MainForm form = Tool.NewForm())
            {
                // This peer never answers. It stops listening as soon as its one connection gets
                // data or is closed, and the last assertion of the test checks that this happened.
                int peer = Tool.Peer(null, 0);
                form.Connect(peer);
                int port = Tool.StandIn("");
                // Stands expected per software type: index 0 shows 1, 2 and A; index 1 adds 3 and
                // B; index 2 shows all seven.
                string[][] shown = { new[] { "1", "2", "A" }, new[] { "1", "2", "3", "A", "B" }, Stands };
                for (int type = 0; type < 3; type++)
                {
                    form.Connect(port, type);
                    Assert.EndsWith("连接成功", form.LastLog());
                    foreach (string stand in Stands)
                    {
                        Assert.Equal(shown[type].Contains(stand), form.Find<Button>("btn_" + stand + "_MeasurementResult").Visible);
                        Assert.Equal(shown[type].Contains(stand), form.Find<Button>("btn_" + stand + "_FiltrationMMData").Visible);
                    }
                }
                // Nothing listens on a fresh free port, so this connection attempt fails.
                form.Connect(Tool.FreePort());
                Assert.EndsWith("连接失败", form.LastLog());
                // Gives the peer's thread time to stop its listener before a new connection is
                // tried and expected to be refused.
                Thread.Sleep(200);
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", peer));
            }
        }

        [Fact]
        public void Disconnect_HidesTheButtons_ThenQueriesFindNoConnection()
        {
            using (MainForm form = Tool.NewForm())
            {
                // Type 2 shows every stand, so the check below covers all seven buttons being
                // hidden again.
                form.Connect(Tool.StandIn(""), 2);
                form.Press("btnDisConnection");
                Assert.EndsWith("连接已断开", form.LastLog());
                Assert.All(Stands, stand => Assert.False(form.Find<Button>("btn_" + stand + "_MeasurementResult").Visible));
                // PerformClick does nothing for a button on an unselected tab page, so the query
                // tab is brought forward first.
                form.Find<TabControl>("tabControl1").SelectedIndex = 1;
                form.Press("btnGetMessage");
                Assert.EndsWith("未连接！", form.LastLog());
            }
        }

        [Fact]
        public void MeasurementResult_ShowsTheValuesAndFrames_OrTheFailure()
        {
            using (MainForm form = Tool.NewForm())
            {
                form.Connect(Tool.StandIn("ATLWEIGHT_1=120.5,121.25,119.75\n"), 1);
                form.Press("btn_1_MeasurementResult");
                Assert.Equal("1#测量结果为：120.5,121.25,119.75", form.TextOf("txtDate"));
                Assert.StartsWith("B6 1D 27 F6 DB 7D F2 3F 01 02 52 00 00 00 00 00 " + Tool.Hex("ATLWEIGHT_1") + " 00", form.TextOf("txt_SendMessage"));
                Assert.StartsWith("B6 1D 27 F6 DB 7D F2 3F 02 00", form.TextOf("txtReceiveMessage"));
                Assert.Contains("00 00 F1 42", form.TextOf("txtReceiveMessage"));
                form.Press("btn_B_MeasurementResult");
                Assert.EndsWith("获取B面测量结果失败（Fail）", form.LastLog());

                // The peer sends this answer in two parts with a pause, so the form must join the
                // pieces before it parses them.
                form.Connect(Tool.Peer(Tool.Frame(120.5f, 121.25f), 30), 1);
                form.Press("btn_1_MeasurementResult");
                Assert.Equal("1#测量结果为：120.5,121.25", form.TextOf("txtDate"));
                // This file is written after the form exists, so the test relies on the form
                // reading DataSetting.ini when it connects or queries. With a timeout that is not
                // a number and a peer silent for 3 s, the expected code is UnKnownFail, not the
                // Fail seen when a peer closes at once.
                File.WriteAllText("DataSetting.ini", "_readtimeout=abc\n");
                form.Connect(Tool.Peer(null, 3000), 1);
                form.Press("btn_1_MeasurementResult");
                Assert.EndsWith("获取1#测量结果失败（UnKnownFail）", form.LastLog());
            }
        }

        [Fact]
        public void FiltrationMMData_ShowsCountAndValues_FramedAndRaw()
        {
            using (MainForm form = Tool.NewForm())
            {
                foreach (bool raw in new[] { false, true })
                {
                    form.Connect(Tool.StandIn("QueryLatestFilterMMData1=" + Tool.MM(15), raw), 0, raw);
                    form.Press("btn_1_FiltrationMMData");
                    // The first value, 15, is shown as the scan count and also heads the value
                    // list, where every value is followed by a comma.
                    Assert.Equal("1#毫米数据为：\r\n扫描趟数：15\r\n毫米数据：" + Tool.MM(15) + ",", form.TextOf("txtDate"));
                }

                // Frame(16, 1.5, 2.5) gives scan count 16 and the list 16,1.5,2.5, in the same
                // layout.
                form.Connect(Tool.Peer(Tool.Frame(16, 1.5f, 2.5f), 30));
                form.Press("btn_1_FiltrationMMData");
                Assert.Equal("1#毫米数据为：\r\n扫描趟数：16\r\n毫米数据：16,1.5,2.5,", form.TextOf("txtDate"));
                // Peer(null, 0) drops the connection at the first request without answering, which
                // the form logs as Fail.
                form.Connect(Tool.Peer(null, 0));
                form.Press("btn_1_FiltrationMMData");
                Assert.EndsWith("获取1#毫米数据失败（Fail）", form.LastLog());
            }
        }

        [Fact]
        public void CustomQuery_SendsTheTypedName_AndShowsTheAnswer()
        {
            using (MainForm form = Tool.NewForm())
            {
                form.Connect(Tool.StandIn("ATLWEIGHT_2=98.5\n"));
                // The second tab is selected so its button can be clicked and its text box filled.
                form.Find<TabControl>("tabControl1").SelectedIndex = 1;
                form.Find<TextBox>("tbxInterFaceName").Text = "ATLWEIGHT_2";
                form.Press("btnGetMessage");
                Assert.Contains(Tool.Hex("ATLWEIGHT_2"), form.TextOf("txt_SendMessage"));
                Assert.StartsWith("B6 1D 27 F6 DB 7D F2 3F 02 00", form.TextOf("txtReceiveMessage"));
                // 00 00 C5 42 is 98.5f in little-endian form.
                Assert.Contains("00 00 C5 42", form.TextOf("txtReceiveMessage"));

                form.Connect(Tool.Peer(Tool.Frame(98.5f), 30));
                form.Press("btnGetMessage");
                // Frame(98.5f) has 44 header bytes and 4 data bytes, so the CRC and the tail start
                // at offset 48. The receive box thus ends with the whole answer as hex, each byte
                // followed by a space.
                Assert.EndsWith("00 00 C5 42 " + BitConverter.ToString(Tool.Frame(98.5f), 48).Replace("-", " ") + " ", form.TextOf("txtReceiveMessage"));
            }
        }

        [Fact]
        public void ClearButtons_EmptyTheirLists()
        {
            using (MainForm form = Tool.NewForm())
            {
                form.Connect(Tool.StandIn("ATLWEIGHT_1=1.5\n"));
                // One query fills the log, the send and receive boxes and the data box, so each
                // clear button below has something to remove.
                form.Press("btn_1_MeasurementResult");
                form.Press("btnClearDisplay");
                Assert.Empty(form.Find<ListBox>("lbxDisplay").Items);
                foreach (var pair in new[] { new[] { "btnClearReceiveMessage", "txtReceiveMessage" }, new[] { "btnClearDate", "txtDate" }, new[] { "btnClearSendMessage", "txt_SendMessage" } })
                {
                    Assert.NotEmpty(form.TextOf(pair[1]));
                    form.Press(pair[0]);
                    Assert.Empty(form.TextOf(pair[1]));
                }
            }
        }

        [Fact]
        public void SaveData_WritesALineOnlyForANewScan()
        {
            using (MainForm form = Tool.NewForm())
            {
                string data = "ATLWEIGHT_1=120.5\nQueryLatestFilterMMData2=" + Tool.MM(15) + "\nQueryLatestFilterMMData1=";
                // Save is on, so each round below writes to the CSV files for the stands that
                // answer.
                form.Connect(Tool.StandIn(data + Tool.MM(15)), 0, false, true);
                // Two rounds with an unchanged scan count of 15 must add only one line to each of
                // stand 1's files.
                form.GetMMRencentDate();
                form.GetMMRencentDate();
                // Scan count 16 for stand 1 counts as a new scan, so the third round adds a second
                // data line.
                File.WriteAllText(Path.Combine(Tool.Dir, "data.ini"), data + Tool.MM(16));
                form.GetMMRencentDate();
                string[] mm = Tool.ReadLines("..\\1#MMDate.csv");
                string[] measure = Tool.ReadLines("..\\1#测量结果.csv");
                // The header plus lines for scans 15 and 16. Each MM line holds the time, the scan
                // count, then every value with a trailing comma.
                Assert.Equal(3, mm.Length);
                Assert.EndsWith(",15," + Tool.MM(15) + ",", mm[1]);
                Assert.EndsWith(",16," + Tool.MM(16) + ",", mm[2]);
                Assert.Equal(3, measure.Length);
                // The measurement line carries the scan count of the MM data read in the same
                // round.
                Assert.EndsWith(",16,120.5", measure[2]);
                // Stand 2 has MM data but no ATLWEIGHT_2 line, and its result file keeps only the
                // header.
                Assert.Single(Tool.ReadLines("..\\2#测量结果.csv"));

                BaseWirteFile file = new BaseWirteFile();
                file.OpenFile("closed.csv", "");
                file.CloseFile();
                // Writing after CloseFile reports false instead of writing.
                Assert.False(file.WirteFile("x"));
            }
        }
    }
}
