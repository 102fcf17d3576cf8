/*
 * Hosts the statistics window: a list of query names on the left, and on the right either a
 * generic result grid or a hosted panel. The constructor registers table-driven queries as
 * QueryInfo entries. Each entry's Columns array holds title, field and width triples, and its
 * Runner returns a data reader. Four more names open separate report forms or a product in/out
 * panel instead. Selecting a name drives ShowQuery, which rebuilds the grid columns and calls
 * RunQuery, and the search button reruns the current query. One shared instance is kept, and a
 * close by the user only hides it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.product;
using CRM.reporting;
using CRM.systemmanage;
using Dalreria.Common;
using Dalreria.Data;

namespace CRM.Query
{
    /// <summary>
    /// 统计查询: 单据、会员排行与记录的查询, 以及营业统计、次卡报表、消费记录、出入库汇总
    /// </summary>
    public class Frm_QueryBase : Form
    {
        /// <summary>
        /// Every runner gets the same three arguments. Runners for queries that ignore dates or the
        /// card number simply leave them unused.
        /// </summary>
        private delegate IDataReader QueryRunner(DateTime start, DateTime end, string key);

        /// <summary>
        /// 一个查询: 名称、是否按日期、是否按卡号、列(标题,字段,宽度)与取数据的方法
        /// </summary>
        private class QueryInfo
        {
            public string Name;
            public bool ByDate;
            public bool ByKey;
            /// <summary>
            /// Flat triples: at index i the column title, at i+1 the reader field name, at i+2 the
            /// width as an int. The length must be a multiple of 3 for the loops in ShowQuery and
            /// RunQuery.
            /// </summary>
            public object[] Columns;
            public QueryRunner Runner;
        }

        /// <summary>
        /// Cached window handed out by Instance; it is replaced once disposed.
        /// </summary>
        private static Frm_QueryBase instance = null;

        private ListBox lbQuery;
        private Panel panelQuery;
        private Label lblTitle;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private Label lblKey;
        private TextBox txtKey;
        private Button btnSearch;
        private ListView lvResult;
        private Label lblCount;
        private Panel panelHost;

        private readonly List<QueryInfo> queries = new List<QueryInfo>();
        /// <summary>
        /// These names are not registered in queries. They are appended to the list after the table
        /// queries and handled specially on selection.
        /// </summary>
        private const string Reporting = "营业统计", NumberCar = "次卡报表", TransExport = "消费记录与营业报表", InOutItem = "出入库汇总";

        private Frm_QueryBase()
        {
            InitializeComponent();
            // Shared column sets: the in/out document layout, and the member layout used by the
            // three rankings, which differ only in the sort field passed to GetMemberList.
            object[] inout = { "单号", "inoutid", 130, "业务类型", "inouttype", 90, "仓库", "storepos", 70, "金额", "allprice", 80, "日期", "addtime", 130, "备注", "remark", 160 };
            object[] members = { "会员卡号", "cardid", 100, "姓名", "name", 90, "电话", "telnum", 110, "积分", "mark", 70, "欠款", "owedmoney", 80, "消费总额", "consumeprice", 90, "卡余额", "value", 80 };
            Add("入库单", true, false, inout, delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetProductInOutDr(s, e, "入库", "", 0, ""); });
            Add("出库单", true, false, inout, delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetProductInOutDr(s, e, "出库", "", 0, ""); });
            Add("出入库明细汇总", true, false, new object[] { "类型", "type", 60, "业务类型", "inouttype", 90, "商品编号", "productid", 100, "数量", "amount", 60, "单价", "price", 80, "仓库", "storepos", 70, "日期", "addtime", 130 },
                delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetProductInOutItemDr(s, e, ""); });
            Add("盘点单", true, false, new object[] { "单号", "inoutid", 130, "经办人", "workerid", 80, "日期", "addtime", 130, "备注", "remark", 200 },
                delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetProductCheckDr(s, e, ""); });
            Add("盘点明细汇总", true, false, new object[] { "商品编号", "productid", 100, "盘点前", "preamount", 70, "盘点后", "afteramount", 70, "进价", "inprice", 80, "日期", "addtime", 130 },
                delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetProductCheckItemDr(s, e); });
            Add("客户积分排行", false, false, members, delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetMemberList(0, 0, "", "mark"); });
            Add("客户欠款统计", false, false, members, delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetMemberList(0, 0, "", "owedmoney"); });
            Add("客户消费总额排行", false, false, members, delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetMemberList(0, 0, "", "consumeprice"); });
            Add("客户还款记录", true, true, new object[] { "会员卡号", "cardid", 100, "还款金额", "money", 90, "优惠金额", "premoney", 90, "日期", "createdate", 130, "备注", "remark", 200 },
                delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetRepaymentDr(s, e, k); });
            Add("客户充值记录", true, true, new object[] { "会员卡号", "cardid", 100, "实际付款", "beforemoney", 90, "充值到卡", "money", 90, "优惠方式", "favourtype", 100, "日期", "createdate", 130, "备注", "remark", 150 },
                delegate(DateTime s, DateTime e, string k) { return DatabaseProvider.GetInstance().GetFullMoneyDr(s, e, k); });
            // The table queries are listed first, in registration order, followed by the four
            // special names.
            foreach (QueryInfo q in queries)
                lbQuery.Items.Add(q.Name);
            lbQuery.Items.AddRange(new object[] { Reporting, NumberCar, TransExport, InOutItem });
        }

        /// <summary>
        /// Current finds entries by name and takes the first match, so each registered name must be
        /// unique.
        /// </summary>
        private void Add(string name, bool byDate, bool byKey, object[] columns, QueryRunner runner)
        {
            QueryInfo q = new QueryInfo();
            q.Name = name;
            q.ByDate = byDate;
            q.ByKey = byKey;
            q.Columns = columns;
            q.Runner = runner;
            queries.Add(q);
        }

        /// <summary>
        /// 唯一的统计查询窗口
        /// </summary>
        public static Frm_QueryBase Instance
        {
            get
            {
                // The window is rebuilt if the cached one has been disposed, so callers never
                // receive a dead form.
                if (instance == null || instance.IsDisposed)
                    instance = new Frm_QueryBase();
                return instance;
            }
        }

        /// <summary>
        /// 要显示的查询名称, ""时只显示查询列表
        /// </summary>
        public string QueryName
        {
            set
            {
                // Unknown names, including the empty string, clear the selection and hide the
                // grid. Setting the name that is already selected would not raise
                // SelectedIndexChanged, so the handler is called directly to rerun the query or
                // reopen the report.
                int index = lbQuery.Items.IndexOf(value);
                if (index < 0)
                {
                    lbQuery.ClearSelected();
                    ShowQuery(null);
                }
                else if (lbQuery.SelectedIndex == index)
                    lbQuery_SelectedIndexChanged(lbQuery, EventArgs.Empty);
                else
                    lbQuery.SelectedIndex = index;
            }
        }

        private QueryInfo Current
        {
            // Null when nothing is selected or the selection is one of the four special names,
            // since those are not in queries.
            get { return queries.Find(delegate(QueryInfo q) { return q.Name == (string)lbQuery.SelectedItem; }); }
        }

        private void lbQuery_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = (string)lbQuery.SelectedItem;
            // Each of the three report names opens a new owned form every time it is chosen.
            // Control then reaches ShowQuery(Current) with Current null, which hides both
            // right-hand panels.
            if (name == Reporting)
                new frmreporting().Show(this);
            else if (name == NumberCar)
                new frmnumbercar().Show(this);
            else if (name == TransExport)
                new frmTransExportDT().Show(this);
            if (name == InOutItem)
            {
                // Whatever was hosted before is removed, and a new in/out summary panel is created
                // on every selection.
                panelHost.Controls.Clear();
                panel_ProductInOutItem panel = new panel_ProductInOutItem();
                panel.Dock = DockStyle.Fill;
                panelHost.Controls.Add(panel);
                panelHost.Visible = true;
                panelHost.BringToFront();
                panelQuery.Visible = false;
            }
            else
                ShowQuery(Current);
        }

        private void ShowQuery(QueryInfo q)
        {
            panelHost.Visible = false;
            // Hiding the host first makes the in/out panel disappear whenever a different entry is
            // chosen.
            panelQuery.Visible = q != null;
            if (q == null)
                return;
            lblTitle.Text = q.Name;
            // Date pickers stay visible but are disabled for queries that ignore dates. The
            // card-number box is hidden entirely when unused.
            dtpStart.Enabled = dtpEnd.Enabled = q.ByDate;
            lblKey.Visible = txtKey.Visible = q.ByKey;
            lvResult.Columns.Clear();
            // Only the titles and widths are used here; the field names are read in RunQuery.
            for (int i = 0; i < q.Columns.Length; i += 3)
                lvResult.Columns.Add((string)q.Columns[i], (int)q.Columns[i + 2]);
            RunQuery();
        }

        /// <summary>
        /// 执行当前查询并显示结果
        /// </summary>
        public void RunQuery()
        {
            QueryInfo q = Current;
            lvResult.Items.Clear();
            if (q == null)
                return;
            // The end is moved to midnight of the following day, so the range is [start day 00:00,
            // end day + 1 00:00). Choosing the same day in both pickers covers that whole day. The
            // card number is trimmed, and using disposes the reader even if reading throws.
            using (IDataReader dr = q.Runner(dtpStart.Value.Date, dtpEnd.Value.Date.AddDays(1), txtKey.Text.Trim()))
            {
                while (dr.Read())
                {
                    ListViewItem item = new ListViewItem();
                    for (int i = 0; i < q.Columns.Length; i += 3)
                    {
                        object v = dr[(string)q.Columns[i + 1]];
                        // Dates are shown to the minute and decimals with two places (12.5m
                        // becomes "12.50"). Every other value goes through Convert.ToString.
                        string text = v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm") : v is decimal ? ((decimal)v).ToString("0.00") : Convert.ToString(v);
                        // Worker IDs are replaced by staff names, with 0 passed as StrToInt's
                        // fallback for text that is not a number.
                        if ((string)q.Columns[i + 1] == "workerid")
                            text = DatabaseProvider.GetInstance().GetStaffName(Utils.StrToInt(text, 0));
                        // The first field becomes the item text and the rest become subitems, in
                        // the same order as the columns built in ShowQuery.
                        if (i == 0)
                            item.Text = text;
                        else
                            item.SubItems.Add(text);
                    }
                    lvResult.Items.Add(item);
                }
            }
            lblCount.Text = "共 " + lvResult.Items.Count + " 条记录";
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            RunQuery();
        }

        private void Frm_QueryBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user is cancelled and the window hidden, so the cached Instance keeps
            // its selection and results. Other close reasons let the form close normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// dtpStart starts on the first day of the current month, and dtpEnd keeps the picker's
        /// default value.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbQuery = new ListBox();
            this.panelQuery = new Panel();
            this.lblTitle = new Label();
            this.dtpStart = new DateTimePicker();
            this.dtpEnd = new DateTimePicker();
            this.lblKey = new Label();
            this.txtKey = new TextBox();
            this.btnSearch = new Button();
            this.lvResult = new ListView();
            this.lblCount = new Label();
            this.panelHost = new Panel();
            Label lblDate = new Label();
            this.panelQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbQuery
            // 
            this.lbQuery.Dock = DockStyle.Left;
            this.lbQuery.ItemHeight = 18;
            this.lbQuery.Name = "lbQuery";
            this.lbQuery.Size = new Size(160, 600);
            this.lbQuery.SelectedIndexChanged += new EventHandler(this.lbQuery_SelectedIndexChanged);
            // 
            // panelQuery
            // 
            this.panelQuery.Dock = DockStyle.Fill;
            this.panelQuery.Visible = false;
            this.panelQuery.Size = new Size(820, 600);
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new Point(12, 12);
            lblDate.AutoSize = true;
            lblDate.Location = new Point(12, 46);
            lblDate.Text = "日期：";
            this.dtpStart.Format = DateTimePickerFormat.Short;
            this.dtpStart.Location = new Point(56, 42);
            this.dtpStart.Size = new Size(110, 21);
            this.dtpStart.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            this.dtpEnd.Format = DateTimePickerFormat.Short;
            this.dtpEnd.Location = new Point(176, 42);
            this.dtpEnd.Size = new Size(110, 21);
            this.lblKey.AutoSize = true;
            this.lblKey.Location = new Point(300, 46);
            this.lblKey.Text = "会员卡号：";
            this.txtKey.Location = new Point(366, 42);
            this.txtKey.Size = new Size(120, 21);
            this.btnSearch.Location = new Point(500, 41);
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.lvResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvResult.FullRowSelect = true;
            this.lvResult.GridLines = true;
            this.lvResult.Location = new Point(12, 74);
            this.lvResult.Size = new Size(796, 486);
            this.lvResult.View = View.Details;
            this.lblCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(12, 570);
            this.panelQuery.Controls.AddRange(new Control[] { this.lblTitle, lblDate, this.dtpStart, this.dtpEnd, this.lblKey, this.txtKey, this.btnSearch, this.lvResult, this.lblCount });
            // 
            // panelHost
            // 
            this.panelHost.Dock = DockStyle.Fill;
            this.panelHost.Visible = false;
            // 
            // Frm_QueryBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(980, 600);
            this.Controls.Add(this.panelHost);
            this.Controls.Add(this.panelQuery);
            this.Controls.Add(this.lbQuery);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "Frm_QueryBase";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "统计查询";
            this.FormClosing += new FormClosingEventHandler(this.Frm_QueryBase_FormClosing);
            this.panelQuery.ResumeLayout(false);
            this.panelQuery.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
