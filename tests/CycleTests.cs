/*
 * Drives the running program through the shared "app" collection fixture and checks what a channel
 * test cycle leaves behind: grid rows, result and counter labels, PLC writes, and the day's TXT,
 * CSV and Excel files. The fixture and its files carry over from test to test, so each test first
 * reads a baseline, such as a counter value or the PLC write count, and asserts only on the
 * change. Tests that alter tester registers, form flags or folders put them back in finally
 * blocks, so later tests run the default cycle. Row and Save are the shared helpers for reading
 * the grid and locating result files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELNOVIA.Tests
{
    /// <summary> The channel test cycle, instrument start/reset, result files, counters and the grid </summary>
    [Collection("app")]
    public class CycleTests
    {
        /// <summary>
        /// Fixture shared by every test in the "app" collection, so state left by one test is seen
        /// by the next.
        /// </summary>
        private readonly App app;

        public CycleTests(App app) => this.app = app;

        /// <summary>
        /// Reads the cells through app.Ui so the grid is touched on its own thread; each value is
        /// cast to string, so a cell holding another type would throw InvalidCastException.
        /// </summary>
        private string[] Row(int i) => app.Ui(() => ((DataGridView)app.Get("DataGridView1")).Rows[i].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray());

        /// <summary>
        /// Result files are looked up under the "save" folder of the fixture's directory.
        /// </summary>
        private string Save(string file) => Path.Combine(app.Dir, "save", file);

        [Fact]
        public void CH1_cycle_ends_OK_with_row_counters_files_and_PLC_done_coil()
        {
            // Baseline for the OK counter, which keeps counting across tests; the assert later
            // expects exactly one more.
            int ok = int.Parse(app.Text("lb_OKnumber"));
            // Only PLC writes after this index are searched, so a done-coil write from an earlier
            // cycle cannot satisfy the assert.
            int writes = app.Plc.Writes().Length;
            string today = DateTime.Today.ToString("yyyyMMdd");
            // MES is off, so the cycle runs without a check-in.
            app.Set("m_MESswitch", false);
            // Excel output is switched on for this one run only and switched off straight after,
            // so other tests write no .xls file.
            app.Ui(() => app.Form.filesave.Excel = true);
            app.RunCH1("OKCODE000001");
            app.Ui(() => app.Form.filesave.Excel = false);
            Assert.StartsWith("Excel写入错误", app.Answer()); // Mono has no COM: ReleaseComObject throws after the row is saved

            // Skip(1) drops the first cell, so the assert does not depend on its value.
            Assert.Equal(new[] { "OKCODE000001", "300.00KPa", "1.50Pa", "OK" }, Row(0).Skip(1));
            Assert.Equal("OK", app.Text("lb_CH1_Result"));
            Assert.Equal("0.5 s", app.Text("lb_CH1ProcessTime4"));
            Assert.Equal("250", app.Text("lb_CH1TestPressureDown"));
            Assert.EndsWith(" s", app.Text("lb_CH1testTime"));
            Assert.Equal(ok + 1, int.Parse(app.Text("lb_OKnumber")));
            Assert.Contains("PLC coil 1004 = True", app.Plc.Writes().Skip(writes));
            // The TXT record file is named by the dashed date with suffix "_1" for CH1, and only
            // its last line, the newest record, is checked.
            string record = File.ReadLines(Save(DateTime.Today.ToString("yyyy-MM-dd") + "_1.txt")).Last();
            Assert.Contains("条形码 OKCODE000001 ", record);
            Assert.EndsWith("结果OK", record);
            // The OK CSV is named with the channel number and the compact date; the newest line
            // must have 9 fields, with the code at index 1 and the result at index 8.
            string[] csv = File.ReadLines(Save($"在线OK/1_{today}.csv")).Last().Split(',');
            Assert.Equal(9, csv.Length);
            Assert.Equal("OKCODE000001", csv[1]);
            Assert.Equal("OK", csv[8]);
            // The .xls file is read as plain text: a tab-separated header line that starts with a
            // byte-order mark, then one line per part.
            string[] excel = File.ReadAllLines(Save($"CH1/1_{today}.xls"));
            Assert.StartsWith("\uFEFF时间\t条形码", excel[0]);
            // The newest line carries the four 0.5s process times and the two pressures for this
            // code.
            Assert.Contains("\tOKCODE000001\t0.5s\t0.5s\t0.5s\t0.5s\t350.00KPa\t250.00KPa\t", excel.Last());
        }

        [Fact]
        public void Leak_above_limit_ends_NG_shows_fault_text_and_counts_NG()
        {
            int ng = int.Parse(app.Text("lb_NGnumber"));
            // Tester 1 reports a leak of 5002, which turns the cycle NG; finally puts back 1.5,
            // the value the OK cycle expects to show as 1.50Pa.
            app.Testers.SetLeak(1, 5002f);
            try
            {
                app.RunCH1("NGCODE000001");
            }
            finally
            {
                app.Testers.SetLeak(1, 1.5f);
            }
            // Where the OK row shows the leak value, the NG row shows the fault text.
            Assert.Equal(new[] { "NGCODE000001", "300.00KPa", "超出平衡压差上限", "NG" }, Row(0).Skip(1));
            Assert.Equal("2000", app.Text("lb_CH1_SmallLeak"));
            Assert.Equal(ng + 1, int.Parse(app.Text("lb_NGnumber")));
            // The NG result goes to the channel's file in the NG CSV folder.
            Assert.EndsWith(",NG", File.ReadLines(Save($"在线NG/1_{DateTime.Today:yyyyMMdd}.csv")).Last());
        }

        [Fact]
        public void A_CSV_file_that_cannot_be_written_is_logged()
        {
            // Path of today's CH3 NG CSV file.
            string blocked = Save($"在线NG/3_{DateTime.Today:yyyyMMdd}.csv");
            Directory.CreateDirectory(blocked); // a folder where the day's file would be
            try
            {
                // AddCSV is called directly with channel 3, false and a code; the blocked path
                // shows that false selects the NG folder.
                app.Ui(() => app.Call("AddCSV", 3, false, "CSVFAIL00003"));
                // The log is opened with FileShare.ReadWrite, so the read still works while the
                // logger holds today's file open for writing.
                string log = Path.Combine(mxlLog.Instance.LogPath, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                using (StreamReader reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    Assert.Contains("AddCSV写入错误 CH3", reader.ReadToEnd());
            }
            finally
            {
                // The folder made above is empty, so Directory.Delete removes it without the
                // recursive flag.
                Directory.Delete(blocked);
            }
        }

        [Fact]
        public void Continuous_test_repeats_OK_passes_and_writes_one_TXT_line_per_pass()
        {
            // The TXT file keeps lines from earlier tests, so the count below filters by this
            // test's code.
            string txt = Save(DateTime.Today.ToString("yyyy-MM-dd") + "_1.txt");
            int rows = app.Ui(() => ((DataGridView)app.Get("DataGridView1")).Rows.Count);
            int ok = int.Parse(app.Text("lb_OKnumber"));
            // Continuous mode with a count of 2 makes one start run two passes.
            app.Ui(() => { app.Form.m_ContinueTest = true; app.Form.m_ContinueTestCount = 2; });
            try
            {
                app.RunCH1("CONTINUE0001");
                // Two passes take longer than one cycle, hence the 20000 ms wait for two new rows.
                Assert.True(App.Until(() => app.Ui(() => ((DataGridView)app.Get("DataGridView1")).Rows.Count) == rows + 2, 20000));
                // Two passes add only one to the OK counter.
                Assert.True(App.Until(() => int.Parse(app.Text("lb_OKnumber")) == ok + 1));
            }
            finally
            {
                // Continuous mode is turned off even if an assert fails, so later single cycles do
                // not repeat.
                app.Ui(() => app.Form.m_ContinueTest = false);
            }
            Assert.Equal(2, File.ReadLines(txt).Count(l => l.Contains("条形码 CONTINUE0001 ") && l.EndsWith("结果OK")));
        }

        [Fact]
        public void Operator_cannot_start_and_reset_stops_a_running_test()
        {
            // For the operator the start menu does not start the test, which the assert checks
            // through ch1workstation staying at 6.
            app.Role("操作员");
            app.Menu("CH1仪器启动");
            Assert.Equal(6, (int)app.Get("ch1workstation"));

            app.Role("工程师");
            app.Testers.SetRegister(1, 8, 100); // a 10 s test stage
            try
            {
                app.Menu("CH1仪器启动");
                // Waits until register 34 of tester 1 reads 4 before resetting, so the reset meets
                // a test in progress.
                Assert.True(App.Until(() => app.Testers.Registers(1)[34] == 4));
                app.Menu("CH1仪器-复位");
                // After the reset, coil 2 of tester 1 goes off and the channel shows standby.
                Assert.True(App.Until(() => !app.Testers.Coils(1)[2]));
                Assert.True(App.Until(() => app.Text("lb_CH1_Status") == "待机"));
                Assert.Equal(0, app.Testers.Registers(1)[41]);
            }
            finally
            {
                // Register 8 goes back to 5 so later cycles run the short stage again.
                app.Testers.SetRegister(1, 8, 5);
            }
        }

        [Fact]
        public void Counters_survive_a_restart_and_clear_zeroes_them()
        {
            // AddOK runs on the UI thread against the form's own Production object.
            app.Ui(() => ((Production)app.Get("m_production")).AddOK());
            // A second Production on the same JSON file sees the same total, which shows AddOK
            // saves to the file.
            Production reread = new Production(Path.Combine(app.Dir, "production.json"));
            Assert.Equal(((Production)app.Get("m_production")).GetTotal(), reread.GetTotal());

            app.Role("工程师");
            // Runs without waiting, because the confirmation box blocks until app.Answer presses
            // Yes.
            app.Menu("产能清零", async: true);
            Assert.Equal("确定要清零吗？", app.Answer(DialogResult.Yes));
            // The label may already show 0 (AddOK alone does not refresh it), so the file is waited for.
            Assert.True(App.Until(() => new Production(Path.Combine(app.Dir, "production.json")).GetTotal() == 0));
            // The total label and the OK rate then both show zero.
            Assert.True(App.Until(() => app.Text("lb_Total") == "0"));
            Assert.Equal("0%", app.Text("lb_OKRate"));
        }

        [Fact]
        public void Grid_rows_are_coloured_by_result()
        {
            Color[] colours = app.Ui(() =>
            {
                DataGridView grid = (DataGridView)app.Get("DataGridView2");
                // Each row is inserted at index 0, so after three inserts the order is OK, NG,
                // "--".
                grid.Rows.Insert(0, "t", "c", "p", "l", "--");
                grid.Rows.Insert(0, "t", "c", "p", "l", "NG");
                grid.Rows.Insert(0, "t", "c", "p", "l", "OK");
                // The paint handler is called with null arguments and recolours every row.
                app.Call("DataGridView2_RowPrePaint", null, null);
                return Enumerable.Range(0, 3).Select(i => grid.Rows[i].DefaultCellStyle.ForeColor).ToArray();
            });
            // OK rows are green, NG rows red and any other result blue.
            Assert.Equal(new[] { Color.Green, Color.Red, Color.Blue }, colours);
        }
    }
}
