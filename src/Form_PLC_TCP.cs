/*
 * Edits the PLC IP address and port kept in config.json: the constructor fills the two text boxes
 * from the config, and the save handler writes them back. Only the port is checked as an integer;
 * the IP is trimmed and stored as typed. Nothing running is updated, hence the restart notice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Form_PLC_TCP : Form
    {
        private Label label1;
        private TextBox tb_PLCIP;
        private Label label2;
        private TextBox tb_PLCPort;
        private Button bt_Save;
        private System.ComponentModel.IContainer components = null;
        public Form_PLC_TCP()
        {
            InitializeComponent();
            JsonConfig config = new JsonConfig("config.json");
            tb_PLCIP.Text = config.GetValue<string>("PLC_IP", "127.0.0.1");
            tb_PLCPort.Text = config.GetValue<int>("PLC_Port", 1502).ToString();
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            try
            {
                int port;
                // This check runs before the config is opened, so text such as "1502a" stops the
                // save with a message and leaves both keys untouched.
                if (!int.TryParse(tb_PLCPort.Text.Trim(), out port))
                {
                    MessageBox.Show("端口必须为整数!");
                    return;
                }
                JsonConfig config = new JsonConfig("config.json");
                config.SetValue("PLC_IP", tb_PLCIP.Text.Trim());
                config.SetValue("PLC_Port", port);
                MessageBox.Show("保存成功，重启后生效!");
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tb_PLCIP = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_PLCPort = new System.Windows.Forms.TextBox();
            this.bt_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "PLC IP地址：";
            // 
            // tb_PLCIP
            // 
            this.tb_PLCIP.Location = new System.Drawing.Point(110, 20);
            this.tb_PLCIP.Name = "tb_PLCIP";
            this.tb_PLCIP.Size = new System.Drawing.Size(150, 21);
            this.tb_PLCIP.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "PLC端口：";
            // 
            // tb_PLCPort
            // 
            this.tb_PLCPort.Location = new System.Drawing.Point(110, 55);
            this.tb_PLCPort.Name = "tb_PLCPort";
            this.tb_PLCPort.Size = new System.Drawing.Size(150, 21);
            this.tb_PLCPort.TabIndex = 3;
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(95, 95);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(95, 35);
            this.bt_Save.TabIndex = 4;
            this.bt_Save.Text = "保存";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // Form_PLC_TCP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 145);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_PLCIP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_PLCPort);
            this.Controls.Add(this.bt_Save);
            this.Name = "Form_PLC_TCP";
            this.Text = "PLC网口配置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
