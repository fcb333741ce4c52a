/*
 * Drives three leak-test channels (2, 3 and 4) through the same state machine, one step per call.
 * Each channel keeps its own state field, reads the registers and coils cached by its instrument
 * client, and writes start or reset coils back. Coil 2 on a channel's client gates the flow: when
 * it turns on, the channel moves from idle into preparation and then the running state. When it
 * turns off, the channel reads the result code and decides whether to repeat or to finish.
 * Finishing updates production counters and writes result files, and can also report to the MES
 * and signal a slot PLC. The three channels share the prepare-timeout dictionary, keyed by channel
 * number, and the production counter.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using WELNOVIA.GlobalConfig;
using Sunny.UI;
using System.Threading.Tasks;

namespace WELNOVIA
{
    public partial class Form1
    {
        /// <summary>
        /// Each call does the work of the current state and at most sets the next one, so it needs
        /// to be called repeatedly to make progress. States used: 0 start, 1 reset, 2 prepare, 6
        /// idle, 3 running, 4 complete. No other value has a case, so any other value makes the
        /// call do nothing.
        /// </summary>
        public void CH2machine()
        {
            // The state field persists between calls. Another state can only be entered by
            // assigning it here, or by code elsewhere that sets it, such as setting 1 to request a
            // reset.
            switch (ch2workstation)
            {
                // Start request: the status label is set, then coil "0" is pulsed on the
                // instrument, and the machine waits in state 2 for the instrument to report it is
                // running.
                case 0:
                    SetLabelText(lb_CH2_Status, "启动");
                    // writeCoil takes the coil address as a string. Address "0" is used as the
                    // start command and "1" as the reset command.
                    LL28CH2client.writeCoil("0", true);
                    ch2workstation = 2;
                    break;
                // Reset clears everything that a repeated (continuous) test would otherwise carry
                // over: the repetition count, the cached record list and the start-time flag.
                // After this, the next run is timed from scratch.
                case 1:
                    LL28CH2client.writeCoil("1", true);
                    SetProgressBar(pb_CH2progressBar, 0);
                    SetLabelText(lb_CH2_Status, "复位");
                    CH2testCount = 0;
                    CH2TestRecord.Reset();
                    bool_CH2start_time = false;
                    // The 200 ms pause gives the instrument time to act on the reset coil before
                    // the machine starts polling in the idle state.
                    Thread.Sleep(200);
                    ch2workstation = 6;
                    break;
                // Prepare state: the machine waits for coil 2 to confirm that the instrument has
                // started. It gives up after about 5 seconds by going back to state 0, which
                // writes the start coil again.
                case 2:
                    // The flag makes the start time be taken only on the first entry into state 2
                    // for a product. Continuous-test restarts go through state 0 and back to 2
                    // without clearing it, so the elapsed time shown at the end spans every
                    // repetition.
                    if (!bool_CH2start_time)
                    {
                        bool_CH2start_time = true;
                        CH2start_time = DateTime.Now;
                        SetLabelText(lb_CH2testTime, "");
                    }
                    // The deadline is stored per channel (key 2 here), and only when none exists,
                    // so that repeated calls in this state do not keep pushing it back. Example:
                    // first entry at 10:00:00 stores 10:00:05. A call at 10:00:06 that still sees
                    // coil 2 off removes the key and returns to state 0.
                    if (!prepareOutTime_Dictionary.ContainsKey(2))
                    {
                        prepareOutTime_Dictionary[2] = DateTime.Now.AddSeconds(5);
                    }
                    else if (DateTime.Now > prepareOutTime_Dictionary[2])
                    {
                        // The key is removed before going back to state 0, so the next pass
                        // through state 2 arms a fresh 5 second deadline.
                        prepareOutTime_Dictionary.Remove(2);
                        ch2workstation = 0;
                        break;
                    }


                    // This is overwritten on every pass while waiting. The recorded start time is
                    // therefore that of the last pass before coil 2 came on.
                    CH2TestTime.startTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");


                    SetLabelText(lb_CH2_Result, "");
   
					SetLabelText(lb_CH2_Status, "准备");
					// Registers 6 to 9 hold the four stage times in tenths of a second. Each is
					// converted to seconds and rounded, with halves rounded to even. Example: 25,
					// 30, 50, 10 become 2.5, 3.0, 5.0 and 1.0, which round to 2, 3, 5 and 1, for a
					// total of 11.
					int total = Convert.ToInt32((LL28CH2client.ArrRegister[6] / 10.0))
                                              + Convert.ToInt32((LL28CH2client.ArrRegister[7] / 10.0))
                                              + Convert.ToInt32((LL28CH2client.ArrRegister[8] / 10.0))
                                              +
                                              Convert.ToInt32((LL28CH2client.ArrRegister[9] / 10.0)); //前面阶段的时间总和，为界面进度条的初始化准备
                    // The bar is reset and resized on every waiting pass, so it starts from 0 when
                    // the running state begins.
                    SetProgressBar(pb_CH2progressBar, 0);
                    // Continuing the example, a total of 11 gives a maximum of (11+1)*10 = 120.
                    // The running state adds 5 per call, so the bar fills after 24 calls.
                    SetProgressBarMax(pb_CH2progressBar, (total + 1) * 10);//初始化进度条最大值
                    // Coil 2 on means the instrument is testing. The deadline is then dropped so
                    // that it cannot fire later, the configured stage times and limits are shown,
                    // and the machine moves to the running state.
                    if (LL28CH2client.ArrCoil[2])
                    {
                        prepareOutTime_Dictionary.Remove(2);

                        SetLabelText(lb_CH2ProcessTime1,
                            (LL28CH2client.ArrRegister[6] / 10.0).ToString() + " s");//获取各个阶段的时间
                        SetLabelText(lb_CH2ProcessTime2,
                            (LL28CH2client.ArrRegister[7] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH2ProcessTime3,
                            (LL28CH2client.ArrRegister[8] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH2ProcessTime4,
                            (LL28CH2client.ArrRegister[9] / 10.0).ToString() + " s");

                        SetLabelText(lb_CH2TestPressureUp, LL28CH2client.readFloat(13));
                        SetLabelText(lb_CH2TestPressureDown, LL28CH2client.readFloat(15));//获取显示阀值

                        // From here on the channel only leaves state 3 when coil 2 turns off.
                        ch2workstation = 3;
                    }

                    break;
                // Idle: the machine waits for the instrument to start by itself, for example from
                // its own start button, by watching coil 2. It then enters the prepare state,
                // which starts timing the product.
                case 6:
                    SetLabelText(lb_CH2_Status, "待机");
                    if (LL28CH2client.ArrCoil[2])
                    {
                        ch2workstation = 2;
                    }

                    break;
                // Running: on every call the current step, units, pressure and leakage are
                // refreshed, and the progress bar is advanced. The state ends when coil 2 turns
                // off.
                case 3:
                    // Register 34 holds the instrument's current step code from 1 to 5. Any other
                    // value leaves the status label unchanged.
                    int stepValue = Convert.ToInt32(LL28CH2client.ArrRegister[34]);
                    switch (stepValue)
                    {
                        case 1:
                            SetLabelText(lb_CH2_Status, "准备");

                            break;
                        case 2:
                            SetLabelText(lb_CH2_Status, "充气");

                            break;
                        case 3:
                            SetLabelText(lb_CH2_Status, "平衡");

                            break;
                        case 4:
                            SetLabelText(lb_CH2_Status, "检测");

                            break;
                        case 5:
                            SetLabelText(lb_CH2_Status, "排气");

                            break;
                    }
                    // Registers 27 and 28 carry the unit codes for pressure and leakage. These
                    // codes are passed with the channel number so that the matching unit labels
                    // can be updated.
                    int pValue = Convert.ToInt32(LL28CH2client.ArrRegister[27]);
                    SetPUnit(2, pValue);//显示气压单位

                    int lValue = Convert.ToInt32(LL28CH2client.ArrRegister[28]);

                    SetLUnit(2, lValue);//显示泄露单位

                    string pressureF2 = LL28CH2client.readFloatF2(57);//十六进制转10进制后保留两位小数显示当前气压
                    SetLabelText(lb_CH2_TestPressure, pressureF2);

                    string leakageF2 = LL28CH2client.readFloatF2(38);//十六进制转10进制后保留两位小数显示当前泄漏值
                    // The two-decimal string is parsed back to a number only for the comparison.
                    // Example: "2153.40" is shown as "2000", while "1999.99" is shown unchanged.
                    if (StringEx.ToDouble(leakageF2) > 2000)
                    {
                        leakageF2 = "2000";//仪器显示泄露高于2000时数值不准，软件小于2000刷新值大于2000则置2000
                    }
                    SetLabelText(lb_CH2_SmallLeak, leakageF2);

                    // The bar advances by a fixed 5 per call, not by measured time, so how fast it
                    // fills depends on how often this method is called.
                    int currentProgress = pb_CH2progressBar.Value + 5;//进度条显示进度=当前值+投入的预期时间
                    SetProgressBar(pb_CH2progressBar, currentProgress);
                    // This caps the bar at its maximum once the running count passes it, so that
                    // later calls keep it full.
                    if (currentProgress >= pb_CH2progressBar.Maximum)//当前值大于初始化最大值保持最大值
                    {
                        currentProgress = pb_CH2progressBar.Maximum;
                        SetProgressBar(pb_CH2progressBar, currentProgress);
                    }
                    // Coil 2 off means the instrument has finished. Register 41 holds the verdict:
                    // 1 means OK, 2 means NG.
                    if (!LL28CH2client.ArrCoil[2])
                    {

                        int result = Convert.ToInt32(LL28CH2client.ArrRegister[41]);
                        string LastResult1 = "";
                        if (result == 1)
                        {
                            LastResult1 = "OK";
                            SetLabelText(lb_CH2_Result, "OK", Color.Green);

                        }
                        else if (result == 2)
                        {
                            LastResult1 = "NG";
                            SetLabelText(lb_CH2_Result, "NG", Color.Red);
                        }
                        else
                        {
                            LastResult1 = "";
                            SetLabelText(lb_CH2_Result, "");
                        }

                        // With a verdict the machine moves to state 4 to finish the product. With
                        // any other code the bar is cleared and the channel returns to idle
                        // without recording anything.
                        if (LastResult1 != "")
                        {
                            ch2workstation = 4;
                        }
                        else
                        {
                            SetProgressBar(pb_CH2progressBar, 0);
                            ch2workstation = 6;
                        }
                    }
                    break;
                // Complete: values and the verdict are re-read on every call. The finishing work
                // only runs on a call where coil 2 is still off, so if coil 2 is already on again
                // the machine stays in state 4 until it drops.
                case 4:
                    SetLabelText(lb_CH2_Status, "完成");
                    CH2TestTime.stopTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//记录停止时间

                    string pressureF3 = LL28CH2client.readFloatF2(57);//十六进制转10进制后保留两位小数显示当前气压
                    SetLabelText(lb_CH2_TestPressure, pressureF3);

                    string leakageF3 = LL28CH2client.readFloatF2(38);//十六进制转10进制后保留两位小数显示当前泄漏值
                    // The same 2000 cap as in the running state is applied to the final leakage
                    // value.
                    if (StringEx.ToDouble(leakageF3) > 2000)
                    {
                        leakageF3 = "2000";//仪器显示泄露高于2000时数值不准，软件小于2000刷新值大于2000则置2000
                    }
                    SetLabelText(lb_CH2_SmallLeak, leakageF3);

                    // The verdict is re-read from register 41. A code other than 1 or 2 leaves
                    // testresult false, so it is handled as NG in the decision below.
                    int result1 = Convert.ToInt32(LL28CH2client.ArrRegister[41]);
                    //显示判断结果
                    bool testresult = false;
                    if (result1 == 1)
                    {
                        SetLabelText(lb_CH2_Result, "OK", Color.Green);
                        testresult = true;
                    }
                    else if (result1 == 2)
                    {
                        SetLabelText(lb_CH2_Result, "NG", Color.Red);
                        testresult = false;
                    }
                    else
                        SetLabelText(lb_CH2_Result, "");
                    // Everything in this block runs once per completed round. It ends by setting
                    // either state 0 (repeat) or state 6 (finished).
                    if (!LL28CH2client.ArrCoil[2])
                    {
                        // The bar is forced full, because the last running pass may have stopped
                        // short of the maximum.
                        SetProgressBar(pb_CH2progressBar, pb_CH2progressBar.Maximum);//进度条显示满分

                        // The code box text is stamped onto the record before it is cached. Every
                        // round of a continuous test therefore adds one entry under the same code.
                        CH2TestRecord.Code = tb_CH2Code.Text;
                        CH2TestRecord.AddRecord();//缓存记录添加



                        // The decision works as follows. NG always ends the product. OK ends it
                        // unless continuous testing is on, in which case it ends only after
                        // m_ContinueTestCount OK rounds.
                        bool isTestFinish = false;
                        if (!testresult)
                        {
                            isTestFinish = true;
                        }
                        else if (m_ContinueTest)
                        {

                            // Example with m_ContinueTestCount = 3: the first OK gives count 1 and
                            // a repeat, the second gives 2 and a repeat, and the third gives 3,
                            // which finishes. A count of 1 or less finishes on the first OK.
                            CH2testCount++;

                            if (CH2testCount >= m_ContinueTestCount)
                            {
                                isTestFinish = true;
                            }
                            else
                            {
                                SetLabelText(lb_CH2_Status, "加气");
                                // This blocks the calling thread for 5 seconds. Then state 0
                                // writes the start coil again for the next round on the same part.
                                Thread.Sleep(5000);//5s后打开气阀进行加气
                                ch2workstation = 0;
                            }
                        }
                        else if (!m_ContinueTest)
                        {
                            isTestFinish = true;
                        }
                        // Invoke runs Display synchronously on the thread that owns the grid. The
                        // grid row is added for every round, while production counts change only
                        // when the product finishes.
                        DataGridView2.Invoke(new Action<int,bool,string,string>(Display), 2, testresult, tb_CH2Code.Text, "");
                        // The finishing work runs once per product, not once per round.
                        if (isTestFinish)
                        {
                            bool_CH2start_time = false;
                            // The elapsed time is measured from the first state-2 entry, so in
                            // continuous mode it includes every round and the 5 second pauses. It
                            // is shown truncated to whole seconds.
                            double finishTime = (DateTime.Now - CH2start_time).TotalSeconds;//记录整台产品的测试时间
                            SetLabelText(lb_CH2testTime, $"{(int)finishTime} s");
                            // Only the final verdict of the product is counted, so a product
                            // tested three times counts once.
                            if (testresult)
                            {
                                m_production.AddOK();                //产量文件OK自加1 
                            }
                            else
                            {
                                m_production.AddNG();                //NG自加1
                            }

                            ShowProductionData(m_production.GetTotal(), m_production.GetOK(), m_production.GetNG(), m_production.GetOKRate());//更新界面数据
                            // The record list passed here holds the entries of every round of this
                            // product, because the record is only reset after this call.
                            CreateFile(2, testresult, tb_CH2Code.Text, CH2TestRecord.GetRecordList());


                            //推出站接口
                            if (m_MESswitch) //主配置文件中，决定是否执行MES出站
                            {
                                (bool, string) ret1 = (chuzhan(2, tb_CH2Code.Text, m_ActionName, m_Tools, G_CHECKFLOWID, testresult));
                                // chuzhan returns a success flag and a message. Only on failure is
                                // the message written to the main message box, prefixed with the
                                // channel.
                                if (ret1.Item1)
                                {
                                    SetLabelText(lb_CH2MES_OUTstatus, "PASS", Color.Green);
                                }
                                else
                                {
                                    SetLabelText(lb_CH2MES_OUTstatus, "NG", Color.Red);
                                    SetUITextBox(tb_CH2MainMessage, "CH2 出站NG:" + ret1.Item2);
                                }
                            }



                            //气密仪测试完启动IPLC读取，主要用来做托盘加获取组数
                            if (HCPLC_client.Connected)
                            {
                                // Each channel has its own PLC coil: 1005 for channel 2, 1006 for
                                // channel 3 and 1007 for channel 4. The coil is only written when
                                // the PLC client reports a connection.
                                Slot_PLC_WriteCoil(1005, true);
                                mxlLog.Instance.Info("CH2 1005信号");
                            }
                            // The count and the record are cleared here and in state 1. Leaving
                            // them set would merge the next product's rounds into this one.
                            CH2testCount = 0;//测试完成后，测试数量清零
                            CH2TestRecord.Reset();//重置缓存记录
                            SetUITextBox(tb_CH2Code, "");
                            // The code box is cleared before returning to idle, so the next
                            // product needs a new code entered or scanned.
                            ch2workstation = 6;

                        }
                    }


                    break;
            }



        }

        /// <summary>
        /// This is the same state machine as CH2machine, driven by LL28CH3client, channel-3
        /// controls, and key 3 in the shared prepare-timeout dictionary.
        /// </summary>
        public void CH3machine()
        {
            switch (ch3workstation)
            {
                // Start: coil "0" is written and the machine then waits in state 2 for coil 2.
                case 0:
                    SetLabelText(lb_CH3_Status, "启动");
                    LL28CH3client.writeCoil("0", true);
                    ch3workstation = 2;
                    break;
                // Reset: coil "1" is written, and the count, record and start-time flag are
                // cleared. After a 200 ms pause the machine goes to idle.
                case 1:
                    LL28CH3client.writeCoil("1", true);
                    SetProgressBar(pb_CH3progressBar, 0);
                    SetLabelText(lb_CH3_Status, "复位");
                    CH3testCount = 0;
                    CH3TestRecord.Reset();
                    bool_CH3start_time = false;
                    Thread.Sleep(200);
                    ch3workstation = 6;
                    break;
                // Prepare: the start time is taken only once per product. A 5 second deadline
                // under key 3 sends the machine back to state 0 if coil 2 stays off.
                case 2:
                    if (!bool_CH3start_time)
                    {
                        bool_CH3start_time = true;
                        CH3start_time = DateTime.Now;
                        SetLabelText(lb_CH3testTime, "");
                    }
                    // The deadline is armed only when absent, so repeated calls do not extend it.
                    if (!prepareOutTime_Dictionary.ContainsKey(3))
                    {
                        prepareOutTime_Dictionary[3] = DateTime.Now.AddSeconds(5);
                    }
                    else if (DateTime.Now > prepareOutTime_Dictionary[3])
                    {
                        prepareOutTime_Dictionary.Remove(3);
                        ch3workstation = 0;
                        break;
                    }
                    CH3TestTime.startTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    SetLabelText(lb_CH3_Result, "");
             
					SetLabelText(lb_CH3_Status, "准备");
					// The four stage times in tenths of a second are rounded to whole seconds and
					// summed. The bar maximum becomes (sum + 1) * 10.
					int total = Convert.ToInt32((LL28CH3client.ArrRegister[6] / 10.0))
                        + Convert.ToInt32((LL28CH3client.ArrRegister[7] / 10.0))
                        + Convert.ToInt32((LL28CH3client.ArrRegister[8] / 10.0))
                        + Convert.ToInt32((LL28CH3client.ArrRegister[9] / 10.0)); //前面阶段的时间总和，为界面进度条的初始化准备
                    SetProgressBar(pb_CH3progressBar, 0);
                    SetProgressBarMax(pb_CH3progressBar, (total + 1) * 10);//初始化进度条最大值
                    // Coil 2 on confirms that the instrument is testing. The deadline is dropped
                    // and the machine moves to running.
                    if (LL28CH3client.ArrCoil[2])
                    {
                        prepareOutTime_Dictionary.Remove(3);

                        SetLabelText(lb_CH3ProcessTime1,
                   (LL28CH3client.ArrRegister[6] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH3ProcessTime2,
                            (LL28CH3client.ArrRegister[7] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH3ProcessTime3,
                            (LL28CH3client.ArrRegister[8] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH3ProcessTime4,
                            (LL28CH3client.ArrRegister[9] / 10.0).ToString() + " s");

                        SetLabelText(lb_CH3TestPressureUp, LL28CH3client.readFloat(13));
                        SetLabelText(lb_CH3TestPressureDown, LL28CH3client.readFloat(15));

                        ch3workstation = 3;
                    }

                    break;
                // Idle: the machine enters prepare as soon as coil 2 turns on.
                case 6:
                    SetLabelText(lb_CH3_Status, "待机");
                    if (LL28CH3client.ArrCoil[2])
                    {
                        ch3workstation = 2;
                    }
                    break;
                // Running: the display is refreshed and the bar is advanced by 5 per call, capped
                // at the maximum. The state ends when coil 2 turns off.
                case 3:
                    int stepValue = Convert.ToInt32(LL28CH3client.ArrRegister[34]);
                    switch (stepValue)
                    {
                        case 1:
                            SetLabelText(lb_CH3_Status, "准备");

                            break;
                        case 2:
                            SetLabelText(lb_CH3_Status, "充气");

                            break;
                        case 3:
                            SetLabelText(lb_CH3_Status, "平衡");

                            break;
                        case 4:
                            SetLabelText(lb_CH3_Status, "检测");

                            break;
                        case 5:
                            SetLabelText(lb_CH3_Status, "排气");
                            break;


                    }
                    int pValue = Convert.ToInt32(LL28CH3client.ArrRegister[27]);
                    SetPUnit(3, pValue);//显示气压单位
                    int lValue = Convert.ToInt32(LL28CH3client.ArrRegister[28]);

                    SetLUnit(3, lValue);//显示泄露单位

                    string pressureF2 = LL28CH3client.readFloatF2(57);//十六进制转10进制后保留两位小数显示当前气压
                    SetLabelText(lb_CH3_TestPressure, pressureF2);

                    string leakageF2 = LL28CH3client.readFloatF2(38);//十六进制转10进制后保留两位小数显示当前泄漏值
                    // Leakage readings above 2000 are shown as "2000".
                    if (StringEx.ToDouble(leakageF2) > 2000)
                    {
                        leakageF2 = "2000";//仪器显示泄露高于2000时数值不准，软件小于2000刷新值大于2000则置2000
                    }
                    SetLabelText(lb_CH3_SmallLeak, leakageF2);

                    int currentProgress = pb_CH3progressBar.Value + 5;
                    SetProgressBar(pb_CH3progressBar, currentProgress);
                    if (currentProgress >= pb_CH3progressBar.Maximum)
                    {
                        currentProgress = pb_CH3progressBar.Maximum;
                        SetProgressBar(pb_CH3progressBar, currentProgress);
                    }
                    // Verdict code 1 or 2 leads to state 4. Any other code clears the bar and
                    // returns to idle without a record.
                    if (!LL28CH3client.ArrCoil[2])
                    {
                        int result = Convert.ToInt32(LL28CH3client.ArrRegister[41]);
                        string LastResult1 = "";
                        if (result == 1)
                        {
                            LastResult1 = "OK";
                            SetLabelText(lb_CH3_Result, "OK", Color.Green);

                        }
                        else if (result == 2)
                        {
                            LastResult1 = "NG";
                            SetLabelText(lb_CH3_Result, "NG", Color.Red);
                        }
                        else
                        {
                            LastResult1 = "";
                            SetLabelText(lb_CH3_Result, "");
                        }
                        if (LastResult1 != "")
                        {
                            ch3workstation = 4;
                        }
                        else
                        {
                            SetProgressBar(pb_CH3progressBar, 0);
                            ch3workstation = 6;
                        }

                    }


                    break;
                // Complete: the values and verdict are re-read. The finishing block only runs on a
                // call where coil 2 is still off.
                case 4:
                    SetLabelText(lb_CH3_Status, "完成");
                    CH3TestTime.stopTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    string pressureF3 = LL28CH3client.readFloatF2(57);//十六进制转10进制后保留两位小数显示当前气压
                    SetLabelText(lb_CH3_TestPressure, pressureF3);

                    string leakageF3 = LL28CH3client.readFloatF2(38);//十六进制转10进制后保留两位小数显示当前泄漏值
                    if (StringEx.ToDouble(leakageF3) > 2000)
                    {
                        leakageF3 = "2000";//仪器显示泄露高于2000时数值不准，软件小于2000刷新值大于2000则置2000
                    }
                    SetLabelText(lb_CH3_SmallLeak, leakageF3);

                    int result1 = Convert.ToInt32(LL28CH3client.ArrRegister[41]);
                    bool testresult = false;
                    // A code other than 1 or 2 leaves testresult false, and it is handled as NG
                    // below.
                    if (result1 == 1)
                    {
                        SetLabelText(lb_CH3_Result, "OK", Color.Green);
                        testresult = true;


                    }
                    else if (result1 == 2)
                    {
                        SetLabelText(lb_CH3_Result, "NG", Color.Red);
                        testresult = false;
                    }
                    else
                        SetLabelText(lb_CH3_Result, "");
                    // This runs once per round: the bar is filled, the record is cached with the
                    // code, and the machine either repeats or finishes.
                    if (!LL28CH3client.ArrCoil[2])
                    {
                        SetProgressBar(pb_CH3progressBar, pb_CH3progressBar.Maximum);
                        //record表格
                        CH3TestRecord.Code = tb_CH3Code.Text;
                        CH3TestRecord.AddRecord();//缓存记录添加

                        // NG finishes the product. OK finishes it unless continuous testing is on
                        // and fewer than m_ContinueTestCount OK rounds have passed.
                        bool isTestFinish = false;
                        if (!testresult)
                        {
                            isTestFinish = true;
                        }
                        else if (m_ContinueTest)
                        {

                            CH3testCount++;

                            // The count only grows on OK rounds in continuous mode and is cleared
                            // when the product finishes or on reset.
                            if (CH3testCount >= m_ContinueTestCount)
                            {
                                isTestFinish = true;
                            }
                            else
                            {
                                SetLabelText(lb_CH3_Status, "加气");
                                // This blocks the calling thread for 5 seconds, then restarts the
                                // instrument through state 0.
                                Thread.Sleep(5000);//5s后打开气阀进行加气
                                ch3workstation = 0;
                            }
                        }
                        else if (!m_ContinueTest)
                        {
                            isTestFinish = true;
                        }
                        // Display runs synchronously on the thread that owns the grid, with
                        // channel number 3.
                        DataGridView1.Invoke(new Action<int, bool, string, string>(Display), 3, testresult, tb_CH3Code.Text, "");
                        if (isTestFinish)
                        {
                            bool_CH3start_time = false;
                            // The start-time flag was not cleared between rounds, so this time
                            // covers all rounds of the product.
                            double finishTime = (DateTime.Now - CH3start_time).TotalSeconds;
                            SetLabelText(lb_CH3testTime, $"{(int)finishTime} s");
                            if (testresult)
                            {
                                m_production.AddOK();                //产量文件OK自加1 
                            }
                            else
                            {
                                m_production.AddNG();                //NG自加1
                            }
                            ShowProductionData(m_production.GetTotal(), m_production.GetOK(), m_production.GetNG(), m_production.GetOKRate());//更新产量到界面
                            // The record list holds every round of this product, because it is
                            // reset only after this call.
                            CreateFile(3, testresult, tb_CH3Code.Text, CH3TestRecord.GetRecordList());
                            //推出站接口
                            if (m_MESswitch) //主配置文件中，决定是否执行MES出站
                            {
                                (bool, string) ret1 = (chuzhan(3, tb_CH3Code.Text, m_ActionName, m_Tools, G_CHECKFLOWID, testresult));
                                // On an MES failure, the returned message is written to a message
                                // box with the prefix "CH3".
                                if (ret1.Item1)
                                {
                                    SetLabelText(lb_CH3MES_OUTstatus, "PASS", Color.Green);
                                }
                                else
                                {
                                    SetLabelText(lb_CH3MES_OUTstatus, "NG", Color.Red);
                                    SetUITextBox(tb_CH1MainMessage, "CH3 出站NG:" + ret1.Item2);
                                }
                            }



                            //气密仪测试完启动IPLC读取，主要用来做托盘加获取组数
                            if (HCPLC_client.Connected)
                            {
                                // Channel 3 signals the slot PLC on coil 1006, and only while it
                                // is connected.
                                Slot_PLC_WriteCoil(1006, true);
                                mxlLog.Instance.Info("CH3 1006信号");
                            }
                            CH3testCount = 0;//测试完成后，测试数量清零
                            CH3TestRecord.Reset();//重置缓存记录
                            SetUITextBox(tb_CH3Code, "");
                            // The count, record and code box are cleared before returning to idle.
                            ch3workstation = 6;
                        }

                    }


                    break;
            }
        }

        /// <summary>
        /// This is the same state machine as CH2machine, driven by LL28CH4client, channel-4
        /// controls, and key 4 in the shared prepare-timeout dictionary.
        /// </summary>
        public void CH4machine()
        {
            switch (ch4workstation)
            {
                // Start: coil "0" is written and the machine then waits in state 2 for coil 2.
                case 0:
                    SetLabelText(lb_CH4_Status, "启动");

                    LL28CH4client.writeCoil("0", true);
                    ch4workstation = 2;
                    break;

                // Reset: coil "1" is written, and the count, record and start-time flag are
                // cleared. After a 200 ms pause the machine goes to idle.
                case 1:
                    LL28CH4client.writeCoil("1", true);
                    SetProgressBar(pb_CH4progressBar, 0);
                    SetLabelText(lb_CH4_Status, "复位");
                    CH4testCount = 0;
                    CH4TestRecord.Reset();
                    bool_CH4start_time = false;
                    Thread.Sleep(200);
                    ch4workstation = 6;
                    break;

                // Prepare: the start time is taken once per product. The bar is re-initialised on
                // every pass until coil 2 confirms the start.
                case 2:
                    if (!bool_CH4start_time)
                    {
                        bool_CH4start_time = true;
                        CH4start_time = DateTime.Now;
                        SetLabelText(lb_CH4testTime, "");
                    }
                    // Key 4 holds this channel's 5 second deadline. When it passes, the key is
                    // removed and state 0 sends the start coil again.
                    if (!prepareOutTime_Dictionary.ContainsKey(4))
                    {
                        prepareOutTime_Dictionary[4] = DateTime.Now.AddSeconds(5);
                    }
                    else if (DateTime.Now > prepareOutTime_Dictionary[4])
                    {
                        prepareOutTime_Dictionary.Remove(4);
                        ch4workstation = 0;
                        break;
                    }
                    CH4TestTime.startTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    SetLabelText(lb_CH4_Result, "");
                
					SetLabelText(lb_CH4_Status, "准备");
					// Example: register values 40, 40, 60, 20 become 4, 4, 6 and 2 seconds, for a
					// total of 16 and a bar maximum of 170.
					int total = Convert.ToInt32((LL28CH4client.ArrRegister[6] / 10.0))
                        + Convert.ToInt32((LL28CH4client.ArrRegister[7] / 10.0))
                        + Convert.ToInt32((LL28CH4client.ArrRegister[8] / 10.0))
                        + Convert.ToInt32((LL28CH4client.ArrRegister[9] / 10.0)); //前面阶段的时间总和，为界面进度条的初始化准备
                    SetProgressBar(pb_CH4progressBar, 0);
                    SetProgressBarMax(pb_CH4progressBar, (total + 1) * 10);//初始化进度条最大值

                    // Coil 2 on drops the deadline, shows the stage times and limits, and moves to
                    // running.
                    if (LL28CH4client.ArrCoil[2])
                    {
                        prepareOutTime_Dictionary.Remove(4);

                        SetLabelText(lb_CH4ProcessTime1,
                            (LL28CH4client.ArrRegister[6] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH4ProcessTime2,
                            (LL28CH4client.ArrRegister[7] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH4ProcessTime3,
                            (LL28CH4client.ArrRegister[8] / 10.0).ToString() + " s");
                        SetLabelText(lb_CH4ProcessTime4,
                            (LL28CH4client.ArrRegister[9] / 10.0).ToString() + " s");

                        SetLabelText(lb_CH4TestPressureUp, LL28CH4client.readFloat(13));
                        SetLabelText(lb_CH4TestPressureDown, LL28CH4client.readFloat(15));

                        ch4workstation = 3;
                    }


                    break;
                // Idle: the machine enters prepare as soon as coil 2 turns on.
                case 6:
                    SetLabelText(lb_CH4_Status, "待机");
                    if (LL28CH4client.ArrCoil[2])
                    {
                        ch4workstation = 2;
                    }
                    break;
                // Running: the step, units, pressure and capped leakage are refreshed, and the bar
                // advances by 5 per call up to its maximum.
                case 3:
                    int stepValue = Convert.ToInt32(LL28CH4client.ArrRegister[34]);
                    switch (stepValue)
                    {
                        case 1:
                            SetLabelText(lb_CH4_Status, "准备");

                            break;
                        case 2:
                            SetLabelText(lb_CH4_Status, "充气");
                            break;
                        case 3:
                            SetLabelText(lb_CH4_Status, "平衡");

                            break;
                        case 4:
                            SetLabelText(lb_CH4_Status, "检测");

                            break;
                        case 5:
                            SetLabelText(lb_CH4_Status, "排气");

                            break;
                    }
                    int pValue = Convert.ToInt32(LL28CH4client.ArrRegister[27]);
                    SetPUnit(4, pValue);//显示气压单位
                    int lValue = Convert.ToInt32(LL28CH4client.ArrRegister[28]);

                    SetLUnit(4, lValue);//显示泄露单位

                    string pressureF2 = LL28CH4client.readFloatF2(57);//十六进制转10进制后保留两位小数显示当前气压
                    SetLabelText(lb_CH4_TestPressure, pressureF2);

                    string leakageF2 = LL28CH4client.readFloatF2(38);//十六进制转10进制后保留两位小数显示当前泄漏值
                    // Leakage readings above 2000 are shown as "2000".
                    if (StringEx.ToDouble(leakageF2) > 2000)
                    {
                        leakageF2 = "2000";//仪器显示泄露高于2000时数值不准，软件小于2000刷新值大于2000则置2000
                    }
                    SetLabelText(lb_CH4_SmallLeak, leakageF2);

                    int currentProgress = pb_CH4progressBar.Value + 5;
                    SetProgressBar(pb_CH4progressBar, currentProgress);
                    if (currentProgress >= pb_CH4progressBar.Maximum)
                    {
                        currentProgress = pb_CH4progressBar.Maximum;
                        SetProgressBar(pb_CH4progressBar, currentProgress);
                    }
                    // Once coil 2 is off, verdict code 1 or 2 leads to state 4. Any other code
                    // returns to idle with a cleared bar.
                    if (!LL28CH4client.ArrCoil[2])
                    {
                        int result = Convert.ToInt32(LL28CH4client.ArrRegister[41]);
                        string LastResult1 = "";
                        if (result == 1)
                        {
                            LastResult1 = "OK";
                            SetLabelText(lb_CH4_Result, "OK", Color.Green);

                        }
                        else if (result == 2)
                        {
                            LastResult1 = "NG";
                            SetLabelText(lb_CH4_Result, "NG", Color.Red);
                        }
                        else
                        {
                            LastResult1 = "";
                            SetLabelText(lb_CH4_Result, "");
                        }

                        if (LastResult1 != "")
                        {
                            ch4workstation = 4;
                        }
                        else
                        {
                            SetProgressBar(pb_CH4progressBar, 0);
                            ch4workstation = 6;
                        }
                    }
                    break;
                // Complete: this state repeats until a call sees coil 2 off, and then runs the
                // finishing block once.
                case 4:
                    SetLabelText(lb_CH4_Status, "完成");
                    CH4TestTime.stopTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    string pressureF3 = LL28CH4client.readFloatF2(57);//十六进制转10进制后保留两位小数显示当前气压
                    SetLabelText(lb_CH4_TestPressure, pressureF3);

                    string leakageF3 = LL28CH4client.readFloatF2(38);//十六进制转10进制后保留两位小数显示当前泄漏值
                    if (StringEx.ToDouble(leakageF3) > 2000)
                    {
                        leakageF3 = "2000";//仪器显示泄露高于2000时数值不准，软件小于2000刷新值大于2000则置2000
                    }
                    SetLabelText(lb_CH4_SmallLeak, leakageF3);

                    int result1 = Convert.ToInt32(LL28CH4client.ArrRegister[41]);
                    bool testresult = false;
                    // A code other than 1 or 2 leaves testresult false, and it is handled as NG
                    // below.
                    if (result1 == 1)
                    {
                        SetLabelText(lb_CH4_Result, "OK", Color.Green);

                        testresult = true;
                    }
                    else if (result1 == 2)
                    {
                        SetLabelText(lb_CH4_Result, "NG", Color.Red);
                        testresult = false;
                    }
                    else
                        SetLabelText(lb_CH4_Result, "");
                    // This runs once per round: the bar is filled and the code is stamped on the
                    // record before it is cached.
                    if (!LL28CH4client.ArrCoil[2])
                    {
                        SetProgressBar(pb_CH4progressBar, pb_CH4progressBar.Maximum);
                        //record表格
                        CH4TestRecord.Code = tb_CH4Code.Text;

                        bool isTestFinish = false;
                        // The record is cached before the repeat decision, so every round,
                        // including the last, is in the list passed to CreateFile.
                        CH4TestRecord.AddRecord();//缓存记录添加
                        if (!testresult)
                        {
                            isTestFinish = true;
                        }
                        else if (m_ContinueTest)
                        {

                            CH4testCount++;

                            // The product finishes once the OK round count reaches
                            // m_ContinueTestCount. Otherwise another round is started.
                            if (CH4testCount >= m_ContinueTestCount)
                            {
                                isTestFinish = true;
                            }
                            else
                            {
                                SetLabelText(lb_CH4_Status, "加气");
                                // This blocks the calling thread for 5 seconds, then restarts the
                                // instrument through state 0.
                                Thread.Sleep(5000);//5s后打开气阀进行加气

                                ch4workstation = 0;
                            }
                        }
                        else
                        {
                            isTestFinish = true;
                        }

                        // Display runs synchronously on the thread that owns the grid, with
                        // channel number 4.
                        DataGridView2.Invoke(new Action<int, bool, string, string>(Display), 4, testresult, tb_CH4Code.Text, "");
                        if (isTestFinish)
                        {
                            bool_CH4start_time = false;
                            // The flag stayed set across rounds, so this time measures the whole
                            // product from its first prepare pass.
                            double finishTime = (DateTime.Now - CH4start_time).TotalSeconds;//记录整台产品的测试时间
                            SetLabelText(lb_CH4testTime, $"{(int)finishTime} s");//记录整台产品的测试时间
                            if (testresult)
                            {
                                m_production.AddOK();                //产量文件OK自加1   
                            }
                            else
                            {
                                m_production.AddNG();                //NG自加1
                            }
                            ShowProductionData(m_production.GetTotal(), m_production.GetOK(), m_production.GetNG(), m_production.GetOKRate());//更新产量到界面
                            // The results are written once per product, with the accumulated
                            // record list.
                            CreateFile(4, testresult, tb_CH4Code.Text, CH4TestRecord.GetRecordList());
                            //推出站接口
                            if (m_MESswitch) //主配置文件中，决定是否执行MES出站
                            {
                                (bool, string) ret1 = (chuzhan(4, tb_CH4Code.Text, m_ActionName, m_Tools, G_CHECKFLOWID, testresult));
                                // On an MES failure, the returned message is written to a message
                                // box with the prefix "CH4".
                                if (ret1.Item1)
                                {
                                    SetLabelText(lb_CH4MES_OUTstatus, "PASS", Color.Green);
                                }
                                else
                                {
                                    SetLabelText(lb_CH4MES_OUTstatus, "NG", Color.Red);
                                    SetUITextBox(tb_CH2MainMessage, "CH4 出站NG:" + ret1.Item2);
                                }
                            }




                            //气密仪测试完启动IPLC读取，主要用来做托盘加获取组数
                            if (HCPLC_client.Connected)
                            {
                                // Channel 4 signals the slot PLC on coil 1007, and only while it
                                // is connected.
                                Slot_PLC_WriteCoil(1007, true);
                                mxlLog.Instance.Info("CH4 1007信号");
                            }
                            CH4testCount = 0;//测试完成后，测试数量清零
                            CH4TestRecord.Reset();//重置缓存记录
                            SetUITextBox(tb_CH4Code, "");
                            // The machine returns to idle and waits for coil 2 from the next
                            // product.
                            ch4workstation = 6;
                        }

                    }
                    break;
            }
        }


        /// <summary>
        /// The text is parsed with the current culture's number format, and defaultValue is
        /// returned when parsing fails. Example: "1.5" gives 1.5, while "abc", an empty string or
        /// null gives 0 unless another default is passed.
        /// </summary>
        private float StringToFloat(string value, float defaultValue = 0)

        {
            // TryParse does not throw on bad input, so this method never throws for any string.
            if (float.TryParse(value, out float result))

            {

                return result;

            }

            return defaultValue;

        }

        /// <summary>
        /// 产量更新界面
        /// </summary>
        private void ShowProductionData(int total, int ok, int ng, double okRate)
        {

            // The values are shown as passed, with no rounding here. The totals come from the
            // shared production counter, so any channel finishing updates the same labels.
            SetLabelText(lb_Total, $"{total}");
            SetLabelText(lb_OKnumber, $"{ok}");

            SetLabelText(lb_NGnumber, $"{ng}");
            // okRate is printed as given, followed by "%". Example: 97.5 is shown as "97.5%".
            SetLabelText(lb_OKRate, $"{okRate}%");
        }

        /// <summary>
        /// 保存数据到xlsx excel表格 测试记录到txt文本
        /// </summary>
        /// <param name="CH">哪台气密仪</param>
        /// <param name="result">测试结果是ok还是 NG</param>
        /// <param name="code">工件序列码</param>
        /// <param name="data">测试记录</param>
        private void CreateFile(int CH, Boolean result, string code, string data = null)
        {
            // Each enabled output is handled independently by the flags in filesave. If more than
            // one is enabled, they are written in the order Excel, TXT, CSV.
            try
            {
                if (filesave.Excel)
                {
                    // The Excel write runs on the thread pool and is not awaited, so this method
                    // returns without waiting for it. An exception inside AddExcel stays in the
                    // Task and does not reach the catch below.
                    Task.Run(() => AddExcel(CH, result, code));
                }
                if (filesave.TXT)
                {
                    // The text file receives the record list as passed, which may be null because
                    // data defaults to null.
                    AddTxT(CH, data);
                }
                // AddTxT and AddCSV run on the calling thread. If AddTxT throws, AddCSV is skipped
                // for this product.
                if (filesave.CSV)
                {
                    AddCSV(CH, result, code);
                }

            }
            catch (Exception ex)
            {
                // MessageBox.Show is modal, so the calling thread waits here until the dialog is
                // closed. The stack trace is logged along with the exception.
                System.Windows.Forms.MessageBox.Show("CreateFile:" + ex.Message);
                mxlLog.Instance.Error("CreateFile写入错误 ,行号" + ex.StackTrace + " ", ex);
            }


        }
    }
}
