/*
 * Dialog that checks a typed member card password against strpwd, which the caller sets before
 * showing it. OK closes with DialogResult.OK only on an exact match, and Cancel or Esc closes with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.member
{
    /// <summary>
    /// 验证会员卡密码
    /// </summary>
    public class frm_MemberPwd : CRM.UI.frm_DialogForm
    {
        private Label label1;
        private TextBox txtPwd;
        private Button btnOk;
        private Button btnExit;

        /// <summary>
        /// 会员卡的密码
        /// </summary>
        public string strpwd = "";

        public frm_MemberPwd()
        {
            InitializeComponent();
            this.Title = "请输入会员卡密码";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Exact, case-sensitive string match. On a miss the dialog stays open and the text is
            // selected, so the next keystrokes replace it.
            if (txtPwd.Text != strpwd)
            {
                this.txtTipInfo.Text = "会员卡密码错误！";
                txtPwd.SelectAll();
                txtPwd.Focus();
                return;
            }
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
            this.txtPwd = new TextBox();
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
            this.label1.Location = new Point(30, 72);
            this.label1.Name = "label1";
            this.label1.Text = "密码：";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new Point(80, 68);
            this.txtPwd.MaxLength = 32;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new Size(170, 21);
            this.txtPwd.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(70, 108);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(160, 108);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "取消";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frm_MemberPwd
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(300, 150);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnExit);
            this.Name = "frm_MemberPwd";
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
