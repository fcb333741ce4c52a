/*
 * Checks what the program shows after start-up: operator role, zero total, PLC lamp, channels on
 * standby and code length. It also checks the tester links: a tester register value reaches the
 * client's register array, and a dropped link comes back only for channels with auto-connect on.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELNOVIA.Tests
{
    [Collection("app")]
    public class StartTests
    {
        private readonly App app;

        public StartTests(App app) => this.app = app;

        [Fact]
        public void Start_shows_operator_standby_channels_counters_and_PLC_lamp()
        {
            Assert.Equal("操作员", app.StartUser);
            Assert.Equal("0", app.StartTotal);
            Assert.Equal(Color.Green, app.Ui(() => ((PictureBox)app.Get("pb_PLC_CommunicationStatus")).BackColor));
            Assert.True(App.Until(() => Enumerable.Range(1, 4).All(n => app.Text($"lb_CH{n}_Status") == "待机")));
            // Code length 12 matches the 12-character codes the cycle tests scan.
            Assert.Equal("12", app.Text("tb_CH1codeLeng"));
        }

        [Fact]
        public void Tester_link_reads_values_and_reconnects_only_with_auto_connect()
        {
            app.Testers.SetRegister(2, 45, 1234);
            // A value set on tester 2 reaches the client's register 45 by polling.
            Assert.True(App.Until(() => app.Client(2).ArrRegister[45] == 1234));

            // Auto-connect goes off for CH4 only, and all testers then drop.
            app.Form.ch4AutoConnect = false;
            app.Testers.Stop();
            Assert.True(App.Until(() => app.Text("lb_CH1Communication_status") == "NG"));
            app.Testers.Start();
            // CH1 reconnects within 15 s, while CH4 stays NG until auto-connect is turned back on.
            Assert.True(App.Until(() => app.Text("lb_CH1Communication_status") == "OK", 15000));
            Assert.Equal("NG", app.Text("lb_CH4Communication_status"));
            app.Form.ch4AutoConnect = true;
            Assert.True(App.Until(() => app.Text("lb_CH4Communication_status") == "OK", 15000));
        }
    }
}
