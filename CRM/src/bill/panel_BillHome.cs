/*
 * Looks up a member card, builds a list of consumption lines in lvItem (products, service items,
 * or package items picked through frmMemberDinnerItem), and settles them as one bill. Every change
 * to the lines calls Compute, which sums the line money and overwrites the real-pay box. Settling
 * reads each line back from the ListView's sub-item texts and tags, then writes the stock-out,
 * bill, bill item and brokerage records. It then reloads the member and the bill list. The member
 * field is the shared state: adding lines, package consumption and settling each refuse to run
 * while it is null. The lower list shows the bills of the picked date, and a bill there can be
 * printed or deleted.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CRM.client;
using CRM.UI;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.bill
{
    /// <summary>
    /// 开单: 为会员开单结算(商品、项目、套餐), 账单列表与打印, 散户消费
    /// </summary>
    public class panel_BillHome : UserControl
    {
        private TextBox txtCardId;
        private Button btnOpen;
        private Button btnSanHu;
        private Label lblMember;
        private ComboBox cmbCarNum;
        private ComboBox cmbProduct;
        private TextBox txtAmount;
        private ComboBox cmbWorker;
        private Button btnAddItem;
        private Button btnDinner;
        private Button btnDelItem;
        private ListView lvItem;
        private Label lblNeedPay;
        private ComboBox cmbPayType;
        private TextBox txtRealPay;
        private TextBox txtRemark;
        private ComboBox cmbBillType;
        private CheckBox chbPrint;
        private Button btnSave;
        private ListView lvBill;
        private DateTimePicker dtpDate;
        private Button btnPrint;
        private Button btnDelBill;

        /// <summary>
        /// Member from the last card lookup; null before any lookup and after a failed one.
        /// </summary>
        private MemberInfo member = null;

        public panel_BillHome()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the panel loads, filling the pickers and listing the bills of the date
        /// currently in dtpDate.
        /// </summary>
        private void panel_BillHome_Load(object sender, EventArgs e)
        {
            ArrayList products = new ArrayList();
            using (IDataReader dr = DatabaseProvider.GetInstance().GetProductDr(0, 0, 0, false, ""))
                while (dr.Read())
                {
                    ProductInfo p = new ProductInfo();
                    p.ProductId = dr["productid"].ToString();
                    // The suffix only changes the shown text; the line's price and brokerage come
                    // from a fresh lookup by id in btnAddItem_Click.
                    p.ProductName = dr["productname"].ToString() + (Convert.ToBoolean(dr["isitem"]) ? "(项目)" : "(商品)");
                    products.Add(p);
                }
            cmbProduct.DataSource = products;
            cmbProduct.ValueMember = "productid";
            cmbProduct.DisplayMember = "productname";
            // The "无" entry sits at index 0, so the rest of the panel reads SelectedIndex > 0 as
            // "a worker was chosen".
            BindStaff(cmbWorker, "无");
            cmbPayType.SelectedIndex = 0;
            cmbBillType.SelectedIndex = 0;
            Bind_Bill();
        }

        /// <summary>
        /// 为会员卡开单
        /// </summary>
        public void toCreateBill(string card)
        {
            // The card box is filled first so the user sees which card was opened; LoadMember then
            // clears any lines already in the bill.
            txtCardId.Text = card;
            LoadMember(card);
        }

        /// <summary>
        /// 为会员卡开单并从会员套餐中选择消费
        /// </summary>
        public void toCreateDinnerBill(string card)
        {
            // The package picker opens only when the card resolved to a member, so an unknown card
            // just shows the not-found text.
            toCreateBill(card);
            if (member != null)
                btnDinner_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lines and plates are cleared before the lookup, so a failed lookup leaves an empty bill
        /// with a null member, and Compute resets both totals to 0.00.
        /// </summary>
        private void LoadMember(string card)
        {
            lvItem.Items.Clear();
            cmbCarNum.Items.Clear();
            member = DatabaseProvider.GetInstance().GetMemberInfo(card);
            if (member == null)
            {
                lblMember.Text = "没有找到相应的会员信息！";
            }
            else
            {
                lblMember.Text = string.Format("姓名：{0}    卡余额：{1:0.00}    积分：{2}    折扣：{3:0.00}    欠款：{4:0.00}    状态：{5}",
                    member.Name, member.Value, member.Mark, member.Discount, member.OwedMoney, member.State);
                using (IDataReader dr = DatabaseProvider.GetInstance().GetCarsDr(card))
                    while (dr.Read())
                        cmbCarNum.Items.Add(dr["carnum"].ToString());
                // The first plate becomes the bill's CarNum by default; with no cars the text
                // stays empty and the bill gets blank car details.
                if (cmbCarNum.Items.Count > 0)
                    cmbCarNum.SelectedIndex = 0;
            }
            Compute();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            LoadMember(Utils.ToDBC(txtCardId.Text.Trim()));
        }

        private void btnSanHu_Click(object sender, EventArgs e)
        {
            frmSanHu frm = new frmSanHu();
            frm.ShowDialog();
        }

        /// <summary>
        /// 把商品或项目加入账单
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            if (member == null)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先刷卡或输入会员卡号开单！");
                return;
            }
            // The product is fetched again by id so price, brokerage and integral are current
            // rather than taken from the combo's list.
            ProductInfo product = cmbProduct.SelectedValue == null ? null : DatabaseProvider.GetInstance().GetProductInfo(cmbProduct.SelectedValue.ToString());
            // A non-numeric amount becomes 0 and is then refused by the check below.
            int amount = Utils.StrToInt(txtAmount.Text, 0);
            if (product == null || amount <= 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "请选择商品并填写正确的数量！");
                return;
            }
            // Sub-item layout that LineMoney and btnSave_Click read by position: 0 name (Tag
            // product id), 1 sale price, 2 discount (Tag consume type), 3 amount, 4 brokerage type
            // (Tag worker id), 5 brokerage number (Tag worker name), 6 integral for the whole
            // line, 7 package column (Tag package item id), 8 kind.
            ListViewItem item = new ListViewItem(product.ProductName);
            item.SubItems.Add(product.SalePrice.ToString("0.00"));
            // A member discount of 0 or less is shown as 1, meaning full price; with 0.85, price
            // 100.00 and amount 2, LineMoney gives 170.00.
            item.SubItems.Add(member.Discount > 0 ? member.Discount.ToString("0.00") : "1");
            item.SubItems.Add(amount.ToString());
            item.SubItems.Add(product.BrokerageType);
            item.SubItems.Add(product.BrokerageNum.ToString());
            // Integral is stored already multiplied: BuyIntegral 5 with amount 3 gives 15.
            item.SubItems.Add((product.BuyIntegral * amount).ToString());
            item.SubItems.Add("");
            item.SubItems.Add(product.IsItem ? "项目" : "商品");
            item.SubItems[0].Tag = product.ProductId;
            item.SubItems[2].Tag = "";
            item.SubItems[4].Tag = cmbWorker.SelectedIndex > 0 ? cmbWorker.SelectedValue.ToString() : "";
            item.SubItems[5].Tag = cmbWorker.SelectedIndex > 0 ? cmbWorker.Text : "";
            // "0" marks an ordinary line; btnDinner_Click and btnSave_Click test for it to tell
            // package lines apart.
            item.SubItems[7].Tag = "0";
            lvItem.Items.Add(item);
            Compute();
        }

        private void btnDinner_Click(object sender, EventArgs e)
        {
            if (member == null)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先刷卡或输入会员卡号开单！");
                return;
            }
            frmMemberDinnerItem frm = new frmMemberDinnerItem();
            frm.cardid = member.CardId;
            // Package item ids already in the bill are passed as a string such as "[12][15]".
            foreach (ListViewItem item in lvItem.Items)
                if (Convert.ToString(item.SubItems[7].Tag) != "0")
                    frm.memberitemidList += "[" + item.SubItems[7].Tag + "]";
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The picker receives lvItem itself, so totals are recomputed only after it
                // returns OK.
                frm.InsertDinnerIntoBillItem(lvItem);
                Compute();
            }
        }

        private void btnDelItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvItem.SelectedItems)
                lvItem.Items.Remove(item);
            Compute();
        }

        /// <summary>
        /// 账单一行的金额: 单价×折扣×数量
        /// </summary>
        private static decimal LineMoney(ListViewItem item)
        {
            // Unparsable discount defaults to 1, and 0 or less is also treated as 1; unparsable
            // price or amount counts as 0. Example: price 35.50, discount 0.90, amount 3 gives
            // 95.85. Math.Round's default rounds a midpoint to the even digit.
            decimal discount = Utils.StrToDecimal(item.SubItems[2].Text, 1);
            return Math.Round(Utils.StrToDecimal(item.SubItems[1].Text, 0) * (discount > 0 ? discount : 1) * Utils.StrToInt(item.SubItems[3].Text, 0), 2);
        }

        private decimal NeedPay()
        {
            // Sum of each line's already rounded money; 0 for an empty list.
            decimal sum = 0;
            foreach (ListViewItem item in lvItem.Items)
                sum += LineMoney(item);
            return sum;
        }

        private void Compute()
        {
            decimal needpay = NeedPay();
            lblNeedPay.Text = "应付：" + needpay.ToString("0.00");
            // Real pay is overwritten on every recompute, so an amount typed before adding or
            // removing a line is lost.
            txtRealPay.Text = needpay.ToString("0.00");
        }

        /// <summary>
        /// 结算: 保存账单、账单项目和提成, 更新会员、车辆、套餐, 出库商品, 记录收入
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (member == null)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先刷卡或输入会员卡号开单！");
                return;
            }
            // A card whose state text is "挂失" cannot be settled.
            if (member.State == "挂失")
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "该卡已经挂失，不能进行消费！");
                return;
            }
            if (lvItem.Items.Count == 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "请先添加消费项目！");
                return;
            }
            if (!Utils.IsDoublePlus(txtRealPay.Text))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "请填写正确的实付金额！");
                return;
            }
            // Need-pay is recomputed from the lines, not read back from the label.
            decimal needpay = NeedPay();
            decimal realpay = Utils.StrToDecimal(txtRealPay.Text, 0);
            string paytype = cmbPayType.Text;
            int payintegral = 0;
            // Only card-balance payment checks the balance, against the real pay rather than the
            // need-pay.
            if (paytype == "充值卡" && member.Value < realpay)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "会员卡余额不足！");
                return;
            }
            if (paytype == "积分抵现金")
            {
                // Points needed are real pay times the first PointRule config value (1 if
                // unparsable), rounded up; real pay 12.30 with rule 10 needs 123 points, with rule
                // 1 it needs 13.
                payintegral = (int)Math.Ceiling(realpay * Utils.StrToDecimal(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.PointRule.ToString())[0], 1));
                if (member.Mark < payintegral)
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "会员积分不足！");
                    return;
                }
            }
            // Card "000000000" may not leave money owed.
            if (realpay < needpay && member.CardId == "000000000")
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "散客不能欠款！");
                return;
            }
            // The id is the time to the second; if taken, it becomes the time to the hour plus
            // four random digits, retried until unused.
            string billid = DateTime.Now.ToString("yyyyMMddHHmmss");
            while (DatabaseProvider.GetInstance().IsExistBill(billid))
                billid = DateTime.Now.ToString("yyyyMMddHH") + new Random().Next(1000, 9999);

            //商品出库
            ArrayList outItems = new ArrayList();
            // Integral is summed over every line, package lines included.
            int integral = 0;
            decimal outPrice = 0;
            foreach (ListViewItem item in lvItem.Items)
            {
                integral += Utils.StrToInt(item.SubItems[6].Text, 0);
                // Only goods lines that are not package lines leave stock; service items and
                // package lines make no stock movement.
                if (item.SubItems[8].Text == "商品" && Convert.ToString(item.SubItems[7].Tag) == "0")
                {
                    ProductInOutItemInfo outItem = new ProductInOutItemInfo();
                    outItem.ProInOutId = billid;
                    outItem.ProductId = item.SubItems[0].Tag.ToString();
                    outItem.Amount = Utils.StrToInt(item.SubItems[3].Text, 0);
                    outItem.Price = Utils.StrToDecimal(item.SubItems[1].Text, 0);
                    outItems.Add(outItem);
                    // Stock-out value uses the undiscounted sale price times amount.
                    outPrice += outItem.Price * outItem.Amount;
                }
            }
            // The stock-out record reuses the bill id and is written only when there is at least
            // one goods line; ProductInOutId on the bill records it so btnDelBill_Click can remove
            // it.
            if (outItems.Count > 0)
            {
                ProductInOutInfo outInfo = new ProductInOutInfo();
                outInfo.InOutId = billid;
                outInfo.Type = "出库";
                outInfo.InOutType = "销售出库";
                outInfo.WorkerId = Convert.ToString(Program.adminInfo.Id);
                outInfo.ProductKinds = outItems.Count;
                outInfo.AllPrice = outPrice;
                outInfo.Remark = "账单" + billid;
                outInfo.StorePos = "仓库A";
                outInfo.StorePosCol = "Store1";
                outInfo.StorePosColArrive = "";
                DatabaseProvider.GetInstance().CreateProductOutInfo(outInfo, (ProductInOutItemInfo[])outItems.ToArray(typeof(ProductInOutItemInfo)));
            }

            BillInfo bill = new BillInfo();
            bill.BillId = billid;
            bill.CardId = member.CardId;
            bill.CarNum = cmbCarNum.Text;
            bill.FavourType = "无优惠";
            bill.NeedPay = needpay;
            bill.RealPay = realpay;
            // Owed money never goes negative: need 200.00 and real 150.00 give 50.00, overpaying
            // gives 0.
            bill.OwedMoney = needpay > realpay ? needpay - realpay : 0;
            bill.Integral = integral;
            bill.CarDescr = "";
            bill.CarInTime = bill.CarOutTime = bill.AddTime = bill.PayTime = DateTime.Now;
            bill.BillState = "已结算";
            // "0" stands for no worker here, while bill items use an empty worker id.
            bill.CarInWorker = cmbWorker.SelectedIndex > 0 ? cmbWorker.SelectedValue.ToString() : "0";
            bill.Fuel = "";
            // Car details come from the plate text; an empty plate leaves brand, model and engine
            // blank and mileage 0.
            CarsInfo car = cmbCarNum.Text.Length > 0 ? DatabaseProvider.GetInstance().GetCarsInfo(cmbCarNum.Text) : null;
            bill.CarBrand = car == null ? "" : car.CarBrand;
            bill.CarModel = car == null ? "" : car.CarModel;
            bill.EngNum = car == null ? "" : car.EngNum;
            bill.Kilometer = car == null ? 0 : car.RunKilo;
            bill.PayType = paytype;
            bill.PayIntegral = payintegral;
            bill.Remark = txtRemark.Text.Trim();
            bill.SaleStore = "仓库A";
            bill.ProductInOutId = outItems.Count > 0 ? billid : "";
            // The bill row is written before its items and before UpdateMember_Cars_DinnerByBill,
            // which receives only the bill id.
            DatabaseProvider.GetInstance().CreateBillInfo(bill);
            foreach (ListViewItem item in lvItem.Items)
            {
                ProductInfo product = DatabaseProvider.GetInstance().GetProductInfo(item.SubItems[0].Tag.ToString());
                BillItemInfo billItem = new BillItemInfo();
                billItem.BillId = billid;
                billItem.ProductId = product.ProductId;
                // Package lines carry their consume type in the discount column's tag; ordinary
                // lines are "折扣".
                billItem.ConsumeType = Convert.ToString(item.SubItems[7].Tag) != "0" ? Convert.ToString(item.SubItems[2].Tag) : "折扣";
                billItem.InPrice = product.InPrice;
                billItem.SalePrice = Utils.StrToDecimal(item.SubItems[1].Text, 0);
                billItem.Discount = Utils.StrToDecimal(item.SubItems[2].Text, 1);
                billItem.Amount = Utils.StrToInt(item.SubItems[3].Text, 0);
                billItem.ProIntegral = Utils.StrToInt(item.SubItems[6].Text, 0);
                billItem.WorkersId = Convert.ToString(item.SubItems[4].Tag);
                billItem.Workers = Convert.ToString(item.SubItems[5].Tag);
                billItem.BrokerageType = product.BrokerageType;
                billItem.BrokerageNum = product.BrokerageNum;
                // Ordinary lines store 0 here because their tag is "0".
                billItem.MemberDinnerItemId = Utils.StrToInt(item.SubItems[7].Tag, 0);
                DatabaseProvider.GetInstance().CreateBillItemInfo(billItem);
                // Brokerage is recorded only for lines that had a worker chosen when added.
                if (billItem.WorkersId.Length > 0)
                {
                    BrokerageInfo brokerage = new BrokerageInfo();
                    brokerage.WorkerId = billItem.WorkersId;
                    brokerage.WorkerName = billItem.Workers;
                    brokerage.BillId = billid;
                    brokerage.ProductId = billItem.ProductId;
                    brokerage.SalePrice = billItem.SalePrice;
                    brokerage.BrokerageType = billItem.BrokerageType;
                    brokerage.BrokerageNum = billItem.BrokerageNum;
                    brokerage.Amount = billItem.Amount;
                    brokerage.AddTime = DateTime.Now;
                    DatabaseProvider.GetInstance().CreateBillItemBrokerage(brokerage);
                }
            }
            DatabaseProvider.GetInstance().UpdateMember_Cars_DinnerByBill(billid);
            // A money-in record is written only for cash with a positive amount; card and points
            // payments make none here.
            if (paytype == "现金" && realpay > 0)
            {
                MoneyInOutInfo moneyinout = new MoneyInOutInfo();
                moneyinout.InOut = "收入";
                moneyinout.SortId = 35;
                moneyinout.Money = realpay;
                moneyinout.Remark = "会员【" + member.CardId + "】消费收入，账单：" + billid;
                moneyinout.Adminid = Program.adminInfo.Id;
                moneyinout.ObjectId = billid;
                moneyinout.AddTime = DateTime.Now;
                DatabaseProvider.GetInstance().CreateMoneyInOut(moneyinout);
            }
            // The print preview opens before the success message.
            if (chbPrint.Checked)
                PrintBill(billid);
            MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "结算成功！账单号：" + billid);
            // Reloading the member refreshes balance and points and empties the line list for the
            // next bill.
            LoadMember(member.CardId);
            txtRemark.Text = "";
            // If the picker was on another day, this change already rebinds through ValueChanged,
            // and the next line rebinds again.
            dtpDate.Value = DateTime.Today;
            Bind_Bill();
        }

        private void Bind_Bill()
        {
            lvBill.Items.Clear();
            // Bills whose add time lies from midnight of the picked date to midnight of the
            // following day.
            using (IDataReader dr = DatabaseProvider.GetInstance().GetBillDr("", "", "", "开单时间", dtpDate.Value.Date, dtpDate.Value.Date.AddDays(1)))
            {
                while (dr.Read())
                {
                    ListViewItem item = new ListViewItem(dr["billid"].ToString());
                    item.SubItems.Add(dr["cardid"].ToString());
                    item.SubItems.Add(dr["carnum"].ToString());
                    item.SubItems.Add(Convert.ToDecimal(dr["needpay"]).ToString("0.00"));
                    item.SubItems.Add(Convert.ToDecimal(dr["realpay"]).ToString("0.00"));
                    item.SubItems.Add(Convert.ToDecimal(dr["owedmoney"]).ToString("0.00"));
                    item.SubItems.Add(dr["paytype"].ToString());
                    // Only the time is shown, since the list covers a single day.
                    item.SubItems.Add(Convert.ToDateTime(dr["addtime"]).ToString("HH:mm"));
                    lvBill.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// 打印账单(打印预览)
        /// </summary>
        private void PrintBill(string billid)
        {
            // Print_Bill keeps the id and type in static members that the draw delegate reads when
            // the page renders, so both are set before the preview opens; index 0 ("小票") maps to
            // "Ticket", anything else to "Sale".
            Print_Bill.BillId = billid;
            Print_Bill.BillType = cmbBillType.SelectedIndex == 0 ? "Ticket" : "Sale";
            PrintPreview.Show(this, "账单" + billid, delegate(object s, PrintPageEventArgs pe) { Print_Bill.DrawBill(pe.Graphics); });
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (lvBill.SelectedItems.Count == 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要打印的账单！");
                return;
            }
            // The first column of the bill list holds the bill id.
            PrintBill(lvBill.SelectedItems[0].Text);
        }

        /// <summary>
        /// 删除账单: 撤销它对会员、车辆、套餐的改变和商品出库
        /// </summary>
        private void btnDelBill_Click(object sender, EventArgs e)
        {
            if (lvBill.SelectedItems.Count == 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要删除的账单！");
                return;
            }
            string billid = lvBill.SelectedItems[0].Text;
            if (MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要删除账单【" + billid + "】吗？") != DialogResult.Yes)
                return;
            BillInfo bill = DatabaseProvider.GetInstance().GetBillInfoByBillId(billid);
            // The stock-out is removed first through the id stored on the bill; bills without
            // goods have an empty id and skip it.
            if (bill != null && !string.IsNullOrEmpty(bill.ProductInOutId))
                DatabaseProvider.GetInstance().DeleteProductOutInfo(bill.ProductInOutId);
            DatabaseProvider.GetInstance().DeleteBill(billid);
            Bind_Bill();
        }

        /// <summary>
        /// The pay-type texts added here must match the literals compared in btnSave_Click, and
        /// lvItem's column order must match the sub-item indices read elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCardId = new TextBox();
            this.btnOpen = NewButton("开单", 206, 12, 50, new EventHandler(this.btnOpen_Click));
            this.btnSanHu = NewButton("散户消费", 640, 12, 70, new EventHandler(this.btnSanHu_Click));
            this.lblMember = NewLabel("", 12, 318);
            this.cmbCarNum = NewComboBox(70, 44, 90);
            this.cmbProduct = NewComboBox(200, 44, 170);
            this.txtAmount = new TextBox();
            this.cmbWorker = NewComboBox(480, 44, 70);
            this.btnAddItem = NewButton("添加", 556, 43, 46, new EventHandler(this.btnAddItem_Click));
            this.btnDinner = NewButton("套餐消费", 606, 43, 64, new EventHandler(this.btnDinner_Click));
            this.btnDelItem = NewButton("删除", 674, 43, 46, new EventHandler(this.btnDelItem_Click));
            this.lvItem = NewListView(12, 74, 708, 200, true, "名称", 180, "单价", 70, "折扣", 60, "数量", 50, "提成方式", 80, "提成", 60, "积分", 50, "套餐", 40, "类型", 60);
            this.lblNeedPay = NewLabel("应付：0.00", 12, 284);
            this.cmbPayType = NewComboBox(170, 284, 80);
            this.txtRealPay = new TextBox();
            this.txtRemark = new TextBox();
            this.cmbBillType = NewComboBox(526, 284, 56);
            this.chbPrint = new CheckBox();
            this.btnSave = NewButton("结算", 650, 283, 70, new EventHandler(this.btnSave_Click));
            this.dtpDate = new DateTimePicker();
            this.lvBill = NewListView(12, 350, 708, 230, true, "账单号", 130, "会员卡号", 100, "车牌", 90, "应付", 80, "实付", 80, "欠款", 70, "付款方式", 80, "时间", 60);
            this.btnPrint = NewButton("打印账单", 560, 590, 76, new EventHandler(this.btnPrint_Click));
            this.btnDelBill = NewButton("删除账单", 644, 590, 76, new EventHandler(this.btnDelBill_Click));
            this.SuspendLayout();
            this.txtCardId.Location = new Point(80, 13);
            this.txtCardId.Size = new Size(120, 21);
            this.lblMember.ForeColor = Color.Navy;
            this.txtAmount.Location = new Point(410, 44);
            this.txtAmount.Size = new Size(30, 21);
            this.txtAmount.Text = "1";
            this.cmbPayType.Items.AddRange(new object[] { "现金", "充值卡", "积分抵现金" });
            this.txtRealPay.Location = new Point(290, 284);
            this.txtRealPay.Size = new Size(70, 21);
            this.txtRemark.Location = new Point(400, 284);
            this.txtRemark.Size = new Size(120, 21);
            this.cmbBillType.Items.AddRange(new object[] { "小票", "单据" });
            this.chbPrint.AutoSize = true;
            this.chbPrint.Location = new Point(588, 287);
            this.chbPrint.Text = "打印";
            this.dtpDate.Format = DateTimePickerFormat.Short;
            this.dtpDate.Location = new Point(600, 318);
            this.dtpDate.Size = new Size(110, 21);
            this.dtpDate.ValueChanged += delegate { Bind_Bill(); };
            this.lvBill.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnPrint.Anchor = this.btnDelBill.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BackColor = Color.White;
            this.Controls.AddRange(new Control[] { NewLabel("会员卡号：", 12, 13), this.txtCardId, this.btnOpen, this.lblMember, this.btnSanHu,
                NewLabel("车牌：", 12, 44), this.cmbCarNum, NewLabel("商品：", 166, 44), this.cmbProduct, NewLabel("数量：", 376, 44), this.txtAmount,
                NewLabel("员工：", 446, 44), this.cmbWorker, this.btnAddItem, this.btnDinner, this.btnDelItem, this.lvItem,
                this.lblNeedPay, NewLabel("付款方式：", 110, 284), this.cmbPayType, NewLabel("实付：", 256, 284), this.txtRealPay,
                NewLabel("备注：", 366, 284), this.txtRemark, this.cmbBillType, this.chbPrint, this.btnSave,
                NewLabel("账单日期：", 536, 318), this.dtpDate, this.lvBill, this.btnPrint, this.btnDelBill });
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "panel_BillHome";
            this.Size = new Size(833, 629);
            this.Load += new EventHandler(this.panel_BillHome_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
