/*
 * Turns a finished leak test on one of four channels into output: it sets the unit labels, appends
 * result records to daily text, Excel and CSV files, and puts the result at the top of one of two
 * grids. Each record mixes values read from that channel's LL28CHn client (timing registers, the
 * leak reading, limit values) with the text those channel labels hold when the writer is called.
 * Channels are chosen by the integer CH from 1 to 4, and most per-channel blocks do nothing for
 * other values. Leak readings above 2000 are treated as fault codes and turned into text by
 * LeakNG_Text. Closing the form cancels cts and tears down all four clients, and SetLabelText
 * stops touching labels once cts is cancelled.
 */
using EasyModbus;
using Sunny.UI;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms;

namespace WELNOVIA
{
	public partial class Form1 : Form
    {
        //设置压力单位
        private void SetPUnit(int ch,int unit)
        {
	        // Unit code 0 and any code outside 0 to 7 both leave "Pa"; for example unit 3 gives
	        // "bar" and unit 7 gives "mmHg".
	        string PUnit = "Pa";
            switch (unit)
	        {
                case 0:
                    PUnit = "Pa";
                    break;
                case 1:
                    PUnit = "KPa";
                    break;
                case 2:
                    PUnit = "MPa";
	                break;
                case 3:
                    PUnit = "bar";
                    break;
                case 4:
                    PUnit = "Psi";
                    break;
                case 5:
                    PUnit = "kg/cm^2";
                    break;
                case 6:
                    PUnit = "atm";
                    break;
                case 7:
                    PUnit = "mmHg";
                    break;
                default:
                    break;
	        }
            // Invoke runs the assignment on the label's UI thread and waits for it, so this can be
            // called from a worker thread; a ch outside 1 to 4 changes no label.
            switch (ch)
            {
                case 1:
                    this.lb_CH1_PressureUnit.Invoke(new MethodInvoker(delegate 
                    {
                        this.lb_CH1_PressureUnit.Text = PUnit;
                    }));
                    break;
                case 2:
                    this.lb_CH2_PressureUnit.Invoke(new MethodInvoker(delegate 
                    {
                        this.lb_CH2_PressureUnit.Text = PUnit;
                    }));
                    break;
                case 3:
                    this.lb_CH3_PressureUnit.Invoke(new MethodInvoker(delegate 
                    {
                        this.lb_CH3_PressureUnit.Text = PUnit;
                    }));
                    break;
                case 4:
                    this.lb_CH4_PressureUnit.Invoke(new MethodInvoker(delegate 
                    {
                        this.lb_CH4_PressureUnit.Text = PUnit;
                    }));
                    break;
                default:
                    break;
            }

        }

	    //设置漏率单位
	    private void SetLUnit(int ch, int unit)
	    {
	        // This table is separate from the pressure table in SetPUnit, and the same code can
	        // mean a different unit: 2 is "mbar" here but "MPa" there, and 3 is "atm" here but
	        // "bar" there. Code 0 and any code outside 0 to 6 leave "Pa".
	        string LUnit = "Pa";
	        switch (unit)
	        {
                case 0:
                    LUnit = "Pa";
	                break;
                case 1:
                    LUnit = "KPa";
                    break;
                case 2:
                    LUnit = "mbar";
                    break;
                case 3:
                    LUnit = "atm";
                    break;
                case 4:
                    LUnit = "sccm";
                    break;
                case 5:
                    LUnit = "ccm3/s";
                    break;
                case 6:
                    LUnit = "Pa/s";
	                break;
                default:
                    break;
	        }
            // Only the small-leak unit label of the chosen channel changes; it is the unit that
            // AddTxT, AddExcel, AddCSV and Display append to that channel's leak value and leak
            // limits.
            switch (ch)
            {
                case 1:
                    this.lb_CH1_SmallLeakUnit.Invoke(new MethodInvoker(delegate
                    {
                        this.lb_CH1_SmallLeakUnit.Text = LUnit;
                    }));
                    break;
                case 2:
                    this.lb_CH2_SmallLeakUnit.Invoke(new MethodInvoker(delegate
                    {
                        this.lb_CH2_SmallLeakUnit.Text = LUnit;
                    }));
                    break;
                case 3:
                    this.lb_CH3_SmallLeakUnit.Invoke(new MethodInvoker(delegate
                    {
                        this.lb_CH3_SmallLeakUnit.Text = LUnit;
                    }));
                    break;
                case 4:
                    this.lb_CH4_SmallLeakUnit.Invoke(new MethodInvoker(delegate
                    {
                        this.lb_CH4_SmallLeakUnit.Text = LUnit;
                    }));
                    break;
                default:
                    break;
            }
	    }

