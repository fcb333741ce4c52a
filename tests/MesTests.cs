/*
 * Checks the MES online/offline menu toggle, the check-in that starts when a code lands in a
 * channel's code box, and the check-out after a cycle, against the MES server object on app.Mes.
 * The switch is checked both on the labels and in the saved config, so a toggle must persist. Each
 * check-in test first calls app.Idle(mes: true) to start online with idle channels. The
 * unreachable-server test stops app.Mes and starts it again in finally, so later tests can still
 * reach it.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WELNOVIA.Tests
{
    /// <summary> MES online switch, check-in and check-out against the MES stand-in </summary>
    [Collection("app")]
    public class MesTests
    {
        private readonly App app;

        public MesTests(App app) => this.app = app;

        [Fact]
        public void MES_switch_is_kept_in_config_needs_accepted_tools_and_offline_clears_labels()
        {
            app.Role("工程师");
            // Forcing the switch on first means the next toggle always goes offline, whatever
            // earlier tests left.
            app.Set("m_MESswitch", true);
            app.Menu("MES在线/离线");
            Assert.Equal("MES离线", app.Text("lb_MESswitch"));
            Assert.False((bool)app.Config()["MESswitch"]);
            // A status written into the label must be cleared, which shows that going offline
            // empties the MES labels.
            app.SetText("lb_CH1MES_OUTstatus", "PASS");
            Assert.True(App.Until(() => app.Text("lb_CH1MES_OUTstatus") == ""));

            app.Menu("MES在线/离线");
            Assert.Equal("MES在线", app.Text("lb_MESswitch"));
            Assert.Equal(Color.Green, app.Ui(() => ((PictureBox)app.Get("pb_MESswitch")).BackColor));
            Assert.True((bool)app.Config()["MESswitch"]);

            // With no tools set, the first toggle below goes offline and the second is refused, so
            // the switch ends offline; finally puts the tools back.
            string tools = app.Form.m_Tools;
            app.Form.m_Tools = "";
            try
            {
                app.Menu("MES在线/离线");
                app.Menu("MES在线/离线");
            }
            finally
            {
                app.Form.m_Tools = tools;
            }
            Assert.Equal("MES离线", app.Text("lb_MESswitch"));
            Assert.False(app.MES());
        }

        [Fact]
        public void Tested_part_checks_in_and_out_and_cannot_check_in_again()
        {
            app.Idle(mes: true);
            // A full CH1 cycle with MES on: check-in passes before the test runs, and check-out
            // follows afterwards, so it is waited for.
            app.RunCH1("MESCODE00001");
            Assert.Equal("PASS", app.Text("lb_CH1MES_INstatus"));
            Assert.True(App.Until(() => app.Text("lb_CH1MES_OUTstatus") == "PASS"));
            // The MES side has stored the OK result for this code.
            Assert.Equal("OK", app.Mes.Result("MESCODE00001"));

            int writes = app.Plc.Writes().Length;
            app.Idle(mes: true);
            // The same code again is refused at check-in, shown in the message box, and the PLC
            // gets a write of 0 to register 10.
            app.SetText("tb_CH1Code", "MESCODE00001");
            Assert.True(App.Until(() => app.Text("lb_CH1MES_INstatus") == "NG"));
            Assert.StartsWith("CH1 入站NG:", app.Text("tb_CH1MainMessage"));
            Assert.True(App.Until(() => System.Linq.Enumerable.Contains(app.Plc.Writes(), "PLC register 10 = 0")));
        }

        [Fact]
        public void Check_in_sends_the_scanned_code_when_the_box_is_emptied_right_after()
        {
            app.Idle(mes: true);
            // Each box is filled and emptied at once, so check-in must take the code from the
            // moment it was entered rather than from the box later.
            app.Ui(() =>
            {
                foreach (int ch in new[] { 1, 2 })
                {
                    Control box = (Control)app.Get($"tb_CH{ch}Code");
                    box.Text = "QUICKCODE00" + ch;
                    box.Text = "";
                }
            });
            Assert.True(App.Until(() => app.Text("lb_CH1MES_INstatus") == "PASS" && app.Text("lb_CH2MES_INstatus") == "PASS"));
        }

        [Fact]
        public void Unreachable_MES_shows_check_in_NG_and_the_program_goes_on()
        {
            app.Idle(mes: true);
            // With the server stopped, check-in fails as NG, the message shows the error and the
            // code stays in the box for a retry.
            app.Mes.Stop();
            try
            {
                app.SetText("tb_CH1Code", "NOSERVER0001");
                Assert.True(App.Until(() => app.Text("lb_CH1MES_INstatus") == "NG"));
                Assert.StartsWith("CH1 入站NG:", app.Text("tb_CH1MainMessage"));
                Assert.Equal("NOSERVER0001", app.Text("tb_CH1Code"));
            }
            finally
            {
                app.Mes.Start();
            }
        }
    }
}
