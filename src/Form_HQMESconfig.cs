/*
 * Settings dialog for the MES link. The constructor fills four text boxes from config.json. Save
 * trims them, sets them through JsonConfig and copies them into the running Form1 through
 * Form1.f1, so MESPost's next request uses the new values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Form_HQMESconfig : Form
    {
        private Label label1;
        private TextBox tb_MESUrl;
        private Label label2;
        private TextBox tb_ActionName;
        private Label label3;
        private TextBox tb_Tools;
        private Label label4;
        private TextBox tb_CheckFlowID;
        private Button bt_Save;
        private System.ComponentModel.IContainer components = null;
        public Form_HQMESconfig()
        {
            InitializeComponent();
            JsonConfig config = new JsonConfig("config.json");
            tb_MESUrl.Text = config.GetValue<string>("MES_URL", "http://127.0.0.1:8085/mes/");
            tb_ActionName.Text = config.GetValue<string>("MES_ActionName", "");
            tb_Tools.Text = config.GetValue<string>("MES_Tools", "");
            tb_CheckFlowID.Text = config.GetValue<string>("MES_CheckFlowID", "");
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            try
            {
                JsonConfig config = new JsonConfig("config.json");
                // Values are trimmed first, so stray spaces never reach the request URL or the MES
                // payload.
                config.SetValue("MES_URL", tb_MESUrl.Text.Trim());
                config.SetValue("MES_ActionName", tb_ActionName.Text.Trim());
                config.SetValue("MES_Tools", tb_Tools.Text.Trim());
                config.SetValue("MES_CheckFlowID", tb_CheckFlowID.Text.Trim());

                // If no Form1 has been constructed, f1 is null and this throws. The catch shows
                // the message, but the config entries above have already been set while the live
                // fields stay unchanged.
                Form1.f1.m_MESUrl = tb_MESUrl.Text.Trim();
                Form1.f1.m_ActionName = tb_ActionName.Text.Trim();
                Form1.f1.m_Tools = tb_Tools.Text.Trim();
                Form1.f1.G_CHECKFLOWID = tb_CheckFlowID.Text.Trim();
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
            this.label1 = new System.Windows.Forms.Label();
            this.tb_MESUrl = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_ActionName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_Tools = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_CheckFlowID = new System.Windows.Forms.TextBox();
            this.bt_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "MES地址：";
            // 
            // tb_MESUrl
            // 
            this.tb_MESUrl.Location = new System.Drawing.Point(110, 20);
            this.tb_MESUrl.Name = "tb_MESUrl";
            this.tb_MESUrl.Size = new System.Drawing.Size(260, 21);
            this.tb_MESUrl.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "ActionName：";
            // 
            // tb_ActionName
            // 
            this.tb_ActionName.Location = new System.Drawing.Point(110, 55);
            this.tb_ActionName.Name = "tb_ActionName";
            this.tb_ActionName.Size = new System.Drawing.Size(260, 21);
            this.tb_ActionName.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "Tools：";
            // 
            // tb_Tools
            // 
            this.tb_Tools.Location = new System.Drawing.Point(110, 90);
            this.tb_Tools.Name = "tb_Tools";
            this.tb_Tools.Size = new System.Drawing.Size(260, 21);
            this.tb_Tools.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "CheckFlowID：";
            // 
            // tb_CheckFlowID
            // 
            this.tb_CheckFlowID.Location = new System.Drawing.Point(110, 125);
            this.tb_CheckFlowID.Name = "tb_CheckFlowID";
            this.tb_CheckFlowID.Size = new System.Drawing.Size(260, 21);
            this.tb_CheckFlowID.TabIndex = 7;
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(150, 160);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(95, 35);
            this.bt_Save.TabIndex = 8;
            this.bt_Save.Text = "保存";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // Form_HQMESconfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 210);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_MESUrl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_ActionName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_Tools);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_CheckFlowID);
            this.Controls.Add(this.bt_Save);
            this.Name = "Form_HQMESconfig";
            this.Text = "MES设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
