/*
 * Dialog that checks a name and password against the remote API through DiscuzSession. On success
 * it stores them as the local web admin record. Login creates that record when none exists, or
 * otherwise overwrites its name and password. btnLogin_Click keeps the result in webadmininfo and
 * closes with DialogResult.OK; a null result only shows an error tip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Data;
using Dalreria.Entity;
using Dalreria.Utility;
using Toocar.Toolkit;
using static CRM.UI.ControlFactory;

namespace CRM.systemmanage
{
    /// <summary>
    /// 登录管车婆网帐号, 成功后保存为Web管理员
    /// </summary>
    public class frmWebAdminLogin : CRM.UI.frm_DialogForm
    {
        private TextBox txtName;
        private TextBox txtPass;
        private Button btnLogin;
        private Button btnExit;

        /// <summary>
        /// 登录成功的管车婆网帐号
        /// </summary>
        public AdminInfo webadmininfo = null;

        public frmWebAdminLogin()
        {
            InitializeComponent();
            this.Title = "管车婆网帐号";
        }

        /// <summary>
        /// 在管车婆网验证帐号, 通过时保存并返回它, 否则返回null
        /// </summary>
        public static AdminInfo Login(string name, string pass)
        {
            DiscuzSession session = new DiscuzSession("", "", Context.GetInstance().APIUrl);
            // Only a return value of 1 counts as success; any other value returns null before the
            // database is touched.
            if (session.IsUserExistIsUserExist(name, pass, false) != 1)
                return null;
            AdminInfo info = DatabaseProvider.GetInstance().GetWebAdminInfo();
            if (info == null)
            {
                info = new AdminInfo();
                info.Name = name;
                info.Pass = pass;
                info.IsWeb = true;
                DatabaseProvider.GetInstance().CreateAdminInfo(info);
                // After creating the record, it is read back, so the caller gets the stored record
                // rather than the object just built.
                return DatabaseProvider.GetInstance().GetWebAdminInfo();
            }
            info.Name = name;
            info.Pass = pass;
            DatabaseProvider.GetInstance().UpdateAdminInfo(info);
            return info;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The name is trimmed but the password is not, so surrounding spaces count as part of
            // the password.
            webadmininfo = Login(txtName.Text.Trim(), txtPass.Text);
            if (webadmininfo == null)
            {
                txtTipInfo.Text = "用户名或密码错误！";
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtName = new TextBox();
            this.txtPass = new TextBox();
            this.btnLogin = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            this.sysAlertPanel.Size = new Size(298, 24);
            this.txtName.Location = new Point(100, 68);
            this.txtName.Size = new Size(150, 21);
            this.txtPass.Location = new Point(100, 98);
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new Size(150, 21);
            this.btnLogin.Location = new Point(70, 138);
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnExit.Location = new Point(160, 138);
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.Text = "取消";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(300, 180);
            this.Controls.AddRange(new Control[] { NewLabel("帐  号：", 40, 68), this.txtName, NewLabel("密  码：", 40, 98), this.txtPass, this.btnLogin, this.btnExit });
            this.Name = "frmWebAdminLogin";
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
