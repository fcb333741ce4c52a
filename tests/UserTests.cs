/*
 * Covers logging on through Form_LogOn, adding passwords, logout, the vendor role's timeout and
 * the role checks on menu items. app.LogOn opens the log-on window with a password typed in, and
 * the click handlers are called through App.Call on the UI thread or through app.Press, which
 * returns the message shown. Each test sets its role first with app.Role and closes leftover
 * windows with app.CloseWindows.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace WELNOVIA.Tests
{
    /// <summary> Login, passwords, logout and the role gates </summary>
    [Collection("app")]
    public class UserTests
    {
        private readonly App app;

        public UserTests(App app) => this.app = app;

        [Fact]
        public void Passwords_give_their_roles_and_a_wrong_one_is_refused()
        {
            app.Role("操作员");
            // The engineer password is the current time as ddHHmm; at 14:05 on the 9th it is
            // "091405".
            app.Ui(() => App.Call(app.LogOn(DateTime.Now.ToString("ddHHmm")), "Log_Click", null, EventArgs.Empty));
            Assert.Equal("工程师", app.Form.User);
            // The administrator password is the current time as yyMMHH.
            app.Ui(() => App.Call(app.LogOn(DateTime.Now.ToString("yyMMHH")), "Log_Click", null, EventArgs.Empty));
            Assert.Equal("管理员", app.Form.User);
            // pw1 is a stored password and gives the super administrator role.
            app.Ui(() => App.Call(app.LogOn("pw1"), "Log_Click", null, EventArgs.Empty));
            Assert.Equal("超级管理员", app.Text("lb_User"));

            app.Role("操作员");
            // A wrong password shows an error and leaves the role unchanged.
            Assert.Equal("密码错误!", app.Press(app.LogOn("wrong"), "Log_Click"));
            Assert.Equal("操作员", app.Form.User);
            app.CloseWindows();
        }

        [Fact]
        public void Adding_a_password_needs_vendor_or_super_admin_and_refuses_empty_and_duplicates()
        {
            app.Role("管理员");
            // An administrator may not add passwords.
            Assert.Equal("非法用户!", app.Press(app.LogOn("added1"), "bt_PasswordAdd_Click"));
            app.Role("超级管理员");
            Form_LogOn logon = app.Window<Form_LogOn>();
            // A password of only a space counts as empty.
            app.Type(logon, "tb_Password", " ");
            Assert.Equal("密码不可为空!", app.Press(logon, "bt_PasswordAdd_Click"));
            app.Type(logon, "tb_Password", "pw1");
            // pw1 is already stored, so adding it again is refused.
            Assert.Equal("密码已存在!", app.Press(logon, "bt_PasswordAdd_Click"));
            app.Type(logon, "tb_Password", "added1");
            Assert.Equal("添加成功!", app.Press(logon, "bt_PasswordAdd_Click"));
            // Passwords are kept as one config string joined by "&", with the new one at the end.
            Assert.EndsWith("&added1", (string)app.Config()["userPassword"]);
            app.CloseWindows();
        }

        [Fact]
        public void Logout_locks_code_lengths_and_the_vendor_role_expires()
        {
            app.Role("管理员");
            // As administrator the code-length box is enabled; after logout the role is operator
            // and the boxes are disabled.
            Assert.True(app.Ui(() => ((Control)app.Get("tb_CH1codeLeng")).Enabled));
            app.Menu("注销");
            Assert.Equal("操作员", app.Text("lb_User"));
            Assert.False(app.Ui(() => ((Control)app.Get("tb_CH4codeLeng")).Enabled));

            app.Role("厂商");
            Timer expiry = (Timer)app.Get("UserClear");
            // Logging on as vendor starts a 600000 ms, ten-minute timer.
            Assert.True(app.Ui(() => expiry.Enabled && expiry.Interval == 600000));
            // Calling the tick directly stands for the timer running out, which drops back to
            // operator.
            app.Ui(() => app.Call("UserClear_Tick", null, EventArgs.Empty));
            Assert.Equal("操作员", app.Form.User);
        }

        [Fact]
        public void Menu_items_open_only_for_the_roles_allowed()
        {
            app.Role("操作员");
            // Menu items open no window for a role below the one required; the advanced settings
            // need the vendor role.
            app.Menu("存储设置");
            Assert.Null(app.Window<Form_Save>());
            app.Role("工程师");
            app.Menu("高级功能设置");
            Assert.Null(app.Window<LeakCompensate>());
            app.Role("厂商");
            app.Menu("高级功能设置");
            Assert.Equal("高级功能设置", app.Window<LeakCompensate>().Text);
            app.CloseWindows();
        }
    }
}
