/*
 * Password login dialog that writes a role name into Form1.f1.lb_User.Text and Form1.f1.User.
 * Pressing Enter or the login button checks the typed text in turn against fixed vendor passwords,
 * two passwords built from the current clock, a fixed factory and admin pair, and an
 * ampersand-separated list read from config.json under userPassword. A match sets the role and
 * closes the dialog; a miss clears the box. When the current role is vendor or super
 * administrator, the typed text can be appended to the stored list. A one-second timer keeps the
 * displayed clock current.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Form_LogOn : Form
    {
        private Label Logtime;
        private Label label3;
        private Label label1;
        private TextBox tb_Password;
        private Button Log;
        private System.Windows.Forms.Timer Timer1;
        private System.Windows.Forms.Timer timer2;
        private Button bt_PasswordAdd;
        private System.ComponentModel.IContainer components = null;
        public Form_LogOn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the time at once rather than after the first Timer1 tick, then focuses the box so
        /// the user can type straight away.
        /// </summary>
        private void LogOn_Load(object sender, EventArgs e)
        {
            Logtime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Timer1.Interval = 1000;
            Timer1.Start();
            tb_Password.Focus();
        }

        private void Log_Click(object sender, EventArgs e)
        {
            try
            {
                // Vendor passwords are checked first and close the dialog directly, skipping the
                // clock-based and stored-password checks below.
                if (tb_Password.Text == "<VENDOR_PASSWORD_1>" || tb_Password.Text == "<VENDOR_PASSWORD_2>" || tb_Password.Text == "<VENDOR_PASSWORD_3>")
                {
                    Form1.f1.lb_User.Text = "厂商";
                    Form1.f1.User = "厂商";
                    this.Close();
                }
                else
                {

                    bool loggedIn = false;

                    // Both clock passwords are six digits from local time. passmonth is two-digit
                    // year, month and hour; passday is two-digit day, hour and minute, so day 5 at
                    // 14:07 gives 051407. passday changes every minute and passmonth every hour.
                    string passmonth = DateTime.Now.ToString("yyMMHH");
                    string passday = DateTime.Now.ToString("ddHHmm");
                    string passFactory = "<FACTORY_PASSWORD>";


                    // passday is tested before passmonth, so if both are equal the engineer role
                    // wins.
                    if (tb_Password.Text == passday)
                    {
                        Form1.f1.lb_User.Text = "工程师";
                        Form1.f1.User = "工程师";

                        loggedIn = true;


                    }
                    else if (tb_Password.Text == passmonth)
                    {
                        Form1.f1.lb_User.Text = "管理员";
                        Form1.f1.User = "管理员";

                        loggedIn = true;
                    }
                    else if (tb_Password.Text == passFactory || tb_Password.Text == "<ADMIN_PASSWORD>")
                    {
                        Form1.f1.lb_User.Text = "超级管理员";
                        Form1.f1.User = "超级管理员";

                        loggedIn = true;
                    }

                    // The stored list is checked even after an earlier match, so a password that
                    // also appears here ends with the super administrator role. Without a
                    // userPassword entry, the given default is used as the whole list.
                    JsonConfig config = new JsonConfig("config.json");
                    string str = config.GetValue<string>("userPassword", "<DEFAULT_USER_PASSWORD>");
                    string[] arr = str.Split('&');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (tb_Password.Text == arr[i])
                        {
                            Form1.f1.lb_User.Text = "超级管理员";
                            Form1.f1.User = "超级管理员";

                            loggedIn = true;
                        }
                    }

                    // On failure the box is cleared and refocused so the next attempt starts
                    // empty.
                    if (loggedIn)
                    {
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("密码错误!");
                        tb_Password.ResetText();
                        tb_Password.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }


        /// <summary>
        /// Enter in the password box runs the same handler as the login button.
        /// </summary>
        private void Password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Log.PerformClick();
            }
        }


        private void LogOn_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            Logtime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Each tick resets the role in Form1.f1 to operator, dropping any higher role.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            Form1.f1.lb_User.Text = "操作员";
            Form1.f1.User = "操作员";
        }

        private void bt_PasswordAdd_Click(object sender, EventArgs e)
        {
            // The check uses the role already held in Form1.f1.User, so someone must first log in
            // here as vendor or super administrator.
            if (Form1.f1.User == "厂商" || Form1.f1.User == "超级管理员")
            {
                JsonConfig conf = new JsonConfig("config.json");
                string str = conf.GetValue<string>("userPassword", "<DEFAULT_USER_PASSWORD>");
                // Blank or whitespace-only input is refused, but the text is stored untrimmed, so
                // surrounding spaces become part of the password. An exact match with any existing
                // entry is rejected before appending.
                if (!string.IsNullOrEmpty(tb_Password.Text.Trim()))
                {
                    string[] arrs = str.Split('&');
                    for (int i = 0; i < arrs.Length; i++)
                    {
                        if (tb_Password.Text == arrs[i])
                        {
                            MessageBox.Show("密码已存在!");
                            return;
                        }
                    }
                    // The new entry goes after an ampersand, so list a&b plus c becomes a&b&c, and
                    // the whole string is passed back to SetValue under userPassword.
                    str = str + '&' + tb_Password.Text;
                    conf.SetValue("userPassword", str);
                    MessageBox.Show("添加成功!");
                }
                else
                {
                    MessageBox.Show("密码不可为空!");
                }
            }
            else 
            {
                MessageBox.Show("非法用户!");
            }
        }


        #region ———— 一些事件 ————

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_LogOn));
            this.Logtime = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_Password = new System.Windows.Forms.TextBox();
            this.Log = new System.Windows.Forms.Button();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.bt_PasswordAdd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Logtime
            // 
            this.Logtime.AutoSize = true;
            this.Logtime.Font = new System.Drawing.Font("宋体", 14F );
            this.Logtime.Location = new System.Drawing.Point(94, 9);
            this.Logtime.Name = "Logtime";
            this.Logtime.Size = new System.Drawing.Size(209, 19);
            this.Logtime.TabIndex = 43;
            this.Logtime.Text = "yyyy-MM-dd HH:mm:ss ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 13F );
            this.label3.Location = new System.Drawing.Point(11, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 18);
            this.label3.TabIndex = 42;
            this.label3.Text = "当前时间：";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 13F );
            this.label1.Location = new System.Drawing.Point(101, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 18);
            this.label1.TabIndex = 40;
            this.label1.Text = "请输入密码";
            // 
            // tb_Password
            // 
            this.tb_Password.Font = new System.Drawing.Font("宋体", 15F );
            this.tb_Password.Location = new System.Drawing.Point(55, 64);
            this.tb_Password.Name = "tb_Password";
            this.tb_Password.Size = new System.Drawing.Size(190, 30);
            this.tb_Password.TabIndex = 39;
            this.tb_Password.UseSystemPasswordChar = true;
            this.tb_Password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Password_KeyDown);
            // 
            // Log
            // 
            this.Log.Font = new System.Drawing.Font("宋体", 12F );
            this.Log.Location = new System.Drawing.Point(103, 117);
            this.Log.Name = "Log";
            this.Log.Size = new System.Drawing.Size(95, 42);
            this.Log.TabIndex = 46;
            this.Log.Text = "登录";
            this.Log.UseVisualStyleBackColor = true;
            this.Log.Click += new System.EventHandler(this.Log_Click);
            // 
            // Timer1
            // 
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // bt_PasswordAdd
            // 
            this.bt_PasswordAdd.Font = new System.Drawing.Font("宋体", 10F );
            this.bt_PasswordAdd.Location = new System.Drawing.Point(227, 170);
            this.bt_PasswordAdd.Name = "bt_PasswordAdd";
            this.bt_PasswordAdd.Size = new System.Drawing.Size(76, 29);
            this.bt_PasswordAdd.TabIndex = 48;
            this.bt_PasswordAdd.Text = "添加密码";
            this.bt_PasswordAdd.UseVisualStyleBackColor = true;
            this.bt_PasswordAdd.Click += new System.EventHandler(this.bt_PasswordAdd_Click);
            // 
            // Form_LogOn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 211);
            this.Controls.Add(this.bt_PasswordAdd);
            this.Controls.Add(this.Log);
            this.Controls.Add(this.Logtime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_Password);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_LogOn";
            this.Text = "登录";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogOn_FormClosing);
            this.Load += new System.EventHandler(this.LogOn_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
