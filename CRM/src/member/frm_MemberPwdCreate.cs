/*
 * Dialog for choosing a new member card password, which must be typed twice. Only when both
 * entries match and are non-empty is the value copied into strpwd and the dialog closed with
 * DialogResult.OK for the caller to read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.member
{
    /// <summary>
    /// 设置会员卡密码
    /// </summary>
    public class frm_MemberPwdCreate : CRM.UI.frm_DialogForm
    {
        private Label label1;
        private Label label2;
        private TextBox txtPwd;
        private TextBox txtPwd2;
        private Button btnOk;
        private Button btnExit;

        /// <summary>
        /// 设置的密码
        /// </summary>
        public string strpwd = "";

        public frm_MemberPwdCreate()
        {
            InitializeComponent();
            this.Title = "设置会员卡密码";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the first box is checked for emptiness; an empty second box then fails the
            // match check below.
            if (txtPwd.Text.Length == 0)
            {
                this.txtTipInfo.Text = "请输入密码！";
                return;
            }
            if (txtPwd.Text != txtPwd2.Text)
            {
                this.txtTipInfo.Text = "两次输入的密码不一致！";
                return;
            }
            // strpwd keeps its earlier value when the dialog is cancelled or a check fails.
            strpwd = txtPwd.Text;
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
            this.txtPwd = new TextBox();
            this.txtPwd2 = new TextBox();
            this.btnOk = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(298, 24);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 72);
            this.label1.Name = "label1";
            this.label1.Text = "密    码：";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new Point(94, 68);
            this.txtPwd.MaxLength = 32;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new Size(170, 21);
            this.txtPwd.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 102);
            this.label2.Name = "label2";
            this.label2.Text = "确认密码：";
            // 
            // txtPwd2
            // 
            this.txtPwd2.Location = new Point(94, 98);
            this.txtPwd2.MaxLength = 32;
            this.txtPwd2.Name = "txtPwd2";
            this.txtPwd2.PasswordChar = '*';
            this.txtPwd2.Size = new Size(170, 21);
            this.txtPwd2.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(70, 138);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(160, 138);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "取消";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frm_MemberPwdCreate
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(300, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPwd2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnExit);
            this.Name = "frm_MemberPwdCreate";
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
