/*
 * Edits the continuous-test switch and its repeat count. Values load from config.json on
 * construction. On save, the count is parsed, both keys are written, and the same two values are
 * copied into m_ContinueTest and m_ContinueTestCount on Form1.f1, so the change applies without a
 * restart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Form_RootSet : Form
    {
        private CheckBox cb_ContinueTest;
        private Label label1;
        private TextBox tb_ContinueTestCount;
        private Button bt_Save;
        private System.ComponentModel.IContainer components = null;
        public Form_RootSet()
        {
            InitializeComponent();
            JsonConfig config = new JsonConfig("config.json");
            cb_ContinueTest.Checked = config.GetValue<bool>("ContinueTest", false);
            tb_ContinueTestCount.Text = config.GetValue<int>("ContinueTestCount", 1).ToString();
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            try
            {
                int count;
                // Parsing first means a non-integer count returns before either key is written or
                // Form1.f1 is touched.
                if (!int.TryParse(tb_ContinueTestCount.Text.Trim(), out count))
                {
                    MessageBox.Show("连续测试次数必须为整数!");
                    return;
                }
                JsonConfig config = new JsonConfig("config.json");
                config.SetValue("ContinueTest", cb_ContinueTest.Checked);
                config.SetValue("ContinueTestCount", count);

                // Form1.f1 must be set when this runs. If this access throws, both config keys
                // above are already written and the catch only reports the message.
                Form1.f1.m_ContinueTest = cb_ContinueTest.Checked;
                Form1.f1.m_ContinueTestCount = count;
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

        private void InitializeComponent()
        {
            this.cb_ContinueTest = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_ContinueTestCount = new System.Windows.Forms.TextBox();
            this.bt_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cb_ContinueTest
            // 
            this.cb_ContinueTest.AutoSize = true;
            this.cb_ContinueTest.Location = new System.Drawing.Point(22, 20);
            this.cb_ContinueTest.Name = "cb_ContinueTest";
            this.cb_ContinueTest.Size = new System.Drawing.Size(66, 16);
            this.cb_ContinueTest.TabIndex = 0;
            this.cb_ContinueTest.Text = "连续测试";
            this.cb_ContinueTest.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "连续测试次数：";
            // 
            // tb_ContinueTestCount
            // 
            this.tb_ContinueTestCount.Location = new System.Drawing.Point(110, 55);
            this.tb_ContinueTestCount.Name = "tb_ContinueTestCount";
            this.tb_ContinueTestCount.Size = new System.Drawing.Size(120, 21);
            this.tb_ContinueTestCount.TabIndex = 2;
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(80, 95);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(95, 35);
            this.bt_Save.TabIndex = 3;
            this.bt_Save.Text = "保存";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // Form_RootSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 145);
            this.Controls.Add(this.cb_ContinueTest);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_ContinueTestCount);
            this.Controls.Add(this.bt_Save);
            this.Name = "Form_RootSet";
            this.Text = "厂商配置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
