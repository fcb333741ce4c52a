/*
 * Handles the main window's UI events for a four-channel station: role-gated navigation commands,
 * barcodes from four serial scanners, starting each channel when a valid code arrives, optional
 * MES check-in, and periodic connection monitoring with auto-reconnect. Scanner handlers run on
 * serial worker threads, clean the code and marshal it to the UI thread, where it is written into
 * a code box. The box's TextChanged handler checks the code's length and uniqueness, pushes
 * parameters to the channel's LL28 client and PLC coils, then writes the PLC register. That write
 * happens directly, or from a pool task after ruzhan returns when m_MESswitch is on. The four
 * thread-safe setters at the top are how background code touches controls, and each one stops
 * writing once cts is cancelled. The User string and lb_User label carry the role that decides
 * which commands work, and timers trim memory, blank MES labels when offline and demote the 厂商
 * role.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text;
using Newtonsoft.Json;
using System.Threading;
using Microsoft.VisualBasic;
using System.Net.Sockets;
using EasyModbus;
using NetWorkHelper;
using System.Net.NetworkInformation;
using Sunny.UI;
using System.Data.SqlClient;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using static Sunny.UI.StringEx;
using static System.Resources.ResXFileRef;
using System.Net.WebSockets;
using Yiqi;

namespace WELNOVIA
{
    public partial class Form1 : Form
    {
        #region 辅助方法
        /// <summary>
        /// Sets a Sunny.UI text box's text, and optionally its colour, from any thread. Off the UI
        /// thread it queues the change with BeginInvoke and returns without waiting, so the caller
        /// is not blocked by the UI; on the UI thread it applies the change directly. Once cts has
        /// been cancelled nothing is written, which keeps late updates from background work away
        /// from a closing form.
        /// </summary>
        private void SetUITextBox(UITextBox textbox, string text, Color? color = null)
        {
            // An ObjectDisposedException from a control torn down during the call is swallowed, so
            // a late update during shutdown is simply dropped.
            try
            {
                if (textbox.IsDisposed || cts?.IsCancellationRequested == true) return;

                if (textbox.InvokeRequired)
                {
                    textbox.BeginInvoke(new MethodInvoker(() =>
                    {
                        // The box may be disposed between queuing and running the delegate, so
                        // disposal is checked again when the delegate runs.
                        if (!textbox.IsDisposed)
                        {
                            textbox.Text = text;
                            // A null colour leaves the current ForeColor as it is; only the text
                            // is replaced.
                            if (color.HasValue)
                            {
                                textbox.ForeColor = color.Value;
                            }
                        }
                    }));
                }
                else
                {
                    if (!textbox.IsDisposed)
                    {
                        textbox.Text = text;
                        if (color.HasValue)
                            textbox.ForeColor = color.Value;
                    }
                }
            }
            catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// Same behaviour as the UITextBox overload, for a standard WinForms TextBox; the two
        /// bodies differ only in the control type.
        /// </summary>
        private void SetUITextBox(TextBox textbox, string text, Color? color = null)
        {
            try
            {
                if (textbox.IsDisposed || cts?.IsCancellationRequested == true) return;

                if (textbox.InvokeRequired)
                {
                    textbox.BeginInvoke(new MethodInvoker(() =>
                    {
                        if (!textbox.IsDisposed)
                        {
                            textbox.Text = text;
                            if (color.HasValue)
                            {
                                textbox.ForeColor = color.Value;
                            }
                        }
                    }));
                }
                else
                {
                    if (!textbox.IsDisposed)
                    {
                        textbox.Text = text;
                        if (color.HasValue)
                            textbox.ForeColor = color.Value;
                    }
                }
            }
            catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// Sets a progress bar value from any thread, clamped to the bar's current Maximum: with
        /// Maximum 100, a value of 130 is shown as 100. It follows the same dispose and cts rules
        /// as the text box setters and queues the write when called off the UI thread.
        /// </summary>
        private void SetProgressBar(UIProcessBar progressBar, int value)
        {
            try
            {
                if (progressBar.IsDisposed || cts?.IsCancellationRequested == true) return;

                if (progressBar.InvokeRequired)
                {
                    progressBar.BeginInvoke(new MethodInvoker(() =>
                    {
                        if (!progressBar.IsDisposed)
                        {
                            // Maximum is read inside the delegate, so a SetProgressBarMax queued
                            // earlier from the same thread is already in effect when the clamp is
                            // computed.
                            progressBar.Value = Math.Min(value, progressBar.Maximum);
                        }
                    }));
                }
                else
                {
                    if (!progressBar.IsDisposed)
                    {
                        progressBar.Value = Math.Min(value, progressBar.Maximum);
                    }
                }
            }
            catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// Changes a progress bar's Maximum from any thread and pulls Value down if it now exceeds
        /// it: Value 80 with a new maximum of 50 leaves the bar at 50, while Value 30 is kept.
        /// </summary>
        private void SetProgressBarMax(UIProcessBar progressBar, int maximum)
        {
            try
            {
                if (progressBar.IsDisposed || cts?.IsCancellationRequested == true) return;

                if (progressBar.InvokeRequired)
                {
                    progressBar.BeginInvoke(new MethodInvoker(() =>
                    {
                        if (!progressBar.IsDisposed)
                        {
                            progressBar.Maximum = maximum;
                            if (progressBar.Value > maximum)
                            {
                                progressBar.Value = maximum;
                            }
                        }
                    }));
                }
                else
                {
                    if (!progressBar.IsDisposed)
                    {
                        progressBar.Maximum = maximum;
                        if (progressBar.Value > maximum)
                            progressBar.Value = maximum;
                    }
                }
            }
            catch (ObjectDisposedException) { }
        }

        #region 表单操作
        /// <summary>
        /// Dispatches navigation-bar commands by exact item text in four permission tiers keyed on
        /// the User string. PLC重连, 段别查询, MES设置, 登录 and 注销 work for everyone. 厂商 and 工程师 can also
        /// start or reset each channel, and only 厂商 reaches 高级功能设置. Because items are matched by
        /// text, renaming a menu entry detaches it from its action without any error.
        /// </summary>
        private void uiNavBar1_MenuItemClick(string itemText, int menuIndex, int pageIndex)
        {
            // This tier covers the configuration forms, production reset, MES toggle, user and
            // alarm screens and log cleanup; an empty User is excluded here just like 操作员.
            if (!string.IsNullOrEmpty(User) && User != "操作员")
            {
                if (itemText == "PLC控制")
                {
                    // The PLC control form's coil-write signal is routed to Slot_PLC_WriteCoil,
                    // the same method this form uses for its own coil writes.
                    Form_PLCcontrol f4 = new Form_PLCcontrol();
                    f4.Signal_PLC_WriteCoil += new Form_PLCcontrol.MySignalHandler(Slot_PLC_WriteCoil);
                    // If a form with the same Name is already open, OpenForm brings that one
                    // forward and disposes this new instance, so no second copy appears.
                    OpenForm(f4);
                }
                if (itemText == "PLC通讯配置")
                {
                    Form_PLC_Serialport f7 = new Form_PLC_Serialport();
                    OpenForm(f7);
                }
                if (itemText == "PLC网口配置")
                {
                    Form_PLC_TCP f15 = new Form_PLC_TCP();
                    OpenForm(f15);
                }
                if (itemText == "测试参数")
                {
                    Electricity f6 = new Electricity();
                    // The test parameter form is wired to Slot_PLC_WriteCoil in the same way as
                    // the PLC control form.
                    f6.Signal_PLC_WriteCoil += new Electricity.MySignalHandler(Slot_PLC_WriteCoil);
                    OpenForm(f6);
                }
                if (itemText == "产能清零")
                {
                    // The counters are cleared only on a Yes answer; any other answer leaves them
                    // as they are.
                    DialogResult result = MessageBox.Show("确定要清零吗？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        m_production.Clear();
                        // The zeroed totals are shown right away.
                        ShowProductionData(m_production.GetTotal(), m_production.GetOK(), m_production.GetNG(), m_production.GetOKRate());
                    }
                }
                if (itemText == "存储设置")
                {
                    Form_Save f9 = new Form_Save();
                    OpenForm(f9);
                }
                if (itemText == "仪器网络设置")
                {
                    Form_NetworkSet f12 = new Form_NetworkSet();
                    OpenForm(f12);
                }
                if (itemText == "MES在线/离线")
                {
                    // MES_Switch flips the online state, and going online can still end offline if
                    // BRIREREN_Init fails.
                    MES_Switch();
                }
                if (itemText == "MES日志")
                {
                }
                if (itemText == "查看UPH")
                {
                }
                if (itemText == "扫码器设置")
                {
                    Form_SaomaSet f14 = new Form_SaomaSet("SerialPort");
                    OpenForm(f14);
                }
                if (itemText == "复测数据")
                {
                }

                if (itemText == "权限设置")
                {
                    UserManagement fUserManagement = new UserManagement();
                    OpenForm(fUserManagement);
                }
                if (itemText == "报警记录")
                {
                    Warning fwarning = new Warning();
                    OpenForm(fwarning);
                }
                if (itemText == "清理日志")
                {
                    // Old log cleanup is delegated to the logger with an argument of 30.
                    mxlLog.Instance.ClearOldLogs(30);
                }
            }
            if (itemText == "PLC重连")
            {
            }

            if (itemText == "段别查询")
            {

            }
            if (itemText == "MES设置")
            {
                Form_HQMESconfig f17 = new Form_HQMESconfig();
                OpenForm(f17);
            }
            if (itemText == "登录")
            {
                Form_LogOn logon = new Form_LogOn();
                OpenForm(logon);
            }
            if (itemText == "注销")
            {
                // Logout resets both the User string and the label and locks the four code-length
                // boxes directly, without relying on Admin_TextChanged.
                User = "操作员";
                lb_User.Text = "操作员";
                tb_CH1codeLeng.Enabled = false;
                tb_CH2codeLeng.Enabled = false;
                tb_CH3codeLeng.Enabled = false;
                tb_CH4codeLeng.Enabled = false;
            }
            // This check runs after the logout branch above, so a logout click can never go on to
            // reach the channel commands.
            if (User == "厂商" || User == "工程师")
            {
                // Starting a channel sets its chNworkstation field to 0 and resetting sets it to
                // 1; each branch returns at once because no other item can match.
                if (itemText == "CH1仪器启动")
                {
                    ch1workstation = 0;
                    return;
                }
                if (itemText == "CH2仪器启动")
                {
                    ch2workstation = 0;
                    return;
                }
                if (itemText == "CH3仪器启动")
                {
                    ch3workstation = 0;
                    return;
                }
                if (itemText == "CH4仪器启动")
                {
                    ch4workstation = 0;
                    return;
                }
                if (itemText == "CH1仪器-复位")
                {
                    ch1workstation = 1;
                    return;

                }
                if (itemText == "CH2仪器-复位")
                {
                    ch2workstation = 1;
                    return;

                }
                if (itemText == "CH3仪器-复位")
                {
                    ch3workstation = 1;
                    return;

                }
                if (itemText == "CH4仪器-复位")
                {
                    ch4workstation = 1;
                    return;

                }
                if (itemText == "厂商配置")
                {
                    Form_RootSet f16 = new Form_RootSet();
                    OpenForm(f16);
                }
            }
            if (User == "厂商")
            {
                if (itemText == "高级功能设置")
                {
                    LeakCompensate f18 = new LeakCompensate();
                    OpenForm(f18);
                }
            }
        }

        /// <summary>
        /// Toggles the MES online state and updates the label, the indicator colour and the
        /// MESswitch entry in config.json together, so the saved value matches what is shown. Going
        /// offline always succeeds.
        /// </summary>
        private void MES_Switch()
        {
            // A JsonConfig for config.json is created on each toggle and used for the single
            // MESswitch write.
            JsonConfig jsonConfig = new JsonConfig("config.json");
            if (m_MESswitch)
            {
                m_MESswitch = false;
                lb_MESswitch.Text = "MES离线";
                pb_MESswitch.BackColor = System.Drawing.Color.Red;
                jsonConfig.SetValue("MESswitch", m_MESswitch);
            }
            else
            {
                // Going online needs a successful BRIREREN_Init. On failure the switch stays
                // offline and the config still records false.
                if (BRIREREN_Init())
                {
                    m_MESswitch = true;
                    lb_MESswitch.Text = "MES在线";
                    pb_MESswitch.BackColor = System.Drawing.Color.Green;
                    jsonConfig.SetValue("MESswitch", m_MESswitch);
                }
                else
                {
                    m_MESswitch = false;
                    lb_MESswitch.Text = "MES离线";
                    pb_MESswitch.BackColor = System.Drawing.Color.Red;
                    jsonConfig.SetValue("MESswitch", m_MESswitch);
                }
            }
        }

        /// <summary>
        /// 逐行给结果判定赋予颜色
        /// </summary>
        private void DataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // On each row pre-paint the whole grid is recoloured from the verdict in Column7: OK
            // rows green, NG rows red, anything else blue. The loop stops one short of Rows.Count,
            // so the last row is never coloured.
            for (int i = 0; i < DataGridView1.Rows.Count - 1; i++)
            {
                if ((DataGridView1.Rows[i].Cells["Column7"]).Value.ToString() == "OK")
                {
                    DataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.Green;
                }
                if ((DataGridView1.Rows[i].Cells["Column7"]).Value.ToString() == "NG")
                {
                    DataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }
                // This test is the complement of the two above, so each visited row ends with
                // exactly one of the three colours.
                if ((DataGridView1.Rows[i].Cells["Column7"]).Value.ToString() != "NG" && DataGridView1.Rows[i].Cells["Column7"].Value.ToString() != "OK")
                {
                    DataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.Blue;
                }
            }
        }

        /// <summary>
        /// Same recolouring as DataGridView1_RowPrePaint, for DataGridView2, reading the verdict
        /// from dataGridViewTextBoxColumn7.
        /// </summary>
        private void DataGridView2_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            for (int i = 0; i < DataGridView2.Rows.Count - 1; i++)
            {
                if ((DataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn7"]).Value.ToString() == "OK")
                {
                    DataGridView2.Rows[i].DefaultCellStyle.ForeColor = Color.Green;
                }
                if ((DataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn7"]).Value.ToString() == "NG")
                {
                    DataGridView2.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }
                if ((DataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn7"]).Value.ToString() != "NG" && (DataGridView2.Rows[i].Cells["dataGridViewTextBoxColumn7"]).Value.ToString() != "OK")
                {
                    DataGridView2.Rows[i].DefaultCellStyle.ForeColor = Color.Blue;
                }
            }
        }
        #endregion
        /// <summary>
        /// Environment.Exit ends the process at once with code 0, so form closing events and any
        /// cleanup tied to them do not run.
        /// </summary>
        private void uiHeaderButton1_Click(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }
        #region 辅助功能
        /// <summary>
        /// Hex -> String
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public string ByteToHexStr(byte[] bytes)
        {
            // Builds upper-case hex with two digits per byte and no separators: {0x0A, 0xFF} gives
            // "0AFF". A null array yields an empty string.
            string returnStr = "";
            try
            {
                if (bytes != null)
                {
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        returnStr += bytes[i].ToString("X2");
                    }
                }
                return returnStr;
            }
            catch (Exception)
            {
                return returnStr;
            }
        }
        /// <summary>
        /// String -> Hex
        /// </summary>
        /// <param name="hexstring"></param>
        /// <returns></returns>
        private static byte[] StrtoHexbyte(string hexstring)
        {
            // Spaces are removed first, so "0A FF" and "0AFF" both give the same two bytes.
            hexstring = hexstring.Replace(" ", "");
            // The byte count is half the cleaned length, rounded down, so an odd trailing
            // character is ignored: "ABC" gives one byte, 0xAB.
            byte[] returnBytes = new byte[hexstring.Length / 2];
            try
            {
                for (int i = 0; i < returnBytes.Length; i++)
                {
                    returnBytes[i] = Convert.ToByte(hexstring.Substring(i * 2, 2), 16);
                }
            }
            catch (Exception)
            {
                // Any pair that is not valid hex makes the whole conversion return null rather
                // than a partial array.
                return null;
            }
            return returnBytes;
        }
        /// <summary>
        /// 定时器
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick forces a collection and working-set trim through FlushMemory, then blanks
            // all eight MES in and out status labels while MES is offline.
            FlushMemory();
            // The test reads the label text, which MES_Switch sets together with m_MESswitch in
            // every branch.
            if (lb_MESswitch.Text == "MES离线")
            {
                lb_CH1MES_INstatus.Text = "";
                lb_CH2MES_INstatus.Text = "";
                lb_CH3MES_INstatus.Text = "";
                lb_CH4MES_INstatus.Text = "";
                lb_CH1MES_OUTstatus.Text = "";
                lb_CH2MES_OUTstatus.Text = "";
                lb_CH3MES_OUTstatus.Text = "";
                lb_CH4MES_OUTstatus.Text = "";
            }
        }
        #endregion
        /// <summary>
        /// Runs a full collection and waits for finalizers, so objects they release can be
        /// reclaimed. On Windows NT it then calls SetProcessWorkingSetSize with -1 for both limits,
        /// which asks the system to trim the process working set. Trimmed pages are paged back in
        /// on demand, so this lowers reported memory rather than what the program needs.
        /// </summary>
        public static void FlushMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        private void UserClear_Tick(object sender, EventArgs e)
        {
            // On the machine whose name matches this string, the automatic demotion is skipped.
            if (Environment.MachineName.Trim() == "devhost.example")
                return;
            // When the timer fires, a 厂商 session drops back to 操作员 in both the label and the User
            // string; the check reads lb_User through f1.
            if (f1.lb_User.Text == "厂商")
            {
                lb_User.Text = "操作员";
                User = "操作员";
            }
        }

        /// <summary>
        /// The four code-length boxes can be edited only while the label shows 厂商 or 管理员; every
        /// other text, including 工程师, locks them.
        /// </summary>
        private void Admin_TextChanged(object sender, EventArgs e)
        {
            if (lb_User.Text == "厂商" || lb_User.Text == "管理员")
            {
                tb_CH1codeLeng.Enabled = true;
                tb_CH2codeLeng.Enabled = true;
                tb_CH3codeLeng.Enabled = true;
                tb_CH4codeLeng.Enabled = true;
            }
            else
            {
                tb_CH1codeLeng.Enabled = false;
                tb_CH2codeLeng.Enabled = false;
                tb_CH3codeLeng.Enabled = false;
                tb_CH4codeLeng.Enabled = false;
            }
        }

        private void Admin_TabIndexChanged(object sender, EventArgs e)
        {
            if (lb_User.Text == "厂商")
            {
                // 600000 ms is ten minutes, so UserClear_Tick demotes a 厂商 session ten minutes
                // after this event, unless the machine-name check skips it.
                UserClear.Interval = 600000;
                UserClear.Start();
            }
        }

        #region 扫码器
        /// <summary>
        /// Clears channel 1's code box and ch1_oldcode and sets its MES in status to "##".
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            tb_CH1Code.Text = "";
            ch1_oldcode = "";
            lb_CH1MES_INstatus.Text = "##";
        }

        /// <summary>
        /// Same reset as button2_Click, for channel 2.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            tb_CH2Code.Text = "";
            ch2_oldcode = "";
            lb_CH2MES_INstatus.Text = "##";
        }

        /// <summary>
        /// Clears channel 3's code box and sets its MES in status to "##".
        /// </summary>
        private void bt_code3clear_Click(object sender, EventArgs e)
        {
            tb_CH3Code.Text = "";
            ch1_oldcode = "";
            lb_CH3MES_INstatus.Text = "##";
        }

        /// <summary>
        /// Clears channel 4's code box and sets its MES in status to "##".
        /// </summary>
        private void bt_code4clear_Click(object sender, EventArgs e)
        {
            tb_CH4Code.Text = "";
            ch1_oldcode = "";
            lb_CH4MES_INstatus.Text = "##";
        }
        #endregion
        /// <summary>
        /// 打开窗体，如果存在那么首先关闭之前的窗体
        /// </summary>
        /// <param name="Form">窗体名</param>
        /// <param name="isStatic">是否允许打开多个窗体</param>
        public void OpenForm(Form frm, bool isStatic = false)
        {

            // A null form is ignored. Forms are matched by Name, so calling with a new Form_Save
            // while one is open activates the open one and disposes the new instance. Otherwise
            // the new form is centred on screen and shown modelessly.
            if (frm == null)
                return;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == frm.Name)
                {
                    form.Activate();
                    form.Show();
                    // The caller's instance is disposed here, so it must not be used after
                    // OpenForm returns in this case, and event handlers attached to it go with it.
                    frm.Dispose();
                    GC.Collect(); // 主动释放资源
                    GC.WaitForPendingFinalizers(); // 等待析构完成
                    return;
                }
            }

            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
            GC.Collect(); // 主动释放资源
            GC.WaitForPendingFinalizers(); // 等待析构完成
        }

        /// <summary>
        /// Once per tick, shows each channel's LL28 client state and drives its auto-reconnect. A
        /// running client shows OK and resets that channel's counter. A missing or stopped client
        /// shows NG, and if the channel's AutoConnect flag is set the counter goes up.
        /// </summary>
        private void timer_yiqiRun_Tick(object sender, EventArgs e)
        {
            try
            {
                if (LL28CH1client != null && LL28CH1client.isRunning)
                {
                    lb_CH1Communication_status.Text = "OK";
                    lb_CH1Communication_status.ForeColor = System.Drawing.Color.Green;
                    ch1ReconnectCount = 0; // 重置计数器
                }
                else
                {
                    lb_CH1Communication_status.Text = "NG";
                    lb_CH1Communication_status.ForeColor = System.Drawing.Color.Red;

                    if (ch1AutoConnect)
                    {
                        ch1ReconnectCount++;
                        // Reconnects only on every sixth failing tick: starting from 0 they happen
                        // on failing ticks 6, 12, 18 and so on, and any OK tick in between
                        // restarts the count.
                        if (ch1ReconnectCount % 6 == 0)
                        {
                            // The client is stopped and disconnected before reconnecting, so the
                            // restart begins from a closed state. With a null client these
                            // null-conditional calls do nothing, and only the NG label changes.
                            LL28CH1client?.Stop();
                            LL28CH1client?.Disconnect();
                            LL28CH1client?.Connect(ch1ipaddress);
                            LL28CH1client?.Start();
                        }
                    }
                }
                #region CH2
                if (LL28CH2client != null && LL28CH2client.isRunning)
                {
                    lb_CH2Communication_status.Text = "OK";
                    lb_CH2Communication_status.ForeColor = System.Drawing.Color.Green;
                    ch2ReconnectCount = 0; // 重置计数器
                }
                else
                {
                    lb_CH2Communication_status.Text = "NG";
                    lb_CH2Communication_status.ForeColor = System.Drawing.Color.Red;

                    if (ch2AutoConnect)
                    {
                        ch2ReconnectCount++;
                        if (ch2ReconnectCount % 6 == 0)
                        {
                            LL28CH2client?.Stop();
                            LL28CH2client?.Disconnect();
                            LL28CH2client?.Connect(ch2ipaddress);
                            LL28CH2client?.Start();
                        }
                    }
                }
                if (LL28CH3client != null && LL28CH3client.isRunning)
                {
                    lb_CH3Communication_status.Text = "OK";
                    lb_CH3Communication_status.ForeColor = System.Drawing.Color.Green;
                    ch3ReconnectCount = 0; // 重置计数器
                }
                else
                {
                    lb_CH3Communication_status.Text = "NG";
                    lb_CH3Communication_status.ForeColor = System.Drawing.Color.Red;

                    if (ch3AutoConnect)
                    {
                        ch3ReconnectCount++;
                        if (ch3ReconnectCount % 6 == 0)
                        {
                            LL28CH3client?.Stop();
                            LL28CH3client?.Disconnect();
                            LL28CH3client?.Connect(ch3ipaddress);
                            LL28CH3client?.Start();
                        }
                    }
                }
                if (LL28CH4client != null && LL28CH4client.isRunning)
                {
                    lb_CH4Communication_status.Text = "OK";
                    lb_CH4Communication_status.ForeColor = System.Drawing.Color.Green;
                    ch4ReconnectCount = 0; // 重置计数器
                }
                else
                {
                    lb_CH4Communication_status.Text = "NG";
                    lb_CH4Communication_status.ForeColor = System.Drawing.Color.Red;

                    if (ch4AutoConnect)
                    {
                        ch4ReconnectCount++;
                        if (ch4ReconnectCount % 6 == 0)
                        {
                            LL28CH4client?.Stop();
                            LL28CH4client?.Disconnect();
                            LL28CH4client?.Connect(ch4ipaddress);
                            LL28CH4client?.Start();
                        }
                    }
                }
                #endregion
            }
            catch (OverflowException)
            {
                // If an OverflowException reaches here, all four counters are reset together.
                ch1ReconnectCount = 0;
                ch2ReconnectCount = 0;
                ch3ReconnectCount = 0;
                ch4ReconnectCount = 0;
            }
        }

        /// <summary>
        /// Places a scanned code in the first empty box from CH1 to CH4 and records that box in
        /// lastUseCodebox.
        /// </summary>
        private void UpdateCodeBox(string CODE)//将条码赋值给四个顺序中条码未使用过的第一个空位（循环）
        {
            if (string.IsNullOrEmpty(tb_CH1Code.Text))
            {
                this.tb_CH1Code.Text = CODE;
                lastUseCodebox = 1;
            }
            else if (string.IsNullOrEmpty(tb_CH2Code.Text))
            {
                this.tb_CH2Code.Text = CODE;
                lastUseCodebox = 2;
            }
            else if (string.IsNullOrEmpty(tb_CH3Code.Text))
            {
                this.tb_CH3Code.Text = CODE;
                lastUseCodebox = 3;
            }
            else if (string.IsNullOrEmpty(tb_CH4Code.Text))
            {
                this.tb_CH4Code.Text = CODE;
                lastUseCodebox = 4;
            }
            else
            {
                // When all four boxes are filled, writing goes round-robin after the last box
                // used: lastUseCodebox 4 gives (4 % 4) + 1 = 1, and 2 gives 3.
                lastUseCodebox = (lastUseCodebox % 4) + 1;
                switch (lastUseCodebox)
                {
                    case 1:
                        this.tb_CH1Code.Text = CODE;
                        break;
                    case 2:
                        this.tb_CH2Code.Text = CODE;
                        break;
                    case 3:
                        this.tb_CH3Code.Text = CODE;
                        break;
                    case 4:
                        this.tb_CH4Code.Text = CODE;
                        break;
                }
            }
        }
        /// <summary>
        /// Runs on the serial port's worker thread. It waits 50 ms so the rest of the scan can
        /// arrive, reads everything buffered and hands it to the UI thread with Invoke, which
        /// blocks this thread until the UI has handled it. A buffer of one byte or less is ignored
        /// and left unread.
        /// </summary>
        private void SerialPort_CH1Saoma_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                Thread.Sleep(50);
                int n = SerialPort_CH1Saoma.BytesToRead;
                if (n > 1)
                {
                    byte[] buff = new byte[n];
                    SerialPort_CH1Saoma.Read(buff, 0, n);
                    this.Invoke(new Action(delegate
                    {
                        string time = DateTime.Now.ToString();
                        // Spaces, CR and LF are stripped, so "ABC123\r\n" becomes "ABC123"; bytes
                        // are decoded with the system default code page.
                        string code = Encoding.Default.GetString(buff).Replace(" ", "").Replace("\r", "").Replace("\n", "");
                        Console.WriteLine("扫码枪1串口收到:" + code);
                        // A code already present in any of the four boxes is dropped and the port
                        // buffer emptied, so a repeated scan cannot load the same part twice.
                        if (tb_CH1Code.Text == code || tb_CH2Code.Text == code || tb_CH3Code.Text == code || tb_CH4Code.Text == code)
                        {
                            SerialPort_CH1Saoma.DiscardInBuffer();
                            return;
                        }
                        else
                        {
                            // The code is accepted only if its length equals the number typed in
                            // tb_CH1codeLeng. With 12 there, a 12-character code is written into
                            // tb_CH1Code; any other length is dropped without a message.
                            if (code.Length.ToString() == tb_CH1codeLeng.Text.Trim())
                            {
                                tb_CH1Code.Text = code;
                            }
                            // The buffer is emptied even when the code is rejected, so leftover
                            // bytes from this scan do not join the next one.
                            SerialPort_CH1Saoma.DiscardInBuffer();
                        }
                    }));
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with its stack trace and swallowed, not rethrown.
                mxlLog.Instance.Error("串口扫码枪1接收函数 异常 ,行号" + ex.StackTrace + " ", ex);
            }
        }
        /// <summary>
        /// 2号扫码枪接收到数据
        /// </summary>
        private void SerialPort_CH2Saoma_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Same flow as the channel 1 handler, checking the length against tb_CH2codeLeng and
            // writing tb_CH2Code.
            try
            {
                Thread.Sleep(50);
                int n = SerialPort_CH2Saoma.BytesToRead;
                if (n > 1)
                {
                    byte[] buff = new byte[n];
                    SerialPort_CH2Saoma.Read(buff, 0, n);
                    this.Invoke(new Action(delegate
                    {
                        string time = DateTime.Now.ToString();
                        string code = Encoding.Default.GetString(buff).Replace(" ", "").Replace("\r", "").Replace("\n", "");
                        Console.WriteLine("扫码枪2串口收到:" + code);
                        if (tb_CH1Code.Text == code || tb_CH2Code.Text == code || tb_CH3Code.Text == code || tb_CH4Code.Text == code)
                        {
                            SerialPort_CH2Saoma.DiscardInBuffer();
                            return;
                        }
                        else
                        {
                            if (code.Length.ToString() == tb_CH2codeLeng.Text.Trim())
                            {
                                tb_CH2Code.Text = code;
                            }
                            SerialPort_CH2Saoma.DiscardInBuffer();
                        }
                    }));
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error("串口扫码枪2接收函数 异常 ,行号" + ex.StackTrace + " ", ex);
            }
        }
        /// <summary>
        /// 3号扫码枪接收到数据
        /// </summary>
        private void SerialPort_CH3Saoma_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Same flow as the channel 1 handler, checking the length against tb_CH3codeLeng and
            // writing tb_CH3Code.
            try
            {
                Thread.Sleep(50);
                int n = SerialPort_CH3Saoma.BytesToRead;
                if (n > 1)
                {
                    byte[] buff = new byte[n];
                    SerialPort_CH3Saoma.Read(buff, 0, n);
                    this.Invoke(new Action(delegate
                    {
                        string time = DateTime.Now.ToString();
                        string code = Encoding.Default.GetString(buff).Replace(" ", "").Replace("\r", "").Replace("\n", "");
                        Console.WriteLine("扫码枪3串口收到:" + code);
                        if (tb_CH1Code.Text == code || tb_CH2Code.Text == code || tb_CH3Code.Text == code || tb_CH4Code.Text == code)
                        {
                            SerialPort_CH3Saoma.DiscardInBuffer();
                            return;
                        }
                        else
                        {
                            if (code.Length.ToString() == tb_CH3codeLeng.Text.Trim())
                            {
                                tb_CH3Code.Text = code;
                            }
                            SerialPort_CH3Saoma.DiscardInBuffer();
                        }
                    }));
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error("串口扫码枪3接收函数 异常 ,行号" + ex.StackTrace + " ", ex);
            }
        }
        /// <summary>
        /// 4号扫码枪接收到数据
        /// </summary>
        private void SerialPort_CH4Saoma_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Same flow as the channel 1 handler, checking the length against tb_CH4codeLeng and
            // writing tb_CH4Code.
            try
            {
                Thread.Sleep(50);
                int n = SerialPort_CH4Saoma.BytesToRead;
                if (n > 1)
                {
                    byte[] buff = new byte[n];
                    SerialPort_CH4Saoma.Read(buff, 0, n);
                    this.Invoke(new Action(delegate
                    {
                        string time = DateTime.Now.ToString();
                        string code = Encoding.Default.GetString(buff).Replace(" ", "").Replace("\r", "").Replace("\n", "");
                        Console.WriteLine("扫码枪4串口收到:" + code);
                        if (tb_CH1Code.Text == code || tb_CH2Code.Text == code || tb_CH3Code.Text == code || tb_CH4Code.Text == code)
                        {
                            SerialPort_CH4Saoma.DiscardInBuffer();
                            return;
                        }
                        else
                        {
                            if (code.Length.ToString() == tb_CH4codeLeng.Text.Trim())
                            {
                                tb_CH4Code.Text = code;
                            }
                            SerialPort_CH4Saoma.DiscardInBuffer();
                        }
                    }));
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                mxlLog.Instance.Error("串口扫码枪1接收函数 异常 ,行号" + ex.StackTrace + " ", ex);
            }
        }
        //===================================ChangeCode
        private void CH1Code_TextChanged(object sender, EventArgs e)//CH1入站
        {
            // Starts channel 1 once a valid code is in its box. The code must match the length in
            // tb_CH1codeLeng and differ from the other three boxes. Then the mode becomes 正压, the
            // array from GetYiqiParam(1, "P") is written to the LL28 client from register 1006,
            // coil 1008 is cleared and coil 1000 gets the opmode. PLC register 10 then gets 10, or
            // 0 if MES rejects the check-in. An empty box only takes focus.
            if (!StringEx.IsNullOrEmpty(tb_CH1Code.Text))
            {
                bool codelengok = tb_CH1Code.Text.Length.ToString() == tb_CH1codeLeng.Text.Trim();
                bool codenonrepeat = tb_CH1Code.Text != tb_CH2Code.Text && tb_CH1Code.Text != tb_CH3Code.Text && tb_CH1Code.Text != tb_CH4Code.Text;
                // Both flags are already computed, so the non-short-circuit & gives the same
                // result as && here.
                if (codelengok & codenonrepeat)
                {
                    CH1NowMode = "正压";
                    // GetYiqiParam(1, "P") is called twice: once for the register array and once
                    // for opmode on the next line but one.
                    LL28CH1client.writeRegisters(1006, GetYiqiParam(1, "P").GetArray());
                    Slot_PLC_WriteCoil(1008, false);
                    Slot_PLC_WriteCoil(1000, GetYiqiParam(1, "P").opmode);
                    Console.WriteLine("CH1Code_TextChanged()");
                    if (m_MESswitch)
                    {
                        // The MES call runs on a pool thread so the UI thread is not blocked while
                        // waiting for the server. The code is taken from the box here, on the UI
                        // thread; label and text box updates from the task go through the helpers.
                        string code = tb_CH1Code.Text;
                        Task.Run(() =>
                        {
                            (bool isSuccess, string reason) = ruzhan(code, m_ActionName, m_Tools);
                            // ruzhan's pass flag decides the PLC value; m_ActionName and m_Tools
                            // are read from the pool thread when the task runs, not when the code
                            // was accepted.
                            if (isSuccess)
                            {
                                SetLabelText(lb_CH1MES_INstatus, "PASS", Color.Green);
                                if (HCPLC_client.Connected)
                                {
                                    // plcLock serialises register writes on HCPLC_client between
                                    // the UI thread and the MES tasks of every channel, which can
                                    // run at the same time.
                                    lock (plcLock)
                                    {
                                        try
                                        {
                                            HCPLC_client.WriteSingleRegister(10, 10);
                                            mxlLog.Instance.Info("CH1入站 PLC写入10");
                                        }
                                        catch (Exception ex) { mxlLog.Instance.Error($"CH1入站 PLC写入10异常 ,行号{ex.StackTrace} ", ex); }
                                    }
                                }
                            }
                            else
                            {
                                // On rejection, ruzhan's reason goes into the channel's main
                                // message box and register 10 gets 0.
                                SetLabelText(lb_CH1MES_INstatus, "NG", Color.Red);
                                SetUITextBox(tb_CH1MainMessage, "CH1 入站NG:" + reason);
                                if (HCPLC_client.Connected)
                                {
                                    lock (plcLock)
                                    {
                                        try
                                        {
                                            HCPLC_client.WriteSingleRegister(10, 0);
                                            mxlLog.Instance.Info("CH1入站 PLC写入0");
                                        }
                                        catch (Exception ex) { mxlLog.Instance.Error($"CH1入站 PLC写入0异常 ,行号{ex.StackTrace} ", ex); }
                                    }
                                }
                            }
                            // 清空出站状态
                            SetLabelText(lb_CH1MES_OUTstatus, "");
                        });
                    }
                    else
                    {
                        // With MES offline, the pass value 10 is written straight away on the UI
                        // thread, the same value a successful check-in would write.
                        if (HCPLC_client.Connected)
                        {
                            lock (plcLock)
                            {
                                try
                                {
                                    HCPLC_client.WriteSingleRegister(10, 10);
                                    mxlLog.Instance.Info("CH1入站 PLC写入10");
                                }
                                catch (Exception ex) { mxlLog.Instance.Error($"CH1入站 PLC写入10异常 ,行号{ex.StackTrace} ", ex); }
                            }
                        }
                    }
                }
                else
                {
                    // Only one message is shown, and a length mismatch takes precedence over a
                    // duplicate. With a limit of 12 and a 10-character code the message reads
                    // "[CH1]当前条码长度10,限定12".
                    if (!codelengok)
                        SetUITextBox(tb_CH1MainMessage, $"[CH1]当前条码长度{tb_CH1Code.Text.Length},限定{tb_CH1codeLeng.Text}");
                    else if (!codenonrepeat)
                        SetUITextBox(tb_CH1MainMessage, "[CH1]当前条码重复");
                    // Clearing the box re-enters this handler with empty text, which takes the
                    // focus branch, ready for the next scan.
                    tb_CH1Code.Text = "";
                }
            }
            else
                tb_CH1Code.Focus();
        }
        /// <summary>
        /// Channel 2 counterpart of CH1Code_TextChanged: the same checks against tb_CH2codeLeng and
        /// the other boxes, with coils 1009 and 1001 and PLC register 11 instead of 10.
        /// </summary>
        private void CH2Code_TextChanged(object sender, EventArgs e)//CH2入站
        {
            if (!StringEx.IsNullOrEmpty(tb_CH2Code.Text))
            {
                bool codelengok = tb_CH2Code.Text.Length.ToString() == tb_CH2codeLeng.Text.Trim();
                bool codenonrepeat = tb_CH2Code.Text != tb_CH1Code.Text && tb_CH2Code.Text != tb_CH3Code.Text && tb_CH2Code.Text != tb_CH4Code.Text;
                if (codelengok & codenonrepeat)
                {
                    CH2NowMode = "正压";
                    LL28CH2client.writeRegisters(1006, GetYiqiParam(2, "P").GetArray());
                    Slot_PLC_WriteCoil(1009, false);
                    Slot_PLC_WriteCoil(1001, GetYiqiParam(2, "P").opmode);
                    Console.WriteLine("CH2Code_TextChanged()");
                    if (m_MESswitch)
                    {
                        // The code is copied on the UI thread before the task starts, just as in
                        // channel 1.
                        string code = tb_CH2Code.Text;
                        Task.Run(() =>
                        {
                            (bool isSuccess, string reason) = ruzhan(code, m_ActionName, m_Tools);
                            if (isSuccess)
                            {
                                SetLabelText(lb_CH2MES_INstatus, "PASS", Color.Green);
                                if (HCPLC_client.Connected)
                                {
                                    lock (plcLock)
                                    {
                                        try
                                        {
                                            HCPLC_client.WriteSingleRegister(11, 10);
                                            mxlLog.Instance.Info("CH2入站 PLC写入10");
                                        }
                                        catch (Exception ex) { mxlLog.Instance.Error($"CH2入站 PLC写入10异常 ,行号{ex.StackTrace} ", ex); }
                                    }
                                }
                            }
                            else
                            {
                                SetLabelText(lb_CH2MES_INstatus, "NG", Color.Red);
                                SetUITextBox(tb_CH2MainMessage, "CH2 入站NG:" + reason);
                                if (HCPLC_client.Connected)
                                {
                                    lock (plcLock)
                                    {
                                        try
                                        {
                                            HCPLC_client.WriteSingleRegister(11, 0);
                                            mxlLog.Instance.Info("CH2入站 PLC写入0");
                                        }
                                        catch (Exception ex) { mxlLog.Instance.Error($"CH2入站 PLC写入0异常 ,行号{ex.StackTrace} ", ex); }
                                    }
                                }
                            }
                            // 清空出站状态
                            SetLabelText(lb_CH2MES_OUTstatus, "");
                        });
                    }
                    else
                    {
                        if (HCPLC_client.Connected)
                        {
                            lock (plcLock)
                            {
                                try
                                {
                                    HCPLC_client.WriteSingleRegister(11, 10);
                                    mxlLog.Instance.Info("CH2入站 PLC写入10");
                                }
                                catch (Exception ex) { mxlLog.Instance.Error($"CH2入站 PLC写入10异常 ,行号{ex.StackTrace} ", ex); }
                            }
                        }
                    }
                }
                else
                {
                    // A length mismatch is reported before a duplicate, and the box is then
                    // cleared so the handler runs again with empty text and refocuses.
                    if (!codelengok)
                        SetUITextBox(tb_CH2MainMessage, $"[CH2]当前条码长度{tb_CH2Code.Text.Length},限定{tb_CH2codeLeng.Text}");
                    else if (!codenonrepeat)
                        SetUITextBox(tb_CH2MainMessage, "[CH2]当前条码重复");
                    tb_CH2Code.Text = "";
                }
            }
            else
                tb_CH2Code.Focus();
        }
        #endregion
    }
}
