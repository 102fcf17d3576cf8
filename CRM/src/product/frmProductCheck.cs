/*
 * A dialog that builds a stock-count sheet one row at a time and saves the whole sheet through
 * DatabaseProvider. On load it picks an unused sheet number and fills the worker and product combo
 * boxes. Choosing a product fills its purchase price, book quantity and four warehouse counts, and
 * editing those counts keeps the actual-count box equal to their sum. Add validates the inputs and
 * appends a ListView row. Confirm reads the rows back by subitem position and hands a header
 * record, the detail array and an n×4 warehouse array to CreateProductCheckInfo.
 */
namespace CRM.product
{
    using CRM.UI;
    using Dalreria.Common;
    using Dalreria.Data;
    using Dalreria.Entity;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Messages go to txtTipInfo and the title to Title, both inherited from frm_DialogForm; a
    /// message stays shown until a successful add clears it.
    /// </summary>
    public class frmProductCheck : frm_DialogForm
    {
        private Button btnAdd;
        private Button btnCheck;
        private Button btnClose;
        private Button btnDel;
        private Button butsearchproduct;
        private IContainer components = null;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ComboBox cmbProduct;
        private ComboBox cmbWorker;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label24;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label7;
        private Label label9;
        private Label lblInoutid;
        private Label lblInprice;
        private Label lblPreamount;
        private ListView listView;
        private TextBox txtAfteramount;
        private TextBox txtRemark;
        private TextBox txtSearchproduct;
        private TextBox txtStore1;
        private TextBox txtStore2;
        private TextBox txtStore3;
        private TextBox txtStore4;

        public frmProductCheck()
        {
            this.InitializeComponent();
            base.Title = "盘点";
        }

