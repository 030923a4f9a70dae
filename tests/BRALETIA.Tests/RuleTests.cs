using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace BRALETIA.Tests
{
    /// <summary>
    /// 功能所依赖的规则：应答解析、配置文件、日志、CRC
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void MeasureAnswers_MultiAreaFailValueOffsetAndBadCrc()
        {
            using (MainForm form = Tool.NewForm())
            {
                File.WriteAllText("DataSetting.ini", "_measureoffset=4\n");
                // Going by the test's name, these values exercise the offset, multi-area and
                // fail-value rules. Five values show two, and 9,5,1000000,7 shows 5,0,7, with
                // 1000000 shown as 0.
                form.Connect(Tool.StandIn("ATLWEIGHT_1=-11,2,100.5,101.5,101\nATLWEIGHT_2=9,5,1000000,7\n"));
                form.Press("btn_1_MeasurementResult");
                Assert.Equal("1#测量结果为：100.5,101.5", form.TextOf("txtDate"));
                form.Press("btn_2_MeasurementResult");
                Assert.Equal("2#测量结果为：5,0,7", form.TextOf("txtDate"));

                byte[] answer = Tool.Frame();
                // Frame() carries no data, so byte 44 is the CRC's first byte. Flipping one bit
                // there makes the check fail, which is logged as WorryDataBack.
                answer[44] ^= 1;
                form.Connect(Tool.Peer(answer, 0));
                form.Press("btn_1_MeasurementResult");
                Assert.EndsWith("获取1#测量结果失败（WorryDataBack）", form.LastLog());
            }
        }

        [Fact]
        public void GetSettings_ReadsTheIniRules_AndNamesTheInterface()
        {
            using (MainForm form = Tool.NewForm())
            {
                File.WriteAllText("lang.ini", "_getweight2=LANG_2\nextra=1\n");
                // Comment and blank lines are skipped, the first of two equal keys wins, and only
                // the first = splits a line. The file named by LanguageSign replaces equal keys
                // and appends new ones at the end.
                File.WriteAllText("DataSetting.ini", "* _getweight1=COMMENT\n\n_getweight1=MY_1\n_getweight1=SECOND\n_formula=a=b\n_getweight2=OLD_2\nLanguageSign=lang.ini\n");
                var vals = BaseClass.GetSettings("DataSetting.ini");
                Assert.Equal(new[] { "_getweight1", "_formula", "_getweight2", "LanguageSign", "extra" }, vals.Keys);
                Assert.Equal("MY_1", vals["_getweight1"]);
                Assert.Equal("a=b", vals["_formula"]);
                Assert.Equal("LANG_2", vals["_getweight2"]);

                // _getweight1 sets the interface name queried for stand 1.
                form.Connect(Tool.StandIn("MY_1=3.5\n"));
                form.Press("btn_1_MeasurementResult");
                Assert.Equal("1#测量结果为：3.5", form.TextOf("txtDate"));
                Assert.Contains(Tool.Hex("MY_1") + " 00", form.TextOf("txt_SendMessage"));
            }
        }

        [Fact]
        public void SaveLog_WritesOnlyLevelsAtOrBelowTheStatus()
        {
            Tool.NewDir();
            BaseClass.SaveLog("debug", LogLevel.Debug, SystemStatus.Normal);
            BaseClass.SaveLog("normal", LogLevel.Normal, SystemStatus.Normal);
            DateTime now = DateTime.Now;
            // Logs go under Log\yyyyMM in the current folder, one file per day and level.
            string day = "Log\\" + now.ToString("yyyyMM") + "\\" + now.ToString("dd");
            Assert.False(File.Exists(day + "Debug.log"));
            Assert.EndsWith("：normal", File.ReadAllLines(day + "Normal.log").Single());
            // 测试宿主的配置里没有systemstatu，按默认的Test记调试信息
            BaseClass.SaveDebug("debug");
            Assert.EndsWith("：debug", File.ReadAllLines(day + "Debug.log").Single());
        }

        [Fact]
        public void GetCRC32_GivesTheCheckValue()
        {
            // 0xCBF43926 is the standard CRC-32 check value for "123456789", returned lowest byte
            // first.
            Assert.Equal(new byte[] { 0x26, 0x39, 0xF4, 0xCB }, BaseClass.GetCRC32(Encoding.ASCII.GetBytes("123456789"), 9));
        }
    }
}
