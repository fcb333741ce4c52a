using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bench;
using Newtonsoft.Json.Linq;
using Xunit;
using Yiqi;

namespace WELNOVIA.Tests
{
    /// <summary> Check-in from the code boxes, the TCP and serial scanners, and the clear buttons </summary>
    [Collection("app")]
    public class CheckInTests
    {
        private readonly App app;

        public CheckInTests(App app) => this.app = app;

        [Fact]
        public void CH1_check_in_writes_parameters_to_tester_and_tells_the_PLC()
        {
            app.Idle();
            // Earlier tests have already written to the PLC, so only writes after this count are
            // checked.
            int writes = app.Plc.Writes().Length;
            app.SetText("tb_CH1Code", "CHECKIN00001");
            int[] block = app.Form.GetYiqiParam(1, "P").GetArray();
            Assert.True(App.Until(() => app.Testers.Registers(1).Skip(6).Take(block.Length).Select(v => (int)v).SequenceEqual(block)));
            Assert.True(App.Until(() => app.Plc.Writes().Skip(writes).Contains("PLC register 10 = 10")));
            Assert.Contains("PLC coil 1008 = False", app.Plc.Writes().Skip(writes));
            Assert.True(App.Until(() => app.Client(1).readFloat(13) == "350" && app.Client(1).ArrRegister[27] == 1));
        }

        [Fact]
        public void Check_in_refuses_a_wrong_length_and_a_code_on_another_channel()
        {
            app.Idle();
            // "SHORT" is 5 characters against a limit of 12, so the box is emptied and the message
            // reports 5 and 12.
            app.SetText("tb_CH1Code", "SHORT");
            Assert.Equal("", app.Text("tb_CH1Code"));
            Assert.True(App.Until(() => app.Text("tb_CH1MainMessage") == "[CH1]当前条码长度5,限定12"));

            // The code is checked in on CH3 first, so the same code on CH2 counts as a repeat.
            app.SetText("tb_CH3Code", "REPEAT000001");
            app.SetText("tb_CH2Code", "REPEAT000001");
            Assert.Equal("", app.Text("tb_CH2Code"));
            Assert.True(App.Until(() => app.Text("tb_CH2MainMessage") == "[CH2]当前条码重复"));
        }

        [Fact]
        public void TCP_scanner_code_reaches_the_box_a_repeat_is_dropped_and_a_wrong_length_reported()
        {
            app.Idle();
            app.Scanners.Send(1, "TCPCODE00001");
            Assert.True(App.Until(() => app.Text("tb_CH1Code") == "TCPCODE00001"));
            // Emptying the box by hand makes the next identical scan a repeat; the final empty-box
            // assertion shows it was dropped and not placed.
            app.SetText("tb_CH1Code", "");
            app.Scanners.Send(1, "TCPCODE00001");
            app.Scanners.Send(1, "BAD");
            Assert.True(App.Until(() => app.Text("tb_CH1MainMessage") == "CH1 当前条形码长度为3所设置的条码长度为12"));
            Assert.Equal("", app.Text("tb_CH1Code"));
        }

        [Fact]
        public void CH2_clear_button_lets_the_same_code_be_scanned_again()
        {
            app.Idle();
            app.Scanners.Send(2, "TCPCODE00002");
            Assert.True(App.Until(() => app.Text("tb_CH2Code") == "TCPCODE00002"));
            // button3 is the second of the four clear buttons Idle presses, the one for CH2; it
            // also resets the MES in-status label to "##".
            app.Ui(() => ((Button)app.Get("button3")).PerformClick());
            Assert.Equal("", app.Text("tb_CH2Code"));
            Assert.Equal("##", app.Text("lb_CH2MES_INstatus"));
            app.Scanners.Send(2, "TCPCODE00002");
            Assert.True(App.Until(() => app.Text("tb_CH2Code") == "TCPCODE00002"));
        }

        [Fact]
        public void Serial_scanner_bytes_reach_the_code_box()
        {
            // Mono never raises SerialPort.DataReceived, so the handler is driven directly.
            app.Idle();
            JObject config = app.Config();
            // The original CH2 port name is kept so the finally block can restore it for later
            // tests.
            string ch2 = (string)config["SerialPort_CH2PortName"];
            Action<string> reopen = port =>
            {
                config["SerialPort_CH2PortName"] = port;
                File.WriteAllText(Path.Combine(app.Dir, "config.json"), config.ToString());
                app.Ui(() =>
                {
                    for (int n = 1; n <= 4; n++) ((SerialPort)app.Get($"SerialPort_CH{n}Saoma")).Close();
                    app.Call("SerialPort_Saoma_Init");
                });
            };
            try
            {
                // A port that cannot be opened leaves the later channels opening.
                reopen(App.PtyDir + "/none");
                Assert.True(app.Ui(() => ((SerialPort)app.Get("SerialPort_CH3Saoma")).IsOpen && ((SerialPort)app.Get("SerialPort_CH4Saoma")).IsOpen));
                // scan3b is the far end of the pty pair whose scan3 end the form's CH3 port holds
                // open.
                using (FileStream pty = new FileStream(App.PtyDir + "/scan3b", FileMode.Open, FileAccess.Write))
                {
                    byte[] code = Encoding.ASCII.GetBytes("SERIAL000003\r\n");
                    pty.Write(code, 0, code.Length);
                }
                // Waiting for buffered bytes first gives the directly called handler something to
                // read.
                Assert.True(App.Until(() => ((SerialPort)app.Get("SerialPort_CH3Saoma")).BytesToRead > 0));
                app.Call("SerialPort_CH3Saoma_DataReceived", null, null);
                // The trailing CR LF written to the pty does not reach the box.
                Assert.Equal("SERIAL000003", app.Text("tb_CH3Code"));
            }
            finally
            {
                reopen(ch2);
            }
        }
    }
}
