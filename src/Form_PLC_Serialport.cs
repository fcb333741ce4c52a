/*
 * Lets the user pick the PLC link mode, serial port name and baud rate, loading them from
 * config.json when the form is built and writing them back on save. The baud rate must parse as an
 * integer before anything is written. The saved values are not pushed into any running object, so
 * the dialog tells the user they take effect after a restart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Form_PLC_Serialport : Form
    {
        private Label label1;
        private ComboBox cb_PLCMode;
        private Label label2;
        private TextBox tb_PortName;
        private Label label3;
        private TextBox tb_BaudRate;
        private Button bt_Save;
        private System.ComponentModel.IContainer components = null;
        public Form_PLC_Serialport()
        {
            InitializeComponent();
            JsonConfig config = new JsonConfig("config.json");
            // IndexOf returns -1 when the stored mode matches neither of the two items added in
            // InitializeComponent (for example a stored "Modbus"), so the next line falls back to
            // item 0, "TCP".
            int index = cb_PLCMode.Items.IndexOf(config.GetValue<string>("PLC_Mode", "TCP"));
            cb_PLCMode.SelectedIndex = index >= 0 ? index : 0;
            tb_PortName.Text = config.GetValue<string>("PLC_PortName", "/tmp/leak/ttyPLC");
            tb_BaudRate.Text = config.GetValue<int>("PLC_BaudRate", 9600).ToString();
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            try
            {
                int baudRate;
                if (!int.TryParse(tb_BaudRate.Text.Trim(), out baudRate))
                {
                    MessageBox.Show("波特率必须为整数!");
                    return;
                }
                JsonConfig config = new JsonConfig("config.json");
                config.SetValue("PLC_Mode", cb_PLCMode.Text);
                config.SetValue("PLC_PortName", tb_PortName.Text.Trim());
                config.SetValue("PLC_BaudRate", baudRate);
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
            this.cb_PLCMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_PortName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_BaudRate = new System.Windows.Forms.TextBox();
            this.bt_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "通讯方式：";
            // 
            // cb_PLCMode
            // 
            this.cb_PLCMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_PLCMode.FormattingEnabled = true;
            this.cb_PLCMode.Items.AddRange(new object[] {
            "TCP",
            "SerialPort"});
            this.cb_PLCMode.Location = new System.Drawing.Point(100, 20);
            this.cb_PLCMode.Name = "cb_PLCMode";
            this.cb_PLCMode.Size = new System.Drawing.Size(150, 20);
            this.cb_PLCMode.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "串口号：";
            // 
            // tb_PortName
            // 
            this.tb_PortName.Location = new System.Drawing.Point(100, 55);
            this.tb_PortName.Name = "tb_PortName";
            this.tb_PortName.Size = new System.Drawing.Size(150, 21);
            this.tb_PortName.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "波特率：";
            // 
            // tb_BaudRate
            // 
            this.tb_BaudRate.Location = new System.Drawing.Point(100, 90);
            this.tb_BaudRate.Name = "tb_BaudRate";
            this.tb_BaudRate.Size = new System.Drawing.Size(150, 21);
            this.tb_BaudRate.TabIndex = 5;
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(90, 130);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(95, 35);
            this.bt_Save.TabIndex = 6;
            this.bt_Save.Text = "保存";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // Form_PLC_Serialport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_PLCMode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_PortName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_BaudRate);
            this.Controls.Add(this.bt_Save);
            this.Name = "Form_PLC_Serialport";
            this.Text = "PLC通讯配置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
