/*
 * Builds an inbound stock document from a list of product lines and saves it with one create call.
 * On load it assigns a document id, fills the type, store, provider, staff and product lists, and
 * fills in the price of the first product. Lines are added after their quantity and price pass the
 * checks, and they can be removed again. Saving turns the list rows back into item records and
 * sums the total. For 出库 documents it first checks the stock in the chosen store. docType and the
 * protected controls let a derived form reuse this layout.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.product
{
    /// <summary>
    /// 商品入库单 (frmProductOut 为出库单)
    /// </summary>
    public class frmProductIn : frm_DialogForm
    {
        /// <summary>
        /// Store index i maps to stock column "Store(i+1)" and to the product's Store1 to Store4
        /// fields.
        /// </summary>
        protected static readonly string[] StoreNames = { "仓库A", "仓库B", "仓库C", "仓库D" };

        private Label lblInOutId;
        protected ComboBox cmbInOutType;
        protected ComboBox cmbProvider;
        private ComboBox cmbWorker;
        protected ComboBox cmbStore;
        protected ComboBox cmbStoreArrive;
        protected Label lblProvider;
        private TextBox txtRemark;
        private ComboBox cmbProduct;
        private TextBox txtAmount;
        private TextBox txtPrice;
        private ListView listView;
        private Button btnAdd;
        private Button btnDel;
        private Button btnSave;
        private Button btnExit;

        /// <summary>
        /// 单据大类: 入库或出库
        /// </summary>
        protected string docType = "入库";

        public frmProductIn()
        {
            InitializeComponent();
            this.Title = "商品入库";
            cmbInOutType.Items.AddRange(new object[] { "采购入库", "退货入库", "其他入库" });
        }

        private void frmProductIn_Load(object sender, EventArgs e)
        {
            lblInOutId.Text = GetRandomInOutID();
            cmbInOutType.SelectedIndex = 0;
            cmbStore.Items.AddRange(StoreNames);
            cmbStore.SelectedIndex = 0;
            cmbStoreArrive.Items.AddRange(StoreNames);
            // The arrival store starts on the second store, so it differs from the source store.
            // It is built hidden and is read only for 库存调拨.
            cmbStoreArrive.SelectedIndex = 1;
            BindProviders(cmbProvider);
            BindStaff(cmbWorker, null);
            ArrayList products = new ArrayList();
            // Only the id and name are kept for the list. Full details are fetched when a product
            // is selected.
            using (IDataReader dr = DatabaseProvider.GetInstance().GetProductDr(0, 0, 2, false, ""))
                while (dr.Read())
                {
                    ProductInfo p = new ProductInfo();
                    p.ProductId = dr["productid"].ToString();
                    p.ProductName = dr["productname"].ToString();
                    products.Add(p);
                }
            cmbProduct.DataSource = products;
            cmbProduct.ValueMember = "productid";
            cmbProduct.DisplayMember = "productname";
            // Called by hand, because binding a DataSource does not raise
            // SelectionChangeCommitted. Without this call the first product's price would stay
            // blank.
            cmbProduct_SelectionChangeCommitted(null, null);
        }

        /// <summary>
        /// Tries the current second as the id first. If that id is taken, it retries with the hour
        /// prefix plus a random number until a free id is found.
        /// </summary>
        protected string GetRandomInOutID()
        {
            string str = DateTime.Now.ToString("yyyyMMddHHmmss");
            while (DatabaseProvider.GetInstance().IsExistProductInOutID(str))
                str = DateTime.Now.ToString("yyyyMMddHH") + new Random().Next(0x17ac, 0x270f);
            return str;
        }

        private void cmbProduct_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Inbound documents default to the purchase price; all others default to the sale
            // price.
            ProductInfo info = cmbProduct.SelectedValue == null ? null : DatabaseProvider.GetInstance().GetProductInfo(cmbProduct.SelectedValue.ToString());
            if (info != null)
                txtPrice.Text = (docType == "入库" ? info.InPrice : info.SalePrice).ToString("0.00");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cmbProduct.SelectedValue == null)
            {
                txtTipInfo.Text = "请选择商品！";
                return;
            }
            // The quantity must pass the integer check and also be above zero, so "0" is rejected.
            if (!Utils.IsIntegerPlus(Utils.ToDBC(txtAmount.Text)) || Utils.StrToInt(txtAmount.Text, 0) <= 0)
            {
                txtTipInfo.Text = "请填写正确的数量！";
                return;
            }
            if (!Utils.IsDoublePlus(txtPrice.Text))
            {
                txtTipInfo.Text = "请填写正确的价格！";
                return;
            }
            // Row columns are id, name, quantity and two-decimal price. btnSave_Click parses them
            // back by index, so this order must stay.
            ListViewItem item = new ListViewItem(cmbProduct.SelectedValue.ToString());
            item.SubItems.Add(cmbProduct.Text);
            item.SubItems.Add(Utils.StrToInt(txtAmount.Text, 0).ToString());
            item.SubItems.Add(Utils.StrToDecimal(txtPrice.Text, 0).ToString("0.00"));
            listView.Items.Add(item);
            // Only the quantity is cleared; the product and price stay for the next line.
            txtAmount.Text = "";
            txtTipInfo.Text = "";
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Removes a row only when exactly one is selected.
            if (listView.SelectedItems.Count == 1)
                listView.Items.Remove(listView.SelectedItems[0]);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (listView.Items.Count == 0)
            {
                txtTipInfo.Text = "请先添加" + docType + "单明细！";
                return;
            }
            // Transfer mode depends on the type text. A transfer needs two different stores.
            bool transfer = cmbInOutType.Text == "库存调拨";
            if (transfer && cmbStore.SelectedIndex == cmbStoreArrive.SelectedIndex)
            {
                txtTipInfo.Text = "调出仓库和调入仓库不能相同！";
                return;
            }
            ProductInOutInfo info = new ProductInOutInfo();
            info.InOutId = lblInOutId.Text;
            info.Type = docType;
            info.InOutType = cmbInOutType.Text;
            // A provider is recorded only for inbound documents; otherwise it is 0.
            info.ProviderId = docType == "入库" ? Utils.StrToInt(cmbProvider.SelectedValue, 0) : 0;
            info.WorkerId = Convert.ToString(cmbWorker.SelectedValue);
            info.AddTime = DateTime.Now;
            info.Remark = txtRemark.Text.Trim();
            info.StorePos = cmbStore.Text;
            // The column name comes from the store index, e.g. the third store gives "Store3".
            info.StorePosCol = "Store" + (cmbStore.SelectedIndex + 1);
            info.StorePosColArrive = transfer ? "Store" + (cmbStoreArrive.SelectedIndex + 1) : "";
            ProductInOutItemInfo[] items = new ProductInOutItemInfo[listView.Items.Count];
            for (int i = 0; i < items.Length; i++)
            {
                ListViewItem row = listView.Items[i];
                items[i] = new ProductInOutItemInfo();
                items[i].ProInOutId = info.InOutId;
                items[i].ProductId = row.Text;
                items[i].Amount = int.Parse(row.SubItems[2].Text);
                items[i].Price = Convert.ToDecimal(row.SubItems[3].Text);
                // Running total, e.g. lines of 2 × 5.00 and 3 × 1.50 give 14.50.
                info.AllPrice += items[i].Amount * items[i].Price;
                if (docType == "出库")
                {
                    ProductInfo product = DatabaseProvider.GetInstance().GetProductInfo(row.Text);
                    int[] stores = { product.Store1, product.Store2, product.Store3, product.Store4 };
                    int total = 0;
                    // Sums every row of this product. Two rows of 3 against a stock of 5 fail
                    // together, even though each row fits alone.
                    foreach (ListViewItem r in listView.Items)
                        if (r.Text == row.Text)
                            total += int.Parse(r.SubItems[2].Text);
                    // Compares against the source store's stock. Returning here means nothing is
                    // saved.
                    if (stores[cmbStore.SelectedIndex] < total)
                    {
                        txtTipInfo.Text = "【" + product.ProductName + "】在" + cmbStore.Text + "的库存不足！";
                        return;
                    }
                }
            }
            // Counts rows, so the same product on two rows counts twice.
            info.ProductKinds = items.Length;
            // Inbound documents pass true as the third argument; outbound documents use a separate
            // create call.
            if (docType == "入库")
                DatabaseProvider.GetInstance().CreateProductInInfo(info, items, true);
            else
                DatabaseProvider.GetInstance().CreateProductOutInfo(info, items);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The arrival store combo is hidden. A committed product selection refreshes the price.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInOutId = NewLabel("", 84, 62);
            this.cmbInOutType = NewComboBox(300, 62, 120);
            this.lblProvider = NewLabel("供 应 商：", 440, 62);
            this.cmbProvider = NewComboBox(510, 62, 120);
            this.cmbWorker = NewComboBox(84, 92, 120);
            this.cmbStore = NewComboBox(300, 92, 120);
            this.cmbStoreArrive = NewComboBox(510, 92, 120);
            this.txtRemark = new TextBox();
            this.cmbProduct = NewComboBox(84, 152, 200);
            this.txtAmount = new TextBox();
            this.txtPrice = new TextBox();
            this.listView = NewListView(14, 184, 620, 200, true, "商品编号", 110, "商品名称", 220, "数量", 100, "单价", 100);
            this.btnAdd = NewButton("添加", 560, 151, 75, new EventHandler(this.btnAdd_Click));
            this.btnDel = NewButton("删除明细", 14, 392, 75, new EventHandler(this.btnDel_Click));
            this.btnSave = NewButton("保存", 470, 392, 75, new EventHandler(this.btnSave_Click));
            this.btnExit = NewButton("退出", 556, 392, 75, new EventHandler(this.btnExit_Click));
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(648, 24);
            this.lblInOutId.ForeColor = Color.Navy;
            this.cmbStoreArrive.Visible = false;
            this.txtRemark.Location = new Point(84, 122);
            this.txtRemark.MaxLength = 200;
            this.txtRemark.Size = new Size(546, 21);
            this.txtAmount.Location = new Point(340, 152);
            this.txtAmount.Size = new Size(60, 21);
            this.txtPrice.Location = new Point(460, 152);
            this.txtPrice.Size = new Size(80, 21);
            // 
            // frmProductIn
            // 
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(650, 430);
            this.Controls.AddRange(new Control[] {
                NewLabel("单    号：", 14, 62), this.lblInOutId, NewLabel("类    型：", 230, 62), this.cmbInOutType, this.lblProvider, this.cmbProvider,
                NewLabel("经 办 人：", 14, 92), this.cmbWorker, NewLabel("仓    库：", 230, 92), this.cmbStore, this.cmbStoreArrive,
                NewLabel("备    注：", 14, 122), this.txtRemark,
                NewLabel("商    品：", 14, 152), this.cmbProduct, NewLabel("数量：", 296, 152), this.txtAmount, NewLabel("单价：", 416, 152), this.txtPrice,
                this.btnAdd, this.listView, this.btnDel, this.btnSave, this.btnExit });
            this.Name = "frmProductIn";
            this.Load += new EventHandler(this.frmProductIn_Load);
            this.cmbProduct.SelectionChangeCommitted += new EventHandler(this.cmbProduct_SelectionChangeCommitted);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
