/*
 * Form that lists the passwords stored under userPassword in config.json as one '&'-separated
 * string. It deletes the selected entry and saves the rest, rejoined with '&' in list order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class UserManagement : Form
    {
        private Label label1;
        private ListBox lb_Password;
        private Button bt_Delete;
        private System.ComponentModel.IContainer components = null;
        public UserManagement()
        {
            InitializeComponent();
            LoadPasswords();
        }

        private void LoadPasswords()
        {
            JsonConfig config = new JsonConfig("config.json");
            string str = config.GetValue<string>("userPassword", "<DEFAULT_USER_PASSWORD>");
            lb_Password.Items.Clear();
            // Split keeps empty parts, so "a&&b" gives three entries with an empty one in the
            // middle, and an empty string gives one empty entry.
            lb_Password.Items.AddRange(str.Split('&'));
        }

        private void bt_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lb_Password.SelectedIndex < 0)
                {
                    MessageBox.Show("请选择要删除的密码!");
                    return;
                }
                lb_Password.Items.RemoveAt(lb_Password.SelectedIndex);
                string[] arr = new string[lb_Password.Items.Count];
                // Deleting the last entry saves an empty string, which the next load shows as one
                // empty entry.
                lb_Password.Items.CopyTo(arr, 0);
                JsonConfig config = new JsonConfig("config.json");
                config.SetValue("userPassword", string.Join("&", arr));
                MessageBox.Show("删除成功!");
            }
            catch (Exception a)
            {
                // Catches a failing config write; by then the item has already left the list.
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
            this.lb_Password = new System.Windows.Forms.ListBox();
            this.bt_Delete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户密码：";
            // 
            // lb_Password
            // 
            this.lb_Password.FormattingEnabled = true;
            this.lb_Password.HorizontalScrollbar = true;
            this.lb_Password.ItemHeight = 12;
            this.lb_Password.Location = new System.Drawing.Point(20, 35);
            this.lb_Password.Name = "lb_Password";
            this.lb_Password.Size = new System.Drawing.Size(220, 172);
            this.lb_Password.TabIndex = 1;
            // 
            // bt_Delete
            // 
            this.bt_Delete.Location = new System.Drawing.Point(80, 220);
            this.bt_Delete.Name = "bt_Delete";
            this.bt_Delete.Size = new System.Drawing.Size(95, 35);
            this.bt_Delete.TabIndex = 2;
            this.bt_Delete.Text = "删除";
            this.bt_Delete.UseVisualStyleBackColor = true;
            this.bt_Delete.Click += new System.EventHandler(this.bt_Delete_Click);
            // 
            // UserManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 270);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lb_Password);
            this.Controls.Add(this.bt_Delete);
            this.Name = "UserManagement";
            this.Text = "权限设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
