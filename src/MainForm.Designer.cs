using System;
using System.Windows.Forms;
using System.Drawing;

namespace BRALETIA
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbx_IsSaveDate = new System.Windows.Forms.CheckBox();
            this.btnClearSendMessage = new System.Windows.Forms.Button();
            this.btnClearDate = new System.Windows.Forms.Button();
            this.btnClearReceiveMessage = new System.Windows.Forms.Button();
            this.btnClearDisplay = new System.Windows.Forms.Button();
            this.cbx_IsAgreement = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Port = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxTypeOfMeasurementSoftware = new System.Windows.Forms.ComboBox();
            this.txtMeasurementSoftwareIP = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDisConnection = new System.Windows.Forms.Button();
            this.btnConnection = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnGetMessage = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxInterFaceName = new System.Windows.Forms.TextBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_B_FiltrationMMData = new System.Windows.Forms.Button();
            this.btn_A_FiltrationMMData = new System.Windows.Forms.Button();
            this.btn_5_FiltrationMMData = new System.Windows.Forms.Button();
            this.btn_4_FiltrationMMData = new System.Windows.Forms.Button();
            this.btn_3_FiltrationMMData = new System.Windows.Forms.Button();
            this.btn_2_FiltrationMMData = new System.Windows.Forms.Button();
            this.btn_1_FiltrationMMData = new System.Windows.Forms.Button();
            this.btn_B_MeasurementResult = new System.Windows.Forms.Button();
            this.btn_A_MeasurementResult = new System.Windows.Forms.Button();
            this.btn_5_MeasurementResult = new System.Windows.Forms.Button();
            this.btn_4_MeasurementResult = new System.Windows.Forms.Button();
            this.btn_3_MeasurementResult = new System.Windows.Forms.Button();
            this.btn_2_MeasurementResult = new System.Windows.Forms.Button();
            this.btn_1_MeasurementResult = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lbxDisplay = new System.Windows.Forms.ListBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.txtReceiveMessage = new System.Windows.Forms.TextBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.txt_SendMessage = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbx_IsSaveDate);
            this.panel1.Controls.Add(this.btnClearSendMessage);
            this.panel1.Controls.Add(this.btnClearDate);
            this.panel1.Controls.Add(this.btnClearReceiveMessage);
            this.panel1.Controls.Add(this.btnClearDisplay);
            this.panel1.Controls.Add(this.cbx_IsAgreement);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txt_Port);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbxTypeOfMeasurementSoftware);
            this.panel1.Controls.Add(this.txtMeasurementSoftwareIP);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnDisConnection);
            this.panel1.Controls.Add(this.btnConnection);
            this.panel1.Location = new System.Drawing.Point(13, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 85);
            this.panel1.TabIndex = 0;
            // 
            // cbx_IsSaveDate
            // 
            this.cbx_IsSaveDate.AutoSize = true;
            this.cbx_IsSaveDate.Location = new System.Drawing.Point(531, 55);
            this.cbx_IsSaveDate.Name = "cbx_IsSaveDate";
            this.cbx_IsSaveDate.Size = new System.Drawing.Size(96, 16);
            this.cbx_IsSaveDate.TabIndex = 61;
            this.cbx_IsSaveDate.Text = "启用保存数据";
            this.cbx_IsSaveDate.UseVisualStyleBackColor = true;
            // 
            // btnClearSendMessage
            // 
            this.btnClearSendMessage.Location = new System.Drawing.Point(330, 51);
            this.btnClearSendMessage.Name = "btnClearSendMessage";
            this.btnClearSendMessage.Size = new System.Drawing.Size(110, 23);
            this.btnClearSendMessage.TabIndex = 60;
            this.btnClearSendMessage.Text = "清除发送报文列表";
            this.btnClearSendMessage.UseVisualStyleBackColor = true;
            this.btnClearSendMessage.Click += new System.EventHandler(this.btnClearSendMessage_Click);
            // 
            // btnClearDate
            // 
            this.btnClearDate.Location = new System.Drawing.Point(232, 51);
            this.btnClearDate.Name = "btnClearDate";
            this.btnClearDate.Size = new System.Drawing.Size(92, 23);
            this.btnClearDate.TabIndex = 59;
            this.btnClearDate.Text = "清除数据列表";
            this.btnClearDate.UseVisualStyleBackColor = true;
            this.btnClearDate.Click += new System.EventHandler(this.btnClearDate_Click);
            // 
            // btnClearReceiveMessage
            // 
            this.btnClearReceiveMessage.Location = new System.Drawing.Point(109, 51);
            this.btnClearReceiveMessage.Name = "btnClearReceiveMessage";
            this.btnClearReceiveMessage.Size = new System.Drawing.Size(117, 23);
            this.btnClearReceiveMessage.TabIndex = 58;
            this.btnClearReceiveMessage.Text = "清除接收报文列表";
            this.btnClearReceiveMessage.UseVisualStyleBackColor = true;
            this.btnClearReceiveMessage.Click += new System.EventHandler(this.btnClearMessage_Click);
            // 
            // btnClearDisplay
            // 
            this.btnClearDisplay.Location = new System.Drawing.Point(16, 51);
            this.btnClearDisplay.Name = "btnClearDisplay";
            this.btnClearDisplay.Size = new System.Drawing.Size(87, 23);
            this.btnClearDisplay.TabIndex = 57;
            this.btnClearDisplay.Text = "清除状态列表";
            this.btnClearDisplay.UseVisualStyleBackColor = true;
            this.btnClearDisplay.Click += new System.EventHandler(this.btnClearDisplay_Click);
            // 
            // cbx_IsAgreement
            // 
            this.cbx_IsAgreement.AutoSize = true;
            this.cbx_IsAgreement.Location = new System.Drawing.Point(453, 55);
            this.cbx_IsAgreement.Name = "cbx_IsAgreement";
            this.cbx_IsAgreement.Size = new System.Drawing.Size(72, 16);
            this.cbx_IsAgreement.TabIndex = 56;
            this.cbx_IsAgreement.Text = "启用协议";
            this.cbx_IsAgreement.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(406, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 55;
            this.label1.Text = "端口号：";
            // 
            // txt_Port
            // 
            this.txt_Port.Location = new System.Drawing.Point(465, 15);
            this.txt_Port.Name = "txt_Port";
            this.txt_Port.Size = new System.Drawing.Size(90, 21);
            this.txt_Port.TabIndex = 54;
            this.txt_Port.Text = "31416";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 52;
            this.label3.Text = "测量软件类型：";
            // 
            // cbxTypeOfMeasurementSoftware
            // 
            this.cbxTypeOfMeasurementSoftware.FormattingEnabled = true;
            this.cbxTypeOfMeasurementSoftware.Items.AddRange(new object[] {
            "双架",
            "三架",
            "五架"});
            this.cbxTypeOfMeasurementSoftware.Location = new System.Drawing.Point(109, 15);
            this.cbxTypeOfMeasurementSoftware.Name = "cbxTypeOfMeasurementSoftware";
            this.cbxTypeOfMeasurementSoftware.Size = new System.Drawing.Size(90, 20);
            this.cbxTypeOfMeasurementSoftware.TabIndex = 53;
            // 
            // txtMeasurementSoftwareIP
            // 
            this.txtMeasurementSoftwareIP.Location = new System.Drawing.Point(299, 14);
            this.txtMeasurementSoftwareIP.Name = "txtMeasurementSoftwareIP";
            this.txtMeasurementSoftwareIP.Size = new System.Drawing.Size(90, 21);
            this.txtMeasurementSoftwareIP.TabIndex = 51;
            this.txtMeasurementSoftwareIP.Text = "127.0.0.1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(225, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 50;
            this.label2.Text = "测量软件IP：";
            // 
            // btnDisConnection
            // 
            this.btnDisConnection.Location = new System.Drawing.Point(633, 46);
            this.btnDisConnection.Name = "btnDisConnection";
            this.btnDisConnection.Size = new System.Drawing.Size(126, 32);
            this.btnDisConnection.TabIndex = 35;
            this.btnDisConnection.Text = "断开连接";
            this.btnDisConnection.UseVisualStyleBackColor = true;
            this.btnDisConnection.Click += new System.EventHandler(this.btnDisConnection_Click);
            // 
            // btnConnection
            // 
            this.btnConnection.Location = new System.Drawing.Point(633, 8);
            this.btnConnection.Name = "btnConnection";
            this.btnConnection.Size = new System.Drawing.Size(126, 32);
            this.btnConnection.TabIndex = 34;
            this.btnConnection.Text = "连接";
            this.btnConnection.UseVisualStyleBackColor = true;
            this.btnConnection.Click += new System.EventHandler(this.btnConnection_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(777, 158);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "自定义查询";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnGetMessage);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbxInterFaceName);
            this.groupBox2.Location = new System.Drawing.Point(163, 15);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(435, 123);
            this.groupBox2.TabIndex = 51;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "输入接口名（返回报文）";
            // 
            // btnGetMessage
            // 
            this.btnGetMessage.Location = new System.Drawing.Point(289, 50);
            this.btnGetMessage.Name = "btnGetMessage";
            this.btnGetMessage.Size = new System.Drawing.Size(96, 23);
            this.btnGetMessage.TabIndex = 2;
            this.btnGetMessage.Text = "点我";
            this.btnGetMessage.UseVisualStyleBackColor = true;
            this.btnGetMessage.Click += new System.EventHandler(this.btnGetMessage_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "接口名：";
            // 
            // tbxInterFaceName
            // 
            this.tbxInterFaceName.Location = new System.Drawing.Point(73, 50);
            this.tbxInterFaceName.Name = "tbxInterFaceName";
            this.tbxInterFaceName.Size = new System.Drawing.Size(180, 21);
            this.tbxInterFaceName.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(777, 158);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常规按钮";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_B_FiltrationMMData);
            this.groupBox1.Controls.Add(this.btn_A_FiltrationMMData);
            this.groupBox1.Controls.Add(this.btn_5_FiltrationMMData);
            this.groupBox1.Controls.Add(this.btn_4_FiltrationMMData);
            this.groupBox1.Controls.Add(this.btn_3_FiltrationMMData);
            this.groupBox1.Controls.Add(this.btn_2_FiltrationMMData);
            this.groupBox1.Controls.Add(this.btn_1_FiltrationMMData);
            this.groupBox1.Controls.Add(this.btn_B_MeasurementResult);
            this.groupBox1.Controls.Add(this.btn_A_MeasurementResult);
            this.groupBox1.Controls.Add(this.btn_5_MeasurementResult);
            this.groupBox1.Controls.Add(this.btn_4_MeasurementResult);
            this.groupBox1.Controls.Add(this.btn_3_MeasurementResult);
            this.groupBox1.Controls.Add(this.btn_2_MeasurementResult);
            this.groupBox1.Controls.Add(this.btn_1_MeasurementResult);
            this.groupBox1.Location = new System.Drawing.Point(7, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(764, 148);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "常用按钮";
            // 
            // btn_B_FiltrationMMData
            // 
            this.btn_B_FiltrationMMData.Location = new System.Drawing.Point(222, 113);
            this.btn_B_FiltrationMMData.Name = "btn_B_FiltrationMMData";
            this.btn_B_FiltrationMMData.Size = new System.Drawing.Size(105, 25);
            this.btn_B_FiltrationMMData.TabIndex = 51;
            this.btn_B_FiltrationMMData.Text = "B面毫米数据";
            this.btn_B_FiltrationMMData.UseVisualStyleBackColor = true;
            this.btn_B_FiltrationMMData.Click += new System.EventHandler(this.btn_B_FiltrationMMData_Click);
            // 
            // btn_A_FiltrationMMData
            // 
            this.btn_A_FiltrationMMData.Location = new System.Drawing.Point(111, 113);
            this.btn_A_FiltrationMMData.Name = "btn_A_FiltrationMMData";
            this.btn_A_FiltrationMMData.Size = new System.Drawing.Size(105, 25);
            this.btn_A_FiltrationMMData.TabIndex = 50;
            this.btn_A_FiltrationMMData.Text = "A面毫米数据";
            this.btn_A_FiltrationMMData.UseVisualStyleBackColor = true;
            this.btn_A_FiltrationMMData.Click += new System.EventHandler(this.btn_A_FiltrationMMData_Click);
            // 
            // btn_5_FiltrationMMData
            // 
            this.btn_5_FiltrationMMData.Location = new System.Drawing.Point(555, 82);
            this.btn_5_FiltrationMMData.Name = "btn_5_FiltrationMMData";
            this.btn_5_FiltrationMMData.Size = new System.Drawing.Size(105, 25);
            this.btn_5_FiltrationMMData.TabIndex = 49;
            this.btn_5_FiltrationMMData.Text = "5#毫米数据";
            this.btn_5_FiltrationMMData.UseVisualStyleBackColor = true;
            this.btn_5_FiltrationMMData.Click += new System.EventHandler(this.btn_5_FiltrationMMData_Click);
            // 
            // btn_4_FiltrationMMData
            // 
            this.btn_4_FiltrationMMData.Location = new System.Drawing.Point(444, 82);
            this.btn_4_FiltrationMMData.Name = "btn_4_FiltrationMMData";
            this.btn_4_FiltrationMMData.Size = new System.Drawing.Size(105, 25);
            this.btn_4_FiltrationMMData.TabIndex = 48;
            this.btn_4_FiltrationMMData.Text = "4#毫米数据";
            this.btn_4_FiltrationMMData.UseVisualStyleBackColor = true;
            this.btn_4_FiltrationMMData.Click += new System.EventHandler(this.btn_4_FiltrationMMData_Click);
            // 
            // btn_3_FiltrationMMData
            // 
            this.btn_3_FiltrationMMData.Location = new System.Drawing.Point(333, 82);
            this.btn_3_FiltrationMMData.Name = "btn_3_FiltrationMMData";
            this.btn_3_FiltrationMMData.Size = new System.Drawing.Size(105, 25);
            this.btn_3_FiltrationMMData.TabIndex = 47;
            this.btn_3_FiltrationMMData.Text = "3#毫米数据";
            this.btn_3_FiltrationMMData.UseVisualStyleBackColor = true;
            this.btn_3_FiltrationMMData.Click += new System.EventHandler(this.btn_3_FiltrationMMData_Click);
            // 
            // btn_2_FiltrationMMData
            // 
            this.btn_2_FiltrationMMData.Location = new System.Drawing.Point(222, 82);
            this.btn_2_FiltrationMMData.Name = "btn_2_FiltrationMMData";
            this.btn_2_FiltrationMMData.Size = new System.Drawing.Size(105, 25);
            this.btn_2_FiltrationMMData.TabIndex = 46;
            this.btn_2_FiltrationMMData.Text = "2#毫米数据";
            this.btn_2_FiltrationMMData.UseVisualStyleBackColor = true;
            this.btn_2_FiltrationMMData.Click += new System.EventHandler(this.btn_2_FiltrationMMData_Click);
            // 
            // btn_1_FiltrationMMData
            // 
            this.btn_1_FiltrationMMData.Location = new System.Drawing.Point(111, 82);
            this.btn_1_FiltrationMMData.Name = "btn_1_FiltrationMMData";
            this.btn_1_FiltrationMMData.Size = new System.Drawing.Size(105, 25);
            this.btn_1_FiltrationMMData.TabIndex = 45;
            this.btn_1_FiltrationMMData.Text = "1#毫米数据";
            this.btn_1_FiltrationMMData.UseVisualStyleBackColor = true;
            this.btn_1_FiltrationMMData.Click += new System.EventHandler(this.btn_1_FiltrationMMData_Click);
            // 
            // btn_B_MeasurementResult
            // 
            this.btn_B_MeasurementResult.Location = new System.Drawing.Point(222, 51);
            this.btn_B_MeasurementResult.Name = "btn_B_MeasurementResult";
            this.btn_B_MeasurementResult.Size = new System.Drawing.Size(105, 25);
            this.btn_B_MeasurementResult.TabIndex = 44;
            this.btn_B_MeasurementResult.Text = "获取B面测量结果";
            this.btn_B_MeasurementResult.UseVisualStyleBackColor = true;
            this.btn_B_MeasurementResult.Click += new System.EventHandler(this.btn_B_MeasurementResult_Click);
            // 
            // btn_A_MeasurementResult
            // 
            this.btn_A_MeasurementResult.Location = new System.Drawing.Point(111, 51);
            this.btn_A_MeasurementResult.Name = "btn_A_MeasurementResult";
            this.btn_A_MeasurementResult.Size = new System.Drawing.Size(105, 25);
            this.btn_A_MeasurementResult.TabIndex = 43;
            this.btn_A_MeasurementResult.Text = "获取A面测量结果";
            this.btn_A_MeasurementResult.UseVisualStyleBackColor = true;
            this.btn_A_MeasurementResult.Click += new System.EventHandler(this.btn_A_MeasurementResult_Click);
            // 
            // btn_5_MeasurementResult
            // 
            this.btn_5_MeasurementResult.Location = new System.Drawing.Point(555, 20);
            this.btn_5_MeasurementResult.Name = "btn_5_MeasurementResult";
            this.btn_5_MeasurementResult.Size = new System.Drawing.Size(105, 25);
            this.btn_5_MeasurementResult.TabIndex = 42;
            this.btn_5_MeasurementResult.Text = "获取5#测量结果";
            this.btn_5_MeasurementResult.UseVisualStyleBackColor = true;
            this.btn_5_MeasurementResult.Click += new System.EventHandler(this.btn_5_MeasurementResult_Click);
            // 
            // btn_4_MeasurementResult
            // 
            this.btn_4_MeasurementResult.Location = new System.Drawing.Point(444, 20);
            this.btn_4_MeasurementResult.Name = "btn_4_MeasurementResult";
            this.btn_4_MeasurementResult.Size = new System.Drawing.Size(105, 25);
            this.btn_4_MeasurementResult.TabIndex = 41;
            this.btn_4_MeasurementResult.Text = "获取4#测量结果";
            this.btn_4_MeasurementResult.UseVisualStyleBackColor = true;
            this.btn_4_MeasurementResult.Click += new System.EventHandler(this.btn_4_MeasurementResult_Click);
            // 
            // btn_3_MeasurementResult
            // 
            this.btn_3_MeasurementResult.Location = new System.Drawing.Point(333, 20);
            this.btn_3_MeasurementResult.Name = "btn_3_MeasurementResult";
            this.btn_3_MeasurementResult.Size = new System.Drawing.Size(105, 25);
            this.btn_3_MeasurementResult.TabIndex = 28;
            this.btn_3_MeasurementResult.Text = "获取3#测量结果";
            this.btn_3_MeasurementResult.UseVisualStyleBackColor = true;
            this.btn_3_MeasurementResult.Click += new System.EventHandler(this.btn_3_MeasurementResult_Click);
            // 
            // btn_2_MeasurementResult
            // 
            this.btn_2_MeasurementResult.Location = new System.Drawing.Point(222, 20);
            this.btn_2_MeasurementResult.Name = "btn_2_MeasurementResult";
            this.btn_2_MeasurementResult.Size = new System.Drawing.Size(105, 25);
            this.btn_2_MeasurementResult.TabIndex = 27;
            this.btn_2_MeasurementResult.Text = "获取2#测量结果";
            this.btn_2_MeasurementResult.UseVisualStyleBackColor = true;
            this.btn_2_MeasurementResult.Click += new System.EventHandler(this.btn_2_MeasurementResult_Click);
            // 
            // btn_1_MeasurementResult
            // 
            this.btn_1_MeasurementResult.Location = new System.Drawing.Point(111, 20);
            this.btn_1_MeasurementResult.Name = "btn_1_MeasurementResult";
            this.btn_1_MeasurementResult.Size = new System.Drawing.Size(105, 25);
            this.btn_1_MeasurementResult.TabIndex = 26;
            this.btn_1_MeasurementResult.Text = "获取1#测量结果";
            this.btn_1_MeasurementResult.UseVisualStyleBackColor = true;
            this.btn_1_MeasurementResult.Click += new System.EventHandler(this.btn_1_MeasurementResult_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 104);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(785, 184);
            this.tabControl1.TabIndex = 1;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Location = new System.Drawing.Point(13, 294);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(784, 405);
            this.tabControl2.TabIndex = 2;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lbxDisplay);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(776, 379);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "状态列表";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lbxDisplay
            // 
            this.lbxDisplay.FormattingEnabled = true;
            this.lbxDisplay.ItemHeight = 12;
            this.lbxDisplay.Location = new System.Drawing.Point(6, 7);
            this.lbxDisplay.Name = "lbxDisplay";
            this.lbxDisplay.Size = new System.Drawing.Size(764, 364);
            this.lbxDisplay.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.txtReceiveMessage);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(776, 379);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "接收报文列表";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // txtReceiveMessage
            // 
            this.txtReceiveMessage.Location = new System.Drawing.Point(7, 7);
            this.txtReceiveMessage.Multiline = true;
            this.txtReceiveMessage.Name = "txtReceiveMessage";
            this.txtReceiveMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReceiveMessage.Size = new System.Drawing.Size(763, 366);
            this.txtReceiveMessage.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.txtDate);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(776, 379);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "数据列表";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(6, 7);
            this.txtDate.Multiline = true;
            this.txtDate.Name = "txtDate";
            this.txtDate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDate.Size = new System.Drawing.Size(764, 366);
            this.txtDate.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.txt_SendMessage);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(776, 379);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "发送报文列表";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // txt_SendMessage
            // 
            this.txt_SendMessage.Location = new System.Drawing.Point(7, 7);
            this.txt_SendMessage.Multiline = true;
            this.txt_SendMessage.Name = "txt_SendMessage";
            this.txt_SendMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_SendMessage.Size = new System.Drawing.Size(763, 367);
            this.txt_SendMessage.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 705);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "MainForm";
            this.Text = "老王专用测试小工具";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Panel panel1;
        private Button btnDisConnection;
        private Button btnConnection;
        private TabPage tabPage2;
        private TabPage tabPage1;
        private Button btnGetMessage;
        private Label label4;
        private TextBox tbxInterFaceName;
        private CheckBox cbx_IsAgreement;
        private Label label1;
        private TextBox txt_Port;
        private Label label3;
        private ComboBox cbxTypeOfMeasurementSoftware;
        private TextBox txtMeasurementSoftwareIP;
        private Label label2;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Button btn_B_FiltrationMMData;
        private Button btn_A_FiltrationMMData;
        private Button btn_5_FiltrationMMData;
        private Button btn_4_FiltrationMMData;
        private Button btn_3_FiltrationMMData;
        private Button btn_2_FiltrationMMData;
        private Button btn_1_FiltrationMMData;
        private Button btn_B_MeasurementResult;
        private Button btn_A_MeasurementResult;
        private Button btn_5_MeasurementResult;
        private Button btn_4_MeasurementResult;
        private Button btn_3_MeasurementResult;
        private Button btn_2_MeasurementResult;
        private Button btn_1_MeasurementResult;
        private TabControl tabControl1;
        private Timer timer1;
        private TabControl tabControl2;
        private TabPage tabPage3;
        private ListBox lbxDisplay;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TextBox txtReceiveMessage;
        private TextBox txtDate;
        private Button btnClearDate;
        private Button btnClearReceiveMessage;
        private Button btnClearDisplay;
        private TabPage tabPage6;
        private TextBox txt_SendMessage;
        private Button btnClearSendMessage;
        private CheckBox cbx_IsSaveDate;
    }
}