        /// <summary>
        /// Only an empty search key adds the "请选择" entry with id "0", which Verify rejects. After a
        /// real search the first match is selected, and an empty result leaves the combo with no
        /// items.
        /// </summary>
        private void Bind_product(string searchkey)
        {
            ArrayList list = new ArrayList();
            ProductInfo item = new ProductInfo();
            if (searchkey == "")
            {
                item.ProductId = "0";
                item.ProductName = "请选择";
                list.Add(item);
            }
            // The search key is passed straight through as the filter; the rows must carry
            // productid and productname columns.
            IDataReader dr = DatabaseProvider.GetInstance().GetProductDr(0, 0, 2, false, searchkey);
            while (dr.Read())
            {
                item = new ProductInfo {
                    ProductId = dr["productid"].ToString(),
                    ProductName = dr["productname"].ToString()
                };
                list.Add(item);
            }
            dr.Close();
            this.cmbProduct.DataSource = list;
            this.cmbProduct.ValueMember = "productid";
            this.cmbProduct.DisplayMember = "productname";
            this.cmbProduct.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// The placeholder with ID 0 is always first, so index 0 is never a real worker; int.Parse
        /// throws if an id column value is not an integer.
        /// </summary>
        private void Bind_worker()
        {
            ArrayList list = new ArrayList();
            StaffInfo item = new StaffInfo {
                ID = 0,
                Name = "请选择"
            };
            list.Add(item);
            IDataReader staffList = DatabaseProvider.GetInstance().GetStaffList();
            while (staffList.Read())
            {
                item = new StaffInfo {
                    ID = int.Parse(staffList["id"].ToString()),
                    Name = staffList["Name"].ToString()
                };
                list.Add(item);
            }
            staffList.Close();
            this.cmbWorker.DataSource = list;
            this.cmbWorker.ValueMember = "ID";
            this.cmbWorker.DisplayMember = "Name";
            this.cmbWorker.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Subitem order is fixed: 0 name, 1 product id, 2 purchase price, 3 book quantity, 4–7
        /// warehouses A–D, 8 actual count. btnCheck_Click reads these by index, so any reordering
        /// must change both methods. The same product can be added more than once, and each row is
        /// saved as its own entry.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (this.Verify())
            {
                ListViewItem value = new ListViewItem();
                value.SubItems.Clear();
                value.SubItems[0].Text = this.cmbProduct.Text;
                value.SubItems.Add(this.cmbProduct.SelectedValue.ToString());
                value.SubItems.Add(this.lblInprice.Text);
                value.SubItems.Add(this.lblPreamount.Text);
                value.SubItems.Add(this.txtStore1.Text);
                value.SubItems.Add(this.txtStore2.Text);
                value.SubItems.Add(this.txtStore3.Text);
                value.SubItems.Add(this.txtStore4.Text);
                value.SubItems.Add(this.txtAfteramount.Text);
                this.listView.Items.Add(value);
                // Reselecting index 0 and rerunning the selection handler resets the input boxes.
                // After a search, index 0 is the first match rather than the placeholder.
                this.cmbProduct.SelectedIndex = 0;
                this.cmbProduct_SelectionChangeCommitted(sender, e);
                this.txtTipInfo.Text = "";
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // The header and every detail row share lblInoutid.Text as their sheet number.
            int count = this.listView.Items.Count;
            if (count == 0)
            {
                this.txtTipInfo.Text = "请先添加盘点单明细!";
            }
            else
            {
                ProductInOutInfo info = new ProductInOutInfo {
                    InOutId = this.lblInoutid.Text,
                    Type = "盘点",
                    InOutType = "",
                    ProviderId = 0,
                    WorkerId = this.cmbWorker.SelectedValue.ToString(),
                    AddTime = DateTime.Now,
                    Remark = this.txtRemark.Text,
                    ProductKinds = 0,
                    AllPrice = 0M,
                    StorePos = "",
                    StorePosCol = "",
                    StorePosColArrive = ""
                };
                ProductCheckInfo[] checkProductArray = new ProductCheckInfo[count];
                // Row i holds the four warehouse counts of list row i in columns 0–3. For example,
                // A=3, B=0, C=5, D=2 gives {3,0,5,2}.
                int[,] numArray = new int[count, 4];
                for (int i = 0; i < count; i++)
                {
                    checkProductArray[i] = new ProductCheckInfo();
                    ListViewItem item = this.listView.Items[i];
                    checkProductArray[i].ProInOutId = this.lblInoutid.Text;
                    checkProductArray[i].ProductId = item.SubItems[1].Text;
                    // int.Parse throws on bad text; Verify already checked the warehouse and
                    // actual counts when the row was added.
                    checkProductArray[i].PreAmount = int.Parse(item.SubItems[3].Text);
                    checkProductArray[i].AfterAmount = int.Parse(item.SubItems[8].Text);
                    checkProductArray[i].InPrice = Convert.ToDecimal(item.SubItems[2].Text);
                    numArray[i, 0] = int.Parse(item.SubItems[4].Text);
                    numArray[i, 1] = int.Parse(item.SubItems[5].Text);
                    numArray[i, 2] = int.Parse(item.SubItems[6].Text);
                    numArray[i, 3] = int.Parse(item.SubItems[7].Text);
                }
                DatabaseProvider.GetInstance().CreateProductCheckInfo(info, checkProductArray, numArray);
                // DialogResult is set before Close so the caller can tell a saved sheet from a
                // cancelled one.
                base.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected.
            if (this.listView.SelectedItems.Count == 1)
            {
                this.listView.Items.Remove(this.listView.SelectedItems[0]);
            }
        }

        private void butsearchproduct_Click(object sender, EventArgs e)
        {
            this.Bind_product(this.txtSearchproduct.Text);
            if (this.cmbProduct.Items.Count > 0)
            {
                // Passing null for sender and e works because the handler ignores both. With no
                // matches the boxes keep their old values, and Verify then blocks Add.
                this.cmbProduct_SelectionChangeCommitted(null, null);
            }
        }

        /// <summary>
        /// SelectedValue must be non-null here, and both callers ensure the combo has items.
        /// Setting the store boxes raises txt_TextChanged whenever their text changes, which
        /// recomputes txtAfteramount. Only the null branch clears it outright.
        /// </summary>
        private void cmbProduct_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ProductInfo productInfo = DatabaseProvider.GetInstance().GetProductInfo(this.cmbProduct.SelectedValue.ToString());
            if (productInfo != null)
            {
                this.lblInprice.Text = productInfo.InPrice.ToString();
                this.lblPreamount.Text = productInfo.Store.ToString();
                this.txtStore1.Text = productInfo.Store1.ToString();
                this.txtStore2.Text = productInfo.Store2.ToString();
                this.txtStore3.Text = productInfo.Store3.ToString();
                this.txtStore4.Text = productInfo.Store4.ToString();
            }
            else
            {
                this.lblInprice.Text = "0";
                this.lblPreamount.Text = "0";
                this.txtStore1.Text = "0";
                this.txtStore2.Text = "0";
                this.txtStore3.Text = "0";
                this.txtStore4.Text = "0";
                this.txtAfteramount.Text = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The first candidate is a 14-character yyyyMMddHHmmss timestamp. If that is taken, each
        /// retry uses yyyyMMddHH plus Random.Next(6060, 9999), a four-digit number from 6060 to
        /// 9998, which again gives 14 characters. The loop runs until IsExistProductInOutID returns
        /// false.
        /// </summary>
        protected string GetRandomInOutID()
        {
            string str = DateTime.Now.ToString("yyyyMMddHHmmss");
            for (; DatabaseProvider.GetInstance().IsExistProductInOutID(str); str = DateTime.Now.ToString("yyyyMMddHH") + new Random().Next(0x17ac, 0x270f))
            {
            }
            return str;
        }

        /// <summary>
        /// Builds the layout and wires txt_Leave to the remark, search, warehouse and actual-count
        /// boxes. txt_TextChanged goes only to the four warehouse boxes, and the form gets Load,
        /// KeyDown and KeyPress. The lblInoutid text set here is replaced during Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.txtRemark = new TextBox();
            this.label4 = new Label();
            this.cmbWorker = new ComboBox();
            this.label3 = new Label();
            this.lblInoutid = new Label();
            this.label1 = new Label();
            this.listView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.columnHeader9 = new ColumnHeader();
            this.groupBox2 = new GroupBox();
            this.butsearchproduct = new Button();
            this.txtSearchproduct = new TextBox();
            this.label24 = new Label();
            this.btnDel = new Button();
            this.btnAdd = new Button();
            this.label18 = new Label();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.txtAfteramount = new TextBox();
            this.label14 = new Label();
            this.txtStore4 = new TextBox();
            this.label13 = new Label();
            this.txtStore3 = new TextBox();
            this.label12 = new Label();
            this.txtStore2 = new TextBox();
            this.label11 = new Label();
            this.txtStore1 = new TextBox();
            this.label10 = new Label();
            this.lblInprice = new Label();
            this.label9 = new Label();
            this.lblPreamount = new Label();
            this.label7 = new Label();
            this.label5 = new Label();
            this.cmbProduct = new ComboBox();
            this.btnCheck = new Button();
            this.btnClose = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.sysAlertPanel.Size = new Size(0x35e, 0x18);
            this.groupBox1.Controls.Add(this.txtRemark);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbWorker);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblInoutid);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(12, 0x40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(840, 0x35);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "盘点单信息";
            this.txtRemark.Location = new Point(0x1b5, 0x15);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new Size(0x184, 0x15);
            this.txtRemark.TabIndex = 1;
            this.txtRemark.Leave += new EventHandler(this.txt_Leave);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x185, 0x19);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x29, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "备注：";
            this.cmbWorker.FormattingEnabled = true;
            this.cmbWorker.Location = new Point(0x100, 0x16);
            this.cmbWorker.Name = "cmbWorker";
            this.cmbWorker.Size = new Size(0x6c, 20);
            this.cmbWorker.TabIndex = 0;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0xb9, 0x1a);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x41, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "执行人员：";
            this.lblInoutid.AutoSize = true;
            this.lblInoutid.ForeColor = Color.Firebrick;
            this.lblInoutid.Location = new Point(0x3e, 0x1a);
            this.lblInoutid.Name = "lblInoutid";
            this.lblInoutid.Size = new Size(0x5f, 12);
            this.lblInoutid.TabIndex = 1;
            this.lblInoutid.Text = "201106021234001";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 0x1a);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "单号：";
            this.listView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6, this.columnHeader7, this.columnHeader8, this.columnHeader9 });
            this.listView.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.Location = new Point(6, 0x79);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new Size(0x33c, 0xf1);
            this.listView.TabIndex = 30;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.columnHeader1.Text = "商品名称";
            this.columnHeader1.Width = 170;
            this.columnHeader2.Text = "商品编号";
            this.columnHeader2.Width = 120;
            this.columnHeader3.Text = "进货价格";
            this.columnHeader3.Width = 80;
            this.columnHeader4.Text = "账面数量";
            this.columnHeader4.Width = 80;
            this.columnHeader5.Text = "仓库A";
            this.columnHeader6.Text = "仓库B";
            this.columnHeader7.Text = "仓库C";
            this.columnHeader8.Text = "仓库D";
            this.columnHeader9.Text = "实际盘点数量";
            this.columnHeader9.Width = 90;
            this.groupBox2.Controls.Add(this.butsearchproduct);
            this.groupBox2.Controls.Add(this.txtSearchproduct);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.btnDel);
            this.groupBox2.Controls.Add(this.btnAdd);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.txtAfteramount);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.txtStore4);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtStore3);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtStore2);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtStore1);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.lblInprice);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.lblPreamount);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmbProduct);
            this.groupBox2.Controls.Add(this.listView);
            this.groupBox2.Location = new Point(12, 0x85);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(840, 0x18a);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "盘点单明细";
            this.butsearchproduct.Location = new Point(170, 0x16);
            this.butsearchproduct.Name = "butsearchproduct";
            this.butsearchproduct.Size = new Size(0x28, 0x17);
            this.butsearchproduct.TabIndex = 0xc0;
            this.butsearchproduct.Text = "检索";
            this.butsearchproduct.UseVisualStyleBackColor = true;
            this.butsearchproduct.Click += new EventHandler(this.butsearchproduct_Click);
            this.txtSearchproduct.Location = new Point(0x56, 0x18);
            this.txtSearchproduct.Name = "txtSearchproduct";
            this.txtSearchproduct.Size = new Size(80, 0x15);
            this.txtSearchproduct.TabIndex = 0xbf;
            this.txtSearchproduct.Leave += new EventHandler(this.txt_Leave);
            this.label24.AutoSize = true;
            this.label24.Location = new Point(0x12, 0x1c);
            this.label24.Name = "label24";
            this.label24.Size = new Size(0x41, 12);
            this.label24.TabIndex = 0xc1;
            this.label24.Text = "检索商品：";
            this.btnDel.Location = new Point(6, 0x16d);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(0xa4, 0x17);
            this.btnDel.TabIndex = 6;
            this.btnDel.Text = "删除选中明细";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            this.btnAdd.Location = new Point(670, 0x5c);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(0xa4, 0x17);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "添加到盘点单明细";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.label18.AutoSize = true;
            this.label18.Location = new Point(0x282, 0x3f);
            this.label18.Name = "label18";
            this.label18.Size = new Size(11, 12);
            this.label18.TabIndex = 50;
            this.label18.Text = "=";
            this.label17.AutoSize = true;
            this.label17.Location = new Point(0x1e6, 0x3f);
            this.label17.Name = "label17";
            this.label17.Size = new Size(11, 12);
            this.label17.TabIndex = 0x31;
            this.label17.Text = "+";
            this.label16.AutoSize = true;
            this.label16.Location = new Point(0x14a, 0x3f);
            this.label16.Name = "label16";
            this.label16.Size = new Size(11, 12);
            this.label16.TabIndex = 0x30;
            this.label16.Text = "+";
            this.label15.AutoSize = true;
            this.label15.Location = new Point(0xae, 0x3f);
            this.label15.Name = "label15";
            this.label15.Size = new Size(11, 12);
            this.label15.TabIndex = 0x2f;
            this.label15.Text = "+";
            this.txtAfteramount.Location = new Point(0x2f2, 0x3a);
            this.txtAfteramount.Name = "txtAfteramount";
            this.txtAfteramount.Size = new Size(0x47, 0x15);
            this.txtAfteramount.TabIndex = 5;
            this.txtAfteramount.Leave += new EventHandler(this.txt_Leave);
            this.label14.AutoSize = true;
            this.label14.Location = new Point(0x293, 0x3f);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x59, 12);
            this.label14.TabIndex = 0x2d;
            this.label14.Text = "实际盘点数量：";
            this.txtStore4.Location = new Point(0x22c, 0x3a);
            this.txtStore4.Name = "txtStore4";
            this.txtStore4.Size = new Size(0x47, 0x15);
            this.txtStore4.TabIndex = 4;
            this.txtStore4.TextChanged += new EventHandler(this.txt_TextChanged);
            this.txtStore4.Leave += new EventHandler(this.txt_Leave);
            this.label13.AutoSize = true;
            this.label13.Location = new Point(0x1f7, 0x3f);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x2f, 12);
            this.label13.TabIndex = 0x2b;
            this.label13.Text = "仓库D：";
            this.txtStore3.Location = new Point(400, 0x3a);
            this.txtStore3.Name = "txtStore3";
            this.txtStore3.Size = new Size(0x47, 0x15);
            this.txtStore3.TabIndex = 3;
            this.txtStore3.TextChanged += new EventHandler(this.txt_TextChanged);
            this.txtStore3.Leave += new EventHandler(this.txt_Leave);
            this.label12.AutoSize = true;
            this.label12.Location = new Point(0x15b, 0x3f);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x2f, 12);
            this.label12.TabIndex = 0x29;
            this.label12.Text = "仓库C：";
            this.txtStore2.Location = new Point(0xf4, 0x3a);
            this.txtStore2.Name = "txtStore2";
            this.txtStore2.Size = new Size(0x47, 0x15);
            this.txtStore2.TabIndex = 2;
            this.txtStore2.TextChanged += new EventHandler(this.txt_TextChanged);
            this.txtStore2.Leave += new EventHandler(this.txt_Leave);
            this.label11.AutoSize = true;
            this.label11.Location = new Point(0xbf, 0x3f);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x2f, 12);
            this.label11.TabIndex = 0x27;
            this.label11.Text = "仓库B：";
            this.txtStore1.Location = new Point(0x56, 0x3a);
            this.txtStore1.Name = "txtStore1";
            this.txtStore1.Size = new Size(0x47, 0x15);
            this.txtStore1.TabIndex = 1;
            this.txtStore1.TextChanged += new EventHandler(this.txt_TextChanged);
            this.txtStore1.Leave += new EventHandler(this.txt_Leave);
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0x24, 0x3f);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x2f, 12);
            this.label10.TabIndex = 0x25;
            this.label10.Text = "仓库A：";
            this.lblInprice.AutoSize = true;
            this.lblInprice.ForeColor = SystemColors.Desktop;
            this.lblInprice.Location = new Point(0x271, 0x1c);
            this.lblInprice.Name = "lblInprice";
            this.lblInprice.Size = new Size(11, 12);
            this.lblInprice.TabIndex = 0x24;
            this.lblInprice.Text = "0";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0x22a, 0x1c);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x41, 12);
            this.label9.TabIndex = 0x23;
            this.label9.Text = "进货价格：";
            this.lblPreamount.AutoSize = true;
            this.lblPreamount.ForeColor = SystemColors.Desktop;
            this.lblPreamount.Location = new Point(0x2ff, 0x1c);
            this.lblPreamount.Name = "lblPreamount";
            this.lblPreamount.Size = new Size(11, 12);
            this.lblPreamount.TabIndex = 0x22;
            this.lblPreamount.Text = "0";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x2b8, 0x1c);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x41, 12);
            this.label7.TabIndex = 0x21;
            this.label7.Text = "账面数量：";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0xde, 0x1c);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x41, 12);
            this.label5.TabIndex = 0x20;
            this.label5.Text = "商品名称：";
            this.cmbProduct.FormattingEnabled = true;
            this.cmbProduct.Location = new Point(0x125, 0x19);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Size = new Size(0xe5, 20);
            this.cmbProduct.TabIndex = 0;
            this.cmbProduct.SelectionChangeCommitted += new EventHandler(this.cmbProduct_SelectionChangeCommitted);
            this.btnCheck.Location = new Point(280, 0x21a);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(0xae, 0x23);
            this.btnCheck.TabIndex = 2;
            this.btnCheck.Text = "确定盘点(Ctrl+Enter)";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.btnClose.Location = new Point(0x1e4, 0x21a);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(100, 0x23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x360, 0x24d);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnCheck);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Name = "frmProductCheck";
            this.Text = "盘点";
            base.Load += new EventHandler(this.frmProductCheck_Load);
            base.KeyDown += new KeyEventHandler(this.frmProductCheck_KeyDown);
            base.KeyPress += new KeyPressEventHandler(this.frmProductCheck_KeyPress);
            base.Controls.SetChildIndex(this.groupBox1, 0);
            base.Controls.SetChildIndex(this.sysAlertPanel, 0);
            base.Controls.SetChildIndex(this.groupBox2, 0);
            base.Controls.SetChildIndex(this.btnCheck, 0);
            base.Controls.SetChildIndex(this.btnClose, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.sysAlertPanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Trims the text and passes it through Utils.ToDBC when focus leaves the box, so the text
        /// read by Verify is already normalised.
        /// </summary>
        private void txt_Leave(object sender, EventArgs e)
        {
            Control control = (Control) sender;
            control.Text = Dalreria.Common.Utils.ToDBC(control.Text.Trim());
        }

        /// <summary>
        /// Rewriting Text inside its own TextChanged handler moves the caret, so the Select call
        /// puts it back at the end to keep typing natural.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            Control control = (Control) sender;
            control.Text = Dalreria.Common.Utils.ToDBC(control.Text.Trim());
            if ((control.Name == "txtStore1") || (control.Name == "txtStore2")
                || (control.Name == "txtStore3") || (control.Name == "txtStore4"))
            {
                ((TextBox) control).Select(control.Text.Length, 0);
                // The sum is updated only when all four boxes pass IsIntegerPlus, so the actual
                // count keeps its last value while any box is invalid. For example, 3, 0, 5 and 2
                // give "10". Because txtAfteramount stays editable, a hand-typed value that
                // differs from the sum is still accepted.
                if (Dalreria.Common.Utils.IsIntegerPlus(this.txtStore1.Text) && Dalreria.Common.Utils.IsIntegerPlus(this.txtStore2.Text) && Dalreria.Common.Utils.IsIntegerPlus(this.txtStore3.Text) && Dalreria.Common.Utils.IsIntegerPlus(this.txtStore4.Text))
                {
                    this.txtAfteramount.Text = ((((Dalreria.Common.Utils.StrToInt(this.txtStore1.Text, 0) + Dalreria.Common.Utils.StrToInt(this.txtStore2.Text, 0)) + Dalreria.Common.Utils.StrToInt(this.txtStore3.Text, 0)) + Dalreria.Common.Utils.StrToInt(this.txtStore4.Text, 0))).ToString();
                }
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, whose message is shown in txtTipInfo.
        /// </summary>
        private bool Verify()
        {
            if (this.cmbProduct.Items.Count == 0)
            {
                this.txtTipInfo.Text = "没有可以添加的商品!";
                return false;
            }
            // "0" is the id of the placeholder entry added by Bind_product.
            if (this.cmbProduct.SelectedValue.ToString() == "0")
            {
                this.txtTipInfo.Text = "请选择要盘点的商品!";
                return false;
            }
            if (!Dalreria.Common.Utils.IsIntegerPlus(this.txtStore1.Text) || !Dalreria.Common.Utils.IsIntegerPlus(this.txtStore2.Text) || (!Dalreria.Common.Utils.IsIntegerPlus(this.txtStore3.Text) || !Dalreria.Common.Utils.IsIntegerPlus(this.txtStore4.Text)))
            {
                this.txtTipInfo.Text = "请填写正确的仓库库存数量!";
                return false;
            }
            if (!Dalreria.Common.Utils.IsIntegerPlus(this.txtAfteramount.Text))
            {
                this.txtTipInfo.Text = "请填写正确的实际盘点数量!";
                return false;
            }
            return true;
        }

        private void frmProductCheck_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter goes through the Confirm button, so the same empty-list check and save
            // path apply.
            if (e.Control && (e.KeyCode == Keys.Return))
            {
                this.btnCheck.PerformClick();
            }
        }

        private void frmProductCheck_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The Escape character closes without setting DialogResult to OK, the same as the
            // Cancel button.
            if (e.KeyChar == '\x001b')
            {
                this.Close();
            }
        }

        private void frmProductCheck_Load(object sender, EventArgs e)
        {
            // The order matters: the sheet number is set first, then the worker list, and then the
            // product list with its placeholder, leaving the product boxes at their defaults until
            // a product is chosen.
            this.lblInoutid.Text = this.GetRandomInOutID();
            this.Bind_worker();
            this.Bind_product("");
        }
    }
}
