/*
 * Records a member recharge. Load reads the member by clientid and fills the discount list with a
 * no-discount entry followed by the "充值优惠" rows. Compute recalculates the amount credited to the
 * card whenever the payment or discount changes. OK saves the recharge and a matching income
 * ledger entry, and optionally opens the slip print dialog with the new recharge id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.fullmoney
{
    /// <summary>
    /// 会员充值
    /// </summary>
    public class frmadd : frm_DialogForm
    {
        private Label lblMember;
        private TextBox txtPayMent;
        private ComboBox cmbPayType;
        private TextBox txtPayValue;
        private TextBox txtRemark;
        private CheckBox chbPrint;
        private Button btnOk;
        private Button btnExit;

        /// <summary>
        /// 客户id (crm_member.id)
        /// </summary>
        public int clientid = 0;

        /// <summary>
        /// Null when clientid matches no member, and btnOk_Click then returns without saving.
        /// </summary>
        private MemberInfo member;

        public frmadd()
        {
            InitializeComponent();
            this.Title = "会员充值";
        }

        private void frmadd_Load(object sender, EventArgs e)
        {
            member = DatabaseProvider.GetInstance().GetMemberInfo(clientid);
            if (member != null)
                lblMember.Text = string.Format("卡号：{0}    姓名：{1}    卡余额：{2:0.00}", member.CardId, member.Name, member.Value);
            // The first entry has no Id and stands for the no-discount choice, which Compute
            // treats as index 0.
            List<FavourInfo> list = new List<FavourInfo>();
            FavourInfo none = new FavourInfo();
            none.FavourName = "充值无优惠";
            list.Add(none);
            using (IDataReader dr = DatabaseProvider.GetInstance().GetFavourDr("充值优惠"))
            {
                while (dr.Read())
                {
                    FavourInfo info = new FavourInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.FavourName = dr["favourname"].ToString();
                    list.Add(info);
                }
            }
            cmbPayType.DataSource = list;
            cmbPayType.ValueMember = "id";
            cmbPayType.DisplayMember = "favourname";
        }

        /// <summary>
        /// 按优惠计算充值到卡的金额
        /// </summary>
        private void Compute(object sender, EventArgs e)
        {
            if (!Utils.IsDoublePlus(txtPayMent.Text))
            {
                txtPayValue.Text = "";
                return;
            }
            decimal payment = Convert.ToDecimal(Utils.ToDBC(txtPayMent.Text));
            // The discount is looked up again by its displayed name rather than by the bound Id.
            FavourInfo favour = cmbPayType.SelectedIndex > 0 ? DatabaseProvider.GetInstance().GetFavourInfo(cmbPayType.Text) : null;
            if (favour != null && favour.IReal > 0)
                payment += Math.Floor(payment / favour.IReal) * favour.Favour;
            txtPayValue.Text = payment.ToString("0.00");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (member == null)
                return;
            if (!Utils.IsDoublePlus(txtPayMent.Text) || Convert.ToDecimal(Utils.ToDBC(txtPayMent.Text)) <= 0)
            {
                txtTipInfo.Text = "请输入正确的实际付款金额！";
                return;
            }
            // Recomputes so txtPayValue matches the current payment and discount before it is read
            // as the credited amount.
            Compute(sender, e);
            FullMoneyInfo fullmoney = new FullMoneyInfo();
            fullmoney.ClientId = clientid;
            fullmoney.BeforeMoney = Convert.ToDecimal(Utils.ToDBC(txtPayMent.Text));
            fullmoney.Money = Convert.ToDecimal(txtPayValue.Text);
            fullmoney.FavourType = cmbPayType.Text;
            fullmoney.Remark = txtRemark.Text.Trim();
            // The returned id links the ledger entry's ObjectId and the print dialog to this
            // recharge.
            int fullid = DatabaseProvider.GetInstance().CreateFullMoney(fullmoney);
            //往来记帐
            MoneyInOutInfo moneyinout = new MoneyInOutInfo();
            moneyinout.InOut = "收入";
            moneyinout.SortId = 36;
            // The ledger records the amount actually paid, not the credited amount that includes
            // the discount.
            moneyinout.Money = fullmoney.BeforeMoney;
            moneyinout.Remark = "会员【" + member.CardId + "】充值收入，收入：" + fullmoney.BeforeMoney + "元";
            // Requires a logged-in operator in Program.adminInfo.
            moneyinout.Adminid = Program.adminInfo.Id;
            moneyinout.ObjectId = fullid.ToString();
            moneyinout.AddTime = DateTime.Now;
            DatabaseProvider.GetInstance().CreateMoneyInOut(moneyinout);
            // The print dialog is modal, so this form closes only after that dialog is dismissed.
            if (chbPrint.Checked)
            {
                frmFullMoneyPrint show = new frmFullMoneyPrint();
                show.CardId = member.CardId;
                show.FullMoneyId = fullid;
                show.ShowDialog();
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
            this.lblMember = NewLabel("", 20, 62);
            this.txtPayMent = new TextBox();
            this.cmbPayType = new ComboBox();
            this.txtPayValue = new TextBox();
            this.txtRemark = new TextBox();
            this.chbPrint = new CheckBox();
            this.btnOk = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(378, 24);
            this.lblMember.ForeColor = Color.Navy;
            this.txtPayMent.Location = new Point(110, 92);
            this.txtPayMent.Size = new Size(150, 21);
            this.txtPayMent.TextChanged += new EventHandler(this.Compute);
            this.cmbPayType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPayType.Location = new Point(110, 122);
            this.cmbPayType.Size = new Size(150, 20);
            this.cmbPayType.SelectionChangeCommitted += new EventHandler(this.Compute);
            this.txtPayValue.Location = new Point(110, 152);
            this.txtPayValue.ReadOnly = true;
            this.txtPayValue.Size = new Size(150, 21);
            this.txtRemark.Location = new Point(110, 182);
            this.txtRemark.MaxLength = 200;
            this.txtRemark.Size = new Size(240, 21);
            this.chbPrint.AutoSize = true;
            this.chbPrint.Location = new Point(110, 212);
            this.chbPrint.Text = "打印充值凭条";
            this.btnOk.Location = new Point(110, 242);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "充值";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.Location = new Point(200, 242);
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.Text = "退出";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frmadd
            // 
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(380, 282);
            this.Controls.AddRange(new Control[] { this.lblMember, NewLabel("实际付款：", 30, 92), this.txtPayMent, NewLabel("充值优惠：", 30, 122), this.cmbPayType,
                NewLabel("充值到卡：", 30, 152), this.txtPayValue, NewLabel("备注：", 30, 182), this.txtRemark, this.chbPrint, this.btnOk, this.btnExit });
            this.Name = "frmadd";
            this.Load += new EventHandler(this.frmadd_Load);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
