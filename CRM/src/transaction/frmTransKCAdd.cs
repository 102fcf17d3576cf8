/*
 * Records a sale of stock products for one client. On load the form reads the client's discount
 * and contact fields. The cashier then picks an in-stock product or types a new product name, and
 * Enter, Leave and selection handlers keep the unit price, discounted amount and owed amount boxes
 * in step with each other. On Add, butadd_Click checks the input through isVerify, finds or
 * creates the product, writes the transaction and a matching out-stock record with cost and
 * profit, and refreshes the product. ResetForm then appends a summary row to lv_trans and clears
 * the inputs for the next sale. The caller must set clientid before the form loads, index 0 of the
 * product and staff lists is a placeholder with ID 0, and charge type index 2 means on-account.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Data;
using Dalreria.Entity;
using Dalreria.Common;
using System.Collections;

namespace CRM.transaction
{
    public class frmTransKCAdd : System.Windows.Forms.Form
    {
        protected System.DateTime dt;
        private System.Windows.Forms.ComboBox cmb_staff;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtamount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dttransdate;
        private System.Windows.Forms.TextBox txtremark;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbproduct;
        private System.Windows.Forms.TextBox txtnomoney;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button butclose;
        private System.Windows.Forms.TextBox txtmoney;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button butadd;
        private System.Windows.Forms.TextBox txtRealMoney;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtSearchPro;
        private System.Windows.Forms.Button butsearchpro;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ListView lv_trans;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        /// <summary>
        /// Client whose sales are recorded here. The caller must set it before showing the form,
        /// because Load closes the form when the value is zero or negative.
        /// </summary>
        public int clientid = 0;
        /// <summary>
        /// Set to true after a transaction and its out-stock record are written. Nothing in this
        /// form sets it back to false.
        /// </summary>
        public bool isedit = false;
        /// <summary>
        /// Stock level of the selected product. cmbproduct_SelectionChangeCommitted reads it and
        /// butadd_Click reads it again, while the quantity check in control_Leave uses the value
        /// from the last selection.
        /// </summary>
        protected int sumcount = 0;
        private System.Windows.Forms.Label lblproductcell;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ComboBox cmbChargeType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtNewProduct;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// vipcode, carlicence and mobile are copied from the client info in Load. vipcode goes
        /// into the window title, and the other two are passed to CreateTrans for clients other
        /// than MainForm.SanHu_Clientid.
        /// </summary>
        protected string vipcode = "";
        protected string carlicence = "";
        protected string mobile = "";
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// Price multiplier taken from the client's DisCount and applied to unit price times
        /// quantity. The default of 1 leaves prices unchanged until Load replaces it. Example: 0.9
        /// with unit price 20 and quantity 3 gives ￥54.00.
        /// </summary>
        protected double discount = 1;
        private System.ComponentModel.IContainer components = null;

        public frmTransKCAdd()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;

            // The custom format shows the date with Chinese year, month and day markers instead of
            // the system short date.
            dttransdate.Format = DateTimePickerFormat.Custom;
            dttransdate.CustomFormat = "yyyy年MM月dd日";
        }
        private void frmTransKCAdd_Load(object sender, System.EventArgs e)
        {
            // Without a valid client the form closes before any lookup, so no list is bound.
            if (clientid <= 0)
            {
                Close();
                return;
            }
            //初始化收款方式
            cmbChargeType.Items.Clear();
            // The charge type index has the same meaning everywhere in the form: 0 cash, 1 card, 2
            // on-account. Item 2 is added only when clientid differs from the id GetClientId
            // returns for the fixed code. For that one client only indexes 0 and 1 exist, so its
            // sales never owe anything.
            cmbChargeType.Items.Add("现金消费");
            cmbChargeType.Items.Add("刷卡消费");
            if (clientid != DatabaseProvider.GetInstance().GetClientId("000000000"))
            {
                //非散户，可以挂账
                cmbChargeType.Items.Add("欠款(挂账)");
            }
            // DropDownList blocks free text, so SelectedIndex always points at one of the items
            // above.
            cmbChargeType.DropDownStyle = ComboBoxStyle.DropDownList;
            //重置
            txtRealMoney.Text = "￥0.00";
            txtmoney.Text = "￥0.00";
            txtnomoney.Text = "￥0.00";
            // Setting index 0 raises cmbChargeType_SelectedIndexChanged, which also writes ￥0.00
            // to txtnomoney. From here on the money boxes hold ￥-prefixed text with two decimals.
            cmbChargeType.SelectedIndex = 0;
            // The owed amount is never typed. The handlers copy it from txtmoney while the charge
            // type is on-account.
            txtnomoney.Enabled = false;

            // The lists are bound before the client info is read, so discount keeps its default of
            // 1 until the lookup below.
            Bind_Staff();
            Bind_data(cmbproduct, "");
            txtamount.Text = "1";

            //客户信息
            ClientInfo ci = DatabaseProvider.GetInstance().GetClientInfo(clientid);
            discount = ci.DisCount;
            vipcode = ci.VipCode;
            carlicence = ci.CarLicence;
            mobile = ci.Mobile;
            this.Text = "添加库存消费 (会员卡号：" + vipcode + ")";
            cmbproduct.Focus();
            dttransdate.Value = DateTime.Today;
        }
        /// <summary>
        /// Fills cmb with a placeholder entry of ID 0, followed by one KCProductInfo per row of the
        /// product query, filtered by name when one is given. Index 0 therefore always means no
        /// stock product is chosen, which isVerify, control_KeyPress, ResetForm and the selection
        /// handler all depend on.
        /// </summary>
        public void Bind_data(ComboBox cmb, string name)
        {
            DataSet ds = null;
            //查询产品信息
            if (!String.IsNullOrEmpty(name))
            {
                ds = DatabaseProvider.GetInstance().KC_GetProductTableDs(name);
            }
            else
            {
                ds = DatabaseProvider.GetInstance().KC_GetProductTableDs();
            }
            //获取一个DataTable
            DataTable dt = ds.Tables[0];
            ArrayList al = new ArrayList();
            KCProductInfo pi0 = new KCProductInfo();
            pi0.Name = "选择产品";
            pi0.ID = 0;
            al.Add(pi0);
            foreach (DataRow dr in dt.Rows)
            {
                KCProductInfo pi = new KCProductInfo();
                pi.Name = dr["name"].ToString();
                pi.ID = int.Parse(dr["id"].ToString());
                al.Add(pi);
            }
            // Assigning DataSource replaces the previous list. A search therefore narrows the
            // combo until Bind_data runs again with an empty name, as ResetForm does after a new
            // product.
            cmb.DataSource = al;
            cmb.DisplayMember = "name";
            cmb.ValueMember = "id";
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;

            // A list holding only the placeholder means the search found nothing, so focus returns
            // to the search box. With matches and a search text, the first match is preselected.
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so prices are
            // filled in only because butsearchpro_Click calls that handler afterwards.
            if (al.Count == 1)
            {
                this.txtSearchPro.Focus();
            }
            else
            {
                if (!string.IsNullOrEmpty(this.txtSearchPro.Text.Trim()))
                {
                    //描绘出候选项
                    cmb.SelectedIndex = 1;
                    cmb.Focus();
                }
            }
        }
        /// <summary>
        /// Builds the staff list from every row of GetStaffList, behind a placeholder of ID 0 at
        /// index 0, and closes the reader after the loop. While the placeholder is selected,
        /// butadd_Click stores StaffID 0 and ResetForm leaves the staff cell empty.
        /// </summary>
        private void Bind_Staff()
        {
            ArrayList al = new ArrayList();
            StaffInfo ei = new StaffInfo();
            ei.ID = 0;
            ei.Name = "请选择";
            al.Add(ei);
            IDataReader ir = DatabaseProvider.GetInstance().GetStaffList();
            while (ir.Read())
            {
                ei = new StaffInfo();
                ei.ID = int.Parse(ir["id"].ToString());
                ei.Name = ir["Name"].ToString();
                al.Add(ei);
            }
            ir.Close();
            //用ArrayList对象充当数据源
            cmb_staff.DataSource = al;
            cmb_staff.ValueMember = "ID";
            cmb_staff.DisplayMember = "Name";
            cmb_staff.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        /// <summary>
        /// Runs every check and returns false if any one fails. Only the price check shows its own
        /// message; the other failures rely on the generic message in butadd_Click. It requires a
        /// stock product or a new product name, a whole quantity above zero, and non-empty amount
        /// and owed boxes.
        /// </summary>
        public bool isVerify()
        {
            bool isOK = true;
            if (cmbproduct.SelectedIndex == 0 && string.IsNullOrEmpty(txtNewProduct.Text.Trim()))
            {
                isOK = false;
            }
            if (!Utils.isNumber(txtamount.Text))
            {
                isOK = false;
            }
            else
            {
                if (Utils.StrToInt(txtamount.Text, 0) <= 0)
                {
                    isOK = false;
                }
            }
            if (string.IsNullOrEmpty(txtmoney.Text))
            {
                isOK = false;
            }
            if (string.IsNullOrEmpty(txtnomoney.Text))
            {
                isOK = false;
            }
            // Multiplies discount by the already discounted amount and compares the result with
            // unit price times quantity. Example: with discount 0.9, unit price 20 and quantity 3,
            // an amount of 54 gives 48.6 ≤ 60 and passes, while a typed 70 gives 63 > 60 and
            // fails.
            if (Convert.ToDecimal(this.discount) * Utils.StrToDecimal(this.txtmoney.Text, 0) > Utils.StrToDecimal(this.txtRealMoney.Text, 0) * Utils.StrToDecimal(this.txtamount.Text, 0))
            {
                MessageBox.Show("折后价格不能大于实际价格！");
                txtmoney.Focus();
                isOK = false;
            }
            return isOK;
        }
        private void butadd_Click(object sender, System.EventArgs e)
        {

            if (isVerify())
            {
                TransactionInfo ti = new TransactionInfo();
                // A non-empty new product name takes precedence over whatever the product combo
                // shows.
                if (!string.IsNullOrEmpty(this.txtNewProduct.Text.Trim()))
                {
                    //检查重复性
                    int isR = DatabaseProvider.GetInstance().KC_IsExistProductName(this.txtNewProduct.Text.Trim());
                    // A positive id means the typed name already exists. Stock is brought in for
                    // the sold quantity at zero price, so the out-stock record written below takes
                    // the same quantity back out.
                    if (isR >= 1)
                    {
                        //更新操作
                        KCStockInfo si2 = new KCStockInfo();
                        si2.Product = isR;
                        si2.InCount = int.Parse(txtamount.Text);
                        si2.InPrice = 0;
                        si2.Spending = 0;
                        si2.Remark = "";
                        si2.InMarket = 0;
                        si2.CreateDate = System.DateTime.Now;
                        //创建操作!
                        DatabaseProvider.GetInstance().KC_CreateStock(si2);
                        DatabaseProvider.GetInstance().KC_RefreshProduct(isR);
                        ti.Item = (int)isR;
                    }
                    else
                    {
                        //插操作啊，否则可能出事....
                        try
                        {
                            // A new product is created together with a stock-in of the sold
                            // quantity, with its retail price taken from the unit price box. Its
                            // id is read back through the generated code. Any exception shows a
                            // message and returns before any transaction is written.
                            KCStockInfo si2 = new KCStockInfo();
                            KCProductInfo pi2 = new KCProductInfo();
                            si2.InCount = int.Parse(txtamount.Text);
                            si2.InPrice = 0;
                            si2.Spending = 0;
                            si2.Remark = "";
                            si2.InMarket = 0;
                            si2.CreateDate = System.DateTime.Now;
                            pi2.AvgPrice = 0;
                            pi2.Code = DatabaseProvider.GetInstance().KC_GetNewProductCode();
                            pi2.Name = this.txtNewProduct.Text.Trim();
                            pi2.Unit = 0;
                            pi2.Address = DatabaseProvider.GetInstance().KC_GetNextValue(1);
                            pi2.Type = 0;
                            pi2.RetailPrice = Utils.StrToDecimal(txtRealMoney.Text, 0);
                            pi2.Model = "";
                            pi2.SumCount = si2.InCount;
                            pi2.OutCount = 0;
                            //创建操作!
                            DatabaseProvider.GetInstance().KC_CreateStock(si2, pi2);
                            ti.Item = (int)DatabaseProvider.GetInstance().KC_GetProductID(pi2.Code);
                        }
                        catch
                        {
                            MessageBox.Show("添加新产品失败！");
                            return;
                        }
                    }
                }
                else
                {
                    //重新检查库存量，如果数量大于库存量则需要让收银员重新输入
                    sumcount = Utils.StrToInt(DatabaseProvider.GetInstance().KC_GetProductFields("sumcount", int.Parse(cmbproduct.SelectedValue.ToString())), 0);
                    // Stock is read again from the database here rather than trusting the cached
                    // sumcount. A quantity above the current stock aborts with the stock level
                    // shown and focus on the quantity box.
                    if (int.Parse(txtamount.Text) > sumcount)
                    {
                        MessageBox.Show("该产品库存量:" + sumcount + "。库存不足，请重新输入消费数量！");
                        txtamount.Focus();
                        return;
                    }
                    ti.Item = Int32.Parse(cmbproduct.SelectedValue.ToString());
                }
                // The staff placeholder converts to StaffID 0.
                ti.StaffID = Convert.ToInt16(cmb_staff.SelectedValue);
                ti.ParentID = 0;
                ti.Amount = int.Parse(txtamount.Text);
                ti.Money = Utils.StrToDecimal(txtmoney.Text, 0);
                // An on-account sale (index 2) records nothing paid; other charge types count the
                // whole amount as paid. The owed amount is taken from txtnomoney as displayed.
                if (cmbChargeType.SelectedIndex != 2)
                {
                    ti.YesMoney = ti.Money;
                }
                else
                {
                    //挂账，全欠
                    ti.YesMoney = 0;
                }
                ti.NoMoney = Utils.StrToDecimal(txtnomoney.Text, 0);
                // The dates are compared as yyyy-MM-dd strings. A sale dated today keeps the
                // current time of day, while any other day uses the picker text, with the fallback
                // string passed to Utils.GetDate.
                if (Convert.ToDateTime(this.dttransdate.Text).ToString("yyyy-MM-dd") == System.DateTime.Now.ToString("yyyy-MM-dd"))
                {
                    ti.TransactionDate = System.DateTime.Now;
                }
                else
                {
                    ti.TransactionDate = Convert.ToDateTime(Utils.GetDate(this.dttransdate.Text, "1900-01-01"));
                }

                ti.Remark = txtremark.Text.ToString();
                ti.ClientID = clientid;
                //以下是新交易操作代码片段
                Decimal oldmoney = DatabaseProvider.GetInstance().GetMemberFullMoney(ti.ClientID);
                // The balance is read before CreateTrans so the messages can compare the earlier
                // balance with the amount.
                if (clientid != MainForm.SanHu_Clientid)
                {
                    // After writing, one of three messages is shown. If the earlier balance covers
                    // the amount and something was paid, the new balance is reported. If the
                    // balance is between 1 and the amount, it is reported as deducted and the
                    // difference is asked for: balance 30 and amount 54 asks for 24.00. Otherwise
                    // a plain success message appears, which covers every on-account sale because
                    // YesMoney is 0.
                    DatabaseProvider.GetInstance().CreateTrans(ti, carlicence, mobile);
                    //同样，检查ClientId，看看是否是散户编码，如果不是散户编码，并且消费的钱小于散户的钱，并且是现金消费,...
                    if (oldmoney >= ti.Money && ti.YesMoney > 0)
                    {
                        //钱够
                        Decimal newmoney = DatabaseProvider.GetInstance().GetMemberFullMoney(ti.ClientID);
                        MessageBox.Show("添加成功！本次 " + ti.Money.ToString("0.00") + " 元消费额已从客户存款中扣除，客户存款余额为 " + newmoney.ToString("0.00") + " 元！", "提示", MessageBoxButtons.OK);
                    }
                    else if (oldmoney >= 1 && oldmoney < ti.Money && ti.YesMoney > 0)
                    {
                        Decimal newmoney = DatabaseProvider.GetInstance().GetMemberFullMoney(ti.ClientID);
                        MessageBox.Show("操作成功！已从存款中扣除 " + oldmoney.ToString("0.00") + " 元消费额，请加收 " + (ti.Money - oldmoney).ToString("0.00") + " 元消费额。客户存款余额为" + newmoney.ToString("0.00") + "元，请提醒充值！", "提示", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show("添加成功！");
                    }
                }
                else
                {
                    // For MainForm.SanHu_Clientid, empty licence and mobile are passed and only
                    // the plain message is shown.
                    DatabaseProvider.GetInstance().CreateTrans(ti, "", "");
                    MessageBox.Show("添加成功！");
                }
                //以上是新交易操作代码片段

                //插入出库记录
                isedit = true;
                // The out-stock record is linked to the highest id in crm_transaction, read right
                // after CreateTrans and taken as the row just written. 0 is passed as the
                // fallback.
                int maxindex = Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, @"select max([id]) from crm_transaction"), 0);
                KCOutStockInfo koi = new KCOutStockInfo();
                koi.TransID = maxindex;
                koi.Product = ti.Item;
                koi.OutCount = int.Parse(txtamount.Text);
                //计算该笔出库成本，并记录下来，以便于统计耗材的成本
                koi.OutPrice = Utils.StrToDecimal((Utils.StrToDecimal(txtmoney.Text, 0) / Convert.ToDecimal(txtamount.Text)).ToString("0.00"), 0);
                //利润（OutPrice-ProductOutPrice）
                //计算利润
                KCProductInfo pii = DatabaseProvider.GetInstance().KC_GetProductInfo(ti.Item);
                // Profit is the per-unit price minus the product's AvgPrice, times the quantity.
                // Example: 18.00 against 12 over 3 units gives 18. A product created above has
                // AvgPrice set to 0.
                koi.Profit = (koi.OutPrice - pii.AvgPrice) * Int32.Parse(txtamount.Text);
                koi.Remark = txtremark.Text.ToString();
                // This uses the picker's Value, not the time-adjusted TransactionDate.
                koi.CreateDate = dttransdate.Value;
                DatabaseProvider.GetInstance().KC_CreateOutStock(koi);
                //刷新产品销售数量
                DatabaseProvider.GetInstance().KC_RefreshProduct(koi.Product);
                //重设置控件。
                ResetForm();
            }
            else
            {
                MessageBox.Show("请输入正确的数据！");
            }
        }
        /// <summary>
        /// Appends one row for the sale just written, then clears the inputs. The unit lookup reads
        /// the current product selection, so it has to run before the combo is reset. The subitems
        /// follow the lv_trans column order: name, quantity, unit, amount, paid, owed, staff,
        /// remark.
        /// </summary>
        protected void ResetForm()
        {
            ListViewItem lvi = new ListViewItem();
            lvi.SubItems.Clear();
            //获取单位.
            int unit = Utils.StrToInt(DatabaseProvider.GetInstance().KC_GetProductFields("unit", int.Parse(cmbproduct.SelectedValue.ToString())), 0);
            //基础数据绑定转换...
            string productcell = DatabaseProvider.GetInstance().KC_GetBaseDataText(3, unit);
            // The row is labelled with the typed new product name when there is one, otherwise
            // with the combo text.
            if (string.IsNullOrEmpty(txtNewProduct.Text.Trim()))
            {
                lvi.SubItems[0].Text = this.cmbproduct.Text;
            }
            else
            {
                lvi.SubItems[0].Text = txtNewProduct.Text.Trim();
            }
            lvi.SubItems.Add(txtamount.Text);
            lvi.SubItems.Add(productcell);
            lvi.SubItems.Add(txtmoney.Text);

            // The paid column mirrors the amount, except on-account, which shows ￥0.00.
            if (cmbChargeType.SelectedIndex != 2)
            {
                lvi.SubItems.Add(txtmoney.Text);
            }
            else
            {
                //挂账，全欠
                lvi.SubItems.Add("￥0.00");
            }

            lvi.SubItems.Add(txtnomoney.Text);
            if (cmb_staff.SelectedIndex == 0)
            {
                lvi.SubItems.Add("");
            }
            else
            {
                lvi.SubItems.Add(cmb_staff.Text);
            }
            lvi.SubItems.Add(txtremark.Text);
            lv_trans.Items.Add(lvi);
            //重设置参数
            if (!string.IsNullOrEmpty(txtNewProduct.Text.Trim()))
            {
                // Rebinding after a new product brings in the product just created and also clears
                // any search filter.
                txtNewProduct.Text = "";
                Bind_data(cmbproduct, "");
            }
            txtamount.Text = "1";
            txtRealMoney.Text = "￥0.00";
            txtmoney.Text = "￥0.00";
            txtnomoney.Text = "￥0.00";
            // Setting index 0 raises SelectedIndexChanged, which resets the owed box once more.
            cmbChargeType.SelectedIndex = 0;
            cmbproduct.SelectedIndex = 0;
            txtremark.Text = "";
            cmb_staff.SelectedIndex = 0;
            cmbproduct.Focus();
            return;
        }
        private void butclose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        private void frmTransKCAdd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Esc (27) closes the form. The form sees keys from every child control because
            // KeyPreview is true.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }
        private void frmTransKCAdd_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

        }
        /// <summary>
        /// 通用按键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus along a fixed chain: search box, search button, product combo,
            // then the new product box or the unit price box depending on whether the placeholder
            // is selected, then quantity, discounted amount, charge type, date, remark, staff and
            // the Add button. Each step matches on the control's Name, so a renamed control drops
            // out of the chain.
            Control control = (Control)sender;
            if (e.KeyChar == (char)(Keys.Enter))
            {
                if (control.Name == "txtSearchPro")
                {//转入“开始检索”操作
                    this.butsearchpro.Focus();
                }
                if (control.Name == "butsearchpro")
                {//转入下拉框操作
                    this.cmbproduct.Focus();
                }
                if (control.Name == "cmbproduct")
                {
                    //如果未选中库存产品，转入“新产品”栏
                    if (cmbproduct.SelectedIndex == 0)
                    {
                        this.txtNewProduct.Focus();
                    }
                    else
                    {
                        this.txtRealMoney.Focus();
                    }
                }
                if (control.Name == "txtNewProduct")
                {//转入“单价”栏操作
                    this.txtRealMoney.Focus();
                }
                if (control.Name == "txtRealMoney")
                {//转入“消费数量”栏操作
                    this.txtamount.Focus();
                }
                if (control.Name == "txtamount")
                {//转入“折后金额”栏操作
                    this.txtmoney.Focus();
                }
                if (control.Name == "txtmoney")
                {//转入“付款方式”控件操作
                    this.cmbChargeType.Focus();
                }
                if (control.Name == "cmbChargeType")
                {//转入“消费日期”控件操作
                    this.dttransdate.Focus();
                }
                if (control.Name == "dttransdate")
                {//转入“备注”控件操作
                    this.txtremark.Focus();
                }
                if (control.Name == "txtremark")
                {//转入“员工”控件操作
                    this.cmb_staff.Focus();
                }
                if (control.Name == "cmb_staff")
                {//转入“添加”按钮操作
                    this.butadd.Focus();
                }
            }
        }
        /// <summary>
        /// 通用按键离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_Leave(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            // When focus left a field for the close button, the form closes at once without
            // formatting or checking the field just left.
            if (this.butclose.Focused)
            {
                //退出一切操作
                this.Close();
                return;
            }
            // Full-width text typed into the search, new product and remark boxes is converted
            // with Utils.ToDBC.
            if (control.Name == "txtSearchPro")
            {
                if (!string.IsNullOrEmpty(txtSearchPro.Text))
                {
                    txtSearchPro.Text = Utils.ToDBC(txtSearchPro.Text);
                }
            }
            if (control.Name == "txtNewProduct")
            {
                if (txtNewProduct.Text.Length > 0)
                {
                    txtNewProduct.Text = Utils.ToDBC(txtNewProduct.Text);
                }
                //测试产品是否已经存在
                int isnew = DatabaseProvider.GetInstance().KC_IsExistProductName(txtNewProduct.Text.Trim());
                // This only warns. The add still goes ahead and stocks in the existing product, as
                // butadd_Click does.
                if (isnew >= 1)
                {
                    MessageBox.Show("该产品已经存在，如果继续将对该产品增加新的入库！\n您也可以在下拉列表选中该产品并消费！");
                }
            }
            if (control.Name == "txtRealMoney")
            {//实际金额
                if (!string.IsNullOrEmpty(txtRealMoney.Text))
                {
                    //处理全角
                    if (Utils.isSBC(txtRealMoney.Text))
                        txtRealMoney.Text = Utils.ToDBC(this.txtRealMoney.Text);
                    // An invalid price leaves the text as typed and moves focus to the discounted
                    // amount box.
                    if (!Utils.IsDouble(txtRealMoney.Text))
                    {
                        MessageBox.Show("请输入正确的货币类型数据！");
                        txtmoney.Focus();
                    }
                    else
                    {
                        // The price is reformatted and the amount recomputed. Example: typing 20
                        // with quantity 3 and discount 0.9 gives ￥20.00 and ￥54.00, and the owed
                        // box copies ￥54.00 only when the sale is on-account.
                        txtRealMoney.Text = "￥" + Convert.ToDecimal(Utils.ToDBC(txtRealMoney.Text)).ToString("0.00");
                        //实际消费系数
                        txtmoney.Text = "￥" + (Convert.ToDecimal(this.discount) * Utils.StrToDecimal(txtRealMoney.Text, 0) * Utils.StrToDecimal(txtamount.Text, 0)).ToString("0.00");
                        if (cmbChargeType.SelectedIndex == 2)
                        {
                            txtnomoney.Text = "￥" + Utils.StrToDecimal(txtmoney.Text, 0).ToString("0.00");
                        }
                        else
                        {
                            txtnomoney.Text = "￥0.00";
                        }
                    }
                }
                else
                {
                    txtRealMoney.Text = "￥0.00";
                }
            }
            if (control.Name == "txtamount")
            {//消费数量
                if (txtamount.Text.Length >= 1)
                {
                    if (!Utils.isNumber(txtamount.Text))
                    {
                        MessageBox.Show("消费数量只能为数字！");
                        return;
                    }
                    //全角转半角
                    txtamount.Text = Utils.SBCCaseToNumberic(txtamount.Text);
                    // The stock check uses sumcount from the last product selection, not a fresh
                    // read. Zero stock resets the combo to the placeholder.
                    if (cmbproduct.SelectedIndex >= 1)
                    {
                        //本产品在数据库中的库存量
                        if (sumcount <= 0)
                        {
                            MessageBox.Show("选中产品已经没有库存了！");
                            cmbproduct.SelectedIndex = 0;
                            cmbproduct.Focus();
                            return;
                        }
                        else
                        {
                            if (int.Parse(txtamount.Text) > sumcount)
                            {
                                MessageBox.Show("该产品库存量:" + sumcount + "。库存不足，请重新输入消费数量！");
                                txtamount.Focus();
                                return;
                            }
                        }
                    }
                    if (int.Parse(txtamount.Text) <= 0)
                    {
                        MessageBox.Show("消费数量不能为零或负数，请重新输入消费数量！");
                        txtamount.Focus();
                        return;
                    }
                    // A valid quantity recomputes the amount as discount times unit price times
                    // quantity.
                    txtmoney.Text = "￥" + (Convert.ToDecimal(this.discount) * Utils.StrToDecimal(txtRealMoney.Text, 0) * int.Parse(txtamount.Text)).ToString("0.00");
                    if (cmbChargeType.SelectedIndex == 2)
                    {
                        txtnomoney.Text = "￥" + Utils.StrToDecimal(txtmoney.Text, 0).ToString("0.00");
                    }
                    else
                    {
                        txtnomoney.Text = "￥0.00";
                    }
                }
                else
                {
                    // An empty quantity becomes 1. With a stock product selected, the amount
                    // becomes the retail price read from the database times 1, without the
                    // discount multiplier.
                    txtamount.Text = "1";
                    if (cmbproduct.SelectedIndex >= 1)
                    {
                        //价格:默认以价格表为准
                        decimal retailprice = Utils.StrToDecimal(DatabaseProvider.GetInstance().KC_GetProductFields("retailprice", int.Parse(cmbproduct.SelectedValue.ToString())), 0);
                        txtmoney.Text = "￥" + (retailprice * int.Parse(txtamount.Text)).ToString("0.00");
                        if (cmbChargeType.SelectedIndex == 2)
                        {
                            txtnomoney.Text = "￥" + Utils.StrToDecimal(txtmoney.Text, 0).ToString("0.00");
                        }
                        else
                        {
                            txtnomoney.Text = "￥0.00";
                        }
                    }
                }
            }
            if (control.Name == "txtmoney")
            {//折后价格
                if (!string.IsNullOrEmpty(txtmoney.Text))
                {
                    //处理全角
                    if (Utils.isSBC(txtmoney.Text))
                        txtmoney.Text = Utils.ToDBC(this.txtmoney.Text);
                    if (!Utils.IsDouble(txtmoney.Text))
                    {
                        MessageBox.Show("请输入正确的货币类型数据！");
                        txtmoney.Focus();
                    }
                    else
                    {
                        // Valid amounts are normalised to ￥ with two decimals, and the owed box
                        // mirrors them when the sale is on-account.
                        txtmoney.Text = "￥" + Convert.ToDecimal(Utils.ToDBC(txtmoney.Text)).ToString("0.00");
                        if (cmbChargeType.SelectedIndex == 2)
                        {
                            txtnomoney.Text = "￥" + Utils.StrToDecimal(txtmoney.Text, 0).ToString("0.00");
                        }
                        else
                        {
                            txtnomoney.Text = "￥0.00";
                        }
                    }
                }
                else
                {
                    txtmoney.Text = "￥0.00";
                }
            }
            if (control.Name == "txtremark")
            {
                if (txtremark.Text.Length > 0)
                {
                    txtremark.Text = Utils.ToDBC(txtremark.Text);
                }
            }
        }
        private void Control_Enter(object sender, System.EventArgs e)
        {
            // Strips the ￥ sign and commas so the price boxes can be edited as plain numbers. Zero
            // becomes an empty box. Example: ￥12.50 becomes 12.50. Only txtRealMoney and txtmoney
            // have this handler attached.
            Control control = (Control)sender;
            if (control.Name == "txtRealMoney")
            {//实际金额
                //去掉控件里的￥符号与逗号
                string strValue = txtRealMoney.Text.Replace("￥", "").Replace(",", "").ToString();
                if (Utils.IsDouble(strValue))
                {
                    if (Convert.ToDecimal(strValue).ToString() == "0.00")
                    {
                        txtRealMoney.Text = string.Empty;
                    }
                    else
                    {
                        txtRealMoney.Text = Convert.ToDecimal(strValue).ToString();
                    }
                }
            }
            if (control.Name == "txtmoney")
            {//折后金额
                //去掉控件里的￥符号与逗号
                string strValue = txtmoney.Text.Replace("￥", "").Replace(",", "").ToString();
                if (Utils.IsDouble(strValue))
                {
                    if (Convert.ToDecimal(strValue).ToString() == "0.00")
                    {
                        txtmoney.Text = string.Empty;
                    }
                    else
                    {
                        txtmoney.Text = Convert.ToDecimal(strValue).ToString();
                    }
                }
            }
        }
        private void cmbproduct_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Raised only when the user commits a choice, or directly from butsearchpro_Click. It
            // disables the new product box and caches sumcount. The quantity is then clamped:
            // non-numeric becomes 1, above stock becomes 0, and 0 becomes 1. Example: stock 2 with
            // quantity 5 sets 0, the amount turns into ￥0.00, and isVerify rejects the sale until
            // a new quantity is entered.
            if (cmbproduct.SelectedIndex >= 1)
            {
                txtNewProduct.Text = "";
                txtNewProduct.Enabled = false;
                sumcount = Utils.StrToInt(DatabaseProvider.GetInstance().KC_GetProductFields("sumcount", int.Parse(cmbproduct.SelectedValue.ToString())), 0);
                if (!Utils.isNumber(txtamount.Text))
                {
                    txtamount.Text = "1";
                }
                if (int.Parse(this.txtamount.Text) > sumcount)
                {
                    txtamount.Text = "0";
                }
                else
                {
                    if (int.Parse(txtamount.Text) == 0)
                    {
                        txtamount.Text = "1";
                    }
                }
                //价格:默认以零售价为准
                decimal retailprice = Utils.StrToDecimal(DatabaseProvider.GetInstance().KC_GetProductFields("retailprice", int.Parse(cmbproduct.SelectedValue.ToString())), 0);
                // The unit price defaults to the retail price, and the amount is discount times
                // retail price times quantity.
                txtRealMoney.Text = "￥" + retailprice.ToString("0.00");
                txtmoney.Text = "￥" + (Convert.ToDecimal(this.discount) * retailprice * Utils.StrToDecimal(txtamount.Text, 0)).ToString("0.00");
                if (cmbChargeType.SelectedIndex == 2)
                {
                    txtnomoney.Text = "￥" + Utils.StrToDecimal(txtmoney.Text, 0).ToString("0.00");
                }
                else
                {
                    txtnomoney.Text = "￥0.00";
                }
                //获取单位.
                int unit = Utils.StrToInt(DatabaseProvider.GetInstance().KC_GetProductFields("unit", int.Parse(cmbproduct.SelectedValue.ToString())), 0);
                //基础数据绑定转换...
                string productcell = DatabaseProvider.GetInstance().KC_GetBaseDataText(3, unit);
                // The unit label comes from KC_GetBaseDataText with the product's unit value.
                lblproductcell.Text = productcell;
            }
            else
            {
                // Choosing the placeholder re-enables the new product box, clears the money boxes
                // and sets the charge type back to index 0.
                txtNewProduct.Enabled = true;
                txtamount.Text = "1";
                txtRealMoney.Text = "￥0.00";
                txtmoney.Text = "￥0.00";
                cmbChargeType.SelectedIndex = 0;
                txtnomoney.Text = "￥0.00";
            }
        }
        /// <summary>
        /// 付款方式改变，对可欠金额进行设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbChargeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the amount text as it stands, ￥ sign included. Other charge types owe
            // nothing.
            if (cmbChargeType.SelectedIndex == 2)
            {
                txtnomoney.Text = txtmoney.Text;
            }
            else
            {
                txtnomoney.Text = "￥0.00";
            }
        }
        /// <summary>
        /// 查找检索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butsearchpro_Click(object sender, EventArgs e)
        {
            // Rebinds with the search text, then runs the selection handler itself, because
            // setting SelectedIndex in code does not raise it.
            Bind_data(cmbproduct, txtSearchPro.Text);
            cmbproduct_SelectionChangeCommitted(sender, e);
            cmbproduct.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing components also releases toolTip1, which was created with that container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the events. Most inputs share control_KeyPress and
        /// control_Leave, only the two price boxes get Control_Enter, and dttransdate and
        /// cmbChargeType have no Leave handler. The AddRange order sets lv_trans's column order,
        /// which ResetForm's subitems follow. Load overwrites the title set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransKCAdd));
            this.cmb_staff = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtamount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dttransdate = new System.Windows.Forms.DateTimePicker();
            this.txtremark = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbproduct = new System.Windows.Forms.ComboBox();
            this.txtnomoney = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.butclose = new System.Windows.Forms.Button();
            this.txtmoney = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.butadd = new System.Windows.Forms.Button();
            this.txtRealMoney = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSearchPro = new System.Windows.Forms.TextBox();
            this.butsearchpro = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lv_trans = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.lblproductcell = new System.Windows.Forms.Label();
            this.cmbChargeType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNewProduct = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // cmb_staff
            // 
            this.cmb_staff.FormattingEnabled = true;
            this.cmb_staff.Location = new System.Drawing.Point(71, 135);
            this.cmb_staff.Name = "cmb_staff";
            this.cmb_staff.Size = new System.Drawing.Size(108, 20);
            this.cmb_staff.TabIndex = 10;
            this.cmb_staff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.cmb_staff.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(29, 138);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 47;
            this.label11.Text = "员工：";
            // 
            // txtamount
            // 
            this.txtamount.Location = new System.Drawing.Point(273, 45);
            this.txtamount.MaxLength = 5;
            this.txtamount.Name = "txtamount";
            this.txtamount.Size = new System.Drawing.Size(81, 21);
            this.txtamount.TabIndex = 4;
            this.txtamount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtamount.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(202, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 46;
            this.label9.Text = "消费数量：";
            // 
            // dttransdate
            // 
            this.dttransdate.Location = new System.Drawing.Point(466, 75);
            this.dttransdate.Name = "dttransdate";
            this.dttransdate.Size = new System.Drawing.Size(117, 21);
            this.dttransdate.TabIndex = 8;
            this.dttransdate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            // 
            // txtremark
            // 
            this.txtremark.Location = new System.Drawing.Point(71, 106);
            this.txtremark.MaxLength = 200;
            this.txtremark.Name = "txtremark";
            this.txtremark.Size = new System.Drawing.Size(495, 21);
            this.txtremark.TabIndex = 9;
            this.txtremark.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtremark.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(29, 109);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 45;
            this.label10.Text = "备注：";
            // 
            // cmbproduct
            // 
            this.cmbproduct.FormattingEnabled = true;
            this.cmbproduct.Location = new System.Drawing.Point(273, 14);
            this.cmbproduct.Name = "cmbproduct";
            this.cmbproduct.Size = new System.Drawing.Size(98, 20);
            this.cmbproduct.TabIndex = 1;
            this.cmbproduct.SelectionChangeCommitted += new System.EventHandler(this.cmbproduct_SelectionChangeCommitted);
            this.cmbproduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.cmbproduct.Leave += new System.EventHandler(this.control_Leave);
            // 
            // txtnomoney
            // 
            this.txtnomoney.Location = new System.Drawing.Point(273, 76);
            this.txtnomoney.MaxLength = 8;
            this.txtnomoney.Name = "txtnomoney";
            this.txtnomoney.Size = new System.Drawing.Size(98, 21);
            this.txtnomoney.TabIndex = 7;
            this.txtnomoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtnomoney.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(202, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 40;
            this.label6.Text = "欠款金额：";
            // 
            // butclose
            // 
            this.butclose.Location = new System.Drawing.Point(508, 135);
            this.butclose.Name = "butclose";
            this.butclose.Size = new System.Drawing.Size(75, 23);
            this.butclose.TabIndex = 12;
            this.butclose.Text = "关闭";
            this.butclose.UseVisualStyleBackColor = true;
            this.butclose.Click += new System.EventHandler(this.butclose_Click);
            // 
            // txtmoney
            // 
            this.txtmoney.Location = new System.Drawing.Point(466, 45);
            this.txtmoney.MaxLength = 8;
            this.txtmoney.Name = "txtmoney";
            this.txtmoney.Size = new System.Drawing.Size(100, 21);
            this.txtmoney.TabIndex = 5;
            this.txtmoney.Enter += new System.EventHandler(this.Control_Enter);
            this.txtmoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtmoney.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(395, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 32;
            this.label4.Text = "折后金额：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(202, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 29;
            this.label3.Text = "从库存中：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(395, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 27;
            this.label2.Text = "消费日期：";
            // 
            // butadd
            // 
            this.butadd.Location = new System.Drawing.Point(409, 135);
            this.butadd.Name = "butadd";
            this.butadd.Size = new System.Drawing.Size(75, 23);
            this.butadd.TabIndex = 11;
            this.butadd.Text = "添加";
            this.butadd.UseVisualStyleBackColor = true;
            this.butadd.Click += new System.EventHandler(this.butadd_Click);
            this.butadd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            // 
            // txtRealMoney
            // 
            this.txtRealMoney.Location = new System.Drawing.Point(71, 45);
            this.txtRealMoney.MaxLength = 8;
            this.txtRealMoney.Name = "txtRealMoney";
            this.txtRealMoney.Size = new System.Drawing.Size(100, 21);
            this.txtRealMoney.TabIndex = 3;
            this.txtRealMoney.Enter += new System.EventHandler(this.Control_Enter);
            this.txtRealMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtRealMoney.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(31, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 48;
            this.label12.Text = "单价：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 49;
            this.label13.Text = "产品检索：";
            // 
            // txtSearchPro
            // 
            this.txtSearchPro.Location = new System.Drawing.Point(71, 13);
            this.txtSearchPro.MaxLength = 10;
            this.txtSearchPro.Name = "txtSearchPro";
            this.txtSearchPro.Size = new System.Drawing.Size(82, 21);
            this.txtSearchPro.TabIndex = 0;
            this.txtSearchPro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtSearchPro.Leave += new System.EventHandler(this.control_Leave);
            // 
            // butsearchpro
            // 
            this.butsearchpro.Location = new System.Drawing.Point(159, 12);
            this.butsearchpro.Name = "butsearchpro";
            this.butsearchpro.Size = new System.Drawing.Size(37, 23);
            this.butsearchpro.TabIndex = 0;
            this.butsearchpro.Text = "检索";
            this.butsearchpro.UseVisualStyleBackColor = true;
            this.butsearchpro.Click += new System.EventHandler(this.butsearchpro_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Brown;
            this.label14.Location = new System.Drawing.Point(378, 17);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 125;
            this.label14.Text = "*";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Brown;
            this.label16.Location = new System.Drawing.Point(378, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 12);
            this.label16.TabIndex = 126;
            this.label16.Text = "*";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Brown;
            this.label18.Location = new System.Drawing.Point(174, 78);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(11, 12);
            this.label18.TabIndex = 128;
            this.label18.Text = "*";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Brown;
            this.label19.Location = new System.Drawing.Point(572, 49);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(11, 12);
            this.label19.TabIndex = 129;
            this.label19.Text = "*";
            // 
            // lv_trans
            // 
            this.lv_trans.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader4,
            this.columnHeader7,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader6,
            this.columnHeader5,
            this.columnHeader8});
            this.lv_trans.FullRowSelect = true;
            this.lv_trans.GridLines = true;
            this.lv_trans.Location = new System.Drawing.Point(7, 164);
            this.lv_trans.Name = "lv_trans";
            this.lv_trans.Size = new System.Drawing.Size(576, 158);
            this.lv_trans.TabIndex = 130;
            this.lv_trans.UseCompatibleStateImageBehavior = false;
            this.lv_trans.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "产品名称";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "消费数量";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "单位";
            this.columnHeader7.Width = 40;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "消费金额";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "付款金额";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "欠款金额";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "员工";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "备注";
            this.columnHeader8.Width = 140;
            // 
            // lblproductcell
            // 
            this.lblproductcell.AutoSize = true;
            this.lblproductcell.Location = new System.Drawing.Point(360, 50);
            this.lblproductcell.Name = "lblproductcell";
            this.lblproductcell.Size = new System.Drawing.Size(0, 12);
            this.lblproductcell.TabIndex = 131;
            // 
            // cmbChargeType
            // 
            this.cmbChargeType.FormattingEnabled = true;
            this.cmbChargeType.Location = new System.Drawing.Point(71, 76);
            this.cmbChargeType.Name = "cmbChargeType";
            this.cmbChargeType.Size = new System.Drawing.Size(117, 20);
            this.cmbChargeType.TabIndex = 6;
            this.cmbChargeType.SelectedIndexChanged += new System.EventHandler(this.cmbChargeType_SelectedIndexChanged);
            this.cmbChargeType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 133;
            this.label5.Text = "付款方式：";
            // 
            // txtNewProduct
            // 
            this.txtNewProduct.Location = new System.Drawing.Point(466, 14);
            this.txtNewProduct.MaxLength = 20;
            this.txtNewProduct.Name = "txtNewProduct";
            this.txtNewProduct.Size = new System.Drawing.Size(100, 21);
            this.txtNewProduct.TabIndex = 2;
            this.txtNewProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtNewProduct.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(395, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 135;
            this.label1.Text = "或新产品：";
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "提示";
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.ErrorImage")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(568, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(14, 14);
            this.pictureBox1.TabIndex = 136;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "在此输入一个新产品，以应对现买现卖的情况。\r\n如您输入的产品已经存在于库存中，那么会对这\r\n个产品增加新的入库，入库数量为此次消费数量");
            // 
            // pictureBox2
            // 
            this.pictureBox2.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.ErrorImage")));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
            this.pictureBox2.Location = new System.Drawing.Point(568, 109);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(14, 14);
            this.pictureBox2.TabIndex = 137;
            this.pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox2, "最多填写200个字的备注。如果是散户消费，\r\n您可以将此次消费的散户的车牌和手机号码\r\n记录在备注里，以便统计。");
            // 
            // frmTransKCAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 329);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txtNewProduct);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbChargeType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblproductcell);
            this.Controls.Add(this.lv_trans);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.butsearchpro);
            this.Controls.Add(this.txtSearchPro);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtRealMoney);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cmb_staff);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtamount);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dttransdate);
            this.Controls.Add(this.txtremark);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbproduct);
            this.Controls.Add(this.txtnomoney);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.butclose);
            this.Controls.Add(this.txtmoney);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.butadd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTransKCAdd";
            this.ShowInTaskbar = false;
            this.Text = "添加库存消费 (会员卡号：88008888)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTransKCAdd_FormClosing);
            this.Load += new System.EventHandler(this.frmTransKCAdd_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmTransKCAdd_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
