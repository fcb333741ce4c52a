/*
 * Edits port names and baud rates for four scanner channels, stored in config.json under a key
 * prefix given by the caller. The constructor gathers the eight text boxes into two parallel
 * arrays indexed by channel minus one, so loading and saving each take one loop. Saving checks all
 * four baud rates before opening the config, so one bad entry writes nothing. New values apply
 * only after a restart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Form_SaomaSet : Form
    {
        private Label label1;
        private TextBox tb_CH1PortName;
        private Label label2;
        private TextBox tb_CH1BaudRate;
        private Label label3;
        private TextBox tb_CH2PortName;
        private Label label4;
        private TextBox tb_CH2BaudRate;
        private Label label5;
        private TextBox tb_CH3PortName;
        private Label label6;
        private TextBox tb_CH3BaudRate;
        private Label label7;
        private TextBox tb_CH4PortName;
        private Label label8;
        private TextBox tb_CH4BaudRate;
        private Button bt_Save;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Key prefix: each key is kind + "_CH" + n + field, so kind "A" and channel 2 give
        /// "A_CH2PortName" and "A_CH2BaudRate".
        /// </summary>
        private readonly string kind;
        private readonly TextBox[] tb_PortNames;
        private readonly TextBox[] tb_BaudRates;
        public Form_SaomaSet(string kind)
        {
            InitializeComponent();
            this.kind = kind;
            // The arrays must be filled after InitializeComponent, because the text box fields are
            // still null before it. Element order must follow the CH1 to CH4 layout.
            tb_PortNames = new TextBox[] { tb_CH1PortName, tb_CH2PortName, tb_CH3PortName, tb_CH4PortName };
            tb_BaudRates = new TextBox[] { tb_CH1BaudRate, tb_CH2BaudRate, tb_CH3BaudRate, tb_CH4BaudRate };
            // 默认值与SerialPort_Saoma_Init相同
            JsonConfig config = new JsonConfig("config.json");
            for (int i = 0; i < 4; i++)
            {
                string ch = kind + "_CH" + (i + 1);
                tb_PortNames[i].Text = config.GetValue<string>(ch + "PortName", i == 0 ? "COM21" : "COM11");
                tb_BaudRates[i].Text = config.GetValue<int>(ch + "BaudRate", 9600).ToString();
            }
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            try
            {
                int[] baudRates = new int[4];
                for (int i = 0; i < 4; i++)
                {
                    // TryParse writes straight into baudRates[i]. On failure the message names the
                    // channel (i + 1) and returns, so the writing loop never runs.
                    if (!int.TryParse(tb_BaudRates[i].Text.Trim(), out baudRates[i]))
                    {
                        MessageBox.Show("CH" + (i + 1) + "波特率必须为整数!");
                        return;
                    }
                }
                JsonConfig config = new JsonConfig("config.json");
                for (int i = 0; i < 4; i++)
                {
                    string ch = kind + "_CH" + (i + 1);
                    config.SetValue(ch + "PortName", tb_PortNames[i].Text.Trim());
                    config.SetValue(ch + "BaudRate", baudRates[i]);
                }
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
            this.tb_CH1PortName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_CH1BaudRate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_CH2PortName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_CH2BaudRate = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_CH3PortName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_CH3BaudRate = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_CH4PortName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_CH4BaudRate = new System.Windows.Forms.TextBox();
            this.bt_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "CH1串口号：";
            // 
            // tb_CH1PortName
            // 
            this.tb_CH1PortName.Location = new System.Drawing.Point(100, 20);
            this.tb_CH1PortName.Name = "tb_CH1PortName";
            this.tb_CH1PortName.Size = new System.Drawing.Size(130, 21);
            this.tb_CH1PortName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(250, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "波特率：";
            // 
            // tb_CH1BaudRate
            // 
            this.tb_CH1BaudRate.Location = new System.Drawing.Point(305, 20);
            this.tb_CH1BaudRate.Name = "tb_CH1BaudRate";
            this.tb_CH1BaudRate.Size = new System.Drawing.Size(90, 21);
            this.tb_CH1BaudRate.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "CH2串口号：";
            // 
            // tb_CH2PortName
            // 
            this.tb_CH2PortName.Location = new System.Drawing.Point(100, 55);
            this.tb_CH2PortName.Name = "tb_CH2PortName";
            this.tb_CH2PortName.Size = new System.Drawing.Size(130, 21);
            this.tb_CH2PortName.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(250, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "波特率：";
            // 
            // tb_CH2BaudRate
            // 
            this.tb_CH2BaudRate.Location = new System.Drawing.Point(305, 55);
            this.tb_CH2BaudRate.Name = "tb_CH2BaudRate";
            this.tb_CH2BaudRate.Size = new System.Drawing.Size(90, 21);
            this.tb_CH2BaudRate.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "CH3串口号：";
            // 
            // tb_CH3PortName
            // 
            this.tb_CH3PortName.Location = new System.Drawing.Point(100, 90);
            this.tb_CH3PortName.Name = "tb_CH3PortName";
            this.tb_CH3PortName.Size = new System.Drawing.Size(130, 21);
            this.tb_CH3PortName.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(250, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "波特率：";
            // 
            // tb_CH3BaudRate
            // 
            this.tb_CH3BaudRate.Location = new System.Drawing.Point(305, 90);
            this.tb_CH3BaudRate.Name = "tb_CH3BaudRate";
            this.tb_CH3BaudRate.Size = new System.Drawing.Size(90, 21);
            this.tb_CH3BaudRate.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 128);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "CH4串口号：";
            // 
            // tb_CH4PortName
            // 
            this.tb_CH4PortName.Location = new System.Drawing.Point(100, 125);
            this.tb_CH4PortName.Name = "tb_CH4PortName";
            this.tb_CH4PortName.Size = new System.Drawing.Size(130, 21);
            this.tb_CH4PortName.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(250, 128);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "波特率：";
            // 
            // tb_CH4BaudRate
            // 
            this.tb_CH4BaudRate.Location = new System.Drawing.Point(305, 125);
            this.tb_CH4BaudRate.Name = "tb_CH4BaudRate";
            this.tb_CH4BaudRate.Size = new System.Drawing.Size(90, 21);
            this.tb_CH4BaudRate.TabIndex = 15;
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(160, 170);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(95, 35);
            this.bt_Save.TabIndex = 16;
            this.bt_Save.Text = "保存";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // Form_SaomaSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 220);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_CH1PortName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_CH1BaudRate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_CH2PortName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_CH2BaudRate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tb_CH3PortName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tb_CH3BaudRate);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tb_CH4PortName);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tb_CH4BaudRate);
            this.Controls.Add(this.bt_Save);
            this.Name = "Form_SaomaSet";
            this.Text = "扫码器设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
