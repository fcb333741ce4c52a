using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bench;
using Newtonsoft.Json.Linq;
using WELNOVIA;
using Xunit;

namespace WELNOVIA.Tests
{
    /// <summary>
    /// The program as an operator runs it: Form1 on its own UI thread, with the bench stand-ins
    /// (testers, PLC, network scanners, MES) and serial pty pairs on this machine, in a work folder
    /// of its own holding config.json.
    /// </summary>
    public sealed class App : IDisposable
    {
        public const string PtyDir = "/tmp/leaktest";
        public readonly TesterGateway Testers = new TesterGateway();
        public readonly PlcServer Plc = new PlcServer();
        public readonly ScannerServer Scanners = new ScannerServer();
        public readonly MesServer Mes = new MesServer();
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "leaktest-" + Guid.NewGuid().ToString("N"));
        public Form1 Form;
        /// <summary> Role and counters shown right after the start </summary>
        public string StartUser, StartTotal;
        private readonly List<Process> socats = new List<Process>();

        public App()
        {
            Directory.CreateDirectory(Dir);
            Directory.CreateDirectory(PtyDir);
            JObject config = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json")));
            for (int n = 1; n <= 4; n++)
            {
                config[$"SerialPort_CH{n}PortName"] = $"{PtyDir}/scan{n}";
                socats.Add(Process.Start("socat", $"pty,raw,echo=0,link={PtyDir}/scan{n} pty,raw,echo=0,link={PtyDir}/scan{n}b"));
            }
            foreach (string time in new[] { "fulltime", "balantime", "testtime1", "exhausttime" })
                config["1P" + time + "1"] = "5";
            config["SavePath"] = Path.Combine(Dir, "save");
            config["SaveExcel"] = false;
            config["MESswitch"] = true;
            config["userPassword"] = "pw1&pw2";
            File.WriteAllText(Path.Combine(Dir, "config.json"), config.ToString());
            Environment.CurrentDirectory = Dir;
            Until(() => Enumerable.Range(1, 4).All(n => File.Exists($"{PtyDir}/scan{n}b")), 5000);

            Testers.Start();
            Plc.Start();
            Scanners.Start();
            Mes.Start();

            var loaded = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                Form = new Form1();
                Form.Load += (s, e) => loaded.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            loaded.WaitOne();
            Ui(() => { StartUser = Label("lb_User"); StartTotal = Label("lb_Total"); });
            Assert.True(Until(() => Ui(() => Enumerable.Range(1, 4).All(n => Label($"lb_CH{n}Communication_status") == "OK")), 15000));
        }

        public void Dispose()
        {
            foreach (Process p in socats)
                try { p.Kill(); } catch (Exception) { }
            Testers.Stop();
            Plc.Stop();
            Scanners.Stop();
            Mes.Stop();
        }

        public static bool Until(Func<bool> condition, int ms = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > ms) return false;
                Thread.Sleep(100);
            }
            return true;
        }

        public void Ui(Action action) => Form.Invoke(action);

        public T Ui<T>(Func<T> func) => (T)Form.Invoke(func);

        public object Get(string field, object owner = null)
        {
            owner = owner ?? Form;
            return owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public void Set(string field, object value) =>
            typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);

        public object Call(string method, params object[] args) => Call(Form, method, args);

        public static object Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(owner, args);

        /// <summary> Text of a control of Form1 (call on the UI thread) </summary>
        public string Label(string name) => ((Control)Get(name)).Text;

        public string Text(string name) => Ui(() => Label(name));

        public void SetText(string name, string text) => Ui(() => ((Control)Get(name)).Text = text);

        public ModbusTCP_28 Client(int ch) => (ModbusTCP_28)Get($"LL28CH{ch}client");

        /// <summary> Clicks a nav bar item; with async the call does not wait (for items that show a message box). </summary>
        public void Menu(string text, bool async = false)
        {
            Action click = () => ((MenuStrip)Get("uiNavBar1")).Items.Cast<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).First(i => i.Text == text).PerformClick();
            if (async) Form.BeginInvoke(click); else Ui(click);
        }

        public void Role(string role) => Ui(() => { Form.User = role; Form.lb_User.Text = role; });

        public T Window<T>() where T : Form => Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault());

        /// <summary> Waits for a message box, answers it and returns its text. </summary>
        public string Answer(DialogResult answer = DialogResult.OK, int ms = 5000)
        {
            Form box = null;
            Until(() => (box = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"))) != null, ms);
            Assert.NotNull(box);
            return (string)box.Invoke(new Func<string>(() =>
            {
                box.DialogResult = answer;
                return (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            }));
        }

        /// <summary> Closes every window the test opened, leaving the main window. </summary>
        public void CloseWindows() => Ui(() =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList()) f.Close();
        });

        /// <summary> Runs a window's handler that ends in a message box, answers it and returns its text. </summary>
        public string Press(Form window, string handler, DialogResult answer = DialogResult.OK)
        {
            Form.BeginInvoke(new Action(() => Call(window, handler, null, EventArgs.Empty)));
            return Answer(answer);
        }

        /// <summary> Opens the login window from the menu with the password typed in </summary>
        public Form_LogOn LogOn(string password)
        {
            Menu("登录");
            Form_LogOn logon = Window<Form_LogOn>();
            Type(logon, "tb_Password", password);
            return logon;
        }

        public void Check(Form window, string box, bool value) => Ui(() => ((CheckBox)Get(box, window)).Checked = value);

        public void Type(Form window, string box, string text) => Ui(() => ((Control)Get(box, window)).Text = text);

        /// <summary> Empties the four code boxes and the last TCP codes, MES offline unless asked </summary>
        public void Idle(bool mes = false)
        {
            Ui(() =>
            {
                foreach (string b in new[] { "button2", "button3", "bt_code3clear", "bt_code4clear" })
                    ((Button)Get(b)).PerformClick();
            });
            if (mes && !MES())
            {
                Set("m_MESswitch", false);
                Role("工程师");
                Menu("MES在线/离线");
            }
            else if (!mes)
                Set("m_MESswitch", false);
        }

        /// <summary> Checks a code in on CH1 and runs one test on it as 工程师; waits until the channel is back in standby </summary>
        public void RunCH1(string code)
        {
            Idle(MES());
            SetText("tb_CH1Code", code);
            Role("工程师");
            int rows = Ui(() => ((DataGridView)Get("DataGridView1")).Rows.Count);
            Menu("CH1仪器启动");
            Assert.True(Until(() => Ui(() => ((DataGridView)Get("DataGridView1")).Rows.Count) > rows && Text("tb_CH1Code") == "", 20000));
            Assert.True(Until(() => Text("lb_CH1_Status") == "待机"));
        }

        public bool MES() => (bool)Get("m_MESswitch");

        public JObject Config() => JObject.Parse(File.ReadAllText(Path.Combine(Dir, "config.json")));
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<App> { }
}
