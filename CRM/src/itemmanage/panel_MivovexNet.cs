/*
 * Login panel that prefills the account name from any given admin and checks that both fields are
 * filled. It signs in through frmWebAdminLogin.Login, and on success asks the main form to replace
 * it with the logged-in panel for that account.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.systemmanage;
using Dalreria.Entity;

namespace CRM.itemmanage
{
    /// <summary>
    /// 管车婆网: 未登录时的帐号登录面板
    /// </summary>
    public class panel_MivovexNet : UserControl
    {
        private Label label1;
        private Label label2;
        private TextBox txtName;
        private TextBox txtPass;
        private Button btnLogin;
        private Label lblTip;

        public panel_MivovexNet(AdminInfo webadmininfo)
        {
            InitializeComponent();
            if (webadmininfo != null)
                txtName.Text = webadmininfo.Name;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length == 0 || txtPass.Text.Length == 0)
            {
                lblTip.Text = "请输入帐号和密码！";
                return;
            }
            AdminInfo info = frmWebAdminLogin.Login(txtName.Text.Trim(), txtPass.Text);
            // A null result is treated as a failed login, and the panel stays in place.
            if (info == null)
            {
                lblTip.Text = "登录失败，请检查帐号和密码！";
                return;
            }
            MainForm.mf.ShowMivovexNet1(info);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtName = new TextBox();
            this.txtPass = new TextBox();
            this.btnLogin = new Button();
            this.lblTip = new Label();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 24);
            this.label1.Text = "帐号：";
            this.txtName.Location = new Point(46, 20);
            this.txtName.Size = new Size(106, 21);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 54);
            this.label2.Text = "密码：";
            this.txtPass.Location = new Point(46, 50);
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new Size(106, 21);
            this.btnLogin.Location = new Point(46, 82);
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.lblTip.ForeColor = Color.Red;
            this.lblTip.Location = new Point(6, 114);
            this.lblTip.Size = new Size(150, 40);
            this.Controls.AddRange(new Control[] { this.label1, this.txtName, this.label2, this.txtPass, this.btnLogin, this.lblTip });
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "panel_MivovexNet";
            this.Size = new Size(162, 209);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
