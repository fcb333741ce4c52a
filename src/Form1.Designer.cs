namespace WELNOVIA
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.uiNavBar1 = new Sunny.UI.UINavBar();
            this.menuUser = new System.Windows.Forms.ToolStripMenuItem();
            this.miLogOn = new System.Windows.Forms.ToolStripMenuItem();
            this.miLogOut = new System.Windows.Forms.ToolStripMenuItem();
            this.miUserManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.menuYiqi = new System.Windows.Forms.ToolStripMenuItem();
            this.miCH1Start = new System.Windows.Forms.ToolStripMenuItem();
            this.miCH2Start = new System.Windows.Forms.ToolStripMenuItem();
            this.miCH3Start = new System.Windows.Forms.ToolStripMenuItem();
            this.miCH4Start = new System.Windows.Forms.ToolStripMenuItem();
            this.miCH1Reset = new System.Windows.Forms.ToolStripMenuItem();
            this.miCH2Reset = new System.Windows.Forms.ToolStripMenuItem();
            this.miCH3Reset = new System.Windows.Forms.ToolStripMenuItem();
            this.miCH4Reset = new System.Windows.Forms.ToolStripMenuItem();
            this.miParam = new System.Windows.Forms.ToolStripMenuItem();
            this.miNetworkSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.miPLCcontrol = new System.Windows.Forms.ToolStripMenuItem();
            this.miPLCSerialport = new System.Windows.Forms.ToolStripMenuItem();
            this.miPLCTCP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMES = new System.Windows.Forms.ToolStripMenuItem();
            this.miMESswitch = new System.Windows.Forms.ToolStripMenuItem();
            this.miMESconfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSet = new System.Windows.Forms.ToolStripMenuItem();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaomaSet = new System.Windows.Forms.ToolStripMenuItem();
            this.miRootSet = new System.Windows.Forms.ToolStripMenuItem();
            this.miLeakCompensate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuData = new System.Windows.Forms.ToolStripMenuItem();
            this.miProductionClear = new System.Windows.Forms.ToolStripMenuItem();
            this.miWarning = new System.Windows.Forms.ToolStripMenuItem();
            this.miClearLog = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.lb_User = new System.Windows.Forms.Label();
            this.pb_MESswitch = new System.Windows.Forms.PictureBox();
            this.lb_MESswitch = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pb_PLC_CommunicationStatus = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lb_Total = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lb_OKnumber = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lb_NGnumber = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lb_OKRate = new System.Windows.Forms.Label();
            this.uiHeaderButton1 = new Sunny.UI.UIHeaderButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_CH1Code = new Sunny.UI.UITextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_CH1codeLeng = new Sunny.UI.UITextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lb_CH1_Status = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lb_CH1_Result = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lb_CH1Communication_status = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lb_CH1_TestPressure = new System.Windows.Forms.Label();
            this.lb_CH1_PressureUnit = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lb_CH1_SmallLeak = new System.Windows.Forms.Label();
            this.lb_CH1_SmallLeakUnit = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lb_CH1ProcessTime1 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lb_CH1ProcessTime2 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lb_CH1ProcessTime3 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lb_CH1ProcessTime4 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lb_CH1TestPressureUp = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lb_CH1TestPressureDown = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lb_CH1testTime = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lb_CH1MES_INstatus = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lb_CH1MES_OUTstatus = new System.Windows.Forms.Label();
            this.pb_CH1progressBar = new Sunny.UI.UIProcessBar();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tb_CH2Code = new Sunny.UI.UITextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.tb_CH2codeLeng = new Sunny.UI.UITextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.lb_CH2_Status = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lb_CH2_Result = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lb_CH2Communication_status = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lb_CH2_TestPressure = new System.Windows.Forms.Label();
            this.lb_CH2_PressureUnit = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lb_CH2_SmallLeak = new System.Windows.Forms.Label();
            this.lb_CH2_SmallLeakUnit = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lb_CH2ProcessTime1 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lb_CH2ProcessTime2 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lb_CH2ProcessTime3 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lb_CH2ProcessTime4 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lb_CH2TestPressureUp = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.lb_CH2TestPressureDown = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.lb_CH2testTime = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lb_CH2MES_INstatus = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.lb_CH2MES_OUTstatus = new System.Windows.Forms.Label();
            this.pb_CH2progressBar = new Sunny.UI.UIProcessBar();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label39 = new System.Windows.Forms.Label();
            this.tb_CH3Code = new Sunny.UI.UITextBox();
            this.bt_code3clear = new System.Windows.Forms.Button();
            this.label40 = new System.Windows.Forms.Label();
            this.tb_CH3codeLeng = new Sunny.UI.UITextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.lb_CH3_Status = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.lb_CH3_Result = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.lb_CH3Communication_status = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.lb_CH3_TestPressure = new System.Windows.Forms.Label();
            this.lb_CH3_PressureUnit = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.lb_CH3_SmallLeak = new System.Windows.Forms.Label();
            this.lb_CH3_SmallLeakUnit = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.lb_CH3ProcessTime1 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lb_CH3ProcessTime2 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.lb_CH3ProcessTime3 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.lb_CH3ProcessTime4 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.lb_CH3TestPressureUp = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.lb_CH3TestPressureDown = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.lb_CH3testTime = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.lb_CH3MES_INstatus = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.lb_CH3MES_OUTstatus = new System.Windows.Forms.Label();
            this.pb_CH3progressBar = new Sunny.UI.UIProcessBar();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label55 = new System.Windows.Forms.Label();
            this.tb_CH4Code = new Sunny.UI.UITextBox();
            this.bt_code4clear = new System.Windows.Forms.Button();
            this.label56 = new System.Windows.Forms.Label();
            this.tb_CH4codeLeng = new Sunny.UI.UITextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.lb_CH4_Status = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.lb_CH4_Result = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.lb_CH4Communication_status = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.lb_CH4_TestPressure = new System.Windows.Forms.Label();
            this.lb_CH4_PressureUnit = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.lb_CH4_SmallLeak = new System.Windows.Forms.Label();
            this.lb_CH4_SmallLeakUnit = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.lb_CH4ProcessTime1 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.lb_CH4ProcessTime2 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.lb_CH4ProcessTime3 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.lb_CH4ProcessTime4 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.lb_CH4TestPressureUp = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.lb_CH4TestPressureDown = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.lb_CH4testTime = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.lb_CH4MES_INstatus = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.lb_CH4MES_OUTstatus = new System.Windows.Forms.Label();
            this.pb_CH4progressBar = new Sunny.UI.UIProcessBar();
            this.DataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_CH1MainMessage = new Sunny.UI.UITextBox();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_CH2MainMessage = new Sunny.UI.UITextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.UserClear = new System.Windows.Forms.Timer(this.components);
            this.timer_yiqiRun = new System.Windows.Forms.Timer(this.components);
            this.SerialPort_CH1Saoma = new System.IO.Ports.SerialPort(this.components);
            this.SerialPort_CH2Saoma = new System.IO.Ports.SerialPort(this.components);
            this.SerialPort_CH3Saoma = new System.IO.Ports.SerialPort(this.components);
            this.SerialPort_CH4Saoma = new System.IO.Ports.SerialPort(this.components);
            this.uiNavBar1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_MESswitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_PLC_CommunicationStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // uiNavBar1
            // 
            this.uiNavBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.menuUser,
                        this.menuYiqi,
                        this.menuPLC,
                        this.menuMES,
                        this.menuSet,
                        this.menuData});
            this.uiNavBar1.Location = new System.Drawing.Point(0, 0);
            this.uiNavBar1.Name = "uiNavBar1";
            this.uiNavBar1.Size = new System.Drawing.Size(1368, 28);
            this.uiNavBar1.TabIndex = 1;
            this.uiNavBar1.MenuItemClick += new Sunny.UI.UINavBar.OnMenuItemClick(this.uiNavBar1_MenuItemClick);
            // 
            // menuUser
            // 
            this.menuUser.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.miLogOn,
                        this.miLogOut,
                        this.miUserManagement});
            this.menuUser.Name = "menuUser";
            this.menuUser.Text = "用户";
            // 
            // miLogOn
            // 
            this.miLogOn.Name = "miLogOn";
            this.miLogOn.Text = "登录";
            // 
            // miLogOut
            // 
            this.miLogOut.Name = "miLogOut";
            this.miLogOut.Text = "注销";
            // 
            // miUserManagement
            // 
            this.miUserManagement.Name = "miUserManagement";
            this.miUserManagement.Text = "权限设置";
            // 
            // menuYiqi
            // 
            this.menuYiqi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.miCH1Start,
                        this.miCH2Start,
                        this.miCH3Start,
                        this.miCH4Start,
                        this.miCH1Reset,
                        this.miCH2Reset,
                        this.miCH3Reset,
                        this.miCH4Reset,
                        this.miParam,
                        this.miNetworkSet});
            this.menuYiqi.Name = "menuYiqi";
            this.menuYiqi.Text = "仪器";
            // 
            // miCH1Start
            // 
            this.miCH1Start.Name = "miCH1Start";
            this.miCH1Start.Text = "CH1仪器启动";
            // 
            // miCH2Start
            // 
            this.miCH2Start.Name = "miCH2Start";
            this.miCH2Start.Text = "CH2仪器启动";
            // 
            // miCH3Start
            // 
            this.miCH3Start.Name = "miCH3Start";
            this.miCH3Start.Text = "CH3仪器启动";
            // 
            // miCH4Start
            // 
            this.miCH4Start.Name = "miCH4Start";
            this.miCH4Start.Text = "CH4仪器启动";
            // 
            // miCH1Reset
            // 
            this.miCH1Reset.Name = "miCH1Reset";
            this.miCH1Reset.Text = "CH1仪器-复位";
            // 
            // miCH2Reset
            // 
            this.miCH2Reset.Name = "miCH2Reset";
            this.miCH2Reset.Text = "CH2仪器-复位";
            // 
            // miCH3Reset
            // 
            this.miCH3Reset.Name = "miCH3Reset";
            this.miCH3Reset.Text = "CH3仪器-复位";
            // 
            // miCH4Reset
            // 
            this.miCH4Reset.Name = "miCH4Reset";
            this.miCH4Reset.Text = "CH4仪器-复位";
            // 
            // miParam
            // 
            this.miParam.Name = "miParam";
            this.miParam.Text = "测试参数";
            // 
            // miNetworkSet
            // 
            this.miNetworkSet.Name = "miNetworkSet";
            this.miNetworkSet.Text = "仪器网络设置";
            // 
            // menuPLC
            // 
            this.menuPLC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.miPLCcontrol,
                        this.miPLCSerialport,
                        this.miPLCTCP});
            this.menuPLC.Name = "menuPLC";
            this.menuPLC.Text = "PLC";
            // 
            // miPLCcontrol
            // 
            this.miPLCcontrol.Name = "miPLCcontrol";
            this.miPLCcontrol.Text = "PLC控制";
            // 
            // miPLCSerialport
            // 
            this.miPLCSerialport.Name = "miPLCSerialport";
            this.miPLCSerialport.Text = "PLC通讯配置";
            // 
            // miPLCTCP
            // 
            this.miPLCTCP.Name = "miPLCTCP";
            this.miPLCTCP.Text = "PLC网口配置";
            // 
            // menuMES
            // 
            this.menuMES.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.miMESswitch,
                        this.miMESconfig});
            this.menuMES.Name = "menuMES";
            this.menuMES.Text = "MES";
            // 
            // miMESswitch
            // 
            this.miMESswitch.Name = "miMESswitch";
            this.miMESswitch.Text = "MES在线/离线";
            // 
            // miMESconfig
            // 
            this.miMESconfig.Name = "miMESconfig";
            this.miMESconfig.Text = "MES设置";
            // 
            // menuSet
            // 
            this.menuSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.miSave,
                        this.miSaomaSet,
                        this.miRootSet,
                        this.miLeakCompensate});
            this.menuSet.Name = "menuSet";
            this.menuSet.Text = "设置";
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Text = "存储设置";
            // 
            // miSaomaSet
            // 
            this.miSaomaSet.Name = "miSaomaSet";
            this.miSaomaSet.Text = "扫码器设置";
            // 
            // miRootSet
            // 
            this.miRootSet.Name = "miRootSet";
            this.miRootSet.Text = "厂商配置";
            // 
            // miLeakCompensate
            // 
            this.miLeakCompensate.Name = "miLeakCompensate";
            this.miLeakCompensate.Text = "高级功能设置";
            // 
            // menuData
            // 
            this.menuData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.miProductionClear,
                        this.miWarning,
                        this.miClearLog});
            this.menuData.Name = "menuData";
            this.menuData.Text = "数据";
            // 
            // miProductionClear
            // 
            this.miProductionClear.Name = "miProductionClear";
            this.miProductionClear.Text = "产能清零";
            // 
            // miWarning
            // 
            this.miWarning.Name = "miWarning";
            this.miWarning.Text = "报警记录";
            // 
            // miClearLog
            // 
            this.miClearLog.Name = "miClearLog";
            this.miClearLog.Text = "清理日志";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 36);
            this.label1.Name = "label1";
            this.label1.Text = "用户:";
            // 
            // lb_User
            // 
            this.lb_User.TextChanged += new System.EventHandler(this.Admin_TextChanged);
            this.lb_User.TextChanged += new System.EventHandler(this.Admin_TabIndexChanged);
            this.lb_User.AutoSize = true;
            this.lb_User.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_User.ForeColor = System.Drawing.Color.Blue;
            this.lb_User.Location = new System.Drawing.Point(62, 36);
            this.lb_User.Name = "lb_User";
            this.lb_User.Text = "操作员";
            // 
            // pb_MESswitch
            // 
            this.pb_MESswitch.BackColor = System.Drawing.Color.Red;
            this.pb_MESswitch.Location = new System.Drawing.Point(170, 34);
            this.pb_MESswitch.Name = "pb_MESswitch";
            this.pb_MESswitch.Size = new System.Drawing.Size(20, 20);
            this.pb_MESswitch.TabIndex = 2;
            // 
            // lb_MESswitch
            // 
            this.lb_MESswitch.AutoSize = true;
            this.lb_MESswitch.Location = new System.Drawing.Point(195, 36);
            this.lb_MESswitch.Name = "lb_MESswitch";
            this.lb_MESswitch.Text = "MES离线";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(300, 36);
            this.label2.Name = "label2";
            this.label2.Text = "PLC";
            // 
            // pb_PLC_CommunicationStatus
            // 
            this.pb_PLC_CommunicationStatus.BackColor = System.Drawing.Color.Red;
            this.pb_PLC_CommunicationStatus.Location = new System.Drawing.Point(340, 34);
            this.pb_PLC_CommunicationStatus.Name = "pb_PLC_CommunicationStatus";
            this.pb_PLC_CommunicationStatus.Size = new System.Drawing.Size(20, 20);
            this.pb_PLC_CommunicationStatus.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(420, 36);
            this.label3.Name = "label3";
            this.label3.Text = "总数:";
            // 
            // lb_Total
            // 
            this.lb_Total.AutoSize = true;
            this.lb_Total.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_Total.Location = new System.Drawing.Point(470, 36);
            this.lb_Total.Name = "lb_Total";
            this.lb_Total.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(570, 36);
            this.label4.Name = "label4";
            this.label4.Text = "OK:";
            // 
            // lb_OKnumber
            // 
            this.lb_OKnumber.AutoSize = true;
            this.lb_OKnumber.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_OKnumber.Location = new System.Drawing.Point(620, 36);
            this.lb_OKnumber.Name = "lb_OKnumber";
            this.lb_OKnumber.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(720, 36);
            this.label5.Name = "label5";
            this.label5.Text = "NG:";
            // 
            // lb_NGnumber
            // 
            this.lb_NGnumber.AutoSize = true;
            this.lb_NGnumber.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_NGnumber.Location = new System.Drawing.Point(770, 36);
            this.lb_NGnumber.Name = "lb_NGnumber";
            this.lb_NGnumber.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(870, 36);
            this.label6.Name = "label6";
            this.label6.Text = "良率:";
            // 
            // lb_OKRate
            // 
            this.lb_OKRate.AutoSize = true;
            this.lb_OKRate.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_OKRate.Location = new System.Drawing.Point(920, 36);
            this.lb_OKRate.Name = "lb_OKRate";
            this.lb_OKRate.Text = "0";
            // 
            // uiHeaderButton1
            // 
            this.uiHeaderButton1.Location = new System.Drawing.Point(1270, 30);
            this.uiHeaderButton1.Name = "uiHeaderButton1";
            this.uiHeaderButton1.Size = new System.Drawing.Size(90, 30);
            this.uiHeaderButton1.TabIndex = 4;
            this.uiHeaderButton1.Text = "退出";
            this.uiHeaderButton1.Click += new System.EventHandler(this.uiHeaderButton1_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 28);
            this.label7.Name = "label7";
            this.label7.Text = "条码";
            // 
            // tb_CH1Code
            // 
            this.tb_CH1Code.Location = new System.Drawing.Point(60, 22);
            this.tb_CH1Code.Name = "tb_CH1Code";
            this.tb_CH1Code.Size = new System.Drawing.Size(280, 26);
            this.tb_CH1Code.TabIndex = 5;
            this.tb_CH1Code.TextChanged += new System.EventHandler(this.CH1Code_TextChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(350, 21);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(60, 28);
            this.button2.TabIndex = 6;
            this.button2.Text = "清除";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(425, 28);
            this.label8.Name = "label8";
            this.label8.Text = "条码长度";
            // 
            // tb_CH1codeLeng
            // 
            this.tb_CH1codeLeng.Enabled = false;
            this.tb_CH1codeLeng.Location = new System.Drawing.Point(525, 22);
            this.tb_CH1codeLeng.Name = "tb_CH1codeLeng";
            this.tb_CH1codeLeng.Size = new System.Drawing.Size(50, 26);
            this.tb_CH1codeLeng.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 64);
            this.label9.Name = "label9";
            this.label9.Text = "状态";
            // 
            // lb_CH1_Status
            // 
            this.lb_CH1_Status.AutoSize = true;
            this.lb_CH1_Status.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.lb_CH1_Status.Location = new System.Drawing.Point(60, 58);
            this.lb_CH1_Status.Name = "lb_CH1_Status";
            this.lb_CH1_Status.Text = "待机";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(230, 64);
            this.label10.Name = "label10";
            this.label10.Text = "结果";
            // 
            // lb_CH1_Result
            // 
            this.lb_CH1_Result.AutoSize = true;
            this.lb_CH1_Result.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.lb_CH1_Result.Location = new System.Drawing.Point(280, 58);
            this.lb_CH1_Result.Name = "lb_CH1_Result";
            this.lb_CH1_Result.Text = "";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(430, 64);
            this.label11.Name = "label11";
            this.label11.Text = "通讯";
            // 
            // lb_CH1Communication_status
            // 
            this.lb_CH1Communication_status.AutoSize = true;
            this.lb_CH1Communication_status.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH1Communication_status.ForeColor = System.Drawing.Color.Red;
            this.lb_CH1Communication_status.Location = new System.Drawing.Point(480, 64);
            this.lb_CH1Communication_status.Name = "lb_CH1Communication_status";
            this.lb_CH1Communication_status.Text = "NG";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 100);
            this.label12.Name = "label12";
            this.label12.Text = "测试压力";
            // 
            // lb_CH1_TestPressure
            // 
            this.lb_CH1_TestPressure.AutoSize = true;
            this.lb_CH1_TestPressure.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH1_TestPressure.Location = new System.Drawing.Point(95, 100);
            this.lb_CH1_TestPressure.Name = "lb_CH1_TestPressure";
            this.lb_CH1_TestPressure.Text = "0";
            // 
            // lb_CH1_PressureUnit
            // 
            this.lb_CH1_PressureUnit.AutoSize = true;
            this.lb_CH1_PressureUnit.Location = new System.Drawing.Point(170, 100);
            this.lb_CH1_PressureUnit.Name = "lb_CH1_PressureUnit";
            this.lb_CH1_PressureUnit.Text = "Pa";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(260, 100);
            this.label13.Name = "label13";
            this.label13.Text = "泄漏量";
            // 
            // lb_CH1_SmallLeak
            // 
            this.lb_CH1_SmallLeak.AutoSize = true;
            this.lb_CH1_SmallLeak.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH1_SmallLeak.Location = new System.Drawing.Point(330, 100);
            this.lb_CH1_SmallLeak.Name = "lb_CH1_SmallLeak";
            this.lb_CH1_SmallLeak.Text = "0";
            // 
            // lb_CH1_SmallLeakUnit
            // 
            this.lb_CH1_SmallLeakUnit.AutoSize = true;
            this.lb_CH1_SmallLeakUnit.Location = new System.Drawing.Point(410, 100);
            this.lb_CH1_SmallLeakUnit.Name = "lb_CH1_SmallLeakUnit";
            this.lb_CH1_SmallLeakUnit.Text = "Pa";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 132);
            this.label14.Name = "label14";
            this.label14.Text = "充气";
            // 
            // lb_CH1ProcessTime1
            // 
            this.lb_CH1ProcessTime1.AutoSize = true;
            this.lb_CH1ProcessTime1.Location = new System.Drawing.Point(60, 132);
            this.lb_CH1ProcessTime1.Name = "lb_CH1ProcessTime1";
            this.lb_CH1ProcessTime1.Text = "";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(150, 132);
            this.label15.Name = "label15";
            this.label15.Text = "平衡";
            // 
            // lb_CH1ProcessTime2
            // 
            this.lb_CH1ProcessTime2.AutoSize = true;
            this.lb_CH1ProcessTime2.Location = new System.Drawing.Point(200, 132);
            this.lb_CH1ProcessTime2.Name = "lb_CH1ProcessTime2";
            this.lb_CH1ProcessTime2.Text = "";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(290, 132);
            this.label16.Name = "label16";
            this.label16.Text = "检测";
            // 
            // lb_CH1ProcessTime3
            // 
            this.lb_CH1ProcessTime3.AutoSize = true;
            this.lb_CH1ProcessTime3.Location = new System.Drawing.Point(340, 132);
            this.lb_CH1ProcessTime3.Name = "lb_CH1ProcessTime3";
            this.lb_CH1ProcessTime3.Text = "";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(430, 132);
            this.label17.Name = "label17";
            this.label17.Text = "排气";
            // 
            // lb_CH1ProcessTime4
            // 
            this.lb_CH1ProcessTime4.AutoSize = true;
            this.lb_CH1ProcessTime4.Location = new System.Drawing.Point(480, 132);
            this.lb_CH1ProcessTime4.Name = "lb_CH1ProcessTime4";
            this.lb_CH1ProcessTime4.Text = "";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 164);
            this.label18.Name = "label18";
            this.label18.Text = "压力上限";
            // 
            // lb_CH1TestPressureUp
            // 
            this.lb_CH1TestPressureUp.AutoSize = true;
            this.lb_CH1TestPressureUp.Location = new System.Drawing.Point(95, 164);
            this.lb_CH1TestPressureUp.Name = "lb_CH1TestPressureUp";
            this.lb_CH1TestPressureUp.Text = "";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(210, 164);
            this.label19.Name = "label19";
            this.label19.Text = "压力下限";
            // 
            // lb_CH1TestPressureDown
            // 
            this.lb_CH1TestPressureDown.AutoSize = true;
            this.lb_CH1TestPressureDown.Location = new System.Drawing.Point(295, 164);
            this.lb_CH1TestPressureDown.Name = "lb_CH1TestPressureDown";
            this.lb_CH1TestPressureDown.Text = "";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(430, 164);
            this.label20.Name = "label20";
            this.label20.Text = "测试时间";
            // 
            // lb_CH1testTime
            // 
            this.lb_CH1testTime.AutoSize = true;
            this.lb_CH1testTime.Location = new System.Drawing.Point(515, 164);
            this.lb_CH1testTime.Name = "lb_CH1testTime";
            this.lb_CH1testTime.Text = "";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 196);
            this.label21.Name = "label21";
            this.label21.Text = "入站";
            // 
            // lb_CH1MES_INstatus
            // 
            this.lb_CH1MES_INstatus.AutoSize = true;
            this.lb_CH1MES_INstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH1MES_INstatus.Location = new System.Drawing.Point(60, 196);
            this.lb_CH1MES_INstatus.Name = "lb_CH1MES_INstatus";
            this.lb_CH1MES_INstatus.Text = "";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(210, 196);
            this.label22.Name = "label22";
            this.label22.Text = "出站";
            // 
            // lb_CH1MES_OUTstatus
            // 
            this.lb_CH1MES_OUTstatus.AutoSize = true;
            this.lb_CH1MES_OUTstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH1MES_OUTstatus.Location = new System.Drawing.Point(260, 196);
            this.lb_CH1MES_OUTstatus.Name = "lb_CH1MES_OUTstatus";
            this.lb_CH1MES_OUTstatus.Text = "";
            // 
            // pb_CH1progressBar
            // 
            this.pb_CH1progressBar.Location = new System.Drawing.Point(10, 224);
            this.pb_CH1progressBar.Name = "pb_CH1progressBar";
            this.pb_CH1progressBar.Size = new System.Drawing.Size(650, 22);
            this.pb_CH1progressBar.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pb_CH1progressBar);
            this.groupBox1.Controls.Add(this.lb_CH1MES_OUTstatus);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.lb_CH1MES_INstatus);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.lb_CH1testTime);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.lb_CH1TestPressureDown);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.lb_CH1TestPressureUp);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.lb_CH1ProcessTime4);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.lb_CH1ProcessTime3);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.lb_CH1ProcessTime2);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.lb_CH1ProcessTime1);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.lb_CH1_SmallLeakUnit);
            this.groupBox1.Controls.Add(this.lb_CH1_SmallLeak);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.lb_CH1_PressureUnit);
            this.groupBox1.Controls.Add(this.lb_CH1_TestPressure);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.lb_CH1Communication_status);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.lb_CH1_Result);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.lb_CH1_Status);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tb_CH1codeLeng);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.tb_CH1Code);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Font = new System.Drawing.Font("宋体", 12F);
            this.groupBox1.Location = new System.Drawing.Point(8, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(672, 256);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "CH1";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 28);
            this.label23.Name = "label23";
            this.label23.Text = "条码";
            // 
            // tb_CH2Code
            // 
            this.tb_CH2Code.Location = new System.Drawing.Point(60, 22);
            this.tb_CH2Code.Name = "tb_CH2Code";
            this.tb_CH2Code.Size = new System.Drawing.Size(280, 26);
            this.tb_CH2Code.TabIndex = 10;
            this.tb_CH2Code.TextChanged += new System.EventHandler(this.CH2Code_TextChanged);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(350, 21);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(60, 28);
            this.button3.TabIndex = 11;
            this.button3.Text = "清除";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(425, 28);
            this.label24.Name = "label24";
            this.label24.Text = "条码长度";
            // 
            // tb_CH2codeLeng
            // 
            this.tb_CH2codeLeng.Enabled = false;
            this.tb_CH2codeLeng.Location = new System.Drawing.Point(525, 22);
            this.tb_CH2codeLeng.Name = "tb_CH2codeLeng";
            this.tb_CH2codeLeng.Size = new System.Drawing.Size(50, 26);
            this.tb_CH2codeLeng.TabIndex = 12;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 64);
            this.label25.Name = "label25";
            this.label25.Text = "状态";
            // 
            // lb_CH2_Status
            // 
            this.lb_CH2_Status.AutoSize = true;
            this.lb_CH2_Status.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.lb_CH2_Status.Location = new System.Drawing.Point(60, 58);
            this.lb_CH2_Status.Name = "lb_CH2_Status";
            this.lb_CH2_Status.Text = "待机";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(230, 64);
            this.label26.Name = "label26";
            this.label26.Text = "结果";
            // 
            // lb_CH2_Result
            // 
            this.lb_CH2_Result.AutoSize = true;
            this.lb_CH2_Result.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.lb_CH2_Result.Location = new System.Drawing.Point(280, 58);
            this.lb_CH2_Result.Name = "lb_CH2_Result";
            this.lb_CH2_Result.Text = "";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(430, 64);
            this.label27.Name = "label27";
            this.label27.Text = "通讯";
            // 
            // lb_CH2Communication_status
            // 
            this.lb_CH2Communication_status.AutoSize = true;
            this.lb_CH2Communication_status.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH2Communication_status.ForeColor = System.Drawing.Color.Red;
            this.lb_CH2Communication_status.Location = new System.Drawing.Point(480, 64);
            this.lb_CH2Communication_status.Name = "lb_CH2Communication_status";
            this.lb_CH2Communication_status.Text = "NG";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(10, 100);
            this.label28.Name = "label28";
            this.label28.Text = "测试压力";
            // 
            // lb_CH2_TestPressure
            // 
            this.lb_CH2_TestPressure.AutoSize = true;
            this.lb_CH2_TestPressure.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH2_TestPressure.Location = new System.Drawing.Point(95, 100);
            this.lb_CH2_TestPressure.Name = "lb_CH2_TestPressure";
            this.lb_CH2_TestPressure.Text = "0";
            // 
            // lb_CH2_PressureUnit
            // 
            this.lb_CH2_PressureUnit.AutoSize = true;
            this.lb_CH2_PressureUnit.Location = new System.Drawing.Point(170, 100);
            this.lb_CH2_PressureUnit.Name = "lb_CH2_PressureUnit";
            this.lb_CH2_PressureUnit.Text = "Pa";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(260, 100);
            this.label29.Name = "label29";
            this.label29.Text = "泄漏量";
            // 
            // lb_CH2_SmallLeak
            // 
            this.lb_CH2_SmallLeak.AutoSize = true;
            this.lb_CH2_SmallLeak.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH2_SmallLeak.Location = new System.Drawing.Point(330, 100);
            this.lb_CH2_SmallLeak.Name = "lb_CH2_SmallLeak";
            this.lb_CH2_SmallLeak.Text = "0";
            // 
            // lb_CH2_SmallLeakUnit
            // 
            this.lb_CH2_SmallLeakUnit.AutoSize = true;
            this.lb_CH2_SmallLeakUnit.Location = new System.Drawing.Point(410, 100);
            this.lb_CH2_SmallLeakUnit.Name = "lb_CH2_SmallLeakUnit";
            this.lb_CH2_SmallLeakUnit.Text = "Pa";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 132);
            this.label30.Name = "label30";
            this.label30.Text = "充气";
            // 
            // lb_CH2ProcessTime1
            // 
            this.lb_CH2ProcessTime1.AutoSize = true;
            this.lb_CH2ProcessTime1.Location = new System.Drawing.Point(60, 132);
            this.lb_CH2ProcessTime1.Name = "lb_CH2ProcessTime1";
            this.lb_CH2ProcessTime1.Text = "";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(150, 132);
            this.label31.Name = "label31";
            this.label31.Text = "平衡";
            // 
            // lb_CH2ProcessTime2
            // 
            this.lb_CH2ProcessTime2.AutoSize = true;
            this.lb_CH2ProcessTime2.Location = new System.Drawing.Point(200, 132);
            this.lb_CH2ProcessTime2.Name = "lb_CH2ProcessTime2";
            this.lb_CH2ProcessTime2.Text = "";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(290, 132);
            this.label32.Name = "label32";
            this.label32.Text = "检测";
            // 
            // lb_CH2ProcessTime3
            // 
            this.lb_CH2ProcessTime3.AutoSize = true;
            this.lb_CH2ProcessTime3.Location = new System.Drawing.Point(340, 132);
            this.lb_CH2ProcessTime3.Name = "lb_CH2ProcessTime3";
            this.lb_CH2ProcessTime3.Text = "";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(430, 132);
            this.label33.Name = "label33";
            this.label33.Text = "排气";
            // 
            // lb_CH2ProcessTime4
            // 
            this.lb_CH2ProcessTime4.AutoSize = true;
            this.lb_CH2ProcessTime4.Location = new System.Drawing.Point(480, 132);
            this.lb_CH2ProcessTime4.Name = "lb_CH2ProcessTime4";
            this.lb_CH2ProcessTime4.Text = "";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 164);
            this.label34.Name = "label34";
            this.label34.Text = "压力上限";
            // 
            // lb_CH2TestPressureUp
            // 
            this.lb_CH2TestPressureUp.AutoSize = true;
            this.lb_CH2TestPressureUp.Location = new System.Drawing.Point(95, 164);
            this.lb_CH2TestPressureUp.Name = "lb_CH2TestPressureUp";
            this.lb_CH2TestPressureUp.Text = "";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(210, 164);
            this.label35.Name = "label35";
            this.label35.Text = "压力下限";
            // 
            // lb_CH2TestPressureDown
            // 
            this.lb_CH2TestPressureDown.AutoSize = true;
            this.lb_CH2TestPressureDown.Location = new System.Drawing.Point(295, 164);
            this.lb_CH2TestPressureDown.Name = "lb_CH2TestPressureDown";
            this.lb_CH2TestPressureDown.Text = "";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(430, 164);
            this.label36.Name = "label36";
            this.label36.Text = "测试时间";
            // 
            // lb_CH2testTime
            // 
            this.lb_CH2testTime.AutoSize = true;
            this.lb_CH2testTime.Location = new System.Drawing.Point(515, 164);
            this.lb_CH2testTime.Name = "lb_CH2testTime";
            this.lb_CH2testTime.Text = "";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(10, 196);
            this.label37.Name = "label37";
            this.label37.Text = "入站";
            // 
            // lb_CH2MES_INstatus
            // 
            this.lb_CH2MES_INstatus.AutoSize = true;
            this.lb_CH2MES_INstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH2MES_INstatus.Location = new System.Drawing.Point(60, 196);
            this.lb_CH2MES_INstatus.Name = "lb_CH2MES_INstatus";
            this.lb_CH2MES_INstatus.Text = "";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(210, 196);
            this.label38.Name = "label38";
            this.label38.Text = "出站";
            // 
            // lb_CH2MES_OUTstatus
            // 
            this.lb_CH2MES_OUTstatus.AutoSize = true;
            this.lb_CH2MES_OUTstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH2MES_OUTstatus.Location = new System.Drawing.Point(260, 196);
            this.lb_CH2MES_OUTstatus.Name = "lb_CH2MES_OUTstatus";
            this.lb_CH2MES_OUTstatus.Text = "";
            // 
            // pb_CH2progressBar
            // 
            this.pb_CH2progressBar.Location = new System.Drawing.Point(10, 224);
            this.pb_CH2progressBar.Name = "pb_CH2progressBar";
            this.pb_CH2progressBar.Size = new System.Drawing.Size(650, 22);
            this.pb_CH2progressBar.TabIndex = 13;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pb_CH2progressBar);
            this.groupBox2.Controls.Add(this.lb_CH2MES_OUTstatus);
            this.groupBox2.Controls.Add(this.label38);
            this.groupBox2.Controls.Add(this.lb_CH2MES_INstatus);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.lb_CH2testTime);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.lb_CH2TestPressureDown);
            this.groupBox2.Controls.Add(this.label35);
            this.groupBox2.Controls.Add(this.lb_CH2TestPressureUp);
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.lb_CH2ProcessTime4);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.lb_CH2ProcessTime3);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.lb_CH2ProcessTime2);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.lb_CH2ProcessTime1);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.lb_CH2_SmallLeakUnit);
            this.groupBox2.Controls.Add(this.lb_CH2_SmallLeak);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.lb_CH2_PressureUnit);
            this.groupBox2.Controls.Add(this.lb_CH2_TestPressure);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.lb_CH2Communication_status);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.lb_CH2_Result);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.lb_CH2_Status);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.tb_CH2codeLeng);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.tb_CH2Code);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Font = new System.Drawing.Font("宋体", 12F);
            this.groupBox2.Location = new System.Drawing.Point(688, 64);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(672, 256);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "CH2";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(10, 28);
            this.label39.Name = "label39";
            this.label39.Text = "条码";
            // 
            // tb_CH3Code
            // 
            this.tb_CH3Code.Location = new System.Drawing.Point(60, 22);
            this.tb_CH3Code.Name = "tb_CH3Code";
            this.tb_CH3Code.Size = new System.Drawing.Size(280, 26);
            this.tb_CH3Code.TabIndex = 15;
            // 
            // bt_code3clear
            // 
            this.bt_code3clear.Location = new System.Drawing.Point(350, 21);
            this.bt_code3clear.Name = "bt_code3clear";
            this.bt_code3clear.Size = new System.Drawing.Size(60, 28);
            this.bt_code3clear.TabIndex = 16;
            this.bt_code3clear.Text = "清除";
            this.bt_code3clear.Click += new System.EventHandler(this.bt_code3clear_Click);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(425, 28);
            this.label40.Name = "label40";
            this.label40.Text = "条码长度";
            // 
            // tb_CH3codeLeng
            // 
            this.tb_CH3codeLeng.Enabled = false;
            this.tb_CH3codeLeng.Location = new System.Drawing.Point(525, 22);
            this.tb_CH3codeLeng.Name = "tb_CH3codeLeng";
            this.tb_CH3codeLeng.Size = new System.Drawing.Size(50, 26);
            this.tb_CH3codeLeng.TabIndex = 17;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(10, 64);
            this.label41.Name = "label41";
            this.label41.Text = "状态";
            // 
            // lb_CH3_Status
            // 
            this.lb_CH3_Status.AutoSize = true;
            this.lb_CH3_Status.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.lb_CH3_Status.Location = new System.Drawing.Point(60, 58);
            this.lb_CH3_Status.Name = "lb_CH3_Status";
            this.lb_CH3_Status.Text = "待机";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(230, 64);
            this.label42.Name = "label42";
            this.label42.Text = "结果";
            // 
            // lb_CH3_Result
            // 
            this.lb_CH3_Result.AutoSize = true;
            this.lb_CH3_Result.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.lb_CH3_Result.Location = new System.Drawing.Point(280, 58);
            this.lb_CH3_Result.Name = "lb_CH3_Result";
            this.lb_CH3_Result.Text = "";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(430, 64);
            this.label43.Name = "label43";
            this.label43.Text = "通讯";
            // 
            // lb_CH3Communication_status
            // 
            this.lb_CH3Communication_status.AutoSize = true;
            this.lb_CH3Communication_status.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH3Communication_status.ForeColor = System.Drawing.Color.Red;
            this.lb_CH3Communication_status.Location = new System.Drawing.Point(480, 64);
            this.lb_CH3Communication_status.Name = "lb_CH3Communication_status";
            this.lb_CH3Communication_status.Text = "NG";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(10, 100);
            this.label44.Name = "label44";
            this.label44.Text = "测试压力";
            // 
            // lb_CH3_TestPressure
            // 
            this.lb_CH3_TestPressure.AutoSize = true;
            this.lb_CH3_TestPressure.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH3_TestPressure.Location = new System.Drawing.Point(95, 100);
            this.lb_CH3_TestPressure.Name = "lb_CH3_TestPressure";
            this.lb_CH3_TestPressure.Text = "0";
            // 
            // lb_CH3_PressureUnit
            // 
            this.lb_CH3_PressureUnit.AutoSize = true;
            this.lb_CH3_PressureUnit.Location = new System.Drawing.Point(170, 100);
            this.lb_CH3_PressureUnit.Name = "lb_CH3_PressureUnit";
            this.lb_CH3_PressureUnit.Text = "Pa";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(260, 100);
            this.label45.Name = "label45";
            this.label45.Text = "泄漏量";
            // 
            // lb_CH3_SmallLeak
            // 
            this.lb_CH3_SmallLeak.AutoSize = true;
            this.lb_CH3_SmallLeak.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH3_SmallLeak.Location = new System.Drawing.Point(330, 100);
            this.lb_CH3_SmallLeak.Name = "lb_CH3_SmallLeak";
            this.lb_CH3_SmallLeak.Text = "0";
            // 
            // lb_CH3_SmallLeakUnit
            // 
            this.lb_CH3_SmallLeakUnit.AutoSize = true;
            this.lb_CH3_SmallLeakUnit.Location = new System.Drawing.Point(410, 100);
            this.lb_CH3_SmallLeakUnit.Name = "lb_CH3_SmallLeakUnit";
            this.lb_CH3_SmallLeakUnit.Text = "Pa";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(10, 132);
            this.label46.Name = "label46";
            this.label46.Text = "充气";
            // 
            // lb_CH3ProcessTime1
            // 
            this.lb_CH3ProcessTime1.AutoSize = true;
            this.lb_CH3ProcessTime1.Location = new System.Drawing.Point(60, 132);
            this.lb_CH3ProcessTime1.Name = "lb_CH3ProcessTime1";
            this.lb_CH3ProcessTime1.Text = "";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(150, 132);
            this.label47.Name = "label47";
            this.label47.Text = "平衡";
            // 
            // lb_CH3ProcessTime2
            // 
            this.lb_CH3ProcessTime2.AutoSize = true;
            this.lb_CH3ProcessTime2.Location = new System.Drawing.Point(200, 132);
            this.lb_CH3ProcessTime2.Name = "lb_CH3ProcessTime2";
            this.lb_CH3ProcessTime2.Text = "";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(290, 132);
            this.label48.Name = "label48";
            this.label48.Text = "检测";
            // 
            // lb_CH3ProcessTime3
            // 
            this.lb_CH3ProcessTime3.AutoSize = true;
            this.lb_CH3ProcessTime3.Location = new System.Drawing.Point(340, 132);
            this.lb_CH3ProcessTime3.Name = "lb_CH3ProcessTime3";
            this.lb_CH3ProcessTime3.Text = "";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(430, 132);
            this.label49.Name = "label49";
            this.label49.Text = "排气";
            // 
            // lb_CH3ProcessTime4
            // 
            this.lb_CH3ProcessTime4.AutoSize = true;
            this.lb_CH3ProcessTime4.Location = new System.Drawing.Point(480, 132);
            this.lb_CH3ProcessTime4.Name = "lb_CH3ProcessTime4";
            this.lb_CH3ProcessTime4.Text = "";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(10, 164);
            this.label50.Name = "label50";
            this.label50.Text = "压力上限";
            // 
            // lb_CH3TestPressureUp
            // 
            this.lb_CH3TestPressureUp.AutoSize = true;
            this.lb_CH3TestPressureUp.Location = new System.Drawing.Point(95, 164);
            this.lb_CH3TestPressureUp.Name = "lb_CH3TestPressureUp";
            this.lb_CH3TestPressureUp.Text = "";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(210, 164);
            this.label51.Name = "label51";
            this.label51.Text = "压力下限";
            // 
            // lb_CH3TestPressureDown
            // 
            this.lb_CH3TestPressureDown.AutoSize = true;
            this.lb_CH3TestPressureDown.Location = new System.Drawing.Point(295, 164);
            this.lb_CH3TestPressureDown.Name = "lb_CH3TestPressureDown";
            this.lb_CH3TestPressureDown.Text = "";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(430, 164);
            this.label52.Name = "label52";
            this.label52.Text = "测试时间";
            // 
            // lb_CH3testTime
            // 
            this.lb_CH3testTime.AutoSize = true;
            this.lb_CH3testTime.Location = new System.Drawing.Point(515, 164);
            this.lb_CH3testTime.Name = "lb_CH3testTime";
            this.lb_CH3testTime.Text = "";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(10, 196);
            this.label53.Name = "label53";
            this.label53.Text = "入站";
            // 
            // lb_CH3MES_INstatus
            // 
            this.lb_CH3MES_INstatus.AutoSize = true;
            this.lb_CH3MES_INstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH3MES_INstatus.Location = new System.Drawing.Point(60, 196);
            this.lb_CH3MES_INstatus.Name = "lb_CH3MES_INstatus";
            this.lb_CH3MES_INstatus.Text = "";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(210, 196);
            this.label54.Name = "label54";
            this.label54.Text = "出站";
            // 
            // lb_CH3MES_OUTstatus
            // 
            this.lb_CH3MES_OUTstatus.AutoSize = true;
            this.lb_CH3MES_OUTstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH3MES_OUTstatus.Location = new System.Drawing.Point(260, 196);
            this.lb_CH3MES_OUTstatus.Name = "lb_CH3MES_OUTstatus";
            this.lb_CH3MES_OUTstatus.Text = "";
            // 
            // pb_CH3progressBar
            // 
            this.pb_CH3progressBar.Location = new System.Drawing.Point(10, 224);
            this.pb_CH3progressBar.Name = "pb_CH3progressBar";
            this.pb_CH3progressBar.Size = new System.Drawing.Size(650, 22);
            this.pb_CH3progressBar.TabIndex = 18;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pb_CH3progressBar);
            this.groupBox3.Controls.Add(this.lb_CH3MES_OUTstatus);
            this.groupBox3.Controls.Add(this.label54);
            this.groupBox3.Controls.Add(this.lb_CH3MES_INstatus);
            this.groupBox3.Controls.Add(this.label53);
            this.groupBox3.Controls.Add(this.lb_CH3testTime);
            this.groupBox3.Controls.Add(this.label52);
            this.groupBox3.Controls.Add(this.lb_CH3TestPressureDown);
            this.groupBox3.Controls.Add(this.label51);
            this.groupBox3.Controls.Add(this.lb_CH3TestPressureUp);
            this.groupBox3.Controls.Add(this.label50);
            this.groupBox3.Controls.Add(this.lb_CH3ProcessTime4);
            this.groupBox3.Controls.Add(this.label49);
            this.groupBox3.Controls.Add(this.lb_CH3ProcessTime3);
            this.groupBox3.Controls.Add(this.label48);
            this.groupBox3.Controls.Add(this.lb_CH3ProcessTime2);
            this.groupBox3.Controls.Add(this.label47);
            this.groupBox3.Controls.Add(this.lb_CH3ProcessTime1);
            this.groupBox3.Controls.Add(this.label46);
            this.groupBox3.Controls.Add(this.lb_CH3_SmallLeakUnit);
            this.groupBox3.Controls.Add(this.lb_CH3_SmallLeak);
            this.groupBox3.Controls.Add(this.label45);
            this.groupBox3.Controls.Add(this.lb_CH3_PressureUnit);
            this.groupBox3.Controls.Add(this.lb_CH3_TestPressure);
            this.groupBox3.Controls.Add(this.label44);
            this.groupBox3.Controls.Add(this.lb_CH3Communication_status);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Controls.Add(this.lb_CH3_Result);
            this.groupBox3.Controls.Add(this.label42);
            this.groupBox3.Controls.Add(this.lb_CH3_Status);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.tb_CH3codeLeng);
            this.groupBox3.Controls.Add(this.label40);
            this.groupBox3.Controls.Add(this.bt_code3clear);
            this.groupBox3.Controls.Add(this.tb_CH3Code);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Font = new System.Drawing.Font("宋体", 12F);
            this.groupBox3.Location = new System.Drawing.Point(8, 326);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(672, 256);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "CH3";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(10, 28);
            this.label55.Name = "label55";
            this.label55.Text = "条码";
            // 
            // tb_CH4Code
            // 
            this.tb_CH4Code.Location = new System.Drawing.Point(60, 22);
            this.tb_CH4Code.Name = "tb_CH4Code";
            this.tb_CH4Code.Size = new System.Drawing.Size(280, 26);
            this.tb_CH4Code.TabIndex = 20;
            // 
            // bt_code4clear
            // 
            this.bt_code4clear.Location = new System.Drawing.Point(350, 21);
            this.bt_code4clear.Name = "bt_code4clear";
            this.bt_code4clear.Size = new System.Drawing.Size(60, 28);
            this.bt_code4clear.TabIndex = 21;
            this.bt_code4clear.Text = "清除";
            this.bt_code4clear.Click += new System.EventHandler(this.bt_code4clear_Click);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(425, 28);
            this.label56.Name = "label56";
            this.label56.Text = "条码长度";
            // 
            // tb_CH4codeLeng
            // 
            this.tb_CH4codeLeng.Enabled = false;
            this.tb_CH4codeLeng.Location = new System.Drawing.Point(525, 22);
            this.tb_CH4codeLeng.Name = "tb_CH4codeLeng";
            this.tb_CH4codeLeng.Size = new System.Drawing.Size(50, 26);
            this.tb_CH4codeLeng.TabIndex = 22;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(10, 64);
            this.label57.Name = "label57";
            this.label57.Text = "状态";
            // 
            // lb_CH4_Status
            // 
            this.lb_CH4_Status.AutoSize = true;
            this.lb_CH4_Status.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.lb_CH4_Status.Location = new System.Drawing.Point(60, 58);
            this.lb_CH4_Status.Name = "lb_CH4_Status";
            this.lb_CH4_Status.Text = "待机";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(230, 64);
            this.label58.Name = "label58";
            this.label58.Text = "结果";
            // 
            // lb_CH4_Result
            // 
            this.lb_CH4_Result.AutoSize = true;
            this.lb_CH4_Result.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.lb_CH4_Result.Location = new System.Drawing.Point(280, 58);
            this.lb_CH4_Result.Name = "lb_CH4_Result";
            this.lb_CH4_Result.Text = "";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(430, 64);
            this.label59.Name = "label59";
            this.label59.Text = "通讯";
            // 
            // lb_CH4Communication_status
            // 
            this.lb_CH4Communication_status.AutoSize = true;
            this.lb_CH4Communication_status.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH4Communication_status.ForeColor = System.Drawing.Color.Red;
            this.lb_CH4Communication_status.Location = new System.Drawing.Point(480, 64);
            this.lb_CH4Communication_status.Name = "lb_CH4Communication_status";
            this.lb_CH4Communication_status.Text = "NG";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(10, 100);
            this.label60.Name = "label60";
            this.label60.Text = "测试压力";
            // 
            // lb_CH4_TestPressure
            // 
            this.lb_CH4_TestPressure.AutoSize = true;
            this.lb_CH4_TestPressure.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH4_TestPressure.Location = new System.Drawing.Point(95, 100);
            this.lb_CH4_TestPressure.Name = "lb_CH4_TestPressure";
            this.lb_CH4_TestPressure.Text = "0";
            // 
            // lb_CH4_PressureUnit
            // 
            this.lb_CH4_PressureUnit.AutoSize = true;
            this.lb_CH4_PressureUnit.Location = new System.Drawing.Point(170, 100);
            this.lb_CH4_PressureUnit.Name = "lb_CH4_PressureUnit";
            this.lb_CH4_PressureUnit.Text = "Pa";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(260, 100);
            this.label61.Name = "label61";
            this.label61.Text = "泄漏量";
            // 
            // lb_CH4_SmallLeak
            // 
            this.lb_CH4_SmallLeak.AutoSize = true;
            this.lb_CH4_SmallLeak.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH4_SmallLeak.Location = new System.Drawing.Point(330, 100);
            this.lb_CH4_SmallLeak.Name = "lb_CH4_SmallLeak";
            this.lb_CH4_SmallLeak.Text = "0";
            // 
            // lb_CH4_SmallLeakUnit
            // 
            this.lb_CH4_SmallLeakUnit.AutoSize = true;
            this.lb_CH4_SmallLeakUnit.Location = new System.Drawing.Point(410, 100);
            this.lb_CH4_SmallLeakUnit.Name = "lb_CH4_SmallLeakUnit";
            this.lb_CH4_SmallLeakUnit.Text = "Pa";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(10, 132);
            this.label62.Name = "label62";
            this.label62.Text = "充气";
            // 
            // lb_CH4ProcessTime1
            // 
            this.lb_CH4ProcessTime1.AutoSize = true;
            this.lb_CH4ProcessTime1.Location = new System.Drawing.Point(60, 132);
            this.lb_CH4ProcessTime1.Name = "lb_CH4ProcessTime1";
            this.lb_CH4ProcessTime1.Text = "";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(150, 132);
            this.label63.Name = "label63";
            this.label63.Text = "平衡";
            // 
            // lb_CH4ProcessTime2
            // 
            this.lb_CH4ProcessTime2.AutoSize = true;
            this.lb_CH4ProcessTime2.Location = new System.Drawing.Point(200, 132);
            this.lb_CH4ProcessTime2.Name = "lb_CH4ProcessTime2";
            this.lb_CH4ProcessTime2.Text = "";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(290, 132);
            this.label64.Name = "label64";
            this.label64.Text = "检测";
            // 
            // lb_CH4ProcessTime3
            // 
            this.lb_CH4ProcessTime3.AutoSize = true;
            this.lb_CH4ProcessTime3.Location = new System.Drawing.Point(340, 132);
            this.lb_CH4ProcessTime3.Name = "lb_CH4ProcessTime3";
            this.lb_CH4ProcessTime3.Text = "";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(430, 132);
            this.label65.Name = "label65";
            this.label65.Text = "排气";
            // 
            // lb_CH4ProcessTime4
            // 
            this.lb_CH4ProcessTime4.AutoSize = true;
            this.lb_CH4ProcessTime4.Location = new System.Drawing.Point(480, 132);
            this.lb_CH4ProcessTime4.Name = "lb_CH4ProcessTime4";
            this.lb_CH4ProcessTime4.Text = "";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(10, 164);
            this.label66.Name = "label66";
            this.label66.Text = "压力上限";
            // 
            // lb_CH4TestPressureUp
            // 
            this.lb_CH4TestPressureUp.AutoSize = true;
            this.lb_CH4TestPressureUp.Location = new System.Drawing.Point(95, 164);
            this.lb_CH4TestPressureUp.Name = "lb_CH4TestPressureUp";
            this.lb_CH4TestPressureUp.Text = "";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(210, 164);
            this.label67.Name = "label67";
            this.label67.Text = "压力下限";
            // 
            // lb_CH4TestPressureDown
            // 
            this.lb_CH4TestPressureDown.AutoSize = true;
            this.lb_CH4TestPressureDown.Location = new System.Drawing.Point(295, 164);
            this.lb_CH4TestPressureDown.Name = "lb_CH4TestPressureDown";
            this.lb_CH4TestPressureDown.Text = "";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(430, 164);
            this.label68.Name = "label68";
            this.label68.Text = "测试时间";
            // 
            // lb_CH4testTime
            // 
            this.lb_CH4testTime.AutoSize = true;
            this.lb_CH4testTime.Location = new System.Drawing.Point(515, 164);
            this.lb_CH4testTime.Name = "lb_CH4testTime";
            this.lb_CH4testTime.Text = "";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(10, 196);
            this.label69.Name = "label69";
            this.label69.Text = "入站";
            // 
            // lb_CH4MES_INstatus
            // 
            this.lb_CH4MES_INstatus.AutoSize = true;
            this.lb_CH4MES_INstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH4MES_INstatus.Location = new System.Drawing.Point(60, 196);
            this.lb_CH4MES_INstatus.Name = "lb_CH4MES_INstatus";
            this.lb_CH4MES_INstatus.Text = "";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(210, 196);
            this.label70.Name = "label70";
            this.label70.Text = "出站";
            // 
            // lb_CH4MES_OUTstatus
            // 
            this.lb_CH4MES_OUTstatus.AutoSize = true;
            this.lb_CH4MES_OUTstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lb_CH4MES_OUTstatus.Location = new System.Drawing.Point(260, 196);
            this.lb_CH4MES_OUTstatus.Name = "lb_CH4MES_OUTstatus";
            this.lb_CH4MES_OUTstatus.Text = "";
            // 
            // pb_CH4progressBar
            // 
            this.pb_CH4progressBar.Location = new System.Drawing.Point(10, 224);
            this.pb_CH4progressBar.Name = "pb_CH4progressBar";
            this.pb_CH4progressBar.Size = new System.Drawing.Size(650, 22);
            this.pb_CH4progressBar.TabIndex = 23;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pb_CH4progressBar);
            this.groupBox4.Controls.Add(this.lb_CH4MES_OUTstatus);
            this.groupBox4.Controls.Add(this.label70);
            this.groupBox4.Controls.Add(this.lb_CH4MES_INstatus);
            this.groupBox4.Controls.Add(this.label69);
            this.groupBox4.Controls.Add(this.lb_CH4testTime);
            this.groupBox4.Controls.Add(this.label68);
            this.groupBox4.Controls.Add(this.lb_CH4TestPressureDown);
            this.groupBox4.Controls.Add(this.label67);
            this.groupBox4.Controls.Add(this.lb_CH4TestPressureUp);
            this.groupBox4.Controls.Add(this.label66);
            this.groupBox4.Controls.Add(this.lb_CH4ProcessTime4);
            this.groupBox4.Controls.Add(this.label65);
            this.groupBox4.Controls.Add(this.lb_CH4ProcessTime3);
            this.groupBox4.Controls.Add(this.label64);
            this.groupBox4.Controls.Add(this.lb_CH4ProcessTime2);
            this.groupBox4.Controls.Add(this.label63);
            this.groupBox4.Controls.Add(this.lb_CH4ProcessTime1);
            this.groupBox4.Controls.Add(this.label62);
            this.groupBox4.Controls.Add(this.lb_CH4_SmallLeakUnit);
            this.groupBox4.Controls.Add(this.lb_CH4_SmallLeak);
            this.groupBox4.Controls.Add(this.label61);
            this.groupBox4.Controls.Add(this.lb_CH4_PressureUnit);
            this.groupBox4.Controls.Add(this.lb_CH4_TestPressure);
            this.groupBox4.Controls.Add(this.label60);
            this.groupBox4.Controls.Add(this.lb_CH4Communication_status);
            this.groupBox4.Controls.Add(this.label59);
            this.groupBox4.Controls.Add(this.lb_CH4_Result);
            this.groupBox4.Controls.Add(this.label58);
            this.groupBox4.Controls.Add(this.lb_CH4_Status);
            this.groupBox4.Controls.Add(this.label57);
            this.groupBox4.Controls.Add(this.tb_CH4codeLeng);
            this.groupBox4.Controls.Add(this.label56);
            this.groupBox4.Controls.Add(this.bt_code4clear);
            this.groupBox4.Controls.Add(this.tb_CH4Code);
            this.groupBox4.Controls.Add(this.label55);
            this.groupBox4.Font = new System.Drawing.Font("宋体", 12F);
            this.groupBox4.Location = new System.Drawing.Point(688, 326);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(672, 256);
            this.groupBox4.TabIndex = 24;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "CH4";
            // 
            // DataGridView1
            // 
            this.DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.Column3,
                        this.Column4,
                        this.Column5,
                        this.Column6,
                        this.Column7});
            this.DataGridView1.Location = new System.Drawing.Point(8, 588);
            this.DataGridView1.Name = "DataGridView1";
            this.DataGridView1.ReadOnly = true;
            this.DataGridView1.RowHeadersVisible = false;
            this.DataGridView1.RowTemplate.Height = 23;
            this.DataGridView1.Size = new System.Drawing.Size(672, 130);
            this.DataGridView1.TabIndex = 25;
            this.DataGridView1.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DataGridView1_RowPrePaint);
            // 
            // Column3
            // 
            this.Column3.HeaderText = "通道 时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 150;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "条码";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 200;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "测试压力";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 110;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "泄漏量";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 130;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "结果";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 60;
            // 
            // tb_CH1MainMessage
            // 
            this.tb_CH1MainMessage.Multiline = true;
            this.tb_CH1MainMessage.ReadOnly = true;
            this.tb_CH1MainMessage.Location = new System.Drawing.Point(8, 724);
            this.tb_CH1MainMessage.Name = "tb_CH1MainMessage";
            this.tb_CH1MainMessage.Size = new System.Drawing.Size(672, 70);
            this.tb_CH1MainMessage.TabIndex = 26;
            // 
            // DataGridView2
            // 
            this.DataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.dataGridViewTextBoxColumn3,
                        this.dataGridViewTextBoxColumn4,
                        this.dataGridViewTextBoxColumn5,
                        this.dataGridViewTextBoxColumn6,
                        this.dataGridViewTextBoxColumn7});
            this.DataGridView2.Location = new System.Drawing.Point(688, 588);
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.ReadOnly = true;
            this.DataGridView2.RowHeadersVisible = false;
            this.DataGridView2.RowTemplate.Height = 23;
            this.DataGridView2.Size = new System.Drawing.Size(672, 130);
            this.DataGridView2.TabIndex = 27;
            this.DataGridView2.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DataGridView2_RowPrePaint);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "通道 时间";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "条码";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 200;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "测试压力";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 110;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "泄漏量";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 130;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "结果";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 60;
            // 
            // tb_CH2MainMessage
            // 
            this.tb_CH2MainMessage.Multiline = true;
            this.tb_CH2MainMessage.ReadOnly = true;
            this.tb_CH2MainMessage.Location = new System.Drawing.Point(688, 724);
            this.tb_CH2MainMessage.Name = "tb_CH2MainMessage";
            this.tb_CH2MainMessage.Size = new System.Drawing.Size(672, 70);
            this.tb_CH2MainMessage.TabIndex = 28;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UserClear
            // 
            this.UserClear.Interval = 600000;
            this.UserClear.Tick += new System.EventHandler(this.UserClear_Tick);
            // 
            // timer_yiqiRun
            // 
            this.timer_yiqiRun.Interval = 1000;
            this.timer_yiqiRun.Tick += new System.EventHandler(this.timer_yiqiRun_Tick);
            // 
            // SerialPort_CH1Saoma
            // 
            this.SerialPort_CH1Saoma.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPort_CH1Saoma_DataReceived);
            // 
            // SerialPort_CH2Saoma
            // 
            this.SerialPort_CH2Saoma.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPort_CH2Saoma_DataReceived);
            // 
            // SerialPort_CH3Saoma
            // 
            this.SerialPort_CH3Saoma.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPort_CH3Saoma_DataReceived);
            // 
            // SerialPort_CH4Saoma
            // 
            this.SerialPort_CH4Saoma.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPort_CH4Saoma_DataReceived);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1368, 800);
            this.Controls.Add(this.tb_CH2MainMessage);
            this.Controls.Add(this.DataGridView2);
            this.Controls.Add(this.tb_CH1MainMessage);
            this.Controls.Add(this.DataGridView1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.uiHeaderButton1);
            this.Controls.Add(this.lb_OKRate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lb_NGnumber);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lb_OKnumber);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lb_Total);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pb_PLC_CommunicationStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lb_MESswitch);
            this.Controls.Add(this.pb_MESswitch);
            this.Controls.Add(this.lb_User);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiNavBar1);
            this.Font = new System.Drawing.Font("宋体", 12F);
            this.MainMenuStrip = this.uiNavBar1;
            this.Name = "Form1";
            this.Text = "四通道气密检测";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.uiNavBar1.ResumeLayout(false);
            this.uiNavBar1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_MESswitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_PLC_CommunicationStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Sunny.UI.UINavBar uiNavBar1;
        private System.Windows.Forms.ToolStripMenuItem menuUser;
        private System.Windows.Forms.ToolStripMenuItem miLogOn;
        private System.Windows.Forms.ToolStripMenuItem miLogOut;
        private System.Windows.Forms.ToolStripMenuItem miUserManagement;
        private System.Windows.Forms.ToolStripMenuItem menuYiqi;
        private System.Windows.Forms.ToolStripMenuItem miCH1Start;
        private System.Windows.Forms.ToolStripMenuItem miCH2Start;
        private System.Windows.Forms.ToolStripMenuItem miCH3Start;
        private System.Windows.Forms.ToolStripMenuItem miCH4Start;
        private System.Windows.Forms.ToolStripMenuItem miCH1Reset;
        private System.Windows.Forms.ToolStripMenuItem miCH2Reset;
        private System.Windows.Forms.ToolStripMenuItem miCH3Reset;
        private System.Windows.Forms.ToolStripMenuItem miCH4Reset;
        private System.Windows.Forms.ToolStripMenuItem miParam;
        private System.Windows.Forms.ToolStripMenuItem miNetworkSet;
        private System.Windows.Forms.ToolStripMenuItem menuPLC;
        private System.Windows.Forms.ToolStripMenuItem miPLCcontrol;
        private System.Windows.Forms.ToolStripMenuItem miPLCSerialport;
        private System.Windows.Forms.ToolStripMenuItem miPLCTCP;
        private System.Windows.Forms.ToolStripMenuItem menuMES;
        private System.Windows.Forms.ToolStripMenuItem miMESswitch;
        private System.Windows.Forms.ToolStripMenuItem miMESconfig;
        private System.Windows.Forms.ToolStripMenuItem menuSet;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miSaomaSet;
        private System.Windows.Forms.ToolStripMenuItem miRootSet;
        private System.Windows.Forms.ToolStripMenuItem miLeakCompensate;
        private System.Windows.Forms.ToolStripMenuItem menuData;
        private System.Windows.Forms.ToolStripMenuItem miProductionClear;
        private System.Windows.Forms.ToolStripMenuItem miWarning;
        private System.Windows.Forms.ToolStripMenuItem miClearLog;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lb_User;
        private System.Windows.Forms.PictureBox pb_MESswitch;
        private System.Windows.Forms.Label lb_MESswitch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pb_PLC_CommunicationStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lb_Total;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lb_OKnumber;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lb_NGnumber;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lb_OKRate;
        private Sunny.UI.UIHeaderButton uiHeaderButton1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private Sunny.UI.UITextBox tb_CH1Code;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label8;
        private Sunny.UI.UITextBox tb_CH1codeLeng;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lb_CH1_Status;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lb_CH1_Result;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lb_CH1Communication_status;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lb_CH1_TestPressure;
        private System.Windows.Forms.Label lb_CH1_PressureUnit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lb_CH1_SmallLeak;
        private System.Windows.Forms.Label lb_CH1_SmallLeakUnit;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lb_CH1ProcessTime1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lb_CH1ProcessTime2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lb_CH1ProcessTime3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lb_CH1ProcessTime4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lb_CH1TestPressureUp;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lb_CH1TestPressureDown;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lb_CH1testTime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lb_CH1MES_INstatus;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lb_CH1MES_OUTstatus;
        private Sunny.UI.UIProcessBar pb_CH1progressBar;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label23;
        private Sunny.UI.UITextBox tb_CH2Code;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label24;
        private Sunny.UI.UITextBox tb_CH2codeLeng;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lb_CH2_Status;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lb_CH2_Result;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lb_CH2Communication_status;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lb_CH2_TestPressure;
        private System.Windows.Forms.Label lb_CH2_PressureUnit;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lb_CH2_SmallLeak;
        private System.Windows.Forms.Label lb_CH2_SmallLeakUnit;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lb_CH2ProcessTime1;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lb_CH2ProcessTime2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lb_CH2ProcessTime3;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lb_CH2ProcessTime4;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lb_CH2TestPressureUp;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label lb_CH2TestPressureDown;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lb_CH2testTime;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label lb_CH2MES_INstatus;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label lb_CH2MES_OUTstatus;
        private Sunny.UI.UIProcessBar pb_CH2progressBar;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label39;
        private Sunny.UI.UITextBox tb_CH3Code;
        private System.Windows.Forms.Button bt_code3clear;
        private System.Windows.Forms.Label label40;
        private Sunny.UI.UITextBox tb_CH3codeLeng;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label lb_CH3_Status;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label lb_CH3_Result;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lb_CH3Communication_status;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label lb_CH3_TestPressure;
        private System.Windows.Forms.Label lb_CH3_PressureUnit;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lb_CH3_SmallLeak;
        private System.Windows.Forms.Label lb_CH3_SmallLeakUnit;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label lb_CH3ProcessTime1;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label lb_CH3ProcessTime2;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label lb_CH3ProcessTime3;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label lb_CH3ProcessTime4;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label lb_CH3TestPressureUp;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label lb_CH3TestPressureDown;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label lb_CH3testTime;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label lb_CH3MES_INstatus;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label lb_CH3MES_OUTstatus;
        private Sunny.UI.UIProcessBar pb_CH3progressBar;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label55;
        private Sunny.UI.UITextBox tb_CH4Code;
        private System.Windows.Forms.Button bt_code4clear;
        private System.Windows.Forms.Label label56;
        private Sunny.UI.UITextBox tb_CH4codeLeng;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label lb_CH4_Status;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label lb_CH4_Result;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label lb_CH4Communication_status;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label lb_CH4_TestPressure;
        private System.Windows.Forms.Label lb_CH4_PressureUnit;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label lb_CH4_SmallLeak;
        private System.Windows.Forms.Label lb_CH4_SmallLeakUnit;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label lb_CH4ProcessTime1;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label lb_CH4ProcessTime2;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label lb_CH4ProcessTime3;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label lb_CH4ProcessTime4;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label lb_CH4TestPressureUp;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label lb_CH4TestPressureDown;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label lb_CH4testTime;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label lb_CH4MES_INstatus;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label lb_CH4MES_OUTstatus;
        private Sunny.UI.UIProcessBar pb_CH4progressBar;
        private System.Windows.Forms.DataGridView DataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private Sunny.UI.UITextBox tb_CH1MainMessage;
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private Sunny.UI.UITextBox tb_CH2MainMessage;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer UserClear;
        private System.Windows.Forms.Timer timer_yiqiRun;
        private System.IO.Ports.SerialPort SerialPort_CH1Saoma;
        private System.IO.Ports.SerialPort SerialPort_CH2Saoma;
        private System.IO.Ports.SerialPort SerialPort_CH3Saoma;
        private System.IO.Ports.SerialPort SerialPort_CH4Saoma;
    }
}
