/*
 * Records a repayment against a member's debt. The Load handler fetches the member by clientid and
 * prefills the full debt. The OK handler validates the repayment and discount amounts, saves one
 * repayment record and closes with OK. clientid must be set before the form is shown, because Load
 * reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.client
{
    /// <summary>
    /// 会员还款
    /// </summary>
    public class frmRepayment : frm_DialogForm
    {
        private Label lblMember;
        private TextBox txtMoney;
        private TextBox txtPreMoney;
        private TextBox txtRemark;
        private Button btnOk;
        private Button btnExit;

        /// <summary>
        /// 客户id (crm_member.id)
        /// </summary>
        public int clientid = 0;

        /// <summary>
        /// Null when no member matches clientid, and btnOk_Click then does nothing.
        /// </summary>
        private MemberInfo member;

        public frmRepayment()
        {
            InitializeComponent();
            this.Title = "客户还款";
        }

        private void frmRepayment_Load(object sender, EventArgs e)
        {
            member = DatabaseProvider.GetInstance().GetMemberInfo(clientid);
            if (member != null)
            {
                lblMember.Text = string.Format("卡号：{0}    姓名：{1}    欠款：{2:0.00}", member.CardId, member.Name, member.OwedMoney);
                txtMoney.Text = member.OwedMoney.ToString("0.00");
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (member == null)
                return;
            if (member.OwedMoney <= 0)
            {
                txtTipInfo.Text = "该客户没有欠款！";
                return;
            }
            // Both boxes must pass Utils.IsDoublePlus. The discount box starts at "0", so leaving
            // it untouched passes.
            if (!Utils.IsDoublePlus(txtMoney.Text) || !Utils.IsDoublePlus(txtPreMoney.Text))
            {
                txtTipInfo.Text = "请输入正确的还款金额！";
                return;
            }
            decimal money = Convert.ToDecimal(Utils.ToDBC(txtMoney.Text));
            decimal premoney = Convert.ToDecimal(Utils.ToDBC(txtPreMoney.Text));
            // The sum must be positive and at most the debt. With a debt of 100.00, paying 90 with
            // a 10 discount passes, while 95 plus 10 is rejected.
            if (money + premoney <= 0 || money + premoney > member.OwedMoney)
            {
                txtTipInfo.Text = "还款金额与优惠金额之和不能超过欠款！";
                return;
            }
            RepaymentInfo info = new RepaymentInfo();
            info.ClientId = clientid;
            info.Money = money;
            info.PreMoney = premoney;
            info.Remark = txtRemark.Text.Trim();
            info.CreateDate = DateTime.Now;
            DatabaseProvider.GetInstance().CreateRepaymentInfo(info);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblMember = NewLabel("", 20, 62);
            this.txtMoney = new TextBox();
            this.txtPreMoney = new TextBox();
            this.txtRemark = new TextBox();
            this.btnOk = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(358, 24);
            this.lblMember.ForeColor = Color.Navy;
            this.txtMoney.Location = new Point(110, 92);
            this.txtMoney.Size = new Size(150, 21);
            this.txtPreMoney.Location = new Point(110, 122);
            this.txtPreMoney.Size = new Size(150, 21);
            this.txtPreMoney.Text = "0";
            this.txtRemark.Location = new Point(110, 152);
            this.txtRemark.MaxLength = 200;
            this.txtRemark.Size = new Size(220, 21);
            this.btnOk.Location = new Point(100, 190);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "还款";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.Location = new Point(190, 190);
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.Text = "退出";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frmRepayment
            // 
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(360, 230);
            this.Controls.AddRange(new Control[] { this.lblMember, NewLabel("还款金额：", 30, 92), this.txtMoney, NewLabel("优惠金额：", 30, 122), this.txtPreMoney,
                NewLabel("备注：", 30, 152), this.txtRemark, this.btnOk, this.btnExit });
            this.Name = "frmRepayment";
            this.Load += new EventHandler(this.frmRepayment_Load);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
