/*
 * Sells a package (套餐) to the member whose card number is in cardid. Load lists the member, all
 * packages and the member's existing sales. Selecting a package shows its items and prefills its
 * price as the amount received. Handling validates input, saves one sale with any shortfall as
 * debt, and copies each package item into a member item tied to the new sale id. It then
 * optionally previews a print and reloads the member and sales lists so the form can be used
 * again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.member
{
    /// <summary>
    /// 为会员办理套餐
    /// </summary>
    public class frm_DinnerHandle : frm_DialogForm
    {
        private Label lblMember;
        private ListView lvDinner;
        private ListView lvDinnerItem;
        private ListView lvSale;
        private TextBox txtRealPay;
        private TextBox txtPayMark;
        private CheckBox chbValuePay;
        private CheckBox chbPrint;
        private ComboBox cmbBillType;
        private Button btnHandle;
        private Button btnExit;

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string cardid = "";

        /// <summary>
        /// Reloaded by Bind_Member after each sale so the balance check uses current values. A null
        /// value stops btnHandle_Click.
        /// </summary>
        private MemberInfo member;

        public frm_DinnerHandle()
        {
            InitializeComponent();
            this.Title = "办理套餐";
        }

        private void frm_DinnerHandle_Load(object sender, EventArgs e)
        {
            Bind_Member();
            using (IDataReader dr = DatabaseProvider.GetInstance().GetDinnerDr())
            {
                while (dr.Read())
                {
                    ListViewItem item = new ListViewItem(dr["dinnername"].ToString());
                    // The package id is kept as text in Tag and converted back with
                    // Convert.ToInt32 when its items are listed or a sale is made.
                    item.Tag = dr["id"].ToString();
                    item.SubItems.Add(Convert.ToDecimal(dr["dinnerprice"]).ToString("0.00"));
                    item.SubItems.Add(EffectText(dr["effecttimetype"].ToString(), Utils.StrToInt(dr["effecttime"], 0)));
                    item.SubItems.Add(dr["dinnerremark"].ToString());
                    lvDinner.Items.Add(item);
                }
            }
            Bind_Sale();
        }

        private void Bind_Member()
        {
            member = DatabaseProvider.GetInstance().GetMemberInfo(cardid);
            if (member != null)
                lblMember.Text = string.Format("卡号：{0}    姓名：{1}    卡余额：{2:0.00}    欠款：{3:0.00}", member.CardId, member.Name, member.Value, member.OwedMoney);
        }

        /// <summary>
        /// Builds the validity column. "无期限" or a non-positive time shows "无期限"; otherwise the
        /// number is followed by the unit, so 6 and "月" give "6月".
        /// </summary>
        private static string EffectText(string type, int time)
        {
            return type == "无期限" || time <= 0 ? "无期限" : time + type;
        }

        /// <summary>
        /// 套餐的到期时间
        /// </summary>
        private static DateTime EndTime(DinnerInfo dinner, DateTime start)
        {
            // No limit or a non-positive time gives a fixed far-future end. "年" and "月" add years
            // or months, and every other type adds days, so a time of 30 with any other type adds
            // 30 days.
            if (dinner.EffectTimeType == "无期限" || dinner.EffectTime <= 0)
                return Convert.ToDateTime("2099-12-31");
            if (dinner.EffectTimeType == "年")
                return start.AddYears(dinner.EffectTime);
            if (dinner.EffectTimeType == "月")
                return start.AddMonths(dinner.EffectTime);
            return start.AddDays(dinner.EffectTime);
        }

        private void Bind_Sale()
        {
            lvSale.Items.Clear();
            // Each sale row looks up its package by dinnerid and shows an empty name if none is
            // found.
            using (IDataReader dr = DatabaseProvider.GetInstance().GetDinnerSaleDr(cardid, 1, 0))
            {
                while (dr.Read())
                {
                    DinnerInfo dinner = DatabaseProvider.GetInstance().GetDinnerInfo(Utils.StrToInt(dr["dinnerid"], 0));
                    ListViewItem item = new ListViewItem(dinner == null ? "" : dinner.DinnerName);
                    item.SubItems.Add(Convert.ToDecimal(dr["realpay"]).ToString("0.00"));
                    item.SubItems.Add(Utils.GetDate(dr["addtime"].ToString(), ""));
                    item.SubItems.Add(Utils.GetDate(dr["endtime"].ToString(), ""));
                    lvSale.Items.Add(item);
                }
            }
        }

        private void lvDinner_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvDinnerItem.Items.Clear();
            // Clearing first means that deselecting a package leaves the item list empty and the
            // amount unchanged.
            if (lvDinner.SelectedItems.Count == 0)
                return;
            // Prefills the amount received with the package price from column 1. The operator may
            // lower it, and the gap becomes debt.
            txtRealPay.Text = lvDinner.SelectedItems[0].SubItems[1].Text;
            using (IDataReader dr = DatabaseProvider.GetInstance().GetDinnerItemDr(Convert.ToInt32(lvDinner.SelectedItems[0].Tag)))
            {
                while (dr.Read())
                {
                    ProductInfo product = DatabaseProvider.GetInstance().GetProductInfo(dr["productid"].ToString());
                    ListViewItem item = new ListViewItem(product == null ? dr["productid"].ToString() : product.ProductName);
                    item.SubItems.Add(dr["dinnertype"].ToString());
                    // Times show only for "计次" items, and discount only for "折扣" items.
                    item.SubItems.Add(dr["dinnertype"].ToString() == "计次" ? dr["times"].ToString() : "");
                    item.SubItems.Add(dr["dinnertype"].ToString() == "折扣" ? dr["discount"].ToString() : "");
                    lvDinnerItem.Items.Add(item);
                }
            }
        }

        private void btnHandle_Click(object sender, EventArgs e)
        {
            if (member == null)
                return;
            if (member.State == "挂失")
            {
                txtTipInfo.Text = "该卡已经挂失，不能办理套餐！";
                return;
            }
            if (lvDinner.SelectedItems.Count == 0)
            {
                txtTipInfo.Text = "请选择要办理的套餐！";
                return;
            }
            if (!Utils.IsDoublePlus(txtRealPay.Text) || !Utils.isNumber(txtPayMark.Text))
            {
                txtTipInfo.Text = "请填写正确的实收金额和赠送积分！";
                return;
            }
            DinnerInfo dinner = DatabaseProvider.GetInstance().GetDinnerInfo(Convert.ToInt32(lvDinner.SelectedItems[0].Tag));
            decimal realpay = Convert.ToDecimal(Utils.ToDBC(txtRealPay.Text));
            // The balance check applies only when paying from the card.
            if (chbValuePay.Checked && member.Value < realpay)
            {
                txtTipInfo.Text = "会员卡余额不足！";
                return;
            }
            // Any underpayment becomes debt and overpayment is ignored. A price of 500.00 with
            // 450.00 received records 50.00 owed, while 520.00 received records 0.
            decimal owedmoney = dinner.DinnerPrice > realpay ? dinner.DinnerPrice - realpay : 0;
            DinnerSaleInfo sale = new DinnerSaleInfo();
            sale.CardId = cardid;
            sale.DinnerId = dinner.Id;
            sale.RealPay = realpay;
            sale.AddTime = DateTime.Now;
            // The end date counts from today's date, while AddTime keeps the current time of day.
            sale.EndTime = EndTime(dinner, DateTime.Today);
            sale.PayMark = Utils.StrToInt(txtPayMark.Text, 0);
            sale.IsValuePay = chbValuePay.Checked;
            // The returned sale id ties each member item created below, and the printout, to this
            // sale.
            int saleid = DatabaseProvider.GetInstance().CreateDinnerSale(sale, owedmoney);
            using (IDataReader dr = DatabaseProvider.GetInstance().GetDinnerItemDr(dinner.Id))
            {
                while (dr.Read())
                {
                    MemberDinnerItemInfo item = new MemberDinnerItemInfo();
                    item.CardId = cardid;
                    item.DinnerId = dinner.Id;
                    item.DinnerSaleId = saleid;
                    item.ProductId = dr["productid"].ToString();
                    // Every item row is copied whatever its type, so times and discount are stored
                    // even when they don't apply to that item.
                    item.LastTime = dr["times"].ToString();
                    item.Discount = Convert.ToDouble(dr["discount"]);
                    item.DinnerType = dr["dinnertype"].ToString();
                    item.TimeLimitArea = Utils.StrToInt(dr["timelimitarea"], 0);
                    item.TimeLimit = Utils.StrToInt(dr["timelimit"], 0);
                    item.TimeLimitType = dr["timelimittype"].ToString();
                    DatabaseProvider.GetInstance().CreateMemberDinnerItem(item);
                }
            }
            if (chbPrint.Checked)
                PrintDinner(dinner.Id, saleid);
            txtTipInfo.Text = "办理套餐【" + dinner.DinnerName + "】成功！";
            // Reloading the member refreshes the balance and debt that are shown and used by the
            // next sale's checks.
            Bind_Member();
            Bind_Sale();
        }

        /// <summary>
        /// 打印套餐单(打印预览)
        /// </summary>
        private void PrintDinner(int dinnerid, int saleid)
        {
            // Print_Dinner is set through static members before the preview callback draws from
            // them, so these assignments must come before PrintPreview.Show.
            Print_Dinner.BillType = cmbBillType.SelectedIndex == 0 ? "Ticket" : "Sale";
            Print_Dinner.CardId = cardid;
            Print_Dinner.DinnerId = dinnerid;
            Print_Dinner.DinnerSaleId = saleid;
            PrintPreview.Show(this, "套餐单", delegate(object s, PrintPageEventArgs pe) { Print_Dinner.DrawDinner(pe.Graphics); });
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblMember = NewLabel("", 14, 58);
            this.lvDinner = NewListView(14, 84, 330, 200, false, "套餐名称", 120, "价格", 70, "有效期", 60, "说明", 75);
            this.lvDinnerItem = NewListView(356, 84, 330, 200, false, "商品、项目", 130, "优惠方式", 70, "次数", 60, "折扣", 65);
            this.lvSale = NewListView(14, 330, 672, 110, false, "已办理的套餐", 200, "实收金额", 100, "办理日期", 120, "到期日期", 120);
            this.txtRealPay = new TextBox();
            this.txtPayMark = new TextBox();
            this.chbValuePay = new CheckBox();
            this.chbPrint = new CheckBox();
            this.cmbBillType = new ComboBox();
            this.btnHandle = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(698, 24);
            this.lblMember.ForeColor = Color.Navy;
            this.lvDinner.SelectedIndexChanged += new EventHandler(this.lvDinner_SelectedIndexChanged);
            // 
            // payment
            // 
            this.txtRealPay.Location = new Point(80, 294);
            this.txtRealPay.Size = new Size(80, 21);
            this.txtPayMark.Location = new Point(240, 294);
            this.txtPayMark.Size = new Size(60, 21);
            this.txtPayMark.Text = "0";
            this.chbValuePay.AutoSize = true;
            this.chbValuePay.Location = new Point(316, 296);
            this.chbValuePay.Text = "从卡余额扣款";
            this.chbPrint.AutoSize = true;
            this.chbPrint.Location = new Point(430, 296);
            this.chbPrint.Text = "打印";
            this.cmbBillType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBillType.Items.AddRange(new object[] { "小票", "单据" });
            this.cmbBillType.Location = new Point(486, 294);
            this.cmbBillType.SelectedIndex = 0;
            this.cmbBillType.Size = new Size(60, 20);
            this.btnHandle.Location = new Point(560, 293);
            this.btnHandle.Size = new Size(60, 23);
            this.btnHandle.Text = "办理";
            this.btnHandle.Click += new EventHandler(this.btnHandle_Click);
            this.btnExit.Location = new Point(626, 293);
            this.btnExit.Size = new Size(60, 23);
            this.btnExit.Text = "关闭";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frm_DinnerHandle
            // 
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(700, 456);
            this.Controls.AddRange(new Control[] { this.lblMember, this.lvDinner, this.lvDinnerItem, this.lvSale,
                NewLabel("实收金额：", 14, 294), this.txtRealPay, NewLabel("赠送积分：", 174, 294), this.txtPayMark,
                this.chbValuePay, this.chbPrint, this.cmbBillType, this.btnHandle, this.btnExit });
            this.Name = "frm_DinnerHandle";
            this.Load += new EventHandler(this.frm_DinnerHandle_Load);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
