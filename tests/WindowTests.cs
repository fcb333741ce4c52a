/*
 * Opens each settings and control window from the menu and checks what its buttons write: PLC
 * coils, config keys and live form fields. The constructor sets the vendor role, and xUnit builds
 * a new instance for every test, so each test starts with full access. Open combines the menu
 * click and the window lookup. Tests that change values the cycle depends on save the old values
 * back in finally, and each test closes its windows at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bench;
using Xunit;

namespace WELNOVIA.Tests
{
    /// <summary> The windows the menu opens, log clearing and closing </summary>
    [Collection("app")]
    public class WindowTests
    {
        private readonly App app;

        public WindowTests(App app)
        {
            this.app = app;
            app.Role("厂商");
        }

        /// <summary>
        /// Returns null when the menu item opened no window, as the role tests show.
        /// </summary>
        private T Open<T>(string item) where T : Form
        {
            app.Menu(item);
            return app.Window<T>();
        }

        [Fact]
        public void PLC_control_buttons_write_their_coils()
        {
            Form_PLCcontrol w = Open<Form_PLCcontrol>("PLC控制");
            // Coil 1029 is on only while the button is held: MouseDown sets it and MouseUp clears
            // it.
            app.Ui(() => App.Call(w, "bt_M1029_MouseDown", null, null));
            Assert.True(App.Until(() => app.Plc.Coil(1029)));
            app.Ui(() => App.Call(w, "bt_M1029_MouseUp", null, null));
            // The click buttons latch their coils on.
            app.Ui(() => App.Call(w, "bt_M1025_down_Click", null, EventArgs.Empty));
            app.Ui(() => App.Call(w, "bt_M1048_True_Click", null, EventArgs.Empty));
            Assert.True(App.Until(() => !app.Plc.Coil(1029) && app.Plc.Coil(1025) && app.Plc.Coil(1048)));
            // Coil 1020 is held on by MouseDown and goes off when the window closes.
            app.Ui(() => App.Call(w, "bt_M1020_MouseDown", null, null));
            Assert.True(App.Until(() => app.Plc.Coil(1020)));
            app.CloseWindows();
            Assert.True(App.Until(() => !app.Plc.Coil(1020)));
        }

        [Fact]
        public void Test_parameters_saved_are_used_by_the_next_check_in()
        {
            Electricity w = Open<Electricity>("测试参数");
            app.Type(w, "tb_leaktoplimit", "20");
            app.Check(w, "cb_opmode", true);
            int writes = app.Plc.Writes().Length;
            try
            {
                // Saving stores the leak upper limit under "1Pleaktoplimit1" and writes PLC coil
                // 1000.
                Assert.Equal("保存成功!", app.Press(w, "bt_Save_Click"));
                Assert.Equal("20", (string)app.Config()["1Pleaktoplimit1"]);
                Assert.True(App.Until(() => app.Plc.Writes().Skip(writes).Contains("PLC coil 1000 = True")));
                app.Idle();
                // The next check-in on CH1 sends the saved parameters to tester 1, where the limit
                // appears as a float in registers 21 and 22.
                app.SetText("tb_CH1Code", "PARAMS000001");
                Assert.True(App.Until(() => TesterGateway.ReadFloat(app.Testers.Registers(1), 21) == 20f));
            }
            finally
            {
                // The limit and the mode go back to the values the other tests expect.
                app.Type(w, "tb_leaktoplimit", "10");
                app.Check(w, "cb_opmode", false);
                app.Press(w, "bt_Save_Click");
                app.CloseWindows();
            }
        }

        [Fact]
        public void Settings_windows_save_to_config_and_to_the_live_values()
        {
            Form_Save save = Open<Form_Save>("存储设置");
            // The TXT flag is saved to config and to the live filesave object, then switched back
            // on so later cycles still write TXT.
            app.Check(save, "cb_SaveTXT", false);
            Assert.Equal("保存成功!", app.Press(save, "bt_Save_Click"));
            Assert.False((bool)app.Config()["SaveTXT"]);
            Assert.False(app.Form.filesave.TXT);
            app.Check(save, "cb_SaveTXT", true);
            app.Press(save, "bt_Save_Click");

            Form_NetworkSet net = Open<Form_NetworkSet>("仪器网络设置");
            // The CH4 address is stored in config and in the form's field.
            app.Type(net, "tb_CH4IP", "localhost");
            app.Press(net, "bt_Save_Click");
            Assert.Equal("localhost", app.Form.ch4ipaddress);
            Assert.Equal("localhost", (string)app.Config()["CH4_IP"]);

            Form_RootSet root = Open<Form_RootSet>("厂商配置");
            app.Type(root, "tb_ContinueTestCount", "3");
            app.Press(root, "bt_Save_Click");
            Assert.Equal(3, app.Form.m_ContinueTestCount);

            Form_HQMESconfig mes = Open<Form_HQMESconfig>("MES设置");
            app.Type(mes, "tb_CheckFlowID", "7");
            app.Press(mes, "bt_Save_Click");
            Assert.Equal("7", app.Form.G_CHECKFLOWID);
            Assert.Equal("7", (string)app.Config()["MES_CheckFlowID"]);

            Form_PLC_TCP tcp = Open<Form_PLC_TCP>("PLC网口配置");
            // A port that is not an integer is refused before anything is saved.
            app.Type(tcp, "tb_PLCPort", "x");
            Assert.Equal("端口必须为整数!", app.Press(tcp, "bt_Save_Click"));
            app.Type(tcp, "tb_PLCPort", "1502");
            Assert.Equal("保存成功，重启后生效!", app.Press(tcp, "bt_Save_Click"));
            Assert.Equal(1502, (int)app.Config()["PLC_Port"]);

            Form_PLC_Serialport serial = Open<Form_PLC_Serialport>("PLC通讯配置");
            app.Type(serial, "tb_BaudRate", "19200");
            app.Press(serial, "bt_Save_Click");
            Assert.Equal(19200, (int)app.Config()["PLC_BaudRate"]);

            Form_SaomaSet scanners = Open<Form_SaomaSet>("扫码器设置");
            app.Type(scanners, "tb_CH2BaudRate", "115200");
            app.Press(scanners, "bt_Save_Click");
            Assert.Equal(115200, (int)app.Config()["SerialPort_CH2BaudRate"]);
            app.CloseWindows();
        }

        [Fact]
        public void Deleted_password_no_longer_logs_in()
        {
            UserManagement users = Open<UserManagement>("权限设置");
            Assert.Equal("请选择要删除的密码!", app.Press(users, "bt_Delete_Click"));
            // The password is selected on the UI thread before the delete is pressed.
            app.Ui(() => ((ListBox)app.Get("lb_Password", users)).SelectedItem = "pw2");
            app.Press(users, "bt_Delete_Click");
            // The stored string is split on "&" to check that pw2 is gone.
            Assert.DoesNotContain("pw2", ((string)app.Config()["userPassword"]).Split('&'));
            app.CloseWindows();

            app.Role("操作员");
            Assert.Equal("密码错误!", app.Press(app.LogOn("pw2"), "Log_Click"));
            app.CloseWindows();
        }

        [Fact]
        public void Alarm_window_lists_warnings_and_clearing_removes_old_logs()
        {
            // One warning and one info line are logged; the alarm list shows only the warning.
            mxlLog.Instance.Warning("test warning");
            mxlLog.Instance.Info("test info");
            Warning alarms = Open<Warning>("报警记录");
            string[] lines = app.Ui(() => ((ListBox)app.Get("lb_Warning", alarms)).Items.Cast<object>().Select(o => o.ToString()).ToArray());
            Assert.Contains(lines, l => l.EndsWith("[WARNING] test warning"));
            Assert.DoesNotContain(lines, l => l.EndsWith("test info"));
            app.CloseWindows();

            // The old file's age comes from its last write time, set 31 days back, and clearing
            // removes it while today's log stays.
            string old = Path.Combine(mxlLog.Instance.LogPath, "2000-01-01.log");
            File.WriteAllText(old, "old");
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-31));
            app.Menu("清理日志");
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(Path.Combine(mxlLog.Instance.LogPath, DateTime.Now.ToString("yyyy-MM-dd") + ".log")));
        }

        [Fact]
        public void Closing_asks_first_and_declining_keeps_the_program_running()
        {
            // BeginInvoke puts Close on the UI thread without blocking, so the test can answer the
            // confirmation box.
            app.Form.BeginInvoke(new Action(() => app.Form.Close()));
            // Answering No keeps the form visible and its tester client still there.
            Assert.Equal("将要关闭窗体，是否继续？", app.Answer(DialogResult.No));
            Assert.True(app.Ui(() => app.Form.Visible));
            Assert.NotNull(app.Client(1));
        }
    }
}
