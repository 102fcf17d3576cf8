/*
 * One dialog serves three uses, chosen by isSwitch and Program.adminInfo: first login, unlocking
 * for the current operator, and switching operator. A successful database check stores the
 * returned admin in Program.adminInfo and closes with OK. Exit closes with Cancel, so callers read
 * the DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Data;
using Dalreria.Entity;

namespace CRM
{
    /// <summary>
    /// 登录: 启动、锁定(同一操作员解锁)和切换操作员
    /// </summary>
    public class frmLogin : CRM.UI.frm_DialogForm
    {
        private Label label1;
        private Label label2;
        private TextBox txtName;
        private TextBox txtPass;
        private Button btnLogin;
        private Button btnExit;
        private readonly bool isSwitch;

        /// <param name="isSwitch">true: 切换操作员; false: 登录(已登录时为解锁)</param>
        public frmLogin(bool isSwitch)
        {
            InitializeComponent();
            this.isSwitch = isSwitch;
            this.Title = isSwitch ? "切换操作员" : (Program.adminInfo == null ? "用户登录" : "系统已锁定，请输入密码解锁");
            // In unlock mode the name is fixed to the current operator and made read-only.
            // frmLogin_Shown checks that read-only flag to put focus on the password box.
            if (!isSwitch && Program.adminInfo != null)
            {
                this.txtName.Text = Program.adminInfo.Name;
                this.txtName.ReadOnly = true;
            }
        }

        private void frmLogin_Shown(object sender, EventArgs e)
        {
            if (this.txtName.ReadOnly)
                this.txtPass.Focus();
            else
                this.txtName.Focus();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The name is trimmed but the password is passed unchanged, so spaces in the password
            // count.
            string name = this.txtName.Text.Trim();
            if (name.Length == 0)
            {
                this.txtTipInfo.Text = "请输入用户名！";
                this.txtName.Focus();
                return;
            }
            if (this.txtPass.Text.Length == 0)
            {
                this.txtTipInfo.Text = "请输入密码！";
                this.txtPass.Focus();
                return;
            }
            AdminInfo admin = DatabaseProvider.GetInstance().GetAdminInfo(name, this.txtPass.Text);
            if (admin == null)
            {
                this.txtTipInfo.Text = "用户名或密码错误！";
                this.txtPass.SelectAll();
                this.txtPass.Focus();
                return;
            }
            // Set only after a match, so a failed attempt leaves the previous operator in place.
            Program.adminInfo = admin;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtName = new TextBox();
            this.txtPass = new TextBox();
            this.btnLogin = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(318, 24);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(50, 77);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.Text = "用户名：";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(110, 73);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(150, 21);
            this.txtName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(50, 111);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.Text = "密  码：";
            // 
            // txtPass
            // 
            this.txtPass.Location = new Point(110, 107);
            this.txtPass.MaxLength = 50;
            this.txtPass.Name = "txtPass";
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new Size(150, 21);
            this.txtPass.TabIndex = 1;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(80, 148);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(170, 148);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "退出";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(320, 190);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnExit);
            this.Name = "frmLogin";
            this.ShowInTaskbar = true;
            this.Shown += new EventHandler(this.frmLogin_Shown);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
