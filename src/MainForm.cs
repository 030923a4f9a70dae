/*
 * Builds a test window that connects to measuring software through a DCJMProtocol object. It lets
 * the user fetch measurement results or filtered millimetre data for channels 1 to 5, A and B, or
 * the message for a typed interface name, and can record new scans to CSV files on a timer. The
 * constructor lays out the controls and opens fourteen CSV writers before any connection exists.
 * Connecting rebuilds the protocol object from the ini settings plus the typed IP and port, then
 * shows only the buttons for the chosen software type and, if saving is ticked, starts the timer.
 * Every request handler and every timer tick first goes through ValidCheck. Timer writes happen
 * only when a channel's scan count changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRALETIA
{
    /*
    * 描 述：小工具展示界面
    */
    public partial class MainForm : Form
    {
        /// <summary>
        /// Last scan count written to CSV for each channel. GetMMRencentDate compares the fresh
        /// MeasureCount against these to decide whether a new row is due. They start at 0, so a
        /// channel whose count is still 0 gets no row until the count moves off 0.
        /// </summary>
        int LastScant__mmdate_1 = 0;
        int LastScant__mmdate_2 = 0;
        int LastScant__mmdate_3 = 0;
        int LastScant__mmdate_4 = 0;
        int LastScant__mmdate_5 = 0;
        int LastScant__mmdate_A = 0;
        int LastScant__mmdate_B = 0;

        int LastScant__measuredate_1 = 0;
        int LastScant__measuredate_2 = 0;
        int LastScant__measuredate_3 = 0;
        int LastScant__measuredate_4 = 0;
        int LastScant__measuredate_5 = 0;
        int LastScant__measuredate_A = 0;
        int LastScant__measuredate_B = 0;
        /// <summary>
        /// Settings for the protocol, rebuilt on every connect click from DataSetting.ini plus the
        /// IP and port text boxes, then handed to DCJMProtocol.Init.
        /// </summary>
        private Dictionary<string, string> paramlist;
        /// <summary>
        /// The live protocol object. It is null before the first connect and after a disconnect;
        /// ValidCheck tests it before any request.
        /// </summary>
        private DCJMProtocol dcProtocol;
        /// <summary>
        /// Public static flag set to 1 or 0 from the agreement checkbox on each connect attempt and
        /// reset to 0 on disconnect. Being static, it is shared with any code outside this form
        /// instance.
        /// </summary>
        public static int IsAgreementJudge;

        private BaseWirteFile baseWirteFile_MeasureDate_1; // 1#测量结果
        private BaseWirteFile baseWirteFile_MeasureDate_2; // 2#测量结果
        private BaseWirteFile baseWirteFile_MeasureDate_3; // 3#测量结果
        private BaseWirteFile baseWirteFile_MeasureDate_4; // 4#测量结果
        private BaseWirteFile baseWirteFile_MeasureDate_5; // 5#测量结果
        private BaseWirteFile baseWirteFile_MeasureDate_A; // A面测量结果
        private BaseWirteFile baseWirteFile_MeasureDate_B; // B面测量结果

        /// <summary>
        /// CSV writers for the filtered millimetre data, one per channel, paired one to one with
        /// the measurement-result writers above.
        /// </summary>
        private BaseWirteFile baseWirteFile_MMDate_1;
        private BaseWirteFile baseWirteFile_MMDate_2;
        private BaseWirteFile baseWirteFile_MMDate_3;
        private BaseWirteFile baseWirteFile_MMDate_4;
        private BaseWirteFile baseWirteFile_MMDate_5;
        private BaseWirteFile baseWirteFile_MMDate_A;
        private BaseWirteFile baseWirteFile_MMDate_B;

        /// <summary>
        /// Public static holder for the interface name typed on the custom query tab.
        /// btnGetMessage_Click sets it just before calling GetMessage.
        /// </summary>
        public static string InterFaceName;

        public MainForm()
        {
            // InitializeComponent must run first, because the rest of the form's code uses the
            // controls it creates.
            InitializeComponent();
            // Opens the CSV writers when the form is built, so they exist before the timer can
            // ever call WirteFile.
            Instantiation();
        }

        /// <summary>
        /// Creates and opens all fourteen writers: seven measurement-result files and seven
        /// millimetre-data files for channels 1 to 5, A and B. Each gets the same three-column
        /// header row: time, scan count and data.
        /// </summary>
        public void Instantiation()
        {
            baseWirteFile_MeasureDate_1 = new BaseWirteFile();
            baseWirteFile_MeasureDate_2 = new BaseWirteFile();
            baseWirteFile_MeasureDate_3 = new BaseWirteFile();
            baseWirteFile_MeasureDate_4 = new BaseWirteFile();
            baseWirteFile_MeasureDate_5 = new BaseWirteFile();
            baseWirteFile_MeasureDate_A = new BaseWirteFile();
            baseWirteFile_MeasureDate_B = new BaseWirteFile();

            baseWirteFile_MMDate_1 = new BaseWirteFile();
            baseWirteFile_MMDate_2 = new BaseWirteFile();
            baseWirteFile_MMDate_3 = new BaseWirteFile();
            baseWirteFile_MMDate_4 = new BaseWirteFile();
            baseWirteFile_MMDate_5 = new BaseWirteFile();
            baseWirteFile_MMDate_A = new BaseWirteFile();
            baseWirteFile_MMDate_B = new BaseWirteFile();

            string firstRow = "时间,趟数,数据\n";

            // Paths begin with "..\\", so they resolve one directory above the process's current
            // working directory, not necessarily beside the executable.
            baseWirteFile_MeasureDate_1.OpenFile("..\\1#测量结果.csv", firstRow);
            baseWirteFile_MeasureDate_2.OpenFile("..\\2#测量结果.csv", firstRow);
            baseWirteFile_MeasureDate_3.OpenFile("..\\3#测量结果.csv", firstRow);
            baseWirteFile_MeasureDate_4.OpenFile("..\\4#测量结果.csv", firstRow);
            baseWirteFile_MeasureDate_5.OpenFile("..\\5#测量结果.csv", firstRow);
            baseWirteFile_MeasureDate_A.OpenFile("..\\A面测量结果.csv", firstRow);
            baseWirteFile_MeasureDate_B.OpenFile("..\\B面测量结果.csv", firstRow);

            baseWirteFile_MMDate_1.OpenFile("..\\1#MMDate.csv", firstRow);
            baseWirteFile_MMDate_2.OpenFile("..\\2#MMDate.csv", firstRow);
            baseWirteFile_MMDate_3.OpenFile("..\\3#MMDate.csv", firstRow);
            baseWirteFile_MMDate_4.OpenFile("..\\4#MMDate.csv", firstRow);
            baseWirteFile_MMDate_5.OpenFile("..\\5#MMDate.csv", firstRow);
            baseWirteFile_MMDate_A.OpenFile("..\\A面MMDate.csv", firstRow);
            baseWirteFile_MMDate_B.OpenFile("..\\B面MMDate.csv", firstRow);
        }

        /// <summary>
        /// 连接TCP上位机
        /// </summary>
        private void btnConnection_Click(object sender, EventArgs e)
        {
            // Only a fully Checked state counts. Any other CheckState sets the flag to 0.
            if (cbx_IsAgreement.CheckState == CheckState.Checked)
            {
                IsAgreementJudge = 1;
            }
            else
            {
                IsAgreementJudge = 0;
            }

            // Settings are loaded before the type check, so a missing selection still reads the
            // ini file. Dictionary.Add throws if a key already exists, so the dictionary returned
            // for this file must not already contain _serviceip or _serviceport. The port goes in
            // as raw text.
            paramlist = BaseClass.GetSettings("DataSetting.ini");
            paramlist.Add("_serviceip", txtMeasurementSoftwareIP.Text);
            paramlist.Add("_serviceport", txt_Port.Text);
            // SelectedIndex -1 means no software type is chosen. The method returns before
            // touching the current connection, so an existing dcProtocol stays as it was.
            if (cbxTypeOfMeasurementSoftware.SelectedIndex == -1)
            {
                MessageBox.Show("请先选择测量软件类型！");
                return;
            }
            // Any previous protocol object is closed before it is replaced, so repeated connect
            // clicks do not leave the old connection open. The ?. makes the first connect, where
            // dcProtocol is null, a no-op.
            dcProtocol?.Close();
            dcProtocol = new DCJMProtocol();
            dcProtocol.Init(paramlist);
            dcProtocol.Connect();
            // Connect's outcome is read only through IsConnect. A failed attempt leaves the new,
            // unconnected object in dcProtocol, so ValidCheck will keep rejecting requests.
            if (dcProtocol.IsConnect)
            {
                ShowLog("连接成功");
                // The buttons are shown only after a successful connection, and only the ones that
                // match the selected type.
                ShowControl();

                // Automatic saving starts only if the save box was ticked at connect time. Ticking
                // it later has no effect until the next connect. timer1 has no Interval set in the
                // designer, so it uses the Windows Forms default of 100 ms.
                if (cbx_IsSaveDate.CheckState == CheckState.Checked)
                {
                    timer1.Start();
                }
            }
            else
            {
                ShowLog("连接失败");
            }
        }

        /// <summary>
        /// 显示记录信息
        /// </summary>
        /// <param name="log">日志信息</param>
        private void ShowLog(String log)
        {
            // All status lines go to lbxDisplay through BaseClass.ShowLog, so every handler's
            // success and failure text ends up in the status tab.
            BaseClass.ShowLog(log, lbxDisplay);
        }

        /// <summary>
        /// 增加显示控件
        /// </summary>
        public void ShowControl()
        {
            // Hides every button first so a type change on reconnect does not leave extra buttons
            // from the previous type visible. For example, after a five-type connection,
            // reconnecting as type 0 leaves only 1, 2 and A showing in each row.
            HideAllControls();
            //测量软件类型：双架
            if (cbxTypeOfMeasurementSoftware.SelectedIndex == 0)
            {
                btn_1_MeasurementResult.Visible = true;
                btn_2_MeasurementResult.Visible = true;
                btn_A_MeasurementResult.Visible = true;

                btn_1_FiltrationMMData.Visible = true;
                btn_2_FiltrationMMData.Visible = true;
                btn_A_FiltrationMMData.Visible = true;
            }
            //测量软件类型：三架
            if (cbxTypeOfMeasurementSoftware.SelectedIndex == 1)
            {
                btn_1_MeasurementResult.Visible = true;
                btn_2_MeasurementResult.Visible = true;
                btn_3_MeasurementResult.Visible = true;
                btn_A_MeasurementResult.Visible = true;
                btn_B_MeasurementResult.Visible = true;

                btn_1_FiltrationMMData.Visible = true;
                btn_2_FiltrationMMData.Visible = true;
                btn_3_FiltrationMMData.Visible = true;
                btn_A_FiltrationMMData.Visible = true;
                btn_B_FiltrationMMData.Visible = true;
            }
            //测量软件类型：五架
            if (cbxTypeOfMeasurementSoftware.SelectedIndex == 2)
            {
                btn_1_MeasurementResult.Visible = true;
                btn_2_MeasurementResult.Visible = true;
                btn_3_MeasurementResult.Visible = true;
                btn_4_MeasurementResult.Visible = true;
                btn_5_MeasurementResult.Visible = true;
                btn_A_MeasurementResult.Visible = true;
                btn_B_MeasurementResult.Visible = true;

                btn_1_FiltrationMMData.Visible = true;
                btn_2_FiltrationMMData.Visible = true;
                btn_3_FiltrationMMData.Visible = true;
                btn_4_FiltrationMMData.Visible = true;
                btn_5_FiltrationMMData.Visible = true;
                btn_A_FiltrationMMData.Visible = true;
                btn_B_FiltrationMMData.Visible = true;
            }
        }

        /// <summary>
        /// Hides all fourteen channel buttons. Until the first successful connect nothing calls
        /// this, so the designer's default visibility leaves every button showing at startup.
        /// </summary>
        public void HideAllControls()
        {
            btn_1_MeasurementResult.Visible = false;
            btn_2_MeasurementResult.Visible = false;
            btn_3_MeasurementResult.Visible = false;
            btn_4_MeasurementResult.Visible = false;
            btn_5_MeasurementResult.Visible = false;
            btn_A_MeasurementResult.Visible = false;
            btn_B_MeasurementResult.Visible = false;

            btn_1_FiltrationMMData.Visible = false;
            btn_2_FiltrationMMData.Visible = false;
            btn_3_FiltrationMMData.Visible = false;
            btn_4_FiltrationMMData.Visible = false;
            btn_5_FiltrationMMData.Visible = false;
            btn_A_FiltrationMMData.Visible = false;
            btn_B_FiltrationMMData.Visible = false;
        }

        /// <summary>
        /// 连接有效性检查
        /// </summary>
        /// <returns></returns>
        private bool ValidCheck()
        {
            // Both a missing object and one that reports no connection end up here, so the method
            // logs "未连接！" and returns false. Callers return at once without sending anything.
            if (dcProtocol == null || !dcProtocol.IsConnect)
            {
                ShowLog("未连接！");
                return false;
            }
            if (!dcProtocol.IsConnect)
            {
                ShowLog("连接已断开！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        private void btnDisConnection_Click(object sender, EventArgs e)
        {
            // Does nothing, and logs nothing, when there is no live connection. An object left
            // behind by a failed connect is therefore not closed or cleared here.
            if (dcProtocol != null && dcProtocol.IsConnect)
            {
                dcProtocol.Close();
                // Clearing the reference makes ValidCheck fail on the null test from now on, and
                // lets the next connect skip the close step.
                dcProtocol = null;
                HideAllControls();
                IsAgreementJudge = 0;
                // Stopping the timer ends CSV recording. Otherwise each later tick would only log
                // "未连接！" through ValidCheck.
                timer1.Stop();
                ShowLog("连接已断开");
            }
        }

        #region 获取测量结果

        /// <summary>
        /// Each result handler follows the same steps: guard, fetch through the out parameter, and
        /// on Succ fill the data, received and sent text boxes. On any other result the enum name
        /// is logged in brackets and the text boxes keep their old contents.
        /// </summary>
        private void btn_1_MeasurementResult_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            // measureData is read only when the result is Succ, since that is the only branch that
            // uses it.
            DataGetResult result = dcProtocol.GetMeasureData1(out SMeasureData measureData);
            if (result == DataGetResult.Succ)
            {
                // The weight list is joined with commas by BaseClass.GetListString. The result
                // replaces the whole data box rather than appending to it.
                txtDate.Text = "1#测量结果为：" + BaseClass.GetListString(measureData.weightList, ",", true);
                txtReceiveMessage.Text = measureData.ReceiveMessage;
                txt_SendMessage.Text = measureData.SendMessage;
                ShowLog("获取1#测量结果成功");
            }
            else
            {
                ShowLog("获取1#测量结果失败（" + result.ToString() + "）");
            }
        }

        private void btn_2_MeasurementResult_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureData2(out SMeasureData measureData);
            if (result == DataGetResult.Succ)
            {
                txtDate.Text = "2#测量结果为：" + BaseClass.GetListString(measureData.weightList, ",", true);
                txtReceiveMessage.Text = measureData.ReceiveMessage;
                txt_SendMessage.Text = measureData.SendMessage;
                ShowLog("获取2#测量结果成功");
            }
            else
            {
                ShowLog("获取2#测量结果失败（" + result.ToString() + "）");
            }
        }

        private void btn_3_MeasurementResult_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureData3(out SMeasureData measureData);
            if (result == DataGetResult.Succ)
            {
                txtDate.Text = "3#测量结果为：" + BaseClass.GetListString(measureData.weightList, ",", true);
                txtReceiveMessage.Text = measureData.ReceiveMessage;
                txt_SendMessage.Text = measureData.SendMessage;
                ShowLog("获取3#测量结果成功");
            }
            else
            {
                ShowLog("获取3#测量结果失败（" + result.ToString() + "）");
            }
        }

        private void btn_4_MeasurementResult_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureData4(out SMeasureData measureData);
            if (result == DataGetResult.Succ)
            {
                txtDate.Text = "4#测量结果为：" + BaseClass.GetListString(measureData.weightList, ",", true);
                txtReceiveMessage.Text = measureData.ReceiveMessage;
                txt_SendMessage.Text = measureData.SendMessage;
                ShowLog("获取4#测量结果成功");
            }
            else
            {
                ShowLog("获取4#测量结果失败（" + result.ToString() + "）");
            }
        }

        private void btn_5_MeasurementResult_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureData5(out SMeasureData measureData);
            if (result == DataGetResult.Succ)
            {
                txtDate.Text = "5#测量结果为：" + BaseClass.GetListString(measureData.weightList, ",", true);
                txtReceiveMessage.Text = measureData.ReceiveMessage;
                txt_SendMessage.Text = measureData.SendMessage;
                ShowLog("获取5#测量结果成功");
            }
            else
            {
                ShowLog("获取5#测量结果失败（" + result.ToString() + "）");
            }
        }

        private void btn_A_MeasurementResult_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureDataA(out SMeasureData measureData);
            if (result == DataGetResult.Succ)
            {
                txtDate.Text = "A面测量结果为：" + BaseClass.GetListString(measureData.weightList, ",", true);
                txtReceiveMessage.Text = measureData.ReceiveMessage;
                txt_SendMessage.Text = measureData.SendMessage;
                ShowLog("获取A面测量结果成功");
            }
            else
            {
                ShowLog("获取A面测量结果失败（" + result.ToString() + "）");
            }
        }

        private void btn_B_MeasurementResult_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureDataB(out SMeasureData measureData);
            if (result == DataGetResult.Succ)
            {
                txtDate.Text = "B面测量结果为：" + BaseClass.GetListString(measureData.weightList, ",", true);
                txtReceiveMessage.Text = measureData.ReceiveMessage;
                txt_SendMessage.Text = measureData.SendMessage;
                ShowLog("获取B面测量结果成功");
            }
            else
            {
                ShowLog("获取B面测量结果失败（" + result.ToString() + "）");
            }
        }
        #endregion

        #region 获取滤波毫米数据

        /// <summary>
        /// Each millimetre-data handler works like the result handlers but shows the scan count and
        /// the millimetre data on separate lines. The \r\n pairs are needed because the text box is
        /// multiline and breaks lines on CRLF.
        /// </summary>
        private void btn_1_FiltrationMMData_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureFilterMMData1(out MMDate measureFilterData);
            if (result == DataGetResult.Succ)
            {
                // For example, a scan count of 57 shows as "扫描趟数：57" on its own line, followed by
                // the millimetre data line.
                string text = "1#毫米数据为：\r\n扫描趟数：" + measureFilterData.MeasureCount + "\r\n";
                text += "毫米数据：" + measureFilterData.MMData;
                txtReceiveMessage.Text = measureFilterData.ReceiveMessage;
                txt_SendMessage.Text = measureFilterData.SendMessage;
                txtDate.Text = text;
                ShowLog("获取1#毫米数据成功");
            }
            else
            {
                ShowLog("获取1#毫米数据失败（" + result.ToString() + "）");
            }
        }

        private void btn_2_FiltrationMMData_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureFilterMMData2(out MMDate measureFilterData);
            if (result == DataGetResult.Succ)
            {
                string text = "2#毫米数据为：\r\n扫描趟数：" + measureFilterData.MeasureCount + "\r\n";
                text += "毫米数据：" + measureFilterData.MMData;
                txtReceiveMessage.Text = measureFilterData.ReceiveMessage;
                txt_SendMessage.Text = measureFilterData.SendMessage;
                txtDate.Text = text;
                ShowLog("获取2#毫米数据成功");
            }
            else
            {
                ShowLog("获取2#毫米数据失败（" + result.ToString() + "）");
            }
        }

        private void btn_3_FiltrationMMData_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureFilterMMData3(out MMDate measureFilterData);
            if (result == DataGetResult.Succ)
            {
                string text = "3#毫米数据为：\r\n扫描趟数：" + measureFilterData.MeasureCount + "\r\n";
                text += "毫米数据：" + measureFilterData.MMData;
                txtReceiveMessage.Text = measureFilterData.ReceiveMessage;
                txt_SendMessage.Text = measureFilterData.SendMessage;
                txtDate.Text = text;
                ShowLog("获取3#毫米数据成功");
            }
            else
            {
                ShowLog("获取3#毫米数据失败（" + result.ToString() + "）");
            }
        }

        private void btn_4_FiltrationMMData_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureFilterMMData4(out MMDate measureFilterData);
            if (result == DataGetResult.Succ)
            {
                string text = "4#毫米数据为：\r\n扫描趟数：" + measureFilterData.MeasureCount + "\r\n";
                text += "毫米数据：" + measureFilterData.MMData;
                txtReceiveMessage.Text = measureFilterData.ReceiveMessage;
                txt_SendMessage.Text = measureFilterData.SendMessage;
                txtDate.Text = text;
                ShowLog("获取4#毫米数据成功");
            }
            else
            {
                ShowLog("获取4#毫米数据失败（" + result.ToString() + "）");
            }
        }

        private void btn_5_FiltrationMMData_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureFilterMMData5(out MMDate measureFilterData);
            if (result == DataGetResult.Succ)
            {
                string text = "5#毫米数据为：\r\n扫描趟数：" + measureFilterData.MeasureCount + "\r\n";
                text += "毫米数据：" + measureFilterData.MMData;
                txtReceiveMessage.Text = measureFilterData.ReceiveMessage;
                txt_SendMessage.Text = measureFilterData.SendMessage;
                txtDate.Text = text;
                ShowLog("获取5#毫米数据成功");
            }
            else
            {
                ShowLog("获取5#毫米数据失败（" + result.ToString() + "）");
            }
        }

        private void btn_A_FiltrationMMData_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureFilterMMDataA(out MMDate measureFilterData);
            if (result == DataGetResult.Succ)
            {
                string text = "A面毫米数据为：\r\n扫描趟数：" + measureFilterData.MeasureCount + "\r\n";
                text += "毫米数据：" + measureFilterData.MMData;
                txtReceiveMessage.Text = measureFilterData.ReceiveMessage;
                txt_SendMessage.Text = measureFilterData.SendMessage;
                txtDate.Text = text;
                ShowLog("获取A面毫米数据成功");
            }
            else
            {
                ShowLog("获取A面毫米数据失败（" + result.ToString() + "）");
            }
        }

        private void btn_B_FiltrationMMData_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            DataGetResult result = dcProtocol.GetMeasureFilterMMDataB(out MMDate measureFilterData);
            if (result == DataGetResult.Succ)
            {
                string text = "B面毫米数据为：\r\n扫描趟数：" + measureFilterData.MeasureCount + "\r\n";
                text += "毫米数据：" + measureFilterData.MMData;
                txtReceiveMessage.Text = measureFilterData.ReceiveMessage;
                txt_SendMessage.Text = measureFilterData.SendMessage;
                txtDate.Text = text;
                ShowLog("获取B面毫米数据成功");
            }
            else
            {
                ShowLog("获取B面毫米数据失败（" + result.ToString() + "）");
            }
        }
        #endregion
        /// <summary>
        /// Sends a custom query for the interface name typed by the user and shows the raw received
        /// and sent messages. No parsed data goes to the data box.
        /// </summary>
        private void btnGetMessage_Click(object sender, EventArgs e)
        {
            if (!ValidCheck()) { return; }
            // The name is stored before the call because GetMessage takes no name argument. The
            // form passes the typed text on only through this public static field. An empty box is
            // stored as an empty string.
            InterFaceName = tbxInterFaceName.Text;
            DataGetResult result = dcProtocol.GetMessage(out Message message);
            if (result == DataGetResult.Succ)
            {
                txtReceiveMessage.Text = message.ReceiveMessageData;
                txt_SendMessage.Text = message.SendMessage;
                ShowLog("获取数据成功");
            }
            else
            {
                ShowLog("获取数据失败（" + result.ToString() + "）");
            }
        }

        #region 清除按钮动作
        /// <summary>
        /// Each clear button empties one display only. The status list is cleared by removing its
        /// items, and the text boxes by setting empty text.
        /// </summary>
        private void btnClearDisplay_Click(object sender, EventArgs e)
        {
            this.lbxDisplay.Items.Clear();
        }

        private void btnClearMessage_Click(object sender, EventArgs e)
        {
            this.txtReceiveMessage.Text = string.Empty;
        }
        private void btnClearDate_Click(object sender, EventArgs e)
        {
            this.txtDate.Text = string.Empty;
        }
        #endregion

        /// <summary>
        /// 定时读取最新测量毫米数据并保存到csv文件中
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Checking on every tick means that if the connection drops while the timer runs, each
            // tick logs "未连接！" instead of making requests.
            if (!ValidCheck()) { return; }
            // Runs on the UI thread, because Windows Forms timer ticks are raised there. All
            // fourteen requests in one call therefore block the window until they finish.
            GetMMRencentDate();
        }

        /// <summary>
        /// 获取滤波毫米数据并保存到csv文件中
        /// </summary>
        public void GetMMRencentDate()
        {
            // All seven channels are queried every time, whatever software type was chosen.
            // Channels the software does not provide are expected to fail and are skipped below.
            DataGetResult result1_mmdate = dcProtocol.GetMeasureFilterMMData1(out MMDate measureFilterData1);
            DataGetResult result2_mmdate = dcProtocol.GetMeasureFilterMMData2(out MMDate measureFilterData2);
            DataGetResult result3_mmdate = dcProtocol.GetMeasureFilterMMData3(out MMDate measureFilterData3);
            DataGetResult result4_mmdate = dcProtocol.GetMeasureFilterMMData4(out MMDate measureFilterData4);
            DataGetResult result5_mmdate = dcProtocol.GetMeasureFilterMMData5(out MMDate measureFilterData5);
            DataGetResult resultA_mmdate = dcProtocol.GetMeasureFilterMMDataA(out MMDate measureFilterDataA);
            DataGetResult resultB_mmdate = dcProtocol.GetMeasureFilterMMDataB(out MMDate measureFilterDataB);
            // 获取测量结果
            DataGetResult result1_measuredate = dcProtocol.GetMeasureData1(out SMeasureData measureData1);
            DataGetResult result2_measuredate = dcProtocol.GetMeasureData2(out SMeasureData measureData2);
            DataGetResult result3_measuredate = dcProtocol.GetMeasureData3(out SMeasureData measureData3);
            DataGetResult result4_measuredate = dcProtocol.GetMeasureData4(out SMeasureData measureData4);
            DataGetResult result5_measuredate = dcProtocol.GetMeasureData5(out SMeasureData measureData5);
            DataGetResult resultA_measuredate = dcProtocol.GetMeasureDataA(out SMeasureData measureDataA);
            DataGetResult resultB_measuredate = dcProtocol.GetMeasureDataB(out SMeasureData measureDataB);

            // A channel is written only when both its millimetre request and its result request
            // succeed, so its two CSV files get rows for the same scans. If either request fails,
            // the tick skips that channel and leaves its last count unchanged.
            if (result1_mmdate == DataGetResult.Succ && result1_measuredate == DataGetResult.Succ)
            {
                // Writes only when the scan count differs from the last one written. With a last
                // count of 12, a tick reading 12 writes nothing, and one reading 13 writes a row
                // to each file and stores 13. Because the test is inequality, a count that goes
                // down, such as a reset to 1, also triggers a row.
                if (measureFilterData1.MeasureCount != LastScant__mmdate_1)
                {
                    // Each row is the current time, the scan count, then the raw millimetre data,
                    // ending in CRLF. Each of the two writes takes its own DateTime.Now, so the
                    // timestamps in the paired files can differ slightly.
                    baseWirteFile_MMDate_1.WirteFile(DateTime.Now.ToString() + "," + measureFilterData1.MeasureCount.ToString() + "," + measureFilterData1.MMData + "\r\n");
                    baseWirteFile_MeasureDate_1.WirteFile(DateTime.Now.ToString() + "," + measureFilterData1.MeasureCount.ToString() + "," + BaseClass.GetListString(measureData1.weightList, ",", true) + "\r\n");
                    // Only this millimetre counter is updated; the measurement-result row for the
                    // same channel is keyed to the same scan count.
                    LastScant__mmdate_1 = measureFilterData1.MeasureCount;
                }
            }
            if (result2_mmdate == DataGetResult.Succ && result2_measuredate == DataGetResult.Succ)
            {
                if (measureFilterData2.MeasureCount != LastScant__mmdate_2)
                {
                    baseWirteFile_MMDate_2.WirteFile(DateTime.Now.ToString() + "," + measureFilterData2.MeasureCount.ToString() + "," + measureFilterData2.MMData + "\r\n");
                    baseWirteFile_MeasureDate_2.WirteFile(DateTime.Now.ToString() + "," + measureFilterData2.MeasureCount.ToString() + "," + BaseClass.GetListString(measureData2.weightList, ",", true) + "\r\n");
                    LastScant__mmdate_2 = measureFilterData2.MeasureCount;
                }
            }
            if (result3_mmdate == DataGetResult.Succ && result3_measuredate == DataGetResult.Succ)
            {
                if (measureFilterData3.MeasureCount != LastScant__mmdate_3)
                {
                    baseWirteFile_MMDate_3.WirteFile(DateTime.Now.ToString() + "," + measureFilterData3.MeasureCount.ToString() + "," + measureFilterData3.MMData + "\r\n");
                    baseWirteFile_MeasureDate_3.WirteFile(DateTime.Now.ToString() + "," + measureFilterData3.MeasureCount.ToString() + "," + BaseClass.GetListString(measureData3.weightList, ",", true) + "\r\n");
                    LastScant__mmdate_3 = measureFilterData3.MeasureCount;
                }
            }
            if (result4_mmdate == DataGetResult.Succ && result4_measuredate == DataGetResult.Succ)
            {
                if (measureFilterData4.MeasureCount != LastScant__mmdate_4)
                {
                    baseWirteFile_MMDate_4.WirteFile(DateTime.Now.ToString() + "," + measureFilterData4.MeasureCount.ToString() + "," + measureFilterData4.MMData + "\r\n");
                    baseWirteFile_MeasureDate_4.WirteFile(DateTime.Now.ToString() + "," + measureFilterData4.MeasureCount.ToString() + "," + BaseClass.GetListString(measureData4.weightList, ",", true) + "\r\n");
                    LastScant__mmdate_4 = measureFilterData4.MeasureCount;
                }
            }
            if (result5_mmdate == DataGetResult.Succ && result5_measuredate == DataGetResult.Succ)
            {
                if (measureFilterData5.MeasureCount != LastScant__mmdate_5)
                {
                    baseWirteFile_MMDate_5.WirteFile(DateTime.Now.ToString() + "," + measureFilterData5.MeasureCount.ToString() + "," + measureFilterData5.MMData + "\r\n");
                    baseWirteFile_MeasureDate_5.WirteFile(DateTime.Now.ToString() + "," + measureFilterData5.MeasureCount.ToString() + "," + BaseClass.GetListString(measureData5.weightList, ",", true) + "\r\n");
                    LastScant__mmdate_5 = measureFilterData5.MeasureCount;
                }
            }
            if (resultA_mmdate == DataGetResult.Succ && resultA_measuredate == DataGetResult.Succ)
            {
                if (measureFilterDataA.MeasureCount != LastScant__mmdate_A)
                {
                    baseWirteFile_MMDate_A.WirteFile(DateTime.Now.ToString() + "," + measureFilterDataA.MeasureCount.ToString() + "," + measureFilterDataA.MMData + "\r\n");
                    baseWirteFile_MeasureDate_A.WirteFile(DateTime.Now.ToString() + "," + measureFilterDataA.MeasureCount.ToString() + "," + BaseClass.GetListString(measureDataA.weightList, ",", true) + "\r\n");
                    LastScant__mmdate_A = measureFilterDataA.MeasureCount;
                }
            }
            if (resultB_mmdate == DataGetResult.Succ && resultB_measuredate == DataGetResult.Succ)
            {
                if (measureFilterDataB.MeasureCount != LastScant__mmdate_B)
                {
                    baseWirteFile_MMDate_B.WirteFile(DateTime.Now.ToString() + "," + measureFilterDataB.MeasureCount.ToString() + "," + measureFilterDataB.MMData + "\r\n");
                    baseWirteFile_MeasureDate_B.WirteFile(DateTime.Now.ToString() + "," + measureFilterDataB.MeasureCount.ToString() + "," + BaseClass.GetListString(measureDataB.weightList, ",", true) + "\r\n");
                    LastScant__mmdate_B = measureFilterDataB.MeasureCount;
                }
            }
        }

        /// <summary>
        /// Empties only the sent-message box. The data, received and status displays are left as
        /// they are.
        /// </summary>
        private void btnClearSendMessage_Click(object sender, EventArgs e)
        {
            txt_SendMessage.Text = string.Empty;
        }
    }
}
