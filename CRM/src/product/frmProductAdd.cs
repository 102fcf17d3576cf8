/*
 * Dialog that collects a new product or service item, checks the input and stores it. On load it
 * fills the category list from the sub-sorts of both big sorts, binds providers and units, and
 * asks the database for a new product id. ReadProduct checks the inputs in a fixed order and stops
 * at the first failure with a tip message. Only when every check passes does it copy each field
 * into the given ProductInfo; ShowProduct does the reverse. btnOk_Click runs ReadProduct, then a
 * duplicate-id check, then the insert, and closes with DialogResult.OK only when all three pass.
 * The load and OK handlers are virtual, so a subclass can reuse the same controls for editing.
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
    /// 添加商品或项目
    /// </summary>
    public class frmProductAdd : frm_DialogForm
    {
        /// <summary>
        /// Protected so a derived form can lock it. The other controls are reached only through
        /// ShowProduct and ReadProduct.
        /// </summary>
        protected TextBox txtProductId;
        private TextBox txtProductName;
        private TextBox txtShortName;
        private ComboBox cmbSort;
        private ComboBox cmbProvider;
        private ComboBox cmbUnit;
        private TextBox txtSalePrice;
        private TextBox txtInPrice;
        private TextBox txtBuyIntegral;
        private ComboBox cmbBrokerageType;
        private TextBox txtBrokerageNum;
        private TextBox txtModel;
        private TextBox txtSpecification;
        private TextBox txtBarCode;
        private TextBox txtAlertStore;
        private Button btnOk;
        private Button btnExit;

        public frmProductAdd()
        {
            InitializeComponent();
            this.Title = "添加商品";
        }

        /// <summary>
        /// Runs on Load, after InitializeComponent has created the controls. An override that calls
        /// this first can then overwrite the fields it sets.
        /// </summary>
        protected virtual void frmProductAdd_Load(object sender, EventArgs e)
        {
            //分类: 商品、项目下的小类
            ArrayList sorts = new ArrayList();
            // Goods sorts are added before item sorts, so the list shows all 商品 sub-sorts first
            // and then all 项目 sub-sorts.
            foreach (ProductBigSort big in new ProductBigSort[] { ProductBigSort.商品, ProductBigSort.项目 })
                foreach (DataRow dr in DatabaseProvider.GetInstance().GetSortByParentId((int)big).Rows)
                {
                    BaseDataInfo item = new BaseDataInfo();
                    item.Value = Convert.ToInt32(dr["id"]);
                    // ParentId keeps the big sort, so ReadProduct can later tell a goods entry
                    // from a service item.
                    item.ParentId = (int)big;
                    // The display text joins the enum name and the sort name, e.g. big sort 商品
                    // with sort name X gives "商品/X".
                    item.Text = big + "/" + dr["sortname"];
                    sorts.Add(item);
                }
            cmbSort.DataSource = sorts;
            // SelectedValue therefore yields the sort id, which ShowProduct sets to select a saved
            // product's sort.
            cmbSort.ValueMember = "value";
            cmbSort.DisplayMember = "text";
            BindProviders(cmbProvider);
            // Units are plain strings and cmbUnit is an editable drop-down, so a unit that is not
            // in the list can still be typed.
            foreach (DataRow dr in DatabaseProvider.GetInstance().GetAllUnit().Rows)
                cmbUnit.Items.Add(dr["sortname"].ToString());
            cmbBrokerageType.SelectedIndex = 0;
            // Proposes a new id. The edit form replaces it with the stored id afterwards.
            txtProductId.Text = DatabaseProvider.GetInstance().GetNewProductId();
        }

        /// <summary>
        /// 把商品显示在界面上
        /// </summary>
        protected void ShowProduct(ProductInfo info)
        {
            txtProductId.Text = info.ProductId;
            txtProductName.Text = info.ProductName;
            txtShortName.Text = info.ShortName;
            cmbSort.SelectedValue = info.Sortid;
            cmbProvider.SelectedValue = info.ProviderId;
            cmbUnit.Text = info.Unit;
            // Prices and brokerage are shown with two decimals, e.g. 12.5 shows as "12.50", in the
            // same format as the "0.00" defaults.
            txtSalePrice.Text = info.SalePrice.ToString("0.00");
            txtInPrice.Text = info.InPrice.ToString("0.00");
            txtBuyIntegral.Text = info.BuyIntegral.ToString();
            cmbBrokerageType.Text = info.BrokerageType;
            txtBrokerageNum.Text = info.BrokerageNum.ToString("0.00");
            txtModel.Text = info.Model;
            txtSpecification.Text = info.Specification;
            txtBarCode.Text = info.BarCode;
            txtAlertStore.Text = info.AlertStore.ToString();
        }

        /// <summary>
        /// 检查输入并把界面上的值填入商品
        /// </summary>
        protected bool ReadProduct(ProductInfo info)
        {
            // Each failing check writes its message and returns false before info is touched, so a
            // failed read leaves the object unchanged. The id is checked in the same converted,
            // trimmed form that is saved below.
            if (Utils.ToDBC(txtProductId.Text.Trim()).Length == 0)
            {
                txtTipInfo.Text = "请填写商品编号！";
                return false;
            }
            if (txtProductName.Text.Trim().Length == 0)
            {
                txtTipInfo.Text = "请填写商品名称！";
                return false;
            }
            if (cmbSort.SelectedItem == null)
            {
                txtTipInfo.Text = "请选择商品分类！";
                return false;
            }
            // The brokerage number shares the price check, whichever brokerage mode is selected.
            if (!Utils.IsDoublePlus(txtSalePrice.Text) || !Utils.IsDoublePlus(txtInPrice.Text) || !Utils.IsDoublePlus(txtBrokerageNum.Text))
            {
                txtTipInfo.Text = "请填写正确的价格！";
                return false;
            }
            if (!Utils.IsIntegerPlus(txtBuyIntegral.Text) || !Utils.IsIntegerPlus(txtAlertStore.Text))
            {
                txtTipInfo.Text = "积分和警戒库存须为整数！";
                return false;
            }
            BaseDataInfo sort = (BaseDataInfo)cmbSort.SelectedItem;
            info.ProductId = Utils.ToDBC(txtProductId.Text.Trim());
            info.ProductName = txtProductName.Text.Trim();
            info.ShortName = txtShortName.Text.Trim();
            info.Sortid = sort.Value;
            // A sort whose parent is 项目 marks the record as a service item. Any other parent marks
            // it as goods.
            info.IsItem = sort.ParentId == (int)ProductBigSort.项目;
            // With no provider selected, the StrToInt default gives 0.
            info.ProviderId = Utils.StrToInt(cmbProvider.SelectedValue, 0);
            info.Unit = cmbUnit.Text.Trim();
            info.SalePrice = Utils.StrToDecimal(txtSalePrice.Text, 0);
            info.InPrice = Utils.StrToDecimal(txtInPrice.Text, 0);
            info.BuyIntegral = Utils.StrToInt(txtBuyIntegral.Text, 0);
            info.BrokerageType = cmbBrokerageType.Text;
            info.BrokerageNum = Utils.StrToDecimal(txtBrokerageNum.Text, 0);
            info.Model = txtModel.Text.Trim();
            info.Specification = txtSpecification.Text.Trim();
            info.BarCode = txtBarCode.Text.Trim();
            info.AlertStore = Utils.StrToInt(txtAlertStore.Text, 0);
            return true;
        }

        /// <summary>
        /// Virtual, so the edit form can replace the insert with an update.
        /// </summary>
        protected virtual void btnOk_Click(object sender, EventArgs e)
        {
            // A fresh object is filled; State and AddTime are set after reading, because
            // ReadProduct does not set them.
            ProductInfo info = new ProductInfo();
            if (!ReadProduct(info))
                return;
            // The id must be new. On a clash the dialog stays open and shows a tip.
            if (DatabaseProvider.GetInstance().IsExistProductId(info.ProductId))
            {
                txtTipInfo.Text = "商品编号已经存在！";
                return;
            }
            info.State = "";
            info.AddTime = DateTime.Now;
            DatabaseProvider.GetInstance().CreateProductInfo(info);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Close is called without setting DialogResult, so the caller of the modal dialog sees
        /// Cancel.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wires the Load and OK handlers here. In a derived form these events reach the overrides
        /// through virtual dispatch.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtProductId = NewTextBox(100, 64, 150, 20);
            this.txtProductName = NewTextBox(360, 64, 150, 50);
            this.txtShortName = NewTextBox(100, 94, 150, 20);
            this.cmbSort = NewComboBox(360, 94, 150);
            this.cmbProvider = NewComboBox(100, 124, 150);
            this.cmbUnit = NewComboBox(360, 124, 150);
            this.cmbUnit.DropDownStyle = ComboBoxStyle.DropDown;
            this.txtSalePrice = NewTextBox(100, 154, 150, 10);
            this.txtSalePrice.Text = "0.00";
            this.txtInPrice = NewTextBox(360, 154, 150, 10);
            this.txtInPrice.Text = "0.00";
            this.txtBuyIntegral = NewTextBox(100, 184, 150, 6);
            this.txtBuyIntegral.Text = "0";
            this.txtAlertStore = NewTextBox(360, 184, 150, 6);
            this.txtAlertStore.Text = "0";
            this.cmbBrokerageType = NewComboBox(100, 214, 150);
            this.txtBrokerageNum = NewTextBox(360, 214, 150, 10);
            this.txtBrokerageNum.Text = "0.00";
            this.txtModel = NewTextBox(100, 244, 150, 50);
            this.txtSpecification = NewTextBox(360, 244, 150, 20);
            this.txtBarCode = NewTextBox(100, 274, 150, 20);
            this.btnOk = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(538, 24);
            this.cmbBrokerageType.Items.AddRange(new object[] { "无提成", "按比例", "按金额" });
            // 
            // btnOk / btnExit
            // 
            this.btnOk.Location = new Point(180, 314);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "保存";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.Location = new Point(280, 314);
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.Text = "退出";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frmProductAdd
            // 
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(540, 354);
            this.Controls.AddRange(new Control[] {
                NewLabel("商品编号：", 24, 64), this.txtProductId, NewLabel("商品名称：", 284, 64), this.txtProductName,
                NewLabel("简    称：", 24, 94), this.txtShortName, NewLabel("商品分类：", 284, 94), this.cmbSort,
                NewLabel("供 应 商：", 24, 124), this.cmbProvider, NewLabel("单    位：", 284, 124), this.cmbUnit,
                NewLabel("销 售 价：", 24, 154), this.txtSalePrice, NewLabel("进    价：", 284, 154), this.txtInPrice,
                NewLabel("赠送积分：", 24, 184), this.txtBuyIntegral, NewLabel("警戒库存：", 284, 184), this.txtAlertStore,
                NewLabel("提成方式：", 24, 214), this.cmbBrokerageType, NewLabel("提    成：", 284, 214), this.txtBrokerageNum,
                NewLabel("型    号：", 24, 244), this.txtModel, NewLabel("规    格：", 284, 244), this.txtSpecification,
                NewLabel("条 形 码：", 24, 274), this.txtBarCode, this.btnOk, this.btnExit });
            this.Name = "frmProductAdd";
            this.Load += new EventHandler(this.frmProductAdd_Load);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
