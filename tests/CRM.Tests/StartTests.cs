/*
 * Checks the login window for a new session and for a locked one, then the web-account form,
 * against the admin/admin account a fresh database holds.
 */
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginAcceptsTheAdministratorAndRefusesAWrongPassword()
        {
            using (TestDb db = new TestDb())
            {
                // With no current operator, frmLogin(false) acts as a normal login, and a wrong
                // password must leave adminInfo null and the window open.
                Program.adminInfo = null;
                frmLogin login = new frmLogin(false);
                login.Show();
                Ui.Get<TextBox>(login, "txtName").Text = "admin";
                Ui.Get<TextBox>(login, "txtPass").Text = "wrong";
                Ui.Call(login, "btnLogin_Click");
                Assert.Equal("用户名或密码错误！", Ui.Get<Label>(login, "txtTipInfo").Text);
                Assert.Null(Program.adminInfo);
                Assert.True(login.Visible);
                Ui.Get<TextBox>(login, "txtPass").Text = "admin";
                Ui.Call(login, "btnLogin_Click");
                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.Equal("admin", Program.adminInfo.Name);
                // The admin account must hold every PowerName, while user id 99 must not hold
                // frm_BillHome.
                foreach (PowerName p in System.Enum.GetValues(typeof(PowerName)))
                    Assert.True(db.Dp.IsHavePower(p, Program.adminInfo.Id), p.ToString());
                Assert.False(db.Dp.IsHavePower(PowerName.frm_BillHome, 99));
            }
        }

        [Fact]
        public void LockKeepsTheOperatorAndAnEmptyPasswordIsRefused()
        {
            using (TestDb db = new TestDb())
            {
                // Setting adminInfo before opening the window makes it keep that operator: the
                // name box is read-only, and an empty password must be refused.
                Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
                frmLogin login = new frmLogin(false);
                login.Show();
                Assert.True(Ui.Get<TextBox>(login, "txtName").ReadOnly);
                Ui.Call(login, "btnLogin_Click");
                Assert.Equal("请输入密码！", Ui.Get<Label>(login, "txtTipInfo").Text);
                login.Close();
            }
        }

        [Fact]
        public void WebAccountIsStoredOnceAndCannotLogInLocally()
        {
            using (TestDb db = new TestDb())
            {
                CRM.systemmanage.frmWebAdminLogin web = new CRM.systemmanage.frmWebAdminLogin();
                web.Show();
                // Empty fields must be refused and store nothing, while a valid pair is stored. A
                // later Login with another pair replaces it, so only one web account is kept, and
                // it cannot be found as a local admin.
                Ui.Call(web, "btnLogin_Click");
                Assert.Equal("用户名或密码错误！", Ui.Get<Label>(web, "txtTipInfo").Text);
                Assert.Null(db.Dp.GetWebAdminInfo());
                Ui.Get<TextBox>(web, "txtName").Text = "shop01";
                Ui.Get<TextBox>(web, "txtPass").Text = "p1";
                Ui.Call(web, "btnLogin_Click");
                Assert.Equal("shop01", db.Dp.GetWebAdminInfo().Name);
                Assert.Equal("shop02", CRM.systemmanage.frmWebAdminLogin.Login("shop02", "p2").Name);
                Assert.Equal("shop02", db.Dp.GetWebAdminInfo().Name);
                Assert.Null(db.Dp.GetAdminInfo("shop02", "p2"));
            }
        }
    }
}
