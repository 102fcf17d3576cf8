/*
 * Provides one shared SMS composer window. Recipients are typed in, set through MobileCollect, or
 * appended from numbers picked in frmmobiles. Sending trims the content and splits the recipients
 * on commas, Chinese commas, semicolons, line breaks and spaces. Each entry must be 11 digits
 * starting with 1; duplicates are dropped, and the remaining numbers go to SmsGateway.Send.
 * Validation errors appear in the tip line instead of a dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CRM.UI;

namespace CRM.SMS
{
    /// <summary>
    /// 短信中心: 编写短信, 发给选中的手机号码
    /// </summary>
    public class frmSendmsg : frm_DialogForm
    {
        private static frmSendmsg instance = null;

        private TextBox txtMobiles;
        private Button btnMobiles;
        private TextBox txtContent;
        private Label lblCount;
        private Button btnSend;
        private Button btnClose;

        private frmSendmsg()
        {
            InitializeComponent();
            this.Title = "短信中心";
        }

        /// <summary>
        /// 唯一的短信中心窗口
        /// </summary>
        public static frmSendmsg Instance
        {
            get
            {
                // The window is rebuilt once the cached one is disposed, for example after
                // btnClose closes it.
                if (instance == null || instance.IsDisposed)
                    instance = new frmSendmsg();
                return instance;
            }
        }

        /// <summary>
        /// 收信号码, 以逗号分隔
        /// </summary>
        public string MobileCollect
        {
            get { return txtMobiles.Text; }
            // Null is stored as an empty string, so the getter never returns null.
            set { txtMobiles.Text = value ?? ""; }
        }

        private void btnMobiles_Click(object sender, EventArgs e)
        {
            frmmobiles frm = new frmmobiles();
            if (frm.ShowDialog() == DialogResult.OK)
                txtMobiles.Text += (txtMobiles.Text.Length == 0 || txtMobiles.Text.EndsWith(",") ? "" : ",") + frm.MobileCollect;
        }

        private void txtContent_TextChanged(object sender, EventArgs e)
        {
            lblCount.Text = "已输入 " + txtContent.Text.Length + " 字";
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string content = txtContent.Text.Trim();
            if (content.Length == 0)
            {
                txtTipInfo.Text = "请输入短信内容！";
                return;
            }
            List<string> mobiles = new List<string>();
            // The mixed separators let numbers be pasted one per line or space-separated, and
            // empty pieces from repeated separators are skipped.
            foreach (string m in txtMobiles.Text.Split(new char[] { ',', '，', ';', '\r', '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The first invalid entry stops the whole send. For example, a 10-digit entry is
                // rejected and no message goes to anyone.
                if (!Regex.IsMatch(m, @"^1\d{10}$"))
                {
                    txtTipInfo.Text = m + "不是正确的手机号码！";
                    return;
                }
                if (!mobiles.Contains(m))
                    mobiles.Add(m);
            }
            // Reached when the box is empty or holds only separators.
            if (mobiles.Count == 0)
            {
                txtTipInfo.Text = "请添加收信人的手机号码！";
                return;
            }
            // The success dialog reports the value Send returns.
            int count = SmsGateway.Send(mobiles.ToArray(), content);
            txtTipInfo.Text = "";
            MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "发送成功，共发送给 " + count + " 个号码！");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtMobiles = new TextBox();
            this.btnMobiles = new Button();
            this.txtContent = new TextBox();
            this.lblCount = new Label();
            this.btnSend = new Button();
            this.btnClose = new Button();
            Label label1 = new Label();
            Label label2 = new Label();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            this.sysAlertPanel.Size = new Size(478, 24);
            label1.AutoSize = true;
            label1.Location = new Point(14, 64);
            label1.Text = "收信人号码(以逗号分隔)：";
            this.txtMobiles.Location = new Point(14, 82);
            this.txtMobiles.Multiline = true;
            this.txtMobiles.ScrollBars = ScrollBars.Vertical;
            this.txtMobiles.Size = new Size(360, 80);
            this.btnMobiles.Location = new Point(386, 82);
            this.btnMobiles.Size = new Size(80, 23);
            this.btnMobiles.Text = "通讯录";
            this.btnMobiles.Click += new EventHandler(this.btnMobiles_Click);
            label2.AutoSize = true;
            label2.Location = new Point(14, 172);
            label2.Text = "短信内容：";
            this.txtContent.Location = new Point(14, 190);
            this.txtContent.MaxLength = 300;
            this.txtContent.Multiline = true;
            this.txtContent.Size = new Size(452, 120);
            this.txtContent.TextChanged += new EventHandler(this.txtContent_TextChanged);
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(14, 320);
            this.btnSend.Location = new Point(300, 316);
            this.btnSend.Size = new Size(75, 23);
            this.btnSend.Text = "发送";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnClose.Location = new Point(390, 316);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(480, 352);
            this.Controls.AddRange(new Control[] { label1, this.txtMobiles, this.btnMobiles, label2, this.txtContent, this.lblCount, this.btnSend, this.btnClose });
            this.Name = "frmSendmsg";
            this.ShowInTaskbar = true;
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