        #region 报表打印
        //添加文本
        public void AddTxT(int CH,bool result, string code)
        {
            // Builds one line describing a channel's test and appends it to that day's text file
            // for the channel; any exception is logged and not rethrown, so a failed write never
            // reaches the caller.
            try
            {
                string date = DateTime.Now.ToString("yyyyMMdd");
                // The desktop path assigned first is replaced at once, so an empty setting ends up
                // as the application's base directory plus "Storage". The value is written back
                // into filesave.Path, so later calls, AddExcel and both CSV writers all see it as
                // set.
                if (string.IsNullOrEmpty(filesave.Path))
                {
                    filesave.Path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    filesave.Path = AppDomain.CurrentDomain.BaseDirectory + "Storage";
                }

                // The trailing backslash lets the file name be appended directly; CreateDirectory
                // also creates any missing parent folders.
                string path = filesave.Path + "\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                string text = "";

                if (CH == 1)
                {
                    string leak = "";
                    // Register 38 holds the leak reading. A value above 2000 is treated as a fault
                    // code and replaced by LeakNG_Text's message, for example "5001.00" becomes
                    // the fill-lower-limit message; otherwise the leak value and unit shown on the
                    // channel's labels are used, so a reading of 0.35 records the label text, not
                    // the register.
                    string LeakData = LL28CH1client.readFloatF2(38);
                    if (StringEx.ToDouble(LeakData, 0) > 2000)
                    {
                        leak = LeakNG_Text(LeakData);
                    }
                    else
                    {
                        leak = lb_CH1_SmallLeak.Text + lb_CH1_SmallLeakUnit.Text;
                    }
                    // Timing registers 6 to 9 hold tenths of a second, so dividing by 10.0 gives
                    // seconds: a register value of 25 prints as "2.5s". The test pressure and its
                    // unit come from the channel's labels, not from the device.
                    text = "CH1 时间 " +
                              DateTime.Now.ToString() + " 条形码 " +
                              code + " 结果" + (result ? "OK" : "NG") + " 充气时间" +
                              (LL28CH1client.ArrRegister[6] / 10.0).ToString() + "s 平衡时间" +
                              (LL28CH1client.ArrRegister[7] / 10.0).ToString() + "s 测试时间" +
                              (LL28CH1client.ArrRegister[8] / 10.0).ToString() + "s" +
                              " 排气时间" +
                              (LL28CH1client.ArrRegister[9] / 10.0).ToString() + "s" +
                              " 测试压力" + lb_CH1_TestPressure.Text + lb_CH1_PressureUnit.Text +
                              " 泄漏量" + leak +
                              " \n";
                }

                // Channels 2, 3 and 4 build the same record from their own client and labels; only
                // the "CHn" prefix and the sources change.
                if (CH == 2)
                {
                    string leak = "";
                    string LeakData = LL28CH2client.readFloatF2(38);
                    if (StringEx.ToDouble(LeakData, 0) > 2000)
                    {
                        leak = LeakNG_Text(LeakData);
                    }
                    else
                    {
                        leak = lb_CH2_SmallLeak.Text + lb_CH2_SmallLeakUnit.Text;
                    }
                    text = "CH2 时间 " +
                              DateTime.Now.ToString() + " 条形码 " +
                              code + " 结果" + (result ? "OK" : "NG") + " 充气时间" +
                              (LL28CH2client.ArrRegister[6] / 10.0).ToString() + "s 平衡时间" +
                              (LL28CH2client.ArrRegister[7] / 10.0).ToString() + "s 测试时间" +
                              (LL28CH2client.ArrRegister[8] / 10.0).ToString() + "s" +
                              " 排气时间" +
                              (LL28CH2client.ArrRegister[9] / 10.0).ToString() + "s" +
                              " 测试压力" + lb_CH2_TestPressure.Text + lb_CH2_PressureUnit.Text +
                              " 泄漏量" + leak +
                              " \n";
                }

                if (CH == 3)
                {
                    string leak = "";
                    string LeakData = LL28CH3client.readFloatF2(38);
                    if (StringEx.ToDouble(LeakData, 0) > 2000)
                    {
                        leak = LeakNG_Text(LeakData);
                    }
                    else
                    {
                        leak = lb_CH3_SmallLeak.Text + lb_CH3_SmallLeakUnit.Text;
                    }
                    text = "CH3 时间 " +
                              DateTime.Now.ToString() + " 条形码 " +
                              code + " 结果" + (result ? "OK" : "NG") + " 充气时间" +
                              (LL28CH3client.ArrRegister[6] / 10.0).ToString() + "s 平衡时间" +
                              (LL28CH3client.ArrRegister[7] / 10.0).ToString() + "s 测试时间" +
                              (LL28CH3client.ArrRegister[8] / 10.0).ToString() + "s" +
                              " 排气时间" +
                              (LL28CH3client.ArrRegister[9] / 10.0).ToString() + "s" +
                              " 测试压力" + lb_CH3_TestPressure.Text + lb_CH3_PressureUnit.Text +
                              " 泄漏量" + leak +
                              " \n";
                }

                if (CH == 4)
                {
                    string leak = "";
                    string LeakData = LL28CH4client.readFloatF2(38);
                    if (StringEx.ToDouble(LeakData, 0) > 2000)
                    {
                        leak = LeakNG_Text(LeakData);
                    }
                    else
                    {
                        leak = lb_CH4_SmallLeak.Text + lb_CH4_SmallLeakUnit.Text;
                    }
                    text = "CH4 时间 " +
                              DateTime.Now.ToString() + " 条形码 " +
                              code + " 结果" + (result ? "OK" : "NG") + " 充气时间" +
                              (LL28CH4client.ArrRegister[6] / 10.0).ToString() + "s 平衡时间" +
                              (LL28CH4client.ArrRegister[7] / 10.0).ToString() + "s 测试时间" +
                              (LL28CH4client.ArrRegister[8] / 10.0).ToString() + "s" +
                              " 排气时间" +
                              (LL28CH4client.ArrRegister[9] / 10.0).ToString() + "s" +
                              " 测试压力" + lb_CH4_TestPressure.Text + lb_CH4_PressureUnit.Text +
                              " 泄漏量" + leak +
                              " \n";
                }

                // One file per channel per day, named by today's date and the channel, e.g.
                // channel 3 writes "<folder>\yyyy-MM-dd_3.txt". A CH outside 1 to 4 leaves text
                // empty, so an empty line goes to a file with that number.
                string filename = path + DateTime.Today.ToString("yyyy-MM-dd") + "_" + CH.ToString() + ".txt";
                // Both branches write the same single line; only FileMode.Create for a new file
                // versus FileMode.Append differs. WriteLine adds a line break after text that
                // already ends in "\n".
                if (!File.Exists(filename))
                {
                    FileStream fs1 = new FileStream(filename, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs1);
                    sw.WriteLine(text);//开始写入值
                    sw.Close();
                    fs1.Close();
                }
                else
                {
                    FileStream fs = new FileStream(filename, FileMode.Append, FileAccess.Write);
                    StreamWriter sr = new StreamWriter(fs);
                    sr.WriteLine(text);
                    sr.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error($"AddTxT写入错误 CH{CH}: {ex.Message}", ex);
            }
        }
        /// <summary>
        /// Writes caller-supplied text to the same daily per-channel file as the other overload,
        /// with the same folder fallback and error logging, so both kinds of line end up in one
        /// file in call order.
        /// </summary>
        public void AddTxT(int CH, string updata)
        {
            try
            {
                string date = DateTime.Now.ToString("yyyyMMdd");
                if (string.IsNullOrEmpty(filesave.Path))
                {
                    filesave.Path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    filesave.Path = AppDomain.CurrentDomain.BaseDirectory + "Storage";
                }

                string path = filesave.Path + "\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                string filename = path + DateTime.Today.ToString("yyyy-MM-dd") + "_" + CH.ToString() + ".txt";
                if (!File.Exists(filename))
                {
                    FileStream fs1 = new FileStream(filename, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs1);
                    sw.WriteLine(updata);//开始写入值
                    sw.Close();
                    fs1.Close();
                }
                else
                {
                    FileStream fs = new FileStream(filename, FileMode.Append, FileAccess.Write);
                    StreamWriter sr = new StreamWriter(fs);
                    sr.WriteLine(updata);
                    sr.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error($"AddTxT写入错误 CH{CH}: {ex.Message}", ex);
            }
        }

        //添加Excel表格
        private void AddExcel(int CH, bool result, string code)
	    {
            // Appends one 15-column row to a per-channel daily .xls workbook through Excel
            // automation, so Excel must be installed on the machine. A missing workbook is first
            // created with a header row; any error is shown in a message box and logged.
            Console.WriteLine("AddExcel code: " + code);
            try
            {
                {
			        var date = DateTime.Now.ToString("yyyyMMdd");
                    // The fallback here is the desktop and is used only while filesave.Path is
                    // still empty; once AddTxT has run, the Storage folder it stored is used
                    // instead.
                    if (string.IsNullOrEmpty(filesave.Path))
                    {
                        filesave.Path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    }

                    string path = filesave.Path + "\\";
                    // Each channel has its own subfolder, e.g. channel 2 writes
                    // "<folder>\CH2\2_yyyyMMdd.xls".
                    if (CH == 1)
                    {
                        path += "CH1\\";
                    }
                    else if (CH == 2)
                    {
                        path += "CH2\\";
                    }
                    else if (CH == 3)
                    {
                        path += "CH3\\";
                    }
                    else if (CH == 4)
                    {
                        path += "CH4\\";
                    }

                    if (!Directory.Exists(path))
			        {
				        Directory.CreateDirectory(path);
			        }

			        string fname = CH.ToString() + "_" + date + ".xls";
			        path += fname;

                    Microsoft.Office.Interop.Excel.Application m_xlApp;
			        // A new Excel instance is started on every call and quit before the method
			        // returns.
			        m_xlApp = new Microsoft.Office.Interop.Excel.Application();
                    Microsoft.Office.Interop.Excel.Workbook wBook = null;

			        // A fresh workbook gets the 15 header names in row 1 and is saved and closed,
			        // so the reopening code below handles a new and an existing file the same way.
			        if (!File.Exists(path))
			        {
				        wBook = m_xlApp.Workbooks.Add();
                        Microsoft.Office.Interop.Excel.Worksheet wsheet1 = wBook.Sheets[1];

				        string[] name = { "时间", "条形码","充气时间","平衡时间","检测时间","排气时间",
                            "充气压力上限","充气压力下限","平衡压差上限","平衡压差下限","泄漏量上限","泄漏量下限",
                            "测试结果","测试压力","微漏泄漏量"};
				        for (int i = 0; i < name.Length; i++)
				        {
					        wsheet1.Cells[1, i + 1] = name[i];
				        }
				        wBook.SaveAs(path, Missing.Value,Missing.Value,Missing.Value,Missing.Value,Missing.Value, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,Missing.Value,Missing.Value,Missing.Value,Missing.Value,Missing.Value);
				        wBook.Close(Missing.Value, Missing.Value, Missing.Value);
			        }

			        wBook = m_xlApp.Workbooks.Open(path, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
				        Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
				        Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    Microsoft.Office.Interop.Excel.Worksheet wsheet = wBook.Sheets[1];

			        // Searching for "*" backwards by rows finds the last cell holding anything, so
			        // Row is the last used row and the record goes one row below. With only the
			        // header present row is 1 and the data lands in row 2.
			        int row = wsheet.Cells.Find("*", Missing.Value, Missing.Value, Missing.Value,  
				        Microsoft.Office.Interop.Excel.XlSearchOrder.xlByRows,
				        Microsoft.Office.Interop.Excel.XlSearchDirection.xlPrevious, false, Missing.Value, Missing.Value).Row;
			        string[] resultdata = null;
			        if (CH == 1)
                    {
                        string leak = "";
                        string LeakData = LL28CH1client.readFloatF2(38);
                        // Same leak choice as in AddTxT: readings above 2000 become LeakNG_Text's
                        // message, anything else uses the channel's leak labels.
                        if (StringEx.ToDouble(LeakData, 0) > 2000)
                        {
                            leak = LeakNG_Text(LeakData);
                        }
                        else
                        {
                            leak = lb_CH1_SmallLeak.Text + lb_CH1_SmallLeakUnit.Text;
                        }
				        // The 15 values line up with the header names. The six limits are read
				        // from register addresses 13 to 23, stepping by two; the four pressure
				        // limits take the pressure unit label and the two leak limits take the
				        // small-leak unit label.
				        resultdata = new string[]{
					        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),code,
                            (LL28CH1client.ArrRegister[6] / 10.0).ToString() + "s",    //充气时间
                            (LL28CH1client.ArrRegister[7] / 10.0).ToString() + "s",    //平衡时间
                            (LL28CH1client.ArrRegister[8] / 10.0).ToString() + "s",    //检测时间
                            (LL28CH1client.ArrRegister[9] / 10.0).ToString() + "s",    //排气时间
                            LL28CH1client.readFloatF2(13) + lb_CH1_PressureUnit.Text,   //充气压力上限
                            LL28CH1client.readFloatF2(15) + lb_CH1_PressureUnit.Text,   //充气压力下限
                            LL28CH1client.readFloatF2(17) + lb_CH1_PressureUnit.Text,   //平衡压差上限
                            LL28CH1client.readFloatF2(19) + lb_CH1_PressureUnit.Text,   //平衡压差下限
                            LL28CH1client.readFloatF2(21) + lb_CH1_SmallLeakUnit.Text,  //泄漏量上限
                            LL28CH1client.readFloatF2(23) + lb_CH1_SmallLeakUnit.Text,  //泄漏量下限
                            result ? "OK" : "NG",
                            lb_CH1_TestPressure.Text + lb_CH1_PressureUnit.Text,
                            leak};
			        }
			        else if (CH == 2)
                    {
                        string leak = "";
                        string LeakData = LL28CH2client.readFloatF2(38);
                        if (StringEx.ToDouble(LeakData, 0) > 2000)
                        {
                            leak = LeakNG_Text(LeakData);
                        }
                        else
                        {
                            leak = lb_CH2_SmallLeak.Text + lb_CH2_SmallLeakUnit.Text;
                        }
                        // Channels 2 to 4 fill the same 15 columns from their own client and
                        // labels.
                        resultdata = new string[]{
					        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),code,
                            (LL28CH2client.ArrRegister[6] / 10.0).ToString() + "s",     //充气时间
                            (LL28CH2client.ArrRegister[7] / 10.0).ToString() + "s",     //平衡时间
                            (LL28CH2client.ArrRegister[8] / 10.0).ToString() + "s",     //检测时间
                            (LL28CH2client.ArrRegister[9] / 10.0).ToString() + "s",     //排气时间
                            LL28CH2client.readFloatF2(13) + lb_CH2_PressureUnit.Text,   //充气压力上限
                            LL28CH2client.readFloatF2(15) + lb_CH2_PressureUnit.Text,   //充气压力下限
                            LL28CH2client.readFloatF2(17) + lb_CH2_PressureUnit.Text,   //平衡压差上限
                            LL28CH2client.readFloatF2(19) + lb_CH2_PressureUnit.Text,   //平衡压差下限
                            LL28CH2client.readFloatF2(21) + lb_CH2_SmallLeakUnit.Text,  //泄漏量上限
                            LL28CH2client.readFloatF2(23) + lb_CH2_SmallLeakUnit.Text,  //泄漏量下限
                            result ? "OK" : "NG",
                            lb_CH2_TestPressure.Text + lb_CH2_PressureUnit.Text,
                            leak};
			        }
			        else if (CH == 3)
                    {
                        string leak = "";
                        string LeakData = LL28CH3client.readFloatF2(38);
                        if (StringEx.ToDouble(LeakData, 0) > 2000)
                        {
                            leak = LeakNG_Text(LeakData);
                        }
                        else
                        {
                            leak = lb_CH3_SmallLeak.Text + lb_CH3_SmallLeakUnit.Text;
                        }
                        resultdata = new string[]{
					        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),code,
                            (LL28CH3client.ArrRegister[6] / 10.0).ToString() + "s",     //充气时间
                            (LL28CH3client.ArrRegister[7] / 10.0).ToString() + "s",     //平衡时间
                            (LL28CH3client.ArrRegister[8] / 10.0).ToString() + "s",     //检测时间
                            (LL28CH3client.ArrRegister[9] / 10.0).ToString() + "s",     //排气时间
                            LL28CH3client.readFloatF2(13) + lb_CH3_PressureUnit.Text,   //充气压力上限
                            LL28CH3client.readFloatF2(15) + lb_CH3_PressureUnit.Text,   //充气压力下限
                            LL28CH3client.readFloatF2(17) + lb_CH3_PressureUnit.Text,   //平衡压差上限
                            LL28CH3client.readFloatF2(19) + lb_CH3_PressureUnit.Text,   //平衡压差下限
                            LL28CH3client.readFloatF2(21) + lb_CH3_SmallLeakUnit.Text,  //泄漏量上限
                            LL28CH3client.readFloatF2(23) + lb_CH3_SmallLeakUnit.Text,  //泄漏量下限
                            result ? "OK" : "NG",
                            lb_CH3_TestPressure.Text + lb_CH3_PressureUnit.Text,
                            leak};
			        }
			        else if (CH == 4)
                    {
                        string leak = "";
                        string LeakData = LL28CH4client.readFloatF2(38);
                        if (StringEx.ToDouble(LeakData, 0) > 2000)
                        {
                            leak = LeakNG_Text(LeakData);
                        }
                        else
                        {
                            leak = lb_CH4_SmallLeak.Text + lb_CH4_SmallLeakUnit.Text;
                        }
                        resultdata = new string[]{
					        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),code,
                            (LL28CH4client.ArrRegister[6] / 10.0).ToString() + "s",     //充气时间
                            (LL28CH4client.ArrRegister[7] / 10.0).ToString() + "s",     //平衡时间
                            (LL28CH4client.ArrRegister[8] / 10.0).ToString() + "s",     //检测时间
                            (LL28CH4client.ArrRegister[9] / 10.0).ToString() + "s",     //排气时间
                            LL28CH4client.readFloatF2(13) + lb_CH4_PressureUnit.Text,   //充气压力上限
                            LL28CH4client.readFloatF2(15) + lb_CH4_PressureUnit.Text,   //充气压力下限
                            LL28CH4client.readFloatF2(17) + lb_CH4_PressureUnit.Text,   //平衡压差上限
                            LL28CH4client.readFloatF2(19) + lb_CH4_PressureUnit.Text,   //平衡压差下限
                            LL28CH4client.readFloatF2(21) + lb_CH4_SmallLeakUnit.Text,  //泄漏量上限
                            LL28CH4client.readFloatF2(23) + lb_CH4_SmallLeakUnit.Text,  //泄漏量下限
                            result ? "OK" : "NG",
                            lb_CH4_TestPressure.Text + lb_CH4_PressureUnit.Text,
                            leak};
			        }
			        // Each value goes into its own cell of the row below the last used one. For a
			        // CH outside 1 to 4 resultdata stays null, so this loop throws and the catch
			        // below reports it.
			        for (int i = 0; i < resultdata.Length; i++)
			        {
				        wsheet.Cells[row + 1, i + 1] = resultdata[i];
			        }
			        // The workbook is saved and closed, Excel is quit, then the sheet, workbook
			        // and application COM references are released in that order so the Excel
			        // process can end.
			        wBook.Save();
			        wBook.Close(Missing.Value, Missing.Value, Missing.Value);
			        m_xlApp.Quit();
			        Marshal.ReleaseComObject(wsheet);
			        Marshal.ReleaseComObject(wBook);
			        Marshal.ReleaseComObject(m_xlApp);
		        }
            }
            catch (Exception ex)
            {
                // The error is both shown to the operator and logged with its stack trace; the
                // message box waits until it is closed.
                MessageBox.Show("Excel写入错误:" + ex.Message);
                mxlLog.Instance.Error("Excel写入错误 ,行号" + ex.StackTrace + " ", ex);
            }
            finally
            {
                // 强制垃圾回收确保COM对象释放
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        //添加CSV不合格的离线数据
        private void AddCSVLiXian(int CH,bool result,string code)
	    {
		    try
		    {
			    // Writes a header row to a per-channel daily CSV under the 离线OK or 离线NG folder.
			    // Unlike AddTxT, an empty filesave.Path falls back to the desktop here without
			    // being stored back.
			    var date = DateTime.Now.ToString("yyyyMMdd");
                string path;
                if (string.IsNullOrEmpty(filesave.Path))
                {
                    path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
                }
                else
                {
                    path = filesave.Path + "\\";
                }

			    // result picks the 离线OK or 离线NG folder, and the channel number prefixes the daily
			    // file name, e.g. channel 2 failing goes to 离线NG\2_yyyyMMdd.csv.
			    if (result)
			    {
				    if (CH == 1)
				    {
					    path += "离线OK\\";
					    date = "1_" + date;
				    }
				    else if (CH == 2)
				    {
					    path += "离线OK\\";
                        date = "2_" + date;
				    }
					else
					{
						path += "离线OK\\";
						date = CH.ToString() + "_" + date;
					}
				}
			    else
				{
				    if (CH == 1)
				    {
					    path += "离线NG\\";
					    date = "1_" + date;
				    }
					else if (CH == 2)
					{
						path += "离线NG\\";
						date = "2_" + date;
					}
					else 
					{
						path += "离线NG\\";
						date = CH.ToString() + "_" + date;
					}
                }


			    if (!Directory.Exists(path))
			    {
				    Directory.CreateDirectory(path);
			    }

			    string fname = date + ".csv";
			    path += fname;
                StreamWriter sr;

                // Opening with append set to true and Encoding.UTF8 on a new file writes the UTF-8
                // byte order mark before the header. The writer is then closed and reopened in
                // append mode, so the later text follows the header.
                if (!File.Exists(path))
                {
                    sr = new StreamWriter(path, true, Encoding.UTF8);
                    sr.Write("时间,条形码,充气时间,平衡时间,测试时间,排气时间,测试压力,泄漏量,测试结果" + "\r\n");
                    sr.Flush();
                    sr.Close();
                }

                sr = new StreamWriter(path, true, Encoding.UTF8);
                var nowtime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                if (CH == 1)
                {
                    sr.Write(lb_CH1_Result.Text + "\n");
                }

                sr.Flush();
                sr.Close();
            }
            catch (Exception ex)
		    {
                // Errors are only logged, so the caller continues even if the CSV could not be
                // written.
                mxlLog.Instance.Error($"AddCSVLiXian写入错误 CH{CH}: {ex.Message}", ex);
		    }
        }

        //添加CSV表格
        private void AddCSV(int CH,bool result,string code)
	    {
		    try
            {
                // Appends one nine-field row to a per-channel daily CSV under 在线OK or 在线NG,
                // writing the header first for a new file. An empty filesave.Path falls back to
                // the desktop without being stored back.
                var date = DateTime.Now.ToString("yyyyMMdd");
                string path;
                if (string.IsNullOrEmpty(filesave.Path))
                {
                    path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
                }
                else
                {
                    path = filesave.Path + "\\";
                }

			    // result picks the 在线OK or 在线NG folder, and the channel number prefixes the daily
			    // file name, e.g. channel 1 passing goes to 在线OK\1_yyyyMMdd.csv.
			    if (result)
			    {
				    if (CH == 1)
				    {
					    path += "在线OK\\";
					    date = "1_" + date;
				    }
				    else if (CH == 2)
                    {
                        path += "在线OK\\";
                        date = "2_" + date;
				    }
				    else 
                    {
					    path += "在线OK\\";
					    date = CH.ToString() + "_" + date;
				    }
			    }
			    else
			    {
				    if (CH == 1)
				    {
					    path += "在线NG\\";
					    date = "1_" + date;
				    }
                    else if (CH == 2)
                    {
                        path += "在线NG\\";
                        date = "2_" + date;
                    }
                    else
                    {
                        path += "在线NG\\";
                        date = CH.ToString() + "_" + date;
                    }
                }


			    if (!Directory.Exists(path))
			    {
				    Directory.CreateDirectory(path);
			    }

			    string fname = date + ".csv";
			    path += fname;
                StreamWriter sr;

                // The header is written only when the file does not exist yet, so each daily file
                // starts with exactly one header line and later calls add rows after it.
                if (!File.Exists(path))
                {
                    sr = new StreamWriter(path, true, Encoding.UTF8);
                    sr.Write("时间,条形码,充气时间,平衡时间,测试时间,排气时间,测试压力,泄漏量,测试结果" + "\r\n");
                    sr.Flush();
                    sr.Close();
                }

                sr = new StreamWriter(path, true, Encoding.UTF8);
                var nowtime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                // Row fields follow the header: time, barcode, four timings in seconds, test
                // pressure with unit, leak, and the text of the channel's result label. A register
                // value of 25 becomes "2.5s". Fields are joined with commas and not quoted, so a
                // comma inside a label's text adds a column.
                if (CH == 1)
                {
                    string LeakData = LL28CH1client.readFloatF2(38);
                    string leak = StringEx.ToDouble(LeakData, 0) > 2000 ? LeakNG_Text(LeakData) : lb_CH1_SmallLeak.Text + lb_CH1_SmallLeakUnit.Text;
                    sr.Write(nowtime + "," + code + "," +
                             (LL28CH1client.ArrRegister[6] / 10.0).ToString() + "s," + (LL28CH1client.ArrRegister[7] / 10.0).ToString() + "s," +
                             (LL28CH1client.ArrRegister[8] / 10.0).ToString() + "s," + (LL28CH1client.ArrRegister[9] / 10.0).ToString() + "s," +
                             lb_CH1_TestPressure.Text + lb_CH1_PressureUnit.Text + "," + leak + "," + lb_CH1_Result.Text + "\n");
                }

                // Channels 2 to 4 write the same fields from their own client and labels; for any
                // other CH only the header, if new, ends up in the file.
                if (CH == 2)
                {
                    string LeakData = LL28CH2client.readFloatF2(38);
                    string leak = StringEx.ToDouble(LeakData, 0) > 2000 ? LeakNG_Text(LeakData) : lb_CH2_SmallLeak.Text + lb_CH2_SmallLeakUnit.Text;
                    sr.Write(nowtime + "," + code + "," +
                             (LL28CH2client.ArrRegister[6] / 10.0).ToString() + "s," + (LL28CH2client.ArrRegister[7] / 10.0).ToString() + "s," +
                             (LL28CH2client.ArrRegister[8] / 10.0).ToString() + "s," + (LL28CH2client.ArrRegister[9] / 10.0).ToString() + "s," +
                             lb_CH2_TestPressure.Text + lb_CH2_PressureUnit.Text + "," + leak + "," + lb_CH2_Result.Text + "\n");
                }

                if (CH == 3)
                {
                    string LeakData = LL28CH3client.readFloatF2(38);
                    string leak = StringEx.ToDouble(LeakData, 0) > 2000 ? LeakNG_Text(LeakData) : lb_CH3_SmallLeak.Text + lb_CH3_SmallLeakUnit.Text;
                    sr.Write(nowtime + "," + code + "," +
                             (LL28CH3client.ArrRegister[6] / 10.0).ToString() + "s," + (LL28CH3client.ArrRegister[7] / 10.0).ToString() + "s," +
                             (LL28CH3client.ArrRegister[8] / 10.0).ToString() + "s," + (LL28CH3client.ArrRegister[9] / 10.0).ToString() + "s," +
                             lb_CH3_TestPressure.Text + lb_CH3_PressureUnit.Text + "," + leak + "," + lb_CH3_Result.Text + "\n");
                }

                if (CH == 4)
                {
                    string LeakData = LL28CH4client.readFloatF2(38);
                    string leak = StringEx.ToDouble(LeakData, 0) > 2000 ? LeakNG_Text(LeakData) : lb_CH4_SmallLeak.Text + lb_CH4_SmallLeakUnit.Text;
                    sr.Write(nowtime + "," + code + "," +
                             (LL28CH4client.ArrRegister[6] / 10.0).ToString() + "s," + (LL28CH4client.ArrRegister[7] / 10.0).ToString() + "s," +
                             (LL28CH4client.ArrRegister[8] / 10.0).ToString() + "s," + (LL28CH4client.ArrRegister[9] / 10.0).ToString() + "s," +
                             lb_CH4_TestPressure.Text + lb_CH4_PressureUnit.Text + "," + leak + "," + lb_CH4_Result.Text + "\n");
                }

                // Flush and Close push the row to disk and release the file so the next call can
                // open it again.
                sr.Flush();
                sr.Close();
            }
            catch (Exception ex)
		    {
                mxlLog.Instance.Error($"AddCSV写入错误 CH{CH}: {ex.Message}", ex);
		    }
        }
        #endregion
        //显示结果
        private void Display(int CH,bool result,string code,string mode)
	    {
		    // Adds one result row at the top of a grid: channels 1 and 3 go to DataGridView1,
		    // channels 2 and 4 to DataGridView2. The grids are changed directly with no Invoke, so
		    // this must be called on the UI thread.
		    string time = DateTime.Now.ToString("HH:mm:ss");
		    if (CH == 1)
            {
                string leak = "";
                string LeakData = LL28CH1client.readFloatF2(38);
                if(StringEx.ToDouble(LeakData, 0) > 2000)
                {
                    leak = LeakNG_Text(LeakData);
                }
                else
                {
                    leak = lb_CH1_SmallLeak.Text + lb_CH1_SmallLeakUnit.Text;
                }
                // The first cell joins channel, mode and time with no space between channel and
                // mode: CH 1 with mode "X" at 08:30:15 gives "[CH1X] 08:30:15". The leak cell uses
                // the same fault-code rule as the file writers.
                string[] TableValue = new string[]{
					string.Format("[CH{0}{1}] {2}",CH,mode,time),
					code,
					lb_CH1_TestPressure.Text + lb_CH1_PressureUnit.Text,
					leak,
					result ? "OK" : "NG"};
			    // Inserting at index 0 keeps the newest result at the top of the grid.
			    this.DataGridView1.Rows.Insert(0, new object[] { TableValue[0], TableValue[1], TableValue[2], TableValue[3], TableValue[4] });
			}

		    // Channel 3 shares DataGridView1 with channel 1, so their rows mix in one list and
		    // only the prefix in the first cell tells them apart.
		    if (CH == 3)
            {
                string leak = "";
                string LeakData = LL28CH3client.readFloatF2(38);
                if (StringEx.ToDouble(LeakData, 0) > 2000)
                {
                    leak = LeakNG_Text(LeakData);
                }
                else
                {
                    leak = lb_CH3_SmallLeak.Text + lb_CH3_SmallLeakUnit.Text;
                }
                string[] TableValue = new string[]{
					string.Format("[CH{0}{1}] {2}",CH,mode,time),
					code,
					lb_CH3_TestPressure.Text + lb_CH3_PressureUnit.Text,
					leak,
					result ? "OK" : "NG"};
			    this.DataGridView1.Rows.Insert(0, new object[] { TableValue[0], TableValue[1], TableValue[2], TableValue[3], TableValue[4] });
			}

		    // Channels 2 and 4 share DataGridView2 in the same way.
		    if (CH == 2)
            {
                string leak = "";
                string LeakData = LL28CH2client.readFloatF2(38);
                if (StringEx.ToDouble(LeakData, 0) > 2000)
                {
                    leak = LeakNG_Text(LeakData);
                }
                else
                {
                    leak = lb_CH2_SmallLeak.Text + lb_CH2_SmallLeakUnit.Text;
                }
                string[] TableValue = new string[]{
					string.Format("[CH{0}{1}] {2}",CH,mode,time),
					code,
					lb_CH2_TestPressure.Text + lb_CH2_PressureUnit.Text,
					leak,
					result ? "OK" : "NG"};
			    this.DataGridView2.Rows.Insert(0, new object[] { TableValue[0], TableValue[1], TableValue[2], TableValue[3], TableValue[4] });
			}

		    if (CH == 4)
            {
                string leak = "";
                string LeakData = LL28CH4client.readFloatF2(38);
                if (StringEx.ToDouble(LeakData, 0) > 2000)
                {
                    leak = LeakNG_Text(LeakData);
                }
                else
                {
                    leak = lb_CH4_SmallLeak.Text + lb_CH4_SmallLeakUnit.Text;
                }
                string[] TableValue = new string[]{
					string.Format("[CH{0}{1}] {2}",CH,mode,time),
					code,
					lb_CH4_TestPressure.Text + lb_CH4_PressureUnit.Text,
					leak,
					result ? "OK" : "NG"};
			    this.DataGridView2.Rows.Insert(0, new object[] { TableValue[0], TableValue[1], TableValue[2], TableValue[3], TableValue[4] });
			}
	    }

	    #region 字符串处理
	    private string LeakNG_Text(string leakdata)
	    {
            // The reading is split on "." and only the integer part is compared, so "5003.000"
            // matches "5003". Codes 5000 to 5005 each have a message; any other reading, including
            // values between 2000 and 5000, returns "--".
            if(StringEx.Split(leakdata, ".", false)[0] == "5000")
            {
                return "超出充气上限";
            }
            else if(StringEx.Split(leakdata, ".", false)[0] == "5001")
            {
                return "超出充气下限";
            }
            else if(StringEx.Split(leakdata, ".", false)[0] == "5002")
            {
                return "超出平衡压差上限";
            }
            else if(StringEx.Split(leakdata, ".", false)[0] == "5003")
            {
                return "超出平衡压差下限";
            }
            else if(StringEx.Split(leakdata, ".", false)[0] == "5004")
            {
                return "平衡超出充气压力上限";
            }
            else if(StringEx.Split(leakdata, ".", false)[0] == "5005")
            {
                return "平衡超出充气压力下限";
            }
            else
                return "--";
        }

	    /// <summary>
	    /// Short-code form of the same fault table. 5000 to 5005 become "50" to "55" by their
	    /// integer part, and anything else, including an ordinary leak reading, becomes "49". Keep
	    /// this table and LeakNG_Text in step when a code is added.
	    /// </summary>
	    private string LeakNG_Code(string leakdata)
	    {
            if (StringEx.Split(leakdata, ".", false)[0] == "5000")
                return "50";
            else if(StringEx.Split(leakdata, ".", false)[0] == "5001")
                return "51";
	        else if(StringEx.Split(leakdata, ".", false)[0] == "5002")
                return "52";
	        else if(StringEx.Split(leakdata, ".", false)[0] == "5003")
                return "53";
	        else if(StringEx.Split(leakdata, ".", false)[0] == "5004")
                return "54";
	        else if(StringEx.Split(leakdata, ".", false)[0] == "5005")
                return "55";
	        else 
                return "49"; 
	    }
	    #endregion

	    #region 窗体相关

	    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
	    {
		    // Choosing No sets e.Cancel so the form stays open; choosing Yes tears everything down
		    // and lets the close proceed.
		    if (MessageBox.Show("将要关闭窗体，是否继续？", "询问", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Cancelling first makes SetLabelText ignore later updates and signals anything
                // watching the token before the clients are stopped. The check skips a source that
                // is already cancelled.
                if (cts != null && !cts.IsCancellationRequested)
                {
                    cts.Cancel();
                    cts.Dispose();
                }

                // Each client is stopped, disconnected and disposed in that order; ?. skips a
                // client that was never created, and setting it to null keeps the later steps from
                // reaching a disposed client through this field.
                LL28CH1client?.Stop();
                LL28CH1client?.Disconnect();
                LL28CH1client?.Dispose();
                LL28CH1client = null;

                LL28CH2client?.Stop();
                LL28CH2client?.Disconnect();
                LL28CH2client?.Dispose();
                LL28CH2client = null;

                LL28CH3client?.Stop();
                LL28CH3client?.Disconnect();
                LL28CH3client?.Dispose();
                LL28CH3client = null;

                LL28CH4client?.Stop();
                LL28CH4client?.Disconnect();
                LL28CH4client?.Dispose();
                LL28CH4client = null;

                e.Cancel = false;
			}
			else
			{
				e.Cancel = true;
			}
	    }

        /// <summary>
        /// Sets a label's text and, when color is given, its fore color from any thread. A null
        /// color keeps the current color.
        /// </summary>
        private void SetLabelText(Label label, string text, Color? color = null)
        {
            try
            {
                // After the form-closing handler cancels cts, and for a disposed label, the call
                // does nothing.
                if (label.IsDisposed || cts?.IsCancellationRequested == true)
                {
                    return;
                }

                // BeginInvoke posts the update without waiting, so a worker thread is not blocked
                // by the UI thread. The label can be disposed between posting and running, which
                // is why IsDisposed is checked again inside.
                if (label.InvokeRequired)
                {
                    label.BeginInvoke(new MethodInvoker(() =>
                    {
                        if (!label.IsDisposed)
                        {
                            label.Text = text;
                            if (color.HasValue)
                            {
                                label.ForeColor = color.Value;
                            }
                        }
                    }));
                }
                else
                {
                    // On the UI thread the update runs at once, with the same disposed check.
                    if (!label.IsDisposed)
                    {
                        label.Text = text;
                        if (color.HasValue) label.ForeColor = color.Value;
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // 控件已释放，记录日志
                System.Diagnostics.Debug.WriteLine("Label control was disposed before operation completed");
            }
        }
        #endregion

    }
}
