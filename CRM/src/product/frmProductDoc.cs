/*
 * Lists stock documents within a date range, shows their lines and deletes them. Bind_Doc runs
 * either the check query or the in/out query, chosen by the type combo text. It refills the header
 * list and clears the detail list. Selecting a header row loads its lines, choosing the check or
 * in/out detail query from that row's type column. Deleting dispatches on the same type text and
 * sets isedit; the close button turns that flag into DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.product
{
    /// <summary>
    /// 单据管理: 查看入库单、出库单、盘点单及其明细; 删除单据时撤销它对库存的改变
    /// </summary>
    public class frmProductDoc : frm_DialogForm
    {
        private ComboBox cmbType;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private Button btnSearch;
        private ListView lvDoc;
        private ListView lvItem;
        private Button btnDel;
        private Button btnExit;
        /// <summary>
        /// Set after any deletion. It decides the result reported on close.
        /// </summary>
        private bool isedit = false;

        public frmProductDoc()
        {
            InitializeComponent();
            this.Title = "单据管理";
        }

        private void frmProductDoc_Load(object sender, EventArgs e)
        {
            // Selects 入库, so the first query has a type before Bind_Doc runs.
            cmbType.SelectedIndex = 0;
            Bind_Doc();
        }

        private void Bind_Doc()
        {
            // Details are cleared too, because the refilled header list has no selection.
            lvDoc.Items.Clear();
            lvItem.Items.Clear();
            // The upper bound is midnight after the dtpEnd day, so that whole day is included.
            // Picking the same day in both pickers gives a 24-hour window.
            DateTime start = dtpStart.Value.Date, end = dtpEnd.Value.Date.AddDays(1);
            // Check documents use their own query. 入库 and 出库 share one query, filtered by the
            // combo text.
            IDataReader dr = cmbType.Text == "盘点"
                ? DatabaseProvider.GetInstance().GetProductCheckDr(start, end, "")
                : DatabaseProvider.GetInstance().GetProductInOutDr(start, end, cmbType.Text, "", 0, "");
            using (dr)
            {
                while (dr.Read())
                {
                    // The same columns are read from either reader, so both queries must return
                    // these names.
                    ListViewItem item = new ListViewItem(dr["inoutid"].ToString());
                    item.SubItems.Add(dr["type"].ToString());
                    item.SubItems.Add(dr["inouttype"].ToString());
                    item.SubItems.Add(dr["storepos"].ToString());
                    item.SubItems.Add(Convert.ToDecimal(dr["allprice"]).ToString("0.00"));
                    item.SubItems.Add(Convert.ToDateTime(dr["addtime"]).ToString("yyyy-MM-dd HH:mm"));
                    item.SubItems.Add(dr["remark"].ToString());
                    lvDoc.Items.Add(item);
                }
            }
        }

        private void lvDoc_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvItem.Items.Clear();
            if (lvDoc.SelectedItems.Count == 0)
                return;
            string id = lvDoc.SelectedItems[0].Text;
            // The type column decides which detail query to run and how quantities are shown.
            bool check = lvDoc.SelectedItems[0].SubItems[1].Text == "盘点";
            using (IDataReader dr = check ? DatabaseProvider.GetInstance().GetProductCheckItemDr(id) : DatabaseProvider.GetInstance().GetProductInOutItemDr(id))
            {
                while (dr.Read())
                {
                    // One product lookup runs per line. A product that is no longer on file shows
                    // an empty name.
                    ProductInfo product = DatabaseProvider.GetInstance().GetProductInfo(dr["productid"].ToString());
                    ListViewItem item = new ListViewItem(dr["productid"].ToString());
                    item.SubItems.Add(product == null ? "" : product.ProductName);
                    // Check lines show the count before and after, e.g. "10 → 8". In/out lines
                    // show the moved amount.
                    item.SubItems.Add(check ? dr["preamount"] + " → " + dr["afteramount"] : dr["amount"].ToString());
                    // Check lines use the inprice column; in/out lines use the document line
                    // price.
                    item.SubItems.Add(Convert.ToDecimal(check ? dr["inprice"] : dr["price"]).ToString("0.00"));
                    lvItem.Items.Add(item);
                }
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Bind_Doc();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lvDoc.SelectedItems.Count == 0)
            {
                txtTipInfo.Text = "请选择要删除的单据！";
                return;
            }
            string id = lvDoc.SelectedItems[0].Text;
            string type = lvDoc.SelectedItems[0].SubItems[1].Text;
            // Any answer other than Yes cancels the deletion.
            if (MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要删除" + type + "单【" + id + "】吗？删除后库存将恢复到该单据之前。") != DialogResult.Yes)
                return;
            // Any type other than 入库 or 出库 is treated as a check document.
            if (type == "入库")
                DatabaseProvider.GetInstance().DeleteProductInInfo(id);
            else if (type == "出库")
                DatabaseProvider.GetInstance().DeleteProductOutInfo(id);
            else
                DatabaseProvider.GetInstance().DeleteProductCheckInfo(id);
            isedit = true;
            Bind_Doc();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Returns OK only if something was deleted while the dialog was open.
            this.DialogResult = isedit ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// A committed type change reuses the search handler, so it queries again at once. dtpStart
        /// starts one month before today.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbType = new ComboBox();
            this.dtpStart = new DateTimePicker();
            this.dtpEnd = new DateTimePicker();
            this.btnSearch = new Button();
            this.lvDoc = NewListView(14, 92, 672, 200, false, "单号", 130, "类型", 50, "业务类型", 80, "仓库", 60, "金额", 80, "日期", 120, "备注", 130);
            this.lvItem = NewListView(14, 300, 672, 140, false, "商品编号", 120, "商品名称", 220, "数量", 140, "单价", 100);
            this.btnDel = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(698, 24);
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] { "入库", "出库", "盘点" });
            this.cmbType.Location = new Point(60, 62);
            this.cmbType.Size = new Size(80, 20);
            this.cmbType.SelectionChangeCommitted += new EventHandler(this.btnSearch_Click);
            this.dtpStart.Format = DateTimePickerFormat.Short;
            this.dtpStart.Location = new Point(220, 62);
            this.dtpStart.Size = new Size(110, 21);
            this.dtpStart.Value = DateTime.Today.AddMonths(-1);
            this.dtpEnd.Format = DateTimePickerFormat.Short;
            this.dtpEnd.Location = new Point(350, 62);
            this.dtpEnd.Size = new Size(110, 21);
            this.btnSearch.Location = new Point(480, 61);
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.lvDoc.SelectedIndexChanged += new EventHandler(this.lvDoc_SelectedIndexChanged);
            this.btnDel.Location = new Point(520, 448);
            this.btnDel.Size = new Size(80, 23);
            this.btnDel.Text = "删除单据";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            this.btnExit.Location = new Point(610, 448);
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.Text = "关闭";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frmProductDoc
            // 
            this.ClientSize = new Size(700, 484);
            this.Controls.AddRange(new Control[] { NewLabel("单据：", 14, 62), this.cmbType, NewLabel("日期：", 170, 62), this.dtpStart, NewLabel("-", 336, 62), this.dtpEnd,
                this.btnSearch, this.lvDoc, this.lvItem, this.btnDel, this.btnExit });
            this.Name = "frmProductDoc";
            this.Load += new EventHandler(this.frmProductDoc_Load);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
