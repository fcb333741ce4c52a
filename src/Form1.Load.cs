/*
 * Brings the main test form up at start. It reads config.json, passing a fallback for every key.
 * It builds one leak-tester Modbus client and one test record per channel, 1 to 4, then connects
 * and starts them. After that it opens the PLC link, the barcode scanners and the MES session.
 * Values read here are kept in fields, several public, so the settings forms can overwrite them
 * later through the static f1 reference. The four RunMachine worker threads and both timers start
 * last, after every client and field set up here exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EasyModbus;
using WELNOVIA.GlobalConfig;

namespace WELNOVIA
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set in the constructor to the most recently built Form1; the settings forms write live
        /// values through it, so it is null until a Form1 has been constructed.
        /// </summary>
        public static Form1 f1;
        /// <summary> 当前登录角色 </summary>
        public string User = "操作员";

        //气密仪与PLC
        private ModbusTCP_28 LL28CH1client, LL28CH2client, LL28CH3client, LL28CH4client;
        /// <summary>
        /// Built in Form1_Load as either a serial or a TCP Modbus client, chosen by the PLC_Mode
        /// key.
        /// </summary>
        private ModbusClient HCPLC_client;
        /// <summary>
        /// Public so Form_NetworkSet can replace them; the tester clients are connected in
        /// Form1_Load with the values read at that moment.
        /// </summary>
        public string ch1ipaddress, ch2ipaddress, ch3ipaddress, ch4ipaddress;
        public bool ch1AutoConnect, ch2AutoConnect, ch3AutoConnect, ch4AutoConnect;
        private int ch1ReconnectCount, ch2ReconnectCount, ch3ReconnectCount, ch4ReconnectCount;

        //上位时序
        private CancellationTokenSource cts;
        private int ch1workstation, ch2workstation, ch3workstation, ch4workstation;
        private Dictionary<int, DateTime> prepareOutTime_Dictionary = new Dictionary<int, DateTime>();
        /// <summary>
        /// Built in Form1_Load rather than here because each record takes its channel's
        /// ModbusTCP_28 client, which must exist first.
        /// </summary>
        private TestRecord CH1TestRecord, CH2TestRecord, CH3TestRecord, CH4TestRecord;
        private TestTime CH1TestTime = new TestTime(), CH2TestTime = new TestTime(), CH3TestTime = new TestTime(), CH4TestTime = new TestTime();
        private int CH1testCount, CH2testCount, CH3testCount, CH4testCount;
        private bool bool_CH1start_time, bool_CH2start_time, bool_CH3start_time, bool_CH4start_time;
        private DateTime CH1start_time, CH2start_time, CH3start_time, CH4start_time;
        public bool m_ContinueTest;
        public int m_ContinueTestCount;

        //测试参数
        private yiqiParam CH1yiqiParam_P = new yiqiParam(), CH1yiqiParam_N = new yiqiParam();
        private yiqiParam CH2yiqiParam_P = new yiqiParam(), CH2yiqiParam_N = new yiqiParam();
        private yiqiParam CH3yiqiParam_P = new yiqiParam(), CH3yiqiParam_N = new yiqiParam();
        private yiqiParam CH4yiqiParam_P = new yiqiParam(), CH4yiqiParam_N = new yiqiParam();
        private string CH1NowMode, CH2NowMode;

        //扫码枪
        private bool serialport_saoma_Enabled, tcpSaoma_Enabled;
        private SaomaClient saomaClient1, saomaClient2;
        private string ch1_oldcode = "", ch2_oldcode = "";
        private int lastUseCodebox;

        //MES、产量、存储
        private bool m_MESswitch;
        /// <summary>
        /// Public so Form_HQMESconfig can update them; MESPost reads m_MESUrl on every call, so a
        /// new address applies from the next request.
        /// </summary>
        public string m_MESUrl, m_ActionName, m_Tools, G_CHECKFLOWID;
        private Production m_production;
        public FileSave filesave = new FileSave();

        /// <summary>
        /// Win32 entry point in kernel32 that sets the minimum and maximum working set sizes of a
        /// process.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);

        public Form1()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so f1 is published only once the controls exist.
            f1 = this;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The second argument of each GetValue is the fallback value for that key.
            JsonConfig config = new JsonConfig("config.json");
            tb_CH1codeLeng.Text = config.GetValue<string>("CH1_codeLeng", "12");
            tb_CH2codeLeng.Text = config.GetValue<string>("CH2_codeLeng", "12");
            tb_CH3codeLeng.Text = config.GetValue<string>("CH3_codeLeng", "12");
            tb_CH4codeLeng.Text = config.GetValue<string>("CH4_codeLeng", "12");
            filesave.Path = config.GetValue<string>("SavePath", "");
            filesave.Excel = config.GetValue<bool>("SaveExcel", true);
            filesave.TXT = config.GetValue<bool>("SaveTXT", true);
            filesave.CSV = config.GetValue<bool>("SaveCSV", true);
            m_MESUrl = config.GetValue<string>("MES_URL", "http://127.0.0.1:8085/mes/");
            m_ActionName = config.GetValue<string>("MES_ActionName", "");
            m_Tools = config.GetValue<string>("MES_Tools", "");
            G_CHECKFLOWID = config.GetValue<string>("MES_CheckFlowID", "");
            m_ContinueTest = config.GetValue<bool>("ContinueTest", false);
            m_ContinueTestCount = config.GetValue<int>("ContinueTestCount", 1);
            // Production counts come from their own file, production.json, not from config.json.
            m_production = new Production("production.json");

            //气密仪
            ch1ipaddress = config.GetValue<string>("CH1_IP", "127.0.0.1");
            ch2ipaddress = config.GetValue<string>("CH2_IP", "127.0.0.1");
            ch3ipaddress = config.GetValue<string>("CH3_IP", "127.0.0.1");
            ch4ipaddress = config.GetValue<string>("CH4_IP", "127.0.0.1");
            ch1AutoConnect = config.GetValue<bool>("CH1_AutoConnect", true);
            ch2AutoConnect = config.GetValue<bool>("CH2_AutoConnect", true);
            ch3AutoConnect = config.GetValue<bool>("CH3_AutoConnect", true);
            ch4AutoConnect = config.GetValue<bool>("CH4_AutoConnect", true);
            // The number passed to each client matches its channel.
            LL28CH1client = new ModbusTCP_28(1);
            LL28CH2client = new ModbusTCP_28(2);
            LL28CH3client = new ModbusTCP_28(3);
            LL28CH4client = new ModbusTCP_28(4);
            // Each record is bound to its own channel's client, so the clients must be created
            // before this point.
            CH1TestRecord = new TestRecord(LL28CH1client);
            CH2TestRecord = new TestRecord(LL28CH2client);
            CH3TestRecord = new TestRecord(LL28CH3client);
            CH4TestRecord = new TestRecord(LL28CH4client);
            // Runs after the clients and records exist and before any client connects.
            yiqiParamInit();
            LL28CH1client.Connect(ch1ipaddress);
            LL28CH2client.Connect(ch2ipaddress);
            LL28CH3client.Connect(ch3ipaddress);
            LL28CH4client.Connect(ch4ipaddress);
            // Start is called only after all four Connect calls have been made.
            LL28CH1client.Start();
            LL28CH2client.Start();
            LL28CH3client.Start();
            LL28CH4client.Start();

            //PLC
            if (config.GetValue<string>("PLC_Mode", "TCP") == "SerialPort")
                HCPLC_client = new ModbusClient(config.GetValue<string>("PLC_PortName", "/tmp/leak/ttyPLC")) { Baudrate = config.GetValue<int>("PLC_BaudRate", 9600) };
            else
                HCPLC_client = new ModbusClient(config.GetValue<string>("PLC_IP", "127.0.0.1"), config.GetValue<int>("PLC_Port", 1502));
            // A failed PLC connect is logged and swallowed, so the scanners, MES and worker
            // threads are still set up.
            try
            {
                HCPLC_client.Connect();
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error("PLC连接失败", ex);
            }
            // Connected is read after the try, so the indicator reflects the outcome whether
            // Connect succeeded or threw.
            Slot_PLCStatus(0, HCPLC_client.Connected);

            //扫码枪
            if (config.GetValue<bool>("SerialPortSaoma", true))
                SerialPort_Saoma_Init();
            // The serial and TCP scanner setups are independent and both default to enabled, so
            // both run unless config turns one off.
            if (config.GetValue<bool>("TCPSaoma", true))
                TCPSaoma_Init();

            //MES
            m_MESswitch = config.GetValue<bool>("MESswitch", false) && BRIREREN_Init();
            // The && above short-circuits, so MES init is contacted only when MESswitch is true;
            // the label and colour show the combined result.
            lb_MESswitch.Text = m_MESswitch ? "MES在线" : "MES离线";
            pb_MESswitch.BackColor = m_MESswitch ? Color.Green : Color.Red;

            ShowProductionData(m_production.GetTotal(), m_production.GetOK(), m_production.GetNG(), m_production.GetOKRate());
            User = "操作员";
            lb_User.Text = "操作员";

            // One token source is shared by the four worker loops; cancelling cts cancels the
            // single token passed to each.
            cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;
            // Background threads do not keep the process alive after the form closes.
            new Thread(() => RunMachine(token)) { IsBackground = true }.Start();
            new Thread(() => RunMachine2(token)) { IsBackground = true }.Start();
            new Thread(() => RunMachine3(token)) { IsBackground = true }.Start();
            new Thread(() => RunMachine4(token)) { IsBackground = true }.Start();
            timer1.Start();
            timer_yiqiRun.Start();
        }
    }
}
