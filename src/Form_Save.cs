/*
 * Edits the result folder and three output-format switches (Excel, TXT, CSV). The constructor
 * loads them from config.json, falling back to an empty path with all formats on. Saving writes
 * the four keys and then copies the same values onto Form1.f1.filesave, so they apply at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Form_Save : Form
    {
        private Label label1;
        private TextBox tb_SavePath;
        private CheckBox cb_SaveExcel;
        private CheckBox cb_SaveTXT;
        private CheckBox cb_SaveCSV;
        private Button bt_Save;
        private System.ComponentModel.IContainer components = null;
        public Form_Save()
        {
            InitializeComponent();
            JsonConfig config = new JsonConfig("config.json");
            tb_SavePath.Text = config.GetValue<string>("SavePath", "");
            cb_SaveExcel.Checked = config.GetValue<bool>("SaveExcel", true);
            cb_SaveTXT.Checked = config.GetValue<bool>("SaveTXT", true);
            cb_SaveCSV.Checked = config.GetValue<bool>("SaveCSV", true);
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            try
            {
                JsonConfig config = new JsonConfig("config.json");
                // The path is written as typed, without Trim, and the same raw text goes to
                // filesave.Path below.
                config.SetValue("SavePath", tb_SavePath.Text);
                config.SetValue("SaveExcel", cb_SaveExcel.Checked);
                config.SetValue("SaveTXT", cb_SaveTXT.Checked);
                config.SetValue("SaveCSV", cb_SaveCSV.Checked);

                // These assignments run after the config writes. If one throws, the catch shows
                // its message, but the keys already set stay written.
                Form1.f1.filesave.Path = tb_SavePath.Text;
                Form1.f1.filesave.Excel = cb_SaveExcel.Checked;
                Form1.f1.filesave.TXT = cb_SaveTXT.Checked;
                Form1.f1.filesave.CSV = cb_SaveCSV.Checked;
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
            this.tb_SavePath = new System.Windows.Forms.TextBox();
            this.cb_SaveExcel = new System.Windows.Forms.CheckBox();
            this.cb_SaveTXT = new System.Windows.Forms.CheckBox();
            this.cb_SaveCSV = new System.Windows.Forms.CheckBox();
            this.bt_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "存储路径：";
            // 
            // tb_SavePath
            // 
            this.tb_SavePath.Location = new System.Drawing.Point(95, 20);
            this.tb_SavePath.Name = "tb_SavePath";
            this.tb_SavePath.Size = new System.Drawing.Size(260, 21);
            this.tb_SavePath.TabIndex = 1;
            // 
            // cb_SaveExcel
            // 
            this.cb_SaveExcel.AutoSize = true;
            this.cb_SaveExcel.Location = new System.Drawing.Point(22, 60);
            this.cb_SaveExcel.Name = "cb_SaveExcel";
            this.cb_SaveExcel.Size = new System.Drawing.Size(78, 16);
            this.cb_SaveExcel.TabIndex = 2;
            this.cb_SaveExcel.Text = "保存Excel";
            this.cb_SaveExcel.UseVisualStyleBackColor = true;
            // 
            // cb_SaveTXT
            // 
            this.cb_SaveTXT.AutoSize = true;
            this.cb_SaveTXT.Location = new System.Drawing.Point(130, 60);
            this.cb_SaveTXT.Name = "cb_SaveTXT";
            this.cb_SaveTXT.Size = new System.Drawing.Size(66, 16);
            this.cb_SaveTXT.TabIndex = 3;
            this.cb_SaveTXT.Text = "保存TXT";
            this.cb_SaveTXT.UseVisualStyleBackColor = true;
            // 
            // cb_SaveCSV
            // 
            this.cb_SaveCSV.AutoSize = true;
            this.cb_SaveCSV.Location = new System.Drawing.Point(238, 60);
            this.cb_SaveCSV.Name = "cb_SaveCSV";
            this.cb_SaveCSV.Size = new System.Drawing.Size(66, 16);
            this.cb_SaveCSV.TabIndex = 4;
            this.cb_SaveCSV.Text = "保存CSV";
            this.cb_SaveCSV.UseVisualStyleBackColor = true;
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(140, 100);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(95, 35);
            this.bt_Save.TabIndex = 5;
            this.bt_Save.Text = "保存";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // Form_Save
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 150);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_SavePath);
            this.Controls.Add(this.cb_SaveExcel);
            this.Controls.Add(this.cb_SaveTXT);
            this.Controls.Add(this.cb_SaveCSV);
            this.Controls.Add(this.bt_Save);
            this.Name = "Form_Save";
            this.Text = "存储设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
