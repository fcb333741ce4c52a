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
            Assert.Equal("12", app.Text("tb_CH1codeLeng"));
        }
    }
}
