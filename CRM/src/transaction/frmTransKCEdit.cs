/*
 * Edits one existing stock-sale transaction. Load reads the transaction, fills the product, staff
 * and payment lists, and keeps the original product, quantity and amounts in fields. Leave and
 * Enter handlers reformat money to "￥0.00" text, check quantity against stock and keep the owed
 * field in step with the payment type. On save, the form writes the transaction with per-client
 * differences, updates the matching out-stock row and refreshes stock for the new product and, if
 * it changed, the old one.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using Dalreria.Data;
using Dalreria.Entity;
using Dalreria.Common;

namespace CRM.transaction
{
    public partial class frmTransKCEdit : Form
    {
        /// <summary>
        /// Must be set by the caller before the form is shown; Load closes the form at once when it
        /// is zero or negative.
        /// </summary>
        public int transactionid = 0;
        /// <summary>
        /// Set to true only after a successful save, so the caller can tell whether anything was
        /// written.
        /// </summary>
        public bool isedit = false;

        /// <summary>
        /// Original amounts captured in Load; butedit_Click subtracts them from the new values so
        /// the client totals receive only the change.
        /// </summary>
        protected decimal oldmoney = 0;
        protected decimal oldyesmoney = 0;
        protected decimal oldnomoney = 0;
        /// <summary>
        /// Product ID as loaded; the stock checks and the final refresh compare the current
        /// selection against it.
        /// </summary>
        protected int oldproduct = 0;
        protected int oldamount = 0; //上次消费数量
        /// <summary>
        /// Reloaded from the database whenever the user commits a product choice.
        /// </summary>
        protected int sumcount = 0;  //产品当前库存数量
        protected DateTime dt; //原始消费日期

        protected string vipcode = "";
        protected int clientid = 0;

        public frmTransKCEdit()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            dttransdate.Format = DateTimePickerFormat.Custom;
            // The custom format is needed because butedit_Click parses dttransdate.Text back into
            // a DateTime.
            dttransdate.CustomFormat = "yyyy年MM月dd日";
        }

        private void frmTransKCEdit_Load(object sender, EventArgs e)
        {
            // Nothing can be loaded without a positive ID, so the form closes before touching the
            // database.
            if (transactionid <= 0)
            {
                this.Close();
                return;
            }

            //支付方式列表
            cmbChargeType.Items.Clear();
            cmbChargeType.Items.Add("现金消费");
            cmbChargeType.Items.Add("刷卡消费");
            // The transaction is read first because its client decides whether the third payment
            // option is offered.
            TransactionInfo transInfo = DatabaseProvider.GetInstance().GetTransInfo(transactionid);
            //如果是散客，就不提供欠款（挂账）项
            if (transInfo.ClientID != DatabaseProvider.GetInstance().GetClientId("000000000"))
            {
                // Index 2 exists only for clients other than the one whose ID is looked up for the
                // fixed code; code elsewhere treats index 2 as the owed payment type.
                cmbChargeType.Items.Add("欠款(挂账)");
            }
            cmbChargeType.DropDownStyle = ComboBoxStyle.DropDownList;

            txtmoney.Text = "￥0.00";
            txtnomoney.Text = "￥0.00";

            // Setting the index fires cmbChargeType_SelectedIndexChanged, which rewrites
            // txtnomoney.
            cmbChargeType.SelectedIndex = 0;
            txtmoney.Focus();

            // Bind_data selects the first real product; the loaded product replaces that selection
            // further down.
            Bind_data(cmbproduct, "");
            Bind_Staff();
            txtnomoney.Enabled = false;

            ClientInfo clientInfo = DatabaseProvider.GetInstance().GetClientInfo(transInfo.ClientID);
            vipcode = clientInfo.VipCode;  //会员ID
            clientid = clientInfo.ID;
            
            cmb_staff.SelectedValue = transInfo.StaffID;
            this.Text = "修改库存消费 (会员卡号：" + vipcode + ")";
            dttransdate.Value = transInfo.TransactionDate.Date;
            dt = transInfo.TransactionDate;

            // A programmatic SelectedValue change does not raise SelectionChangeCommitted, so the
            // money fields are not recalculated from the retail price here.
            cmbproduct.SelectedValue = transInfo.Item;
            oldproduct = transInfo.Item;
            // Stock left for the loaded product; with the product unchanged, the quantity check
            // allows new quantity minus oldamount up to this value.
            sumcount = Utils.StrToInt(DatabaseProvider.GetInstance().KC_GetProductFields("sumcount", transInfo.Item), 0);
            txtamount.Text = transInfo.Amount.ToString();
            oldamount = transInfo.Amount;
            txtmoney.Text = "￥" + transInfo.Money.ToString("0.00");//加￥
            oldmoney = transInfo.Money;
            // Example: Money 50 with YesMoney 0 selects index 2 (owed); Money 50 with YesMoney 50
            // selects index 0.
            if (transInfo.YesMoney > 0 || transInfo.Money == transInfo.YesMoney)
            {
                cmbChargeType.SelectedIndex = 0;
            }
            else
            {
                cmbChargeType.SelectedIndex = 2;
            }

            oldyesmoney = transInfo.YesMoney;
            // Set after the payment type because changing SelectedIndex overwrites txtnomoney
            // through its handler.
            txtnomoney.Text = "￥" + transInfo.NoMoney.ToString("0.00");//加￥
            oldnomoney = transInfo.NoMoney;
            txtremark.Text = transInfo.Remark.ToString();
        }

        /// <summary>
        /// Empty name loads every product; otherwise the name is passed to the filtered query.
        /// </summary>
        public void Bind_data(ComboBox cmb, string name)
        {
            DataSet ds = null;
            if (!string.IsNullOrEmpty(name))
                ds = DatabaseProvider.GetInstance().KC_GetProductTableDs(name);
            else
                ds = DatabaseProvider.GetInstance().KC_GetProductTableDs();

         
            DataTable dt = ds.Tables[0];
            ArrayList al = new ArrayList();
            // A placeholder with ID 0 always sits at index 0, so index 0 means no product chosen,
            // which isVerify rejects.
            KCProductInfo pinfo = new KCProductInfo();
            pinfo.Name = "请选择";
            pinfo.ID = 0;
            al.Add(pinfo);

            foreach (DataRow dr in dt.Rows)
            {
                KCProductInfo outinfo = new KCProductInfo();
                outinfo.Name = dr["name"].ToString();
                outinfo.ID = int.Parse(dr["id"].ToString());
                al.Add(outinfo);
            }

            cmb.DataSource = al;
            cmb.DisplayMember = "name";
            cmb.ValueMember = "id";

            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            // Count 1 means only the placeholder, so focus returns to the search box; otherwise
            // the first real product is preselected.
            if (al.Count == 1)
            {
                txtSearchPro.Focus();
            }
            else
            {
                cmb.SelectedIndex = 1;
                cmb.Focus();
            }
        }

        /// <summary>
        /// Fills the staff list with a placeholder of ID 0 followed by each staff row, bound by ID.
        /// </summary>
        private void Bind_Staff()
        {
            ArrayList al = new ArrayList();
            StaffInfo sinfo = new StaffInfo();
            sinfo.ID = 0;
            sinfo.Name = "请选择";
            al.Add(sinfo);
         
            IDataReader reader = DatabaseProvider.GetInstance().GetStaffList();
            while (reader.Read())
            {
                sinfo = new StaffInfo();
                sinfo.ID = int.Parse(reader["id"].ToString());
                sinfo.Name = reader["Name"].ToString();
                al.Add(sinfo);
            }
            // The reader is closed once all rows are read, before the list is bound.
            reader.Close();

            cmb_staff.DataSource = al;
            cmb_staff.ValueMember = "ID";
            cmb_staff.DisplayMember = "Name";
            cmb_staff.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// KeyPreview is on, so Escape (char 27) closes the form from any control.
        /// </summary>
        private void frmTransKCEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        private void butclose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmTransKCEdit_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Saves only when isVerify passes; otherwise it shows a message and writes nothing.
        /// </summary>
        private void butedit_Click(object sender, EventArgs e)
        {
            if (isVerify())
            {
                #region 消费流水
                TransactionInfo transInfo = new TransactionInfo();
                transInfo.ID = transactionid;
                transInfo.StaffID = int.Parse(cmb_staff.SelectedValue.ToString());
                transInfo.ParentID = 0;
                transInfo.Item = int.Parse(cmbproduct.SelectedValue.ToString());
                transInfo.Amount = int.Parse(txtamount.Text);

                // txtmoney holds text like "￥12.50"; StrToDecimal falls back to 0 when it cannot
                // parse it.
                transInfo.Money = Utils.StrToDecimal(txtmoney.Text, 0); //round后在页面显示的

                // Owed payment records nothing paid; any other type counts the full amount as
                // paid.
                if (cmbChargeType.SelectedIndex == 2)
                    transInfo.YesMoney = 0;
                else
                    transInfo.YesMoney = transInfo.Money;

                transInfo.NoMoney = Utils.StrToDecimal(txtnomoney.Text, 0);

                // A date of today is stored with the current time of day; any other date is stored
                // as parsed from the picker text, with the fallback string passed to GetDate.
                if (Convert.ToDateTime(dttransdate.Text).ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd"))
                    transInfo.TransactionDate = DateTime.Now;
                else
                    transInfo.TransactionDate = Convert.ToDateTime(Utils.GetDate(dttransdate.Text, "1900-01-01"));

                transInfo.Remark = txtremark.Text.ToString();
                #endregion

                #region 客户信息
                //本次新加入的充值金额、消费金额、欠款（挂账）金额
                decimal newmoney = transInfo.Money;
                decimal newyesmoney = transInfo.YesMoney;
                decimal newnomoney = transInfo.NoMoney;

                //总的充值金额、消费金额、欠款（挂账）金额的差额
                decimal explusmoney = newmoney - oldmoney;
                decimal explusnomoney = newnomoney - oldnomoney;
                // Example: old 100 paid 100 owed 0, new 120 on owed payment gives paid 0 and owed
                // 120, so the differences are money +20, paid -100, owed +120.
                decimal explusyesmoney = newyesmoney - oldyesmoney;

                ClientInfo clientInfo = new ClientInfo();
                clientInfo.Money = explusmoney;
                clientInfo.YesMoney = explusyesmoney;
                clientInfo.NoMoney = explusnomoney;
                clientInfo.RecentDate = Convert.ToDateTime(dttransdate.Text);
                clientInfo.ID = clientid;
                #endregion

                //修改消费记录
                DatabaseProvider.GetInstance().UpdateTrans(transInfo, clientInfo);

                //修改出库记录
                KCOutStockInfo outinfo = new KCOutStockInfo();
                outinfo.TransID = transactionid;
                outinfo.Product = int.Parse(cmbproduct.SelectedValue.ToString());
                outinfo.OutCount = int.Parse(txtamount.Text);
                // Unit price is money divided by quantity, rounded through a two-decimal string;
                // isVerify has already ensured quantity is above zero. Example: ￥100.00 over 3
                // gives 33.33.
                outinfo.OutPrice = Utils.StrToDecimal((Utils.StrToDecimal(txtmoney.Text.ToString(), 0) / Convert.ToDecimal(txtamount.Text)).ToString("0.00"), 0);
                KCProductInfo pinfo = DatabaseProvider.GetInstance().KC_GetProductInfo(int.Parse(cmbproduct.SelectedValue.ToString()));
                // Profit uses the product's current average cost: (33.33 - AvgPrice) × 3 in the
                // example above.
                outinfo.Profit = (outinfo.OutPrice - pinfo.AvgPrice) * (decimal)int.Parse(txtamount.Text);

                outinfo.Remark = txtremark.Text.ToString();
                outinfo.CreateDate = this.dttransdate.Value;

                DatabaseProvider.GetInstance().KC_UpdateOutStock(outinfo);

                DatabaseProvider.GetInstance().KC_RefreshProduct(outinfo.Product);
                // When the product changed, the old product is refreshed too, so both products'
                // stock reflects the move.
                if (oldproduct != outinfo.Product)
                {
                    DatabaseProvider.GetInstance().KC_RefreshProduct(oldproduct);
                }

                MessageBox.Show("修改成功！");
                isedit = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("请输入正确的数据！");
            }

        }

        /// <summary>
        /// Runs every check without stopping early and returns false if any fails: placeholder
        /// product, non-numeric or non-positive quantity, or empty money or owed text.
        /// </summary>
        public bool isVerify()
        {
            bool flag = true;
            if (cmbproduct.SelectedIndex == 0)
            {
                flag = false;
            }

            if (!Utils.isNumber(txtamount.Text))
            {
                flag = false;
            }
            else
            {
                if (Utils.StrToInt(txtamount.Text, 0) <= 0)
                    flag = false;
            }

            if (string.IsNullOrEmpty(txtmoney.Text))
            {
                flag = false;
            }

            if (string.IsNullOrEmpty(txtnomoney.Text))
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Enter moves focus along a fixed chain from search to save; dttransdate and cmb_staff
        /// both lead to txtremark.
        /// </summary>
        private void control_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control ctrl = (Control)sender;
            //按下回车箭头往下
            if (e.KeyChar == (char)13)
            {
                if (ctrl.Name == "txtSearchPro") { butsearchpro.Focus(); }
                if (ctrl.Name == "butsearchpro") { cmbproduct.Focus(); }
                if (ctrl.Name == "cmbproduct") { txtamount.Focus(); }

                if (ctrl.Name == "txtamount") { txtmoney.Focus(); }
                if (ctrl.Name == "txtmoney") { cmbChargeType.Focus(); }
                if (ctrl.Name == "cmbChargeType") { dttransdate.Focus(); }

                if (ctrl.Name == "dttransdate") { txtremark.Focus(); }
                if (ctrl.Name == "cmb_staff") { txtremark.Focus(); }
                if (ctrl.Name == "txtremark") { butedit.Focus(); }
            }
        }

        private void control_Leave(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            // Leaving a field by clicking Close shuts the form before any of the checks below run.
            if (butclose.Focused)
            {
                this.Close();
            }
            else
            {
                #region 消费数量
                if (ctrl.Name == "txtamount")
                {
                    if (txtamount.Text.Length >= 1)
                    {
                        if (!Utils.isNumber(txtamount.Text))
                        {
                            MessageBox.Show("消费数量只能为数字！");
                            return;
                        }
                            // Full-width digits are turned into plain digits before int.Parse is
                            // applied below.
                            txtamount.Text = Utils.SBCCaseToNumberic(txtamount.Text);
                            if (cmbproduct.SelectedIndex < 1)
                                return;
                            
                            if (int.Parse(txtamount.Text) <= 0)
                            {
                                MessageBox.Show("消费数量不能为零或负数，请重新输入消费数量！");
                                txtamount.Focus();
                                return;
                            }

                            // A different product has none of this sale's quantity already taken
                            // from its stock, so the whole quantity must fit in sumcount.
                            if (oldproduct != int.Parse(cmbproduct.SelectedValue.ToString()))
                            {//是否选择的产品换了 
                                #region 选中产品的库存量
                                if (sumcount <= 0)
                                { MessageBox.Show("选中产品已经没有库存了！"); cmbproduct.SelectedIndex = 0; cmbproduct.Focus(); return; }

                                if (int.Parse(txtamount.Text) > sumcount)
                                { MessageBox.Show("该产品库存量 " + sumcount + " 库存不足，请重新输入消费数量！"); txtamount.Focus(); return; }
                                #endregion
                            }
                            else
                            {//未换产品
                                // For the same product the old quantity is already deducted, so
                                // only the increase is checked. Example: old 3, stock 2, new 6
                                // gives 6 - 3 = 3 > 2, rejected with 5 reported as available.
                                if (int.Parse(txtamount.Text) - oldamount > sumcount)
                                { MessageBox.Show("该产品库存量 " + (sumcount + oldamount) + " 库存不足，请重新输入消费数量！"); txtamount.Focus(); return; }
                            }
                      
                    }
                    else
                    {//没有输入消费数量
                        // An empty quantity defaults to 1 and, with a product chosen, money is
                        // recalculated from the retail price.
                        txtamount.Text = "1";
                        if (cmbproduct.SelectedIndex < 1)
                            return;
                   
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
                #endregion

                #region 检索产品
                if (ctrl.Name == "txtSearchPro")
                {
                    if (!string.IsNullOrEmpty(txtSearchPro.Text))
                    {//半角/全角转换
                        // Converts full-width characters in the search text to half-width before
                        // the search button uses it.
                        txtSearchPro.Text = Utils.ToDBC(txtSearchPro.Text);
                    }
                }

                #endregion

                #region 消费金额
                if (ctrl.Name == "txtmoney")
                {
                    if (!string.IsNullOrEmpty(txtmoney.Text))
                    {//半角/全角转换
                        // Full-width input is converted first so IsDouble and Convert.ToDecimal
                        // see ordinary digits.
                        if (Utils.isSBC(txtmoney.Text)) txtmoney.Text = Utils.ToDBC(txtmoney.Text);
                        //检验金额是否在合理范围                  
                        if (!Utils.IsDouble(txtmoney.Text))
                        {
                            MessageBox.Show("请输入正确的货币类型数据！");
                            txtmoney.Focus();
                            return;
                        }
                        else
                        {
                            //出售金额转换成带人民币符号的货币金额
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
                        // An emptied money box is restored as ￥0.00 rather than left blank.
                        txtmoney.Text = "￥" + Convert.ToDecimal("0").ToString("0.00");
                    }
                }
                #endregion

                #region 备注
                if (ctrl.Name == "txtremark")
                {//半角转换
                    if (txtremark.Text.Length > 0)
                    {
                        txtremark.Text = Utils.ToDBC(txtremark.Text);
                    }
                }
                #endregion

            }
        }

        /// <summary>
        /// Strips the ￥ sign and commas so the user edits a bare number when entering the money
        /// box.
        /// </summary>
        private void Control_Enter(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;

            #region 消费金额
            if (ctrl.Name == "txtmoney")
            {
                string moneys = this.txtmoney.Text.Replace("￥", "").Replace(",", "").ToString();
                if (Utils.IsDouble(moneys))
                {
                    // Parsing "0.00" keeps two decimal places, so ToString gives "0.00" and the
                    // box is cleared; a plain "0" would stay.
                    if (Convert.ToDecimal(moneys).ToString() == "0.00")
                        txtmoney.Text = string.Empty;
                    else
                        txtmoney.Text = Convert.ToDecimal(moneys).ToString();
                }
            }
            #endregion
        }

        /// <summary>
        /// Raised only by user selection; butsearchpro_Click calls it directly after rebinding.
        /// </summary>
        private void cmbproduct_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbproduct.SelectedIndex >= 1)
            {
                sumcount = Utils.StrToInt(DatabaseProvider.GetInstance().KC_GetProductFields("sumcount", int.Parse(cmbproduct.SelectedValue.ToString())), 0);

                if (!Utils.isNumber(txtamount.Text))
                {
                    txtamount.Text = "1";
                }
                // A quantity above the new product's stock is reset to 0, which isVerify then
                // rejects until corrected.
                if (int.Parse(txtamount.Text) > sumcount)
                {
                    txtamount.Text = "0";
                }

                // Money becomes retail price × quantity, replacing whatever was typed. Example:
                // retail 12.5, quantity 2 gives ￥25.00.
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
            else
            {
                txtmoney.Text = "￥0.00";
                // Setting index 0 fires the payment handler, which sets owed to "￥0.00" before the
                // next line replaces it.
                cmbChargeType.SelectedIndex = 0;
                txtnomoney.Text = "0";
            }

            txtamount.Focus();
        }

        private void butsearchpro_Click(object sender, EventArgs e)
        {
            Bind_data(cmbproduct, txtSearchPro.Text);
            // The handler is called directly because rebinding the list does not raise
            // SelectionChangeCommitted.
            cmbproduct_SelectionChangeCommitted(sender, e);
            cmbproduct.Focus();
        }

        private void cmbChargeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbChargeType.SelectedIndex == 2)
            {
                // The money text is copied as is, including the ￥ sign; StrToDecimal reads it back
                // on save.
                txtnomoney.Text = txtmoney.Text;
            }
            else
            {
                txtnomoney.Text = "￥0.00";
            }
        }

    }
}
