/*
 * Edits one set of test parameters, chosen by a channel from 1 to 4 and by P or N, for the
 * instance reached through Form1.f1. Changing either combo box reloads the sixteen text boxes and
 * the checkbox from GetYiqiParam. Saving parses every box and stops at the first bad entry. It
 * then assigns the values onto the returned record, writes them to config.json and raises
 * Signal_PLC_WriteCoil with the mode flag. Nothing loads until both combo boxes have a selection,
 * and the constructor sets both so the first load happens when the form opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Electricity : Form
    {
        private Label label1;
        private ComboBox cb_Channel;
        private Label label2;
        private ComboBox cb_PorN;
        private Label label_fulltime;
        private TextBox tb_fulltime;
        private Label label_balantime;
        private TextBox tb_balantime;
        private Label label_testtime1;
        private TextBox tb_testtime1;
        private Label label_exhausttime;
        private TextBox tb_exhausttime;
        private Label label_delaytime1;
        private TextBox tb_delaytime1;
        private Label label_delaytime2;
        private TextBox tb_delaytime2;
        private Label label_relievedelay;
        private TextBox tb_relievedelay;
        private Label label_evolume;
        private TextBox tb_evolume;
        private Label label_fptoplimit;
        private TextBox tb_fptoplimit;
        private Label label_fplowlimit;
        private TextBox tb_fplowlimit;
        private Label label_balanpremax;
        private TextBox tb_balanpremax;
        private Label label_balanpremin;
        private TextBox tb_balanpremin;
        private Label label_leaktoplimit;
        private TextBox tb_leaktoplimit;
        private Label label_leaklowlimit;
        private TextBox tb_leaklowlimit;
        private Label label_punit;
        private TextBox tb_punit;
        private Label label_lunit;
        private TextBox tb_lunit;
        /// <summary>
        /// Its checked state is the only value that is both saved and passed to
        /// Signal_PLC_WriteCoil.
        /// </summary>
        private CheckBox cb_opmode;
        private Button bt_Save;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Handlers receive a coil number and the state to write; within this class the event is
        /// raised only after a successful save.
        /// </summary>
        public delegate void MySignalHandler(int msg, bool mode);
        public event MySignalHandler Signal_PLC_WriteCoil;
        public Electricity()
        {
            InitializeComponent();
            // Setting the channel first fires cb_Param_SelectedIndexChanged while cb_PorN is still
            // at -1, so LoadParam returns early; the next line then loads channel 1, P.
            cb_Channel.SelectedIndex = 0;
            cb_PorN.SelectedIndex = 0;
        }

        /// <summary>
        /// Both combo boxes share this handler, so changing either one overwrites the text boxes
        /// and drops any unsaved edits.
        /// </summary>
        private void cb_Param_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadParam();
        }

        /// <summary> 显示所选通道、正负压的参数 </summary>
        private void LoadParam()
        {
            // An index of -1 means nothing is chosen yet; without this guard the channel would be
            // 0 and the P/N text would be empty.
            if (cb_Channel.SelectedIndex < 0 || cb_PorN.SelectedIndex < 0)
                return;
            // The channel number is the index plus one, so the second item gives 2; P/N is passed
            // as the item text, "P" or "N".
            yiqiParam p = Form1.f1.GetYiqiParam(cb_Channel.SelectedIndex + 1, cb_PorN.Text);
            tb_fulltime.Text = p.fulltime.ToString();
            tb_balantime.Text = p.balantime.ToString();
            tb_testtime1.Text = p.testtime1.ToString();
            tb_exhausttime.Text = p.exhausttime.ToString();
            tb_delaytime1.Text = p.delaytime1.ToString();
            tb_delaytime2.Text = p.delaytime2.ToString();
            tb_relievedelay.Text = p.relievedelay.ToString();
            tb_evolume.Text = p.evolume.ToString();
            tb_fptoplimit.Text = p.fptoplimit.ToString();
            tb_fplowlimit.Text = p.fplowlimit.ToString();
            tb_balanpremax.Text = p.balanpremax.ToString();
            tb_balanpremin.Text = p.balanpremin.ToString();
            tb_leaktoplimit.Text = p.leaktoplimit.ToString();
            tb_leaklowlimit.Text = p.leaklowlimit.ToString();
            tb_punit.Text = p.punit.ToString();
            tb_lunit.Text = p.lunit.ToString();
            cb_opmode.Checked = p.opmode;
        }

        /// <summary>
        /// The text is trimmed first, so " 12 " gives 12. On failure the message starts with the
        /// label text minus its trailing full-width colon, so 充气时间(0.1s)： becomes 充气时间(0.1s)必须为整数!,
        /// and focus moves to the bad box.
        /// </summary>
        private bool ParseInt(TextBox tb, Label label, out int value)
        {
            if (int.TryParse(tb.Text.Trim(), out value))
                return true;
            MessageBox.Show(label.Text.TrimEnd('：') + "必须为整数!");
            tb.Focus();
            return false;
        }

        /// <summary>
        /// Works like ParseInt but for decimals. Without a culture argument, float.TryParse follows
        /// the current culture's decimal separator, the same one ToString uses when saving.
        /// </summary>
        private bool ParseFloat(TextBox tb, Label label, out float value)
        {
            if (float.TryParse(tb.Text.Trim(), out value))
                return true;
            MessageBox.Show(label.Text.TrimEnd('：') + "必须为数字!");
            tb.Focus();
            return false;
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            try
            {
                int fulltime;
                int balantime;
                int testtime1;
                int exhausttime;
                int delaytime1;
                int delaytime2;
                int relievedelay;
                int punit;
                int lunit;
                float evolume;
                float fptoplimit;
                float fplowlimit;
                float balanpremax;
                float balanpremin;
                float leaktoplimit;
                float leaklowlimit;
                // The || chain short-circuits, so only the first invalid box is reported, and
                // nothing is assigned or written unless every field parses.
                if (!ParseInt(tb_fulltime, label_fulltime, out fulltime)
                    || !ParseInt(tb_balantime, label_balantime, out balantime)
                    || !ParseInt(tb_testtime1, label_testtime1, out testtime1)
                    || !ParseInt(tb_exhausttime, label_exhausttime, out exhausttime)
                    || !ParseInt(tb_delaytime1, label_delaytime1, out delaytime1)
                    || !ParseInt(tb_delaytime2, label_delaytime2, out delaytime2)
                    || !ParseInt(tb_relievedelay, label_relievedelay, out relievedelay)
                    || !ParseFloat(tb_evolume, label_evolume, out evolume)
                    || !ParseFloat(tb_fptoplimit, label_fptoplimit, out fptoplimit)
                    || !ParseFloat(tb_fplowlimit, label_fplowlimit, out fplowlimit)
                    || !ParseFloat(tb_balanpremax, label_balanpremax, out balanpremax)
                    || !ParseFloat(tb_balanpremin, label_balanpremin, out balanpremin)
                    || !ParseFloat(tb_leaktoplimit, label_leaktoplimit, out leaktoplimit)
                    || !ParseFloat(tb_leaklowlimit, label_leaklowlimit, out leaklowlimit)
                    || !ParseInt(tb_punit, label_punit, out punit)
                    || !ParseInt(tb_lunit, label_lunit, out lunit))
                    return;
                bool opmode = cb_opmode.Checked;
                // Uses the same index-to-channel mapping as LoadParam, so the save targets the
                // record that was loaded.
                int ch = cb_Channel.SelectedIndex + 1;
                string porn = cb_PorN.Text;

                yiqiParam p = Form1.f1.GetYiqiParam(ch, porn);
                p.fulltime = fulltime;
                p.balantime = balantime;
                p.testtime1 = testtime1;
                p.exhausttime = exhausttime;
                p.delaytime1 = delaytime1;
                p.delaytime2 = delaytime2;
                p.relievedelay = relievedelay;
                p.evolume = evolume;
                p.fptoplimit = fptoplimit;
                p.fplowlimit = fplowlimit;
                p.balanpremax = balanpremax;
                p.balanpremin = balanpremin;
                p.leaktoplimit = leaktoplimit;
                p.leaklowlimit = leaklowlimit;
                p.punit = punit;
                p.lunit = lunit;
                p.opmode = opmode;

                // 键名与yiqiParamInit相同："<通道><P|N><名称>1"
                JsonConfig config = new JsonConfig("config.json");
                // Worked key: channel 3 with N gives "3N", so fulltime is stored as "3Nfulltime1"
                // and testtime1 as "3Ntesttime11", because the trailing 1 is added even to names
                // that already end in 1.
                string key = ch + porn;
                config.SetValue(key + "fulltime1", fulltime.ToString());
                config.SetValue(key + "balantime1", balantime.ToString());
                config.SetValue(key + "testtime11", testtime1.ToString());
                config.SetValue(key + "exhausttime1", exhausttime.ToString());
                config.SetValue(key + "delaytime11", delaytime1.ToString());
                config.SetValue(key + "delaytime21", delaytime2.ToString());
                config.SetValue(key + "relievedelay1", relievedelay.ToString());
                config.SetValue(key + "evolume1", evolume.ToString());
                config.SetValue(key + "fptoplimit1", fptoplimit.ToString());
                config.SetValue(key + "fplowlimit1", fplowlimit.ToString());
                config.SetValue(key + "balanpremax1", balanpremax.ToString());
                config.SetValue(key + "balanpremin1", balanpremin.ToString());
                config.SetValue(key + "leaktoplimit1", leaktoplimit.ToString());
                config.SetValue(key + "leaklowlimit1", leaklowlimit.ToString());
                // punit, lunit and opmode go to SetValue as int and bool, while the values above
                // are passed as strings.
                config.SetValue(key + "punit1", punit);
                config.SetValue(key + "lunit1", lunit);
                config.SetValue(key + "opmode1", opmode);

                // The coil number is 999 plus the channel, so channel 1 gives 1000 and channel 4
                // gives 1003; the ?. skips the call when no handler is attached.
                Signal_PLC_WriteCoil?.Invoke(999 + ch, opmode);
                MessageBox.Show("保存成功!");
            }
            catch (Exception a)
            {
                // Any exception from the lookup, the config writes or an event handler ends up
                // here. Steps done before it are not undone, and the success message is not shown.
                MessageBox.Show(a.Message);
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ParseInt and ParseFloat reuse the label texts set here in their error messages, so
        /// renaming a label changes those messages.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cb_Channel = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_PorN = new System.Windows.Forms.ComboBox();
            this.label_fulltime = new System.Windows.Forms.Label();
            this.tb_fulltime = new System.Windows.Forms.TextBox();
            this.label_balantime = new System.Windows.Forms.Label();
            this.tb_balantime = new System.Windows.Forms.TextBox();
            this.label_testtime1 = new System.Windows.Forms.Label();
            this.tb_testtime1 = new System.Windows.Forms.TextBox();
            this.label_exhausttime = new System.Windows.Forms.Label();
            this.tb_exhausttime = new System.Windows.Forms.TextBox();
            this.label_delaytime1 = new System.Windows.Forms.Label();
            this.tb_delaytime1 = new System.Windows.Forms.TextBox();
            this.label_delaytime2 = new System.Windows.Forms.Label();
            this.tb_delaytime2 = new System.Windows.Forms.TextBox();
            this.label_relievedelay = new System.Windows.Forms.Label();
            this.tb_relievedelay = new System.Windows.Forms.TextBox();
            this.label_evolume = new System.Windows.Forms.Label();
            this.tb_evolume = new System.Windows.Forms.TextBox();
            this.label_fptoplimit = new System.Windows.Forms.Label();
            this.tb_fptoplimit = new System.Windows.Forms.TextBox();
            this.label_fplowlimit = new System.Windows.Forms.Label();
            this.tb_fplowlimit = new System.Windows.Forms.TextBox();
            this.label_balanpremax = new System.Windows.Forms.Label();
            this.tb_balanpremax = new System.Windows.Forms.TextBox();
            this.label_balanpremin = new System.Windows.Forms.Label();
            this.tb_balanpremin = new System.Windows.Forms.TextBox();
            this.label_leaktoplimit = new System.Windows.Forms.Label();
            this.tb_leaktoplimit = new System.Windows.Forms.TextBox();
            this.label_leaklowlimit = new System.Windows.Forms.Label();
            this.tb_leaklowlimit = new System.Windows.Forms.TextBox();
            this.label_punit = new System.Windows.Forms.Label();
            this.tb_punit = new System.Windows.Forms.TextBox();
            this.label_lunit = new System.Windows.Forms.Label();
            this.tb_lunit = new System.Windows.Forms.TextBox();
            this.cb_opmode = new System.Windows.Forms.CheckBox();
            this.bt_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "通道：";
            // 
            // cb_Channel
            // 
            this.cb_Channel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Channel.FormattingEnabled = true;
            this.cb_Channel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cb_Channel.Location = new System.Drawing.Point(130, 20);
            this.cb_Channel.Name = "cb_Channel";
            this.cb_Channel.Size = new System.Drawing.Size(100, 20);
            this.cb_Channel.TabIndex = 1;
            this.cb_Channel.SelectedIndexChanged += new System.EventHandler(this.cb_Param_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(260, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "正/负压：";
            // 
            // cb_PorN
            // 
            this.cb_PorN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_PorN.FormattingEnabled = true;
            this.cb_PorN.Items.AddRange(new object[] {
            "P",
            "N"});
            this.cb_PorN.Location = new System.Drawing.Point(370, 20);
            this.cb_PorN.Name = "cb_PorN";
            this.cb_PorN.Size = new System.Drawing.Size(100, 20);
            this.cb_PorN.TabIndex = 3;
            this.cb_PorN.SelectedIndexChanged += new System.EventHandler(this.cb_Param_SelectedIndexChanged);
            // 
            // label_fulltime
            // 
            this.label_fulltime.AutoSize = true;
            this.label_fulltime.Location = new System.Drawing.Point(20, 68);
            this.label_fulltime.Name = "label_fulltime";
            this.label_fulltime.Size = new System.Drawing.Size(96, 12);
            this.label_fulltime.TabIndex = 4;
            this.label_fulltime.Text = "充气时间(0.1s)：";
            // 
            // tb_fulltime
            // 
            this.tb_fulltime.Location = new System.Drawing.Point(130, 65);
            this.tb_fulltime.Name = "tb_fulltime";
            this.tb_fulltime.Size = new System.Drawing.Size(100, 21);
            this.tb_fulltime.TabIndex = 5;
            // 
            // label_balantime
            // 
            this.label_balantime.AutoSize = true;
            this.label_balantime.Location = new System.Drawing.Point(20, 100);
            this.label_balantime.Name = "label_balantime";
            this.label_balantime.Size = new System.Drawing.Size(96, 12);
            this.label_balantime.TabIndex = 6;
            this.label_balantime.Text = "平衡时间(0.1s)：";
            // 
            // tb_balantime
            // 
            this.tb_balantime.Location = new System.Drawing.Point(130, 97);
            this.tb_balantime.Name = "tb_balantime";
            this.tb_balantime.Size = new System.Drawing.Size(100, 21);
            this.tb_balantime.TabIndex = 7;
            // 
            // label_testtime1
            // 
            this.label_testtime1.AutoSize = true;
            this.label_testtime1.Location = new System.Drawing.Point(20, 132);
            this.label_testtime1.Name = "label_testtime1";
            this.label_testtime1.Size = new System.Drawing.Size(96, 12);
            this.label_testtime1.TabIndex = 8;
            this.label_testtime1.Text = "检测时间(0.1s)：";
            // 
            // tb_testtime1
            // 
            this.tb_testtime1.Location = new System.Drawing.Point(130, 129);
            this.tb_testtime1.Name = "tb_testtime1";
            this.tb_testtime1.Size = new System.Drawing.Size(100, 21);
            this.tb_testtime1.TabIndex = 9;
            // 
            // label_exhausttime
            // 
            this.label_exhausttime.AutoSize = true;
            this.label_exhausttime.Location = new System.Drawing.Point(20, 164);
            this.label_exhausttime.Name = "label_exhausttime";
            this.label_exhausttime.Size = new System.Drawing.Size(96, 12);
            this.label_exhausttime.TabIndex = 10;
            this.label_exhausttime.Text = "排气时间(0.1s)：";
            // 
            // tb_exhausttime
            // 
            this.tb_exhausttime.Location = new System.Drawing.Point(130, 161);
            this.tb_exhausttime.Name = "tb_exhausttime";
            this.tb_exhausttime.Size = new System.Drawing.Size(100, 21);
            this.tb_exhausttime.TabIndex = 11;
            // 
            // label_delaytime1
            // 
            this.label_delaytime1.AutoSize = true;
            this.label_delaytime1.Location = new System.Drawing.Point(20, 196);
            this.label_delaytime1.Name = "label_delaytime1";
            this.label_delaytime1.Size = new System.Drawing.Size(48, 12);
            this.label_delaytime1.TabIndex = 12;
            this.label_delaytime1.Text = "后延时：";
            // 
            // tb_delaytime1
            // 
            this.tb_delaytime1.Location = new System.Drawing.Point(130, 193);
            this.tb_delaytime1.Name = "tb_delaytime1";
            this.tb_delaytime1.Size = new System.Drawing.Size(100, 21);
            this.tb_delaytime1.TabIndex = 13;
            // 
            // label_delaytime2
            // 
            this.label_delaytime2.AutoSize = true;
            this.label_delaytime2.Location = new System.Drawing.Point(20, 228);
            this.label_delaytime2.Name = "label_delaytime2";
            this.label_delaytime2.Size = new System.Drawing.Size(60, 12);
            this.label_delaytime2.TabIndex = 14;
            this.label_delaytime2.Text = "零点延时：";
            // 
            // tb_delaytime2
            // 
            this.tb_delaytime2.Location = new System.Drawing.Point(130, 225);
            this.tb_delaytime2.Name = "tb_delaytime2";
            this.tb_delaytime2.Size = new System.Drawing.Size(100, 21);
            this.tb_delaytime2.TabIndex = 15;
            // 
            // label_relievedelay
            // 
            this.label_relievedelay.AutoSize = true;
            this.label_relievedelay.Location = new System.Drawing.Point(20, 260);
            this.label_relievedelay.Name = "label_relievedelay";
            this.label_relievedelay.Size = new System.Drawing.Size(60, 12);
            this.label_relievedelay.TabIndex = 16;
            this.label_relievedelay.Text = "卸荷延时：";
            // 
            // tb_relievedelay
            // 
            this.tb_relievedelay.Location = new System.Drawing.Point(130, 257);
            this.tb_relievedelay.Name = "tb_relievedelay";
            this.tb_relievedelay.Size = new System.Drawing.Size(100, 21);
            this.tb_relievedelay.TabIndex = 17;
            // 
            // label_evolume
            // 
            this.label_evolume.AutoSize = true;
            this.label_evolume.Location = new System.Drawing.Point(20, 292);
            this.label_evolume.Name = "label_evolume";
            this.label_evolume.Size = new System.Drawing.Size(60, 12);
            this.label_evolume.TabIndex = 18;
            this.label_evolume.Text = "工件体积：";
            // 
            // tb_evolume
            // 
            this.tb_evolume.Location = new System.Drawing.Point(130, 289);
            this.tb_evolume.Name = "tb_evolume";
            this.tb_evolume.Size = new System.Drawing.Size(100, 21);
            this.tb_evolume.TabIndex = 19;
            // 
            // label_fptoplimit
            // 
            this.label_fptoplimit.AutoSize = true;
            this.label_fptoplimit.Location = new System.Drawing.Point(260, 68);
            this.label_fptoplimit.Name = "label_fptoplimit";
            this.label_fptoplimit.Size = new System.Drawing.Size(84, 12);
            this.label_fptoplimit.TabIndex = 20;
            this.label_fptoplimit.Text = "充气压力上限：";
            // 
            // tb_fptoplimit
            // 
            this.tb_fptoplimit.Location = new System.Drawing.Point(370, 65);
            this.tb_fptoplimit.Name = "tb_fptoplimit";
            this.tb_fptoplimit.Size = new System.Drawing.Size(100, 21);
            this.tb_fptoplimit.TabIndex = 21;
            // 
            // label_fplowlimit
            // 
            this.label_fplowlimit.AutoSize = true;
            this.label_fplowlimit.Location = new System.Drawing.Point(260, 100);
            this.label_fplowlimit.Name = "label_fplowlimit";
            this.label_fplowlimit.Size = new System.Drawing.Size(84, 12);
            this.label_fplowlimit.TabIndex = 22;
            this.label_fplowlimit.Text = "充气压力下限：";
            // 
            // tb_fplowlimit
            // 
            this.tb_fplowlimit.Location = new System.Drawing.Point(370, 97);
            this.tb_fplowlimit.Name = "tb_fplowlimit";
            this.tb_fplowlimit.Size = new System.Drawing.Size(100, 21);
            this.tb_fplowlimit.TabIndex = 23;
            // 
            // label_balanpremax
            // 
            this.label_balanpremax.AutoSize = true;
            this.label_balanpremax.Location = new System.Drawing.Point(260, 132);
            this.label_balanpremax.Name = "label_balanpremax";
            this.label_balanpremax.Size = new System.Drawing.Size(84, 12);
            this.label_balanpremax.TabIndex = 24;
            this.label_balanpremax.Text = "平衡压差上限：";
            // 
            // tb_balanpremax
            // 
            this.tb_balanpremax.Location = new System.Drawing.Point(370, 129);
            this.tb_balanpremax.Name = "tb_balanpremax";
            this.tb_balanpremax.Size = new System.Drawing.Size(100, 21);
            this.tb_balanpremax.TabIndex = 25;
            // 
            // label_balanpremin
            // 
            this.label_balanpremin.AutoSize = true;
            this.label_balanpremin.Location = new System.Drawing.Point(260, 164);
            this.label_balanpremin.Name = "label_balanpremin";
            this.label_balanpremin.Size = new System.Drawing.Size(84, 12);
            this.label_balanpremin.TabIndex = 26;
            this.label_balanpremin.Text = "平衡压差下限：";
            // 
            // tb_balanpremin
            // 
            this.tb_balanpremin.Location = new System.Drawing.Point(370, 161);
            this.tb_balanpremin.Name = "tb_balanpremin";
            this.tb_balanpremin.Size = new System.Drawing.Size(100, 21);
            this.tb_balanpremin.TabIndex = 27;
            // 
            // label_leaktoplimit
            // 
            this.label_leaktoplimit.AutoSize = true;
            this.label_leaktoplimit.Location = new System.Drawing.Point(260, 196);
            this.label_leaktoplimit.Name = "label_leaktoplimit";
            this.label_leaktoplimit.Size = new System.Drawing.Size(72, 12);
            this.label_leaktoplimit.TabIndex = 28;
            this.label_leaktoplimit.Text = "泄漏量上限：";
            // 
            // tb_leaktoplimit
            // 
            this.tb_leaktoplimit.Location = new System.Drawing.Point(370, 193);
            this.tb_leaktoplimit.Name = "tb_leaktoplimit";
            this.tb_leaktoplimit.Size = new System.Drawing.Size(100, 21);
            this.tb_leaktoplimit.TabIndex = 29;
            // 
            // label_leaklowlimit
            // 
            this.label_leaklowlimit.AutoSize = true;
            this.label_leaklowlimit.Location = new System.Drawing.Point(260, 228);
            this.label_leaklowlimit.Name = "label_leaklowlimit";
            this.label_leaklowlimit.Size = new System.Drawing.Size(72, 12);
            this.label_leaklowlimit.TabIndex = 30;
            this.label_leaklowlimit.Text = "泄漏量下限：";
            // 
            // tb_leaklowlimit
            // 
            this.tb_leaklowlimit.Location = new System.Drawing.Point(370, 225);
            this.tb_leaklowlimit.Name = "tb_leaklowlimit";
            this.tb_leaklowlimit.Size = new System.Drawing.Size(100, 21);
            this.tb_leaklowlimit.TabIndex = 31;
            // 
            // label_punit
            // 
            this.label_punit.AutoSize = true;
            this.label_punit.Location = new System.Drawing.Point(260, 260);
            this.label_punit.Name = "label_punit";
            this.label_punit.Size = new System.Drawing.Size(60, 12);
            this.label_punit.TabIndex = 32;
            this.label_punit.Text = "压力单位：";
            // 
            // tb_punit
            // 
            this.tb_punit.Location = new System.Drawing.Point(370, 257);
            this.tb_punit.Name = "tb_punit";
            this.tb_punit.Size = new System.Drawing.Size(100, 21);
            this.tb_punit.TabIndex = 33;
            // 
            // label_lunit
            // 
            this.label_lunit.AutoSize = true;
            this.label_lunit.Location = new System.Drawing.Point(260, 292);
            this.label_lunit.Name = "label_lunit";
            this.label_lunit.Size = new System.Drawing.Size(60, 12);
            this.label_lunit.TabIndex = 34;
            this.label_lunit.Text = "泄漏单位：";
            // 
            // tb_lunit
            // 
            this.tb_lunit.Location = new System.Drawing.Point(370, 289);
            this.tb_lunit.Name = "tb_lunit";
            this.tb_lunit.Size = new System.Drawing.Size(100, 21);
            this.tb_lunit.TabIndex = 35;
            // 
            // cb_opmode
            // 
            this.cb_opmode.AutoSize = true;
            this.cb_opmode.Location = new System.Drawing.Point(22, 323);
            this.cb_opmode.Name = "cb_opmode";
            this.cb_opmode.Size = new System.Drawing.Size(42, 16);
            this.cb_opmode.TabIndex = 36;
            this.cb_opmode.Text = "模式";
            this.cb_opmode.UseVisualStyleBackColor = true;
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(200, 345);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(95, 35);
            this.bt_Save.TabIndex = 37;
            this.bt_Save.Text = "保存";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // Electricity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 395);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_Channel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cb_PorN);
            this.Controls.Add(this.label_fulltime);
            this.Controls.Add(this.tb_fulltime);
            this.Controls.Add(this.label_balantime);
            this.Controls.Add(this.tb_balantime);
            this.Controls.Add(this.label_testtime1);
            this.Controls.Add(this.tb_testtime1);
            this.Controls.Add(this.label_exhausttime);
            this.Controls.Add(this.tb_exhausttime);
            this.Controls.Add(this.label_delaytime1);
            this.Controls.Add(this.tb_delaytime1);
            this.Controls.Add(this.label_delaytime2);
            this.Controls.Add(this.tb_delaytime2);
            this.Controls.Add(this.label_relievedelay);
            this.Controls.Add(this.tb_relievedelay);
            this.Controls.Add(this.label_evolume);
            this.Controls.Add(this.tb_evolume);
            this.Controls.Add(this.label_fptoplimit);
            this.Controls.Add(this.tb_fptoplimit);
            this.Controls.Add(this.label_fplowlimit);
            this.Controls.Add(this.tb_fplowlimit);
            this.Controls.Add(this.label_balanpremax);
            this.Controls.Add(this.tb_balanpremax);
            this.Controls.Add(this.label_balanpremin);
            this.Controls.Add(this.tb_balanpremin);
            this.Controls.Add(this.label_leaktoplimit);
            this.Controls.Add(this.tb_leaktoplimit);
            this.Controls.Add(this.label_leaklowlimit);
            this.Controls.Add(this.tb_leaklowlimit);
            this.Controls.Add(this.label_punit);
            this.Controls.Add(this.tb_punit);
            this.Controls.Add(this.label_lunit);
            this.Controls.Add(this.tb_lunit);
            this.Controls.Add(this.cb_opmode);
            this.Controls.Add(this.bt_Save);
            this.Name = "Electricity";
            this.Text = "测试参数";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
