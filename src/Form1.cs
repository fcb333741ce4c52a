/*
 * Connects the barcode scanners and the leak tester for up to four test channels, and drives each
 * channel's test sequence. Serial scanners for channels 1 to 4 and TCP scanner clients for
 * channels 1 and 2 are opened from config.json, and each channel's P and N parameter sets are
 * loaded from the same file. Codes arriving from the TCP clients go to TCPCode_DataReceived, which
 * checks the length, drops repeats, fills the channel's code box and optionally checks the part in
 * with MES. RunMachine loops call a per-channel step every 500 ms; CH1machine reads the
 * LL28CH1client coil and register arrays and moves ch1workstation through idle, prepare, test and
 * finish. On finish it saves the records, updates the counters, checks the part out with MES and
 * sets PLC coil 1004. The step methods and the scanner handler share the code boxes, the test
 * records and prepareOutTime_Dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
namespace WELNOVIA
{
    public partial class Form1 : Form
    {
        #region 串口扫码枪
        /// <summary> 串口扫码枪初始化</summary>
        private void SerialPort_Saoma_Init()
        {
            // Each Open has a try of its own, so a port that does not exist or is in use is reported
            // below as not open and the later channels are still opened.
            try
            {
                // Set before any port is opened and left true even when every Open fails, so
                // Slot_SaomaStart also checks IsOpen on each port before writing.
                serialport_saoma_Enabled = true;
                //加载json配置
                JsonConfig configObj = new JsonConfig("config.json");


                //SerialPort_CH1Saoma
                int CH1BaudRate = configObj.GetValue<int>("SerialPort_CH1BaudRate", 9600);
                // Each channel's baud rate and port name come from config.json, with 9600 and a
                // port name passed to GetValue as the defaults.
                string CH1PortName = configObj.GetValue<string>("SerialPort_CH1PortName", "COM21");
                //SerialPort_CH2Saoma
                int CH2BaudRate = configObj.GetValue<int>("SerialPort_CH2BaudRate", 9600);
                string CH2PortName = configObj.GetValue<string>("SerialPort_CH2PortName", "COM11");

                //SerialPort_CH3Saoma
                int CH3BaudRate = configObj.GetValue<int>("SerialPort_CH3BaudRate", 9600);
                string CH3PortName = configObj.GetValue<string>("SerialPort_CH3PortName", "COM11");

                //SerialPort_CH4Saoma
                int CH4BaudRate = configObj.GetValue<int>("SerialPort_CH4BaudRate", 9600);
                string CH4PortName = configObj.GetValue<string>("SerialPort_CH4PortName", "COM11");

                //CH1串口扫码枪配置
                SerialPort_CH1Saoma.BaudRate = CH1BaudRate;
                SerialPort_CH1Saoma.PortName = CH1PortName;
                // Framing is fixed at 8 data bits, one stop bit and no parity for every channel;
                // only speed and port name come from the configuration.
                SerialPort_CH1Saoma.DataBits = 8;
                SerialPort_CH1Saoma.StopBits = StopBits.One;
                SerialPort_CH1Saoma.Parity = System.IO.Ports.Parity.None;
                try { SerialPort_CH1Saoma.Open(); }
                catch (Exception ex) { mxlLog.Instance.Error("CH1串口扫码枪打开 异常 ,行号" + ex.StackTrace + " ", ex); }
                // IsOpen is checked after the guarded Open, so a failure that was caught and
                // logged just above is also shown in a message box, and the method goes on to the
                // next channel.
                if (SerialPort_CH1Saoma.IsOpen)
                {
                    Console.WriteLine("SerialPort_CH1Saoma: T");
                }
                else
                {
                    Console.WriteLine("SerialPort_CH1Saoma: F");
                    SetUITextBox(tb_CH1MainMessage, "CH1串口扫码枪打开失败");
                }

                //CH2串口扫码枪配置
                SerialPort_CH2Saoma.BaudRate = CH2BaudRate;
                SerialPort_CH2Saoma.PortName = CH2PortName;
                SerialPort_CH2Saoma.DataBits = 8;
                SerialPort_CH2Saoma.StopBits = StopBits.One;
                SerialPort_CH2Saoma.Parity = System.IO.Ports.Parity.None;
                try { SerialPort_CH2Saoma.Open(); }
                catch (Exception ex) { mxlLog.Instance.Error("CH2串口扫码枪打开 异常 ,行号" + ex.StackTrace + " ", ex); }
                if (SerialPort_CH2Saoma.IsOpen)
                {
                    Console.WriteLine("SerialPort_CH2Saoma: T");
                }
                else
                {
                    Console.WriteLine("SerialPort_CH2Saoma: F");
                    SetUITextBox(tb_CH2MainMessage, "CH2串口扫码枪打开失败");
                }

                //CH3串口扫码枪配置
                SerialPort_CH3Saoma.BaudRate = CH3BaudRate;
                SerialPort_CH3Saoma.PortName = CH3PortName;
                SerialPort_CH3Saoma.DataBits = 8;
                SerialPort_CH3Saoma.StopBits = StopBits.One;
                SerialPort_CH3Saoma.Parity = System.IO.Ports.Parity.None;
                try { SerialPort_CH3Saoma.Open(); }
                catch (Exception ex) { mxlLog.Instance.Error("CH3串口扫码枪打开 异常 ,行号" + ex.StackTrace + " ", ex); }
                if (SerialPort_CH3Saoma.IsOpen)
                {
                    Console.WriteLine("SerialPort_CH3Saoma: T");
                }
                else
                {
                    Console.WriteLine("SerialPort_CH3Saoma: F");
                    SetUITextBox(tb_CH1MainMessage, "CH3串口扫码枪打开失败");
                }

                //CH4串口扫码枪配置
                SerialPort_CH4Saoma.BaudRate = CH4BaudRate;
                SerialPort_CH4Saoma.PortName = CH4PortName;
                SerialPort_CH4Saoma.DataBits = 8;
                SerialPort_CH4Saoma.StopBits = StopBits.One;
                SerialPort_CH4Saoma.Parity = System.IO.Ports.Parity.None;
                try { SerialPort_CH4Saoma.Open(); }
                catch (Exception ex) { mxlLog.Instance.Error("CH4串口扫码枪打开 异常 ,行号" + ex.StackTrace + " ", ex); }
                if (SerialPort_CH4Saoma.IsOpen)
                {
                    Console.WriteLine("SerialPort_CH4Saoma: T");
                }
                else
                {
                    Console.WriteLine("SerialPort_CH4Saoma: F");
                    SetUITextBox(tb_CH2MainMessage, "CH4串口扫码枪打开失败");
                }
            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-port Open calls, such as reading
                // config.json or a non-positive BaudRate; any channel not yet configured at that
                // point is left unopened.
                Console.WriteLine("串口扫码枪初始化 异常,行号" + ex.StackTrace + "," + ex.Message);
                mxlLog.Instance.Error("串口扫码枪初始化 异常 ,行号" + ex.StackTrace + " ", ex);
            }
        }
        #endregion
        #region TCP扫码枪
        /// <summary>
        /// Creates two TCP scanner clients from the Saoma_IP and Saoma_Port settings and connects
        /// them off the UI thread. Each client gets the channel's expected code length, parsed from
        /// tb_CH1codeLeng or tb_CH2codeLeng with Convert.ToInt32, plus three callbacks. Codes go to
        /// TCPCode_DataReceived tagged with channel 1 or 2, errors go to the log and status text
        /// goes to the channel's message box.
        /// </summary>
        private void TCPSaoma_Init()
        {
            // Set before the clients are constructed; Slot_SaomaStart pairs this flag with a
            // null-conditional call, so a start request that arrives before construction sends
            // nothing over TCP.
            tcpSaoma_Enabled = true;

            //加载json配置
            JsonConfig configObj = new JsonConfig("config.json");
            string ip1 = configObj.GetValue<string>("Saoma_IP1", "127.0.0.1");
            int port1 = configObj.GetValue<int>("Saoma_Port1", 51111);

            string ip2 = configObj.GetValue<string>("Saoma_IP2", "127.0.0.1");
            int port2 = configObj.GetValue<int>("Saoma_Port2", 52222);


            // 创建扫码枪1客户端
            saomaClient1 = new SaomaClient(ip1, port1,
                Convert.ToInt32(tb_CH1codeLeng.Text),
                (code) => TCPCode_DataReceived(1, code),
                (error) => mxlLog.Instance.Error($"CH1 {error} "),
                (status) => SetUITextBox(tb_CH1MainMessage, $"CH1 {status} "));
            // 创建扫码枪2客户端
            saomaClient2 = new SaomaClient(ip2, port2,
                Convert.ToInt32(tb_CH2codeLeng.Text),
                (code) => TCPCode_DataReceived(2, code),
                (error) => mxlLog.Instance.Error($"CH2 {error} "),
                (status) => SetUITextBox(tb_CH2MainMessage, $"CH2 {status} "));

            // 异步连接
            Task.Run(() =>
            {
                // Both Connect calls run one after the other on a single pool thread, so client 2
                // starts connecting only after client 1's Connect returns; this method itself
                // returns without waiting for either.
                saomaClient1.Connect();
                saomaClient2.Connect();
            });
        }
        #endregion

        //PLC 状态回调函数
        private void Slot_PLCStatus(int msg, bool mode)
        {
            // Only mode decides the indicator colour: green when the link is reported up, red
            // otherwise.
            if (mode == true)
            {
                pb_PLC_CommunicationStatus.BackColor = System.Drawing.Color.Green;
            }
            else
            {
                pb_PLC_CommunicationStatus.BackColor = System.Drawing.Color.Red;
            }
        }
        /// <summary>
        /// Serializes WriteSingleCoil so that overlapping Slot_PLC_WriteCoil calls from the channel
        /// loops never write to HCPLC_client at the same time.
        /// </summary>
        private readonly object plcLock = new object();
        #region 槽函数
        /// <summary>
        /// 序列信号写入
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="mode"></param>
        private async void Slot_PLC_WriteCoil(int msg, bool mode)
        {
            // Because the method is async void, a caller such as CH1machine continues as soon as
            // the first await is reached and never learns whether the write succeeded; every
            // failure is only logged here.
            try
            {
                // When the client is null or not connected, the write is skipped without any log
                // entry.
                if (HCPLC_client?.Connected == true)
                {
                    // The blocking write runs on a pool thread so that the 2000 ms timeout below
                    // can be applied from here.
                    Task writeTask = Task.Run(() =>
                    {
                        lock (plcLock)
                        {
                            HCPLC_client.WriteSingleCoil(msg, mode);
                        }
                    });

                    // 添加超时处理
                    if (await Task.WhenAny(writeTask, Task.Delay(2000)) == writeTask)
                    {
                        // Awaiting the finished task rethrows any exception from WriteSingleCoil
                        // into the catch below.
                        await writeTask;
                    }
                    else
                    {
                        // On timeout the write is not cancelled: the pool task keeps running and
                        // keeps holding plcLock, so later writes wait behind it.
                        mxlLog.Instance.Warning($"PLC写入超时，地址: {msg}, 模式: {mode}");
                    }
                }
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error($"PLC写入槽函数异常, 地址: {msg}, 错误: {ex.Message}");
            }
        }
        #endregion
        /// <summary> 开启扫码枪读取条码 </summary>
        /// <param name="msg"></param>
        /// <param name="mode"></param>
        private void Slot_SaomaStart(int msg, bool mode = false)
        {
            // Hex text for the scanner start command; StrtoHexbyte turns it into the bytes that
            // are sent to the serial scanners.
            string start = "73 74 61 72 74";
            byte[] Input_Buffer = StrtoHexbyte(start);
            // Channels 1 and 2 send over serial and TCP both when both init methods have run;
            // channels 3 and 4 send over serial only; any other number sends nothing.
            switch (msg)
            {
                case 1:
                    // 根据开关状态发送开启指令
                    if (serialport_saoma_Enabled && (SerialPort_CH1Saoma != null && SerialPort_CH1Saoma.IsOpen))
                    {
                        SerialPort_CH1Saoma.Write(Input_Buffer, 0, Input_Buffer.Length);
                    }

                    // The ?. skips the TCP start when TCPSaoma_Init has set the flag but has not
                    // yet created the client.
                    if (tcpSaoma_Enabled)
                        saomaClient1?.SendStartCommand();
                    break;
                case 2:
                    if (serialport_saoma_Enabled && (SerialPort_CH2Saoma != null && SerialPort_CH2Saoma.IsOpen))
                    {
                        SerialPort_CH2Saoma.Write(Input_Buffer, 0, Input_Buffer.Length);
                    }

                    if (tcpSaoma_Enabled)
                        saomaClient2?.SendStartCommand();
                    break;
                case 3:
                    if (serialport_saoma_Enabled && (SerialPort_CH3Saoma != null && SerialPort_CH3Saoma.IsOpen))
                    {
                        SerialPort_CH3Saoma.Write(Input_Buffer, 0, Input_Buffer.Length);
                    }
                    break;
                case 4:
                    if (serialport_saoma_Enabled && (SerialPort_CH4Saoma != null && SerialPort_CH4Saoma.IsOpen))
                    {
                        SerialPort_CH4Saoma.Write(Input_Buffer, 0, Input_Buffer.Length);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary> 上位时序</summary>
        private void RunMachine(CancellationToken token)
        {
            // Starts the channel in idle state 6, so the loop waits for the tester's ready coil
            // rather than writing a start command first.
            ch1workstation = 6;
            // Each pass sleeps 500 ms and then runs one CH1machine step. Cancellation is noticed
            // up to about 500 ms late because Thread.Sleep does not watch the token.
            while (!token.IsCancellationRequested)
            {
                try
                {
                    //线程每次暂停0.5秒
                    Thread.Sleep(500);
                    // 再次检查是否应取消
                    if (!token.IsCancellationRequested)
                    {
                        CH1machine();
                    }
                }
                catch (OperationCanceledException)
                {
                    // Ends the loop if a step throws OperationCanceledException.
                    return; // 安全退出
                }
                catch (Exception ex)
                {
                    // Any other exception is logged and the loop keeps polling, so one failed read
                    // does not stop the channel. The state stays wherever the failing step left
                    // it.
                    Console.WriteLine("CH1状态机更新错误: " + ex.Message + " ,行号" + ex.StackTrace);
                    mxlLog.Instance.Error("CH1状态机更新错误 ,行号" + ex.StackTrace + " ", ex);
                }
            }

        }
        /// <summary> 上位时序</summary>
        private void RunMachine2(CancellationToken token)
        {
            // Same loop as RunMachine for channel 2, starting from idle state 6 and stepping
            // CH2machine.
            ch2workstation = 6;
            while (!token.IsCancellationRequested)
            {
                try
                {
                    //线程每次暂停0.5秒
                    Thread.Sleep(500);
                    // 再次检查是否应取消
                    if (!token.IsCancellationRequested)
                    {
                        CH2machine();
                    }
                }
                catch (OperationCanceledException)
                {
                    return; // 安全退出
                }
                catch (Exception ex)
                {
                    Console.WriteLine("CH2状态机更新错误: " + ex.Message + " ,行号" + ex.StackTrace);
                    mxlLog.Instance.Error("CH2状态机更新错误 ,行号" + ex.StackTrace + " ", ex);
                }
            }

        }
        /// <summary> 上位时序</summary>
        private void RunMachine3(CancellationToken token)
        {
            // Same loop as RunMachine for channel 3, starting from idle state 6 and stepping
            // CH3machine.
            ch3workstation = 6;
            while (!token.IsCancellationRequested)
            {
                try
                {
                    //线程每次暂停0.5秒
                    Thread.Sleep(500);
                    // 再次检查是否应取消
                    if (!token.IsCancellationRequested)
                    {
                        CH3machine();
                    }
                }
                catch (OperationCanceledException)
                {
                    return; // 安全退出
                }
                catch (Exception ex)
                {
                    Console.WriteLine("CH3状态机更新错误: " + ex.Message + " ,行号" + ex.StackTrace);
                    mxlLog.Instance.Error("CH3状态机更新错误 ,行号" + ex.StackTrace + " ", ex);
                }
            }
        }
        /// <summary> 上位时序</summary>
        private void RunMachine4(CancellationToken token)
        {
            // Same loop as RunMachine for channel 4, starting from idle state 6 and stepping
            // CH4machine.
            ch4workstation = 6;
            while (!token.IsCancellationRequested)
            {
                try
                {
                    //线程每次暂停0.5秒
                    Thread.Sleep(500);
                    // 再次检查是否应取消
                    if (!token.IsCancellationRequested)
                    {
                        CH4machine();
                    }
                }
                catch (OperationCanceledException)
                {
                    return; // 安全退出
                }
                catch (Exception ex)
                {
                    Console.WriteLine("CH4状态机更新错误: " + ex.Message + " ,行号" + ex.StackTrace);
                    mxlLog.Instance.Error("CH4状态机更新错误 ,行号" + ex.StackTrace + " ", ex);
                }
            }
        }

        /// <summary> 读取json参数 保存到类的实例出参</summary>
        private void yiqiParamInit()
        {
            // Loads both parameter sets, P and N, for channels 1 to 4 from config.json, then
            // clears every channel's test record.
            JsonConfig configObj = new JsonConfig("config.json");
            // localid is fixed at 1, so every key ends in 1: channel 2 reads its P fill time from
            // "2Pfulltime1" and its N fill time from "2Nfulltime1".
            int localid = 1;
            for (int i = 1; i <= 4; i++)
            {
                //加载各通道的P参数
                GetYiqiParam(i, "P").fulltime = Convert.ToInt32(configObj.GetValue<string>(i + "Pfulltime" + localid.ToString(), "0"));
                // Time values are stored as strings and parsed with Convert.ToInt32. A value such
                // as "1.5" throws, and with no catch here this stops the load before the remaining
                // fields and before the four record resets.
                GetYiqiParam(i, "P").balantime = Convert.ToInt32(configObj.GetValue<string>(i + "Pbalantime" + localid.ToString(), "0"));
                GetYiqiParam(i, "P").testtime1 = Convert.ToInt32(configObj.GetValue<string>(i + "Ptesttime1" + localid.ToString(), "0"));
                GetYiqiParam(i, "P").exhausttime = Convert.ToInt32(configObj.GetValue<string>(i + "Pexhausttime" + localid.ToString(), "0"));
                GetYiqiParam(i, "P").delaytime1 = Convert.ToInt32(configObj.GetValue<string>(i + "Pdelaytime1" + localid.ToString(), "0"));
                GetYiqiParam(i, "P").delaytime2 = Convert.ToInt32(configObj.GetValue<string>(i + "Pdelaytime2" + localid.ToString(), "0"));
                GetYiqiParam(i, "P").relievedelay = Convert.ToInt32(configObj.GetValue<string>(i + "Prelievedelay" + localid.ToString(), "0"));
                // Float fields go through StringToFloat, with 0f given as the result for text that
                // cannot be parsed.
                GetYiqiParam(i, "P").evolume = StringToFloat(configObj.GetValue<string>(i + "Pevolume" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "P").fptoplimit = StringToFloat(configObj.GetValue<string>(i + "Pfptoplimit" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "P").fplowlimit = StringToFloat(configObj.GetValue<string>(i + "Pfplowlimit" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "P").balanpremax = StringToFloat(configObj.GetValue<string>(i + "Pbalanpremax" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "P").balanpremin = StringToFloat(configObj.GetValue<string>(i + "Pbalanpremin" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "P").leaktoplimit = StringToFloat(configObj.GetValue<string>(i + "Pleaktoplimit" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "P").leaklowlimit = StringToFloat(configObj.GetValue<string>(i + "Pleaklowlimit" + localid.ToString(), "0"), 0f);
                // Units and mode are read as typed values rather than as strings.
                GetYiqiParam(i, "P").punit = configObj.GetValue<int>(i + "Ppunit" + localid.ToString(), 0);
                GetYiqiParam(i, "P").lunit = configObj.GetValue<int>(i + "Plunit" + localid.ToString(), 0);
                GetYiqiParam(i, "P").opmode = configObj.GetValue<bool>(i + "Popmode" + localid.ToString(), false);

                //加载各通道的N参数
                GetYiqiParam(i, "N").fulltime = Convert.ToInt32(configObj.GetValue<string>(i + "Nfulltime" + localid.ToString(), "0"));
                GetYiqiParam(i, "N").balantime = Convert.ToInt32(configObj.GetValue<string>(i + "Nbalantime" + localid.ToString(), "0"));
                GetYiqiParam(i, "N").testtime1 = Convert.ToInt32(configObj.GetValue<string>(i + "Ntesttime1" + localid.ToString(), "0"));
                GetYiqiParam(i, "N").exhausttime = Convert.ToInt32(configObj.GetValue<string>(i + "Nexhausttime" + localid.ToString(), "0"));
                GetYiqiParam(i, "N").delaytime1 = Convert.ToInt32(configObj.GetValue<string>(i + "Ndelaytime1" + localid.ToString(), "0"));
                GetYiqiParam(i, "N").delaytime2 = Convert.ToInt32(configObj.GetValue<string>(i + "Ndelaytime2" + localid.ToString(), "0"));
                GetYiqiParam(i, "N").relievedelay = Convert.ToInt32(configObj.GetValue<string>(i + "Nrelievedelay" + localid.ToString(), "0"));
                GetYiqiParam(i, "N").evolume = StringToFloat(configObj.GetValue<string>(i + "Nevolume" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "N").fptoplimit = StringToFloat(configObj.GetValue<string>(i + "Nfptoplimit" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "N").fplowlimit = StringToFloat(configObj.GetValue<string>(i + "Nfplowlimit" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "N").balanpremax = StringToFloat(configObj.GetValue<string>(i + "Nbalanpremax" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "N").balanpremin = StringToFloat(configObj.GetValue<string>(i + "Nbalanpremin" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "N").leaktoplimit = StringToFloat(configObj.GetValue<string>(i + "Nleaktoplimit" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "N").leaklowlimit = StringToFloat(configObj.GetValue<string>(i + "Nleaklowlimit" + localid.ToString(), "0"), 0f);
                GetYiqiParam(i, "N").punit = configObj.GetValue<int>(i + "Npunit" + localid.ToString(), 0);
                GetYiqiParam(i, "N").lunit = configObj.GetValue<int>(i + "Nlunit" + localid.ToString(), 0);
                GetYiqiParam(i, "N").opmode = configObj.GetValue<bool>(i + "Nopmode" + localid.ToString(), false);
            }
            //重置检测记录
            CH1TestRecord.Reset();
            CH2TestRecord.Reset();
            CH3TestRecord.Reset();
            CH4TestRecord.Reset();
        }

        /// <summary> 返回通道和正负压的实例</summary>
        public yiqiParam GetYiqiParam(int ch, string PorN = "P")
        {
            // Any PorN other than exactly "P" selects the N object, so "p" or "" do as well. A
            // channel outside 1 to 4 falls back to channel 1's P object, so writes through such a
            // call change channel 1's P settings.
            switch (ch)
            {
                case 1:
                    //判断正负压标志
                    return PorN == "P" ? CH1yiqiParam_P : CH1yiqiParam_N;
                case 2:
                    return PorN == "P" ? CH2yiqiParam_P : CH2yiqiParam_N;
                case 3:
                    return PorN == "P" ? CH3yiqiParam_P : CH3yiqiParam_N;
                case 4:
                    return PorN == "P" ? CH4yiqiParam_P : CH4yiqiParam_N;
                default:
                    return CH1yiqiParam_P;
            }
        }


        #region 上位时序及条码事件处理
        /// <summary> 每隔500毫秒自动检测机器状态</summary>
        public void CH1machine()
        {
            // States used here: 6 idles until coil 2 is set; 2 prepares within a 5 s deadline; 3
            // polls the running test; 4 records the result and decides whether to repeat; 0 writes
            // the start coil and goes to 2; 1 writes coil 1, clears the counters and goes to 6. No
            // branch here enters state 1, so it is reached only when ch1workstation is set to 1
            // elsewhere.
            switch (ch1workstation)
            {
                case 0:
                    SetLabelText(lb_CH1_Status, "启动");
                    // 0-1、上位写 执行启动 1 
                    LL28CH1client.writeCoil("0", true);
                    // Moves to 2 without checking that the write worked; state 2's deadline sends
                    // the channel back here if the tester never reports ready.
                    ch1workstation = 2;// 看下一步条件ch1workstation
                    break;
                case 1:
                    // 1.1 上位写 执行复位 0
                    LL28CH1client.writeCoil("1", true);

                    SetProgressBar(pb_CH1progressBar, 0);
                    ////重置结果
                    SetLabelText(lb_CH1_Status, "复位");
                    ////复位测试计数
                    CH1testCount = 0;
                    CH1TestRecord.Reset();
                    bool_CH1start_time = false;
                    // Holds this channel's thread for 200 ms after the reset write before it goes
                    // to idle.
                    Thread.Sleep(200);
                    ch1workstation = 6;// 看下一步条件ch1workstation
                    break;
                case 2:
                    // The overall start time is taken only on the first entry into state 2. Repeat
                    // passes come back through 0 and 2 with the flag still true, so lb_CH1testTime
                    // later shows the time across all passes.
                    if (bool_CH1start_time == false)
                    {
                        bool_CH1start_time = true;
                        CH1start_time = DateTime.Now;
                        SetLabelText(lb_CH1testTime, "");
                    }
                    //开启检测前要判断是否准备就绪
                    //0.5上位检测
                    if (!prepareOutTime_Dictionary.ContainsKey(1))
                    {
                        // On the first visit, ready must arrive within 5 s. The rest of this case
                        // still runs on that visit, so a coil 2 that is already set moves on at
                        // once.
                        prepareOutTime_Dictionary[1] = DateTime.Now.AddSeconds(5);
                    }
                    else if (DateTime.Now > prepareOutTime_Dictionary[1])
                    {
                        // Past the deadline the entry is dropped, so the next visit to 2 starts a
                        // fresh 5 s window, and the channel goes back to 0 to write the start coil
                        // again.
                        prepareOutTime_Dictionary.Remove(1);
                        ch1workstation = 0; // 回0重新启动
                        break;
                    }
                    //记录开始一次过程的时间
                    CH1TestTime.startTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    SetLabelText(lb_CH1_Result, "");
                    SetLabelText(lb_CH1_Status, "准备");

                    // Registers 6 to 9 hold the four process times in tenths of a second, as the
                    // labels below show. Each is rounded by Convert.ToInt32, which rounds halves
                    // to even: 25, 30, 100 and 15 give 2, 3, 10 and 2, a total of 17.
                    int total_time = (Convert.ToInt32(LL28CH1client.ArrRegister[6] / 10.0)
                     + Convert.ToInt32(LL28CH1client.ArrRegister[7] / 10.0)
                     + Convert.ToInt32(LL28CH1client.ArrRegister[8] / 10.0)
                     + Convert.ToInt32(LL28CH1client.ArrRegister[9] / 10.0));

                    //检测是否准备就绪，读具体数据
                    SetProgressBar(pb_CH1progressBar, 0);
                    // The bar gets 10 units per second plus one spare second, so a total of 17
                    // gives a maximum of 180. State 3 adds 5 every 500 ms tick, which fills the
                    // bar in about 18 s.
                    SetProgressBarMax(pb_CH1progressBar, (total_time + 1) * 10);
                    // Coil 2 set means the tester is ready. Removing the deadline entry here keeps
                    // a later preparation from inheriting an old expiry.
                    if (LL28CH1client.ArrCoil[2] == true)//状态机处于准备完成
                    {
                        prepareOutTime_Dictionary.Remove(1);
                        SetLabelText(lb_CH1ProcessTime1, (LL28CH1client.ArrRegister[6] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH1ProcessTime2, (LL28CH1client.ArrRegister[7] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH1ProcessTime3, (LL28CH1client.ArrRegister[8] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH1ProcessTime4, (LL28CH1client.ArrRegister[9] / 10.0).ToString() + " s");
                        // 读取两个DWORD
                        SetLabelText(lb_CH1TestPressureUp, LL28CH1client.readFloat(13));
                        SetLabelText(lb_CH1TestPressureDown, LL28CH1client.readFloat(15));
                        ch1workstation = 3;//看下一步条件ch1workstation
                    }
                    break;
                case 6:
                    SetLabelText(lb_CH1_Status, "待机");
                    if (LL28CH1client.ArrCoil[2] == true)
                    {
                        ch1workstation = 2;
                    }
                    break;
                case 3:
                    // Register 34 holds the tester's phase; values outside 1 to 5 leave the status
                    // label as it was.
                    int SysStatus = Convert.ToInt32(LL28CH1client.ArrRegister[34]);//检测状态会变化
                    switch (SysStatus)
                    {
                        case 1:
                            SetLabelText(lb_CH1_Status, "准备");
                            break;
                        case 2:
                            SetLabelText(lb_CH1_Status, "充气");
                            break;
                        case 3:
                            SetLabelText(lb_CH1_Status, "平衡");
                            break;
                        case 4:
                            SetLabelText(lb_CH1_Status, "检测");
                            break;
                        case 5:
                            SetLabelText(lb_CH1_Status, "排气");
                            break;
                    }

                    // Registers 27 and 28 select the pressure unit and the leak unit shown for
                    // channel 1.
                    int ch1p = Convert.ToInt32(LL28CH1client.ArrRegister[27]);
                    SetPUnit(1, ch1p);
                    int ch1l = Convert.ToInt32(LL28CH1client.ArrRegister[28]);
                    SetLUnit(1, ch1l);

                    string testPressure = LL28CH1client.readFloatF2(57);//ch1_TestPressure
                    SetLabelText(lb_CH1_TestPressure, testPressure);
                    string ch1_Leakvalue = LL28CH1client.readFloatF2(38);//ch1_Leakvalue
                    if (StringEx.ToDouble(ch1_Leakvalue, 0) > 2000) ch1_Leakvalue = "2000";
                    SetLabelText(lb_CH1_SmallLeak, ch1_Leakvalue);
                    //1.进度条每次+5
                    int timeinitvalue = pb_CH1progressBar.Value + 5;
                    SetProgressBar(pb_CH1progressBar, timeinitvalue);
                    if (timeinitvalue >= pb_CH1progressBar.Maximum)
                    {
                        timeinitvalue = pb_CH1progressBar.Maximum;
                        SetProgressBar(pb_CH1progressBar, timeinitvalue);
                    }
                    // Coil 2 dropping ends the test. Register 41 then gives 1 for OK or 2 for NG.
                    // Any other value is treated as a run with no result: the bar is cleared and
                    // the channel goes back to idle without recording anything.
                    if (LL28CH1client.ArrCoil[2] == false)
                    {
                        //寄存器41定义的结果
                        int result = Convert.ToInt32(LL28CH1client.ArrRegister[41]);
                        string resultText = "";
                        if (result == 1)//=l表示ok-green
                        {
                            resultText = "OK";
                            SetLabelText(lb_CH1_Result, "OK", System.Drawing.Color.Green);
                        }
                        else if (result == 2)//=2表示NG_red
                        {
                            resultText = "NG";
                            SetLabelText(lb_CH1_Result, "NG", System.Drawing.Color.Red);
                        }
                        else
                        {
                            resultText = "";
                            SetLabelText(lb_CH1_Result, "");
                        }

                        if (resultText != "")    //结果已经呈现           
                        {
                            ch1workstation = 4;
                        }
                        else
                        {
                            SetProgressBar(pb_CH1progressBar, 0);
                            ch1workstation = 6;
                        }
                    }
                    break;
                case 4: //已完成一次生产，上传数据
                    SetLabelText(lb_CH1_Status, "完成");
                    //记录结果保存数据文件
                    CH1TestTime.stopTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // Pressure, leak and result are read again here, so the values shown and saved
                    // are those present when this step runs, not those from the last state-3 tick.
                    string testPressure_4 = LL28CH1client.readFloatF2(57);//ch1_TestPressure
                    SetLabelText(lb_CH1_TestPressure, testPressure_4);
                    string ch1_Leakvalue_4 = LL28CH1client.readFloatF2(38);//ch1_Leakvalue
                    if (StringEx.ToDouble(ch1_Leakvalue_4, 0) > 2000) ch1_Leakvalue_4 = "2000";
                    SetLabelText(lb_CH1_SmallLeak, ch1_Leakvalue_4);
                    //寄存器41定义的结果
                    int result_4 = Convert.ToInt32(LL28CH1client.ArrRegister[41]);
                    // testresult stays false for any register 41 value other than 1, so such a
                    // value is counted and saved as NG.
                    bool testresult = false;
                    if (result_4 == 1)//=l表示ok-green
                    {
                        SetLabelText(lb_CH1_Result, "OK", System.Drawing.Color.Green);
                        testresult = true;
                    }
                    else if (result_4 == 2)//=2表示NG_red
                    {
                        SetLabelText(lb_CH1_Result, "NG", System.Drawing.Color.Red);
                        testresult = false;
                    }
                    else
                        SetLabelText(lb_CH1_Result, "");
                    // While coil 2 is still set, the channel stays in state 4 and re-reads the
                    // values on each tick.
                    if (LL28CH1client.ArrCoil[2] == false)
                    {
                        SetProgressBar(pb_CH1progressBar, pb_CH1progressBar.Maximum);
                        //当前条码检测完成
                        CH1TestRecord.Code = tb_CH1Code.Text;
                        // Every finished pass is recorded before the verdict is checked, so the
                        // saved file holds each pass of the part, the NG pass that ends it too.
                        CH1TestRecord.AddRecord();
                        //1.判断是否继续检测
                        bool breaktest = false;
                        // An NG pass always ends the sequence; an OK pass repeats only when
                        // m_ContinueTest is on. With m_ContinueTestCount set to 3 and every pass
                        // OK, counts 1 and 2 repeat and count 3 ends it, so three passes are
                        // recorded.
                        if (!testresult)
                        {
                            breaktest = true;
                        }
                        else if (m_ContinueTest)
                        {
                            CH1testCount++;
                            if (CH1testCount >= m_ContinueTestCount)
                            {
                                breaktest = true;
                            }
                            else
                            {
                                SetLabelText(lb_CH1_Status, "加气");
                                // Blocks this channel's polling thread for 5 s before the next
                                // pass begins through state 0.
                                Thread.Sleep(5000);
                                //等下一次检测的状态机
                                ch1workstation = 0;
                            }
                        }
                        else
                        {
                            breaktest = true;
                        }
                        // 2渲染datagridview 
                        DataGridView1.Invoke(new Action<int, bool, string, string>(Display), new object[] { 1, testresult, tb_CH1Code.Text, "" });
                        //3更新PLC的时序
                        if (breaktest)
                        {
                            // Only the last pass of a sequence enters this block. Elapsed time,
                            // production counts, the data file, MES check-out and the PLC done
                            // signal happen once per part, while the grid row above is added for
                            // every pass.
                            bool_CH1start_time = false;
                            // CH1start_time was set on the first entry into state 2. For example,
                            // three passes of about 20 s each plus two 5 s waits show about 70 s.
                            int timeinterval = (int)(DateTime.Now - CH1start_time).TotalSeconds;
                            SetLabelText(lb_CH1testTime, $"{timeinterval} s");
                            if (testresult == true)
                            {
                                m_production.AddOK();
                            }
                            else
                            {
                                m_production.AddNG();
                            }
                            ShowProductionData(m_production.GetTotal(), m_production.GetOK(), m_production.GetNG(), m_production.GetOKRate());
                            //5保存数据文件
                            CreateFile(1, testresult, tb_CH1Code.Text, CH1TestRecord.GetRecordList());
                            //检测MES展示结果，不论过站还是NG
                            if (m_MESswitch)
                            {
                                // MES check-out runs for OK and NG alike and is given the result.
                                // Its outcome changes only the display; it never changes the local
                                // verdict or the saved file.
                                var (success, message) = chuzhan(1, tb_CH1Code.Text, m_ActionName, m_Tools, G_CHECKFLOWID, testresult);
                                if (success)
                                {
                                    SetLabelText(lb_CH1MES_OUTstatus, "PASS", Color.Green);
                                }
                                else
                                {
                                    SetLabelText(lb_CH1MES_OUTstatus, "NG", Color.Red);
                                    SetUITextBox(tb_CH1MainMessage, $"CH1 出站NG:{message}");
                                }
                            }
                            //写入1004，检测完成信号
                            if (HCPLC_client.Connected)
                            {
                                // Sets coil 1004 to signal completion. The call does not wait for
                                // the write, so the log entry below is written even if the write
                                // later times out.
                                Slot_PLC_WriteCoil(1004, true);
                                mxlLog.Instance.Info("CH1 1004信号");
                            }
                            //检测复位计数，开始下一次检测
                            CH1testCount = 0;
                            CH1TestRecord.Reset();

                            // Clearing the code box means the next part needs a new scan.
                            // TCPCode_DataReceived still rejects a repeat of the last accepted
                            // code, so the same barcode scanned again does not refill this box.
                            SetUITextBox(tb_CH1Code, "");
                            ch1workstation = 6;

                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary> 处理扫码枪数据</summary>
        private void TCPCode_DataReceived(int CH, string code)
        {
            // Handles codes from the TCP clients for channels 1 and 2; any other channel number
            // does nothing.
            try
            {
                if (CH == 1)
                {
                    //判断串口是CH1
                    string CH1code = code.Replace("\r\n", "");//特殊情况
                    // Replace removes every CR LF pair, not only a trailing one. The length check
                    // compares text: a 12-character code passes when the box holds "12" but not "
                    // 12" or "012", and an empty code fails and is reported as length 0.
                    if (!(StringEx.IsNullOrEmpty(CH1code)) && CH1code.Length.ToString() == tb_CH1codeLeng.Text)
                    {
                        //去除相同条码
                        if (CH1code == ch1_oldcode) return;
                        // Only accepted codes update ch1_oldcode, so a wrong-length scan in
                        // between leaves the duplicate check in place.
                        ch1_oldcode = CH1code;
                        tb_CH1Code.Text = CH1code;
                        // With MES on, each new code is checked in through ruzhan. An NG only
                        // marks the label and the message box; the code stays in tb_CH1Code and
                        // the test is not held back here.
                        if (m_MESswitch)
                        {
                            SetLabelText(lb_CH1MES_OUTstatus, "");
                            var (success, message) = ruzhan(CH1code, m_ActionName, m_Tools);
                            if (success)
                            {
                                SetLabelText(lb_CH1MES_INstatus, "PASS", Color.Green);
                            }
                            else
                            {
                                SetLabelText(lb_CH1MES_INstatus, "NG", Color.Red);
                                SetUITextBox(tb_CH1MainMessage, $"CH1 入站NG:{message}");
                            }
                            //更新MES的出站显示信息
                            SetLabelText(lb_CH1MES_OUTstatus, "");
                        }
                    }
                    else
                    {
                        SetUITextBox(tb_CH1MainMessage, $"CH1 当前条形码长度为{CH1code.Length.ToString()}所设置的条码长度为{tb_CH1codeLeng.Text}");
                    }
                }

                if (CH == 2)
                {
                    //判断串口是CH2
                    string ch2code = code.Replace("\r\n", "");//特殊情况
                    // Same rules as channel 1, using channel 2's length box, last-code field and
                    // MES labels.
                    if (!(StringEx.IsNullOrEmpty(ch2code)) && ch2code.Length.ToString() == tb_CH2codeLeng.Text)
                    {
                        //去除相同条码
                        if (ch2code == ch2_oldcode) return;
                        ch2_oldcode = ch2code;
                        tb_CH2Code.Text = ch2code;
                        if (m_MESswitch)
                        {
                            SetLabelText(lb_CH2MES_OUTstatus, "");
                            var (success, message) = ruzhan(ch2code, m_ActionName, m_Tools);
                            if (success)
                            {
                                SetLabelText(lb_CH2MES_INstatus, "PASS", Color.Green);
                            }
                            else
                            {
                                SetLabelText(lb_CH2MES_INstatus, "NG", Color.Red);
                                SetUITextBox(tb_CH2MainMessage, $"CH2 入站NG:{message}");
                            }
                            //更新MES的出站显示信息
                            SetLabelText(lb_CH2MES_OUTstatus, "");
                        }
                    }
                    else
                    {
                        SetUITextBox(tb_CH2MainMessage, $"CH2 当前条形码长度为{ch2code.Length.ToString()}所设置的条码长度为{tb_CH2codeLeng.Text}");
                    }
                }
            }
            catch (Exception ex)
            {
                // A null code makes Replace throw and also lands here; the exception is only
                // logged.
                mxlLog.Instance.Error("扫码枪数据处理 异常 ,行号" + ex.StackTrace + " ", ex);
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds one channel's parameter set for either P or N. The fields are public, are filled by
    /// yiqiParamInit and all start at zero or false.
    /// </summary>
    public class yiqiParam
    {
        /// <summary> 总时间 </summary>
        public int fulltime = 0;
        /// <summary> 平衡时间</summary>
        public int balantime = 0;
        /// <summary> 检测时间 </summary>
        public int testtime1 = 0;
        /// <summary> 排气时间 </summary>
        public int exhausttime = 0;
        /// <summary> 后延时 </summary>
        public int delaytime1 = 0;
        /// <summary> 零点延时</summary>
        public int delaytime2 = 0;
        /// <summary> 卸荷延时</summary>
        public int relievedelay = 0;
        /// <summary> 工件体积 </summary>
        public float evolume = 0;
        /// <summary>检测压力 </summary>
        public float fptoplimit = 0;
        /// <summary>
        /// Lower limit paired with fptoplimit, read from the key that ends in "fplowlimit1".
        /// </summary>
        public float fplowlimit = 0;
        ////平衡压力上下限
        public float balanpremax = 0;
        /// <summary>
        /// Lower bound paired with balanpremax; both are read as strings and converted by
        /// StringToFloat.
        /// </summary>
        public float balanpremin = 0;
        ////泄露量上下限
        public float leaktoplimit = 0;
        /// <summary>
        /// Lower bound paired with leaktoplimit, loaded the same way with 0f for text that cannot
        /// be parsed.
        /// </summary>
        public float leaklowlimit = 0;
        ////压力、泄露量单位
        public int punit = 0;
        /// <summary>
        /// punit and lunit keep the integers read from config; nothing in this class maps them to
        /// unit names.
        /// </summary>
        public int lunit = 0;
        //模式 仅前端合格okStand、偏离格nkStand
        public bool opmode = false;


    }

}
