/*
 * Settings dialog for the four leak-tester channels; each row holds an address and an auto-connect
 * check box, loaded from config.json in the constructor. Save trims the addresses, sets all eight
 * values through JsonConfig and copies them into the public fields of the running Form1. The
 * handler only updates values; it does not itself reconnect the testers that Form1_Load already
 * connected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Form_NetworkSet : Form
    {
        private Label label1;
        private TextBox tb_CH1IP;
        private CheckBox cb_CH1AutoConnect;
        private Label label2;
        private TextBox tb_CH2IP;
        private CheckBox cb_CH2AutoConnect;
        private Label label3;
        private TextBox tb_CH3IP;
        private CheckBox cb_CH3AutoConnect;
        private Label label4;
        private TextBox tb_CH4IP;
        private CheckBox cb_CH4AutoConnect;
        private Button bt_Save;
        private System.ComponentModel.IContainer components = null;
        public Form_NetworkSet()
        {
            InitializeComponent();
            JsonConfig config = new JsonConfig("config.json");
            tb_CH1IP.Text = config.GetValue<string>("CH1_IP", "127.0.0.1");
            tb_CH2IP.Text = config.GetValue<string>("CH2_IP", "127.0.0.1");
            tb_CH3IP.Text = config.GetValue<string>("CH3_IP", "127.0.0.1");
            tb_CH4IP.Text = config.GetValue<string>("CH4_IP", "127.0.0.1");
            // Auto-connect falls back to on, the same fallback Form1_Load uses, so an absent key
            // reads alike in both places.
            cb_CH1AutoConnect.Checked = config.GetValue<bool>("CH1_AutoConnect", true);
            cb_CH2AutoConnect.Checked = config.GetValue<bool>("CH2_AutoConnect", true);
            cb_CH3AutoConnect.Checked = config.GetValue<bool>("CH3_AutoConnect", true);
            cb_CH4AutoConnect.Checked = config.GetValue<bool>("CH4_AutoConnect", true);
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            try
            {
                JsonConfig config = new JsonConfig("config.json");
                // Address text is trimmed but not checked as an IP; whatever is typed is stored.
                config.SetValue("CH1_IP", tb_CH1IP.Text.Trim());
                config.SetValue("CH2_IP", tb_CH2IP.Text.Trim());
                config.SetValue("CH3_IP", tb_CH3IP.Text.Trim());
                config.SetValue("CH4_IP", tb_CH4IP.Text.Trim());
                config.SetValue("CH1_AutoConnect", cb_CH1AutoConnect.Checked);
                config.SetValue("CH2_AutoConnect", cb_CH2AutoConnect.Checked);
                config.SetValue("CH3_AutoConnect", cb_CH3AutoConnect.Checked);
                config.SetValue("CH4_AutoConnect", cb_CH4AutoConnect.Checked);

                // If Form1.f1 is null this throws, and the catch shows the message after the
                // config entries have already been set.
                Form1.f1.ch1ipaddress = tb_CH1IP.Text.Trim();
                Form1.f1.ch2ipaddress = tb_CH2IP.Text.Trim();
                Form1.f1.ch3ipaddress = tb_CH3IP.Text.Trim();
                Form1.f1.ch4ipaddress = tb_CH4IP.Text.Trim();
                Form1.f1.ch1AutoConnect = cb_CH1AutoConnect.Checked;
                Form1.f1.ch2AutoConnect = cb_CH2AutoConnect.Checked;
                Form1.f1.ch3AutoConnect = cb_CH3AutoConnect.Checked;
                Form1.f1.ch4AutoConnect = cb_CH4AutoConnect.Checked;
                MessageBox.Show("保存成功!");
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout here and ResumeLayout/PerformLayout at the end batch the layout of the
        /// thirteen controls into one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tb_CH1IP = new System.Windows.Forms.TextBox();
            this.cb_CH1AutoConnect = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_CH2IP = new System.Windows.Forms.TextBox();
            this.cb_CH2AutoConnect = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_CH3IP = new System.Windows.Forms.TextBox();
            this.cb_CH3AutoConnect = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_CH4IP = new System.Windows.Forms.TextBox();
            this.cb_CH4AutoConnect = new System.Windows.Forms.CheckBox();
            this.bt_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "CH1仪器地址：";
            // 
            // tb_CH1IP
            // 
            this.tb_CH1IP.Location = new System.Drawing.Point(120, 20);
            this.tb_CH1IP.Name = "tb_CH1IP";
            this.tb_CH1IP.Size = new System.Drawing.Size(150, 21);
            this.tb_CH1IP.TabIndex = 1;
            // 
            // cb_CH1AutoConnect
            // 
            this.cb_CH1AutoConnect.AutoSize = true;
            this.cb_CH1AutoConnect.Location = new System.Drawing.Point(290, 22);
            this.cb_CH1AutoConnect.Name = "cb_CH1AutoConnect";
            this.cb_CH1AutoConnect.Size = new System.Drawing.Size(66, 16);
            this.cb_CH1AutoConnect.TabIndex = 2;
            this.cb_CH1AutoConnect.Text = "自动连接";
            this.cb_CH1AutoConnect.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "CH2仪器地址：";
            // 
            // tb_CH2IP
            // 
            this.tb_CH2IP.Location = new System.Drawing.Point(120, 55);
            this.tb_CH2IP.Name = "tb_CH2IP";
            this.tb_CH2IP.Size = new System.Drawing.Size(150, 21);
            this.tb_CH2IP.TabIndex = 4;
            // 
            // cb_CH2AutoConnect
            // 
            this.cb_CH2AutoConnect.AutoSize = true;
            this.cb_CH2AutoConnect.Location = new System.Drawing.Point(290, 57);
            this.cb_CH2AutoConnect.Name = "cb_CH2AutoConnect";
            this.cb_CH2AutoConnect.Size = new System.Drawing.Size(66, 16);
            this.cb_CH2AutoConnect.TabIndex = 5;
            this.cb_CH2AutoConnect.Text = "自动连接";
            this.cb_CH2AutoConnect.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "CH3仪器地址：";
            // 
            // tb_CH3IP
            // 
            this.tb_CH3IP.Location = new System.Drawing.Point(120, 90);
            this.tb_CH3IP.Name = "tb_CH3IP";
            this.tb_CH3IP.Size = new System.Drawing.Size(150, 21);
            this.tb_CH3IP.TabIndex = 7;
            // 
            // cb_CH3AutoConnect
            // 
            this.cb_CH3AutoConnect.AutoSize = true;
            this.cb_CH3AutoConnect.Location = new System.Drawing.Point(290, 92);
            this.cb_CH3AutoConnect.Name = "cb_CH3AutoConnect";
            this.cb_CH3AutoConnect.Size = new System.Drawing.Size(66, 16);
            this.cb_CH3AutoConnect.TabIndex = 8;
            this.cb_CH3AutoConnect.Text = "自动连接";
            this.cb_CH3AutoConnect.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "CH4仪器地址：";
            // 
            // tb_CH4IP
            // 
            this.tb_CH4IP.Location = new System.Drawing.Point(120, 125);
            this.tb_CH4IP.Name = "tb_CH4IP";
            this.tb_CH4IP.Size = new System.Drawing.Size(150, 21);
            this.tb_CH4IP.TabIndex = 10;
            // 
            // cb_CH4AutoConnect
            // 
            this.cb_CH4AutoConnect.AutoSize = true;
            this.cb_CH4AutoConnect.Location = new System.Drawing.Point(290, 127);
            this.cb_CH4AutoConnect.Name = "cb_CH4AutoConnect";
            this.cb_CH4AutoConnect.Size = new System.Drawing.Size(66, 16);
            this.cb_CH4AutoConnect.TabIndex = 11;
            this.cb_CH4AutoConnect.Text = "自动连接";
            this.cb_CH4AutoConnect.UseVisualStyleBackColor = true;
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(150, 170);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(95, 35);
            this.bt_Save.TabIndex = 12;
            this.bt_Save.Text = "保存";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // Form_NetworkSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 220);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_CH1IP);
            this.Controls.Add(this.cb_CH1AutoConnect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_CH2IP);
            this.Controls.Add(this.cb_CH2AutoConnect);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_CH3IP);
            this.Controls.Add(this.cb_CH3AutoConnect);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_CH4IP);
            this.Controls.Add(this.cb_CH4AutoConnect);
            this.Controls.Add(this.bt_Save);
            this.Name = "Form_NetworkSet";
            this.Text = "仪器网络设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
