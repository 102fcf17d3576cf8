/*
 * Income and expense register panel. On Load it fetches the two parent category ids for income and
 * expense, fills the filter combo with catch-all entries plus each child category, and fills the
 * entry combo with the child categories only, each tagged with its parent id. Bind_listview
 * rebuilds the list and totals from the current filter; adding or deleting a record writes through
 * DatabaseProvider and then calls Bind_listview again.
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

namespace CRM.V3_UI.MoneyInOut
{
    /// <summary>
    /// 收支登记: 按日期、收支和分类列出收入与支出及合计, 登记和删除收支
    /// </summary>
    public class Panel_MoneyInOut : UserControl
    {
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private ComboBox cmbSearchSort;
        private Button btnSearch;
        private ListView lv_money;
        private Label lblTotal;
        private GroupBox gbAdd;
        private ComboBox cmbSort;
        private TextBox txtMoney;
        private DateTimePicker dtpAddTime;
        private TextBox txtRemark;
        private Button btnAdd;
        private Button btnDel;

        /// <summary>
        /// Parent category ids read on Load; they label the child categories and decide whether a
        /// new record is income or expense.
        /// </summary>
        private int incomeId;
        private int expenseId;

        public Panel_MoneyInOut()
        {
            InitializeComponent();
        }

        private void Panel_MoneyInOut_Load(object sender, EventArgs e)
        {
            incomeId = DatabaseProvider.GetInstance().GetIdBySortType("MoneyIn");
            expenseId = DatabaseProvider.GetInstance().GetIdBySortType("MoneyOut");
            ArrayList search = new ArrayList();
            // -1 stands for no category filter, while the two parent ids filter by all income or
            // all expense.
            search.Add(NewSort(-1, "全部收支"));
            search.Add(NewSort(incomeId, "全部收入"));
            search.Add(NewSort(expenseId, "全部支出"));
            ArrayList sorts = new ArrayList();
            foreach (int parent in new int[] { incomeId, expenseId })
                foreach (DataRow dr in DatabaseProvider.GetInstance().GetSortByParentId(parent).Rows)
                {
                    BaseSortInfo sort = NewSort(Convert.ToInt32(dr["id"]), (parent == incomeId ? "收入/" : "支出/") + dr["sortname"]);
                    // ParentId is kept on the item so btnAdd_Click can tell income from expense by
                    // comparing it with incomeId.
                    sort.ParentId = parent;
                    search.Add(sort);
                    sorts.Add(sort);
                }
            cmbSearchSort.DataSource = search;
            cmbSearchSort.ValueMember = "id";
            cmbSearchSort.DisplayMember = "sortname";
            cmbSort.DataSource = sorts;
            cmbSort.ValueMember = "id";
            cmbSort.DisplayMember = "sortname";
            // Runs last because the query reads cmbSearchSort.SelectedValue, which needs the data
            // source and ValueMember in place.
            Bind_listview();
        }

        private static BaseSortInfo NewSort(int id, string name)
        {
            BaseSortInfo sort = new BaseSortInfo();
            sort.Id = id;
            sort.SortName = name;
            return sort;
        }

        private void Bind_listview()
        {
            lv_money.Items.Clear();
            decimal income = 0, expense = 0;
            // The end bound passed is the day after dtpEnd, as a date without a time; the filter
            // value falls back to -1, the same as the catch-all entry.
            string condition = DatabaseProvider.GetInstance().Global_MoneyInOutSearchCondition(Utils.StrToInt(cmbSearchSort.SelectedValue, -1),
                dtpStart.Value.ToString("yyyy-MM-dd"), dtpEnd.Value.AddDays(1).ToString("yyyy-MM-dd"));
            using (IDataReader dr = DatabaseProvider.GetInstance().GetMoneyInOutList(condition + " order by [addtime] desc"))
            {
                while (dr.Read())
                {
                    decimal money = Convert.ToDecimal(dr["money"]);
                    string inout = dr["inout"].ToString();
                    ListViewItem item = new ListViewItem(Convert.ToDateTime(dr["addtime"]).ToString("yyyy-MM-dd HH:mm"));
                    item.Tag = dr["id"].ToString();
                    item.SubItems.Add(inout);
                    item.SubItems.Add(DatabaseProvider.GetInstance().GetSortNameById(Utils.StrToInt(dr["sortid"], 0)));
                    item.SubItems.Add(money.ToString("0.00"));
                    item.SubItems.Add(dr["remark"].ToString());
                    lv_money.Items.Add(item);
                    // Any row whose inout text is not 收入 counts as expense; with 100 income and 30
                    // expense the label shows 结余 70.00.
                    if (inout == "收入")
                        income += money;
                    else
                        expense += money;
                }
            }
            lblTotal.Text = string.Format("收入合计：{0:0.00}    支出合计：{1:0.00}    结余：{2:0.00}", income, expense, income - expense);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Bind_listview();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            BaseSortInfo sort = (BaseSortInfo)cmbSort.SelectedItem;
            if (sort == null)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请选择收支分类！");
                return;
            }
            // The amount must pass Utils.IsDoublePlus and parse to more than zero, so 0 or a
            // negative figure is rejected.
            if (!Utils.IsDoublePlus(txtMoney.Text) || Utils.StrToDecimal(txtMoney.Text, 0) <= 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "请填写正确的金额！");
                return;
            }
            MoneyInOutInfo info = new MoneyInOutInfo();
            info.InOut = sort.ParentId == incomeId ? "收入" : "支出";
            info.SortId = sort.Id;
            info.Money = Utils.StrToDecimal(txtMoney.Text, 0);
            info.Remark = txtRemark.Text.Trim();
            info.Adminid = Program.adminInfo.Id;
            info.ObjectId = "";
            // Today's date records the current time; any other picked date is stored at midnight
            // of that day.
            info.AddTime = dtpAddTime.Value.Date == DateTime.Today ? DateTime.Now : dtpAddTime.Value.Date;
            DatabaseProvider.GetInstance().CreateMoneyInOut(info);
            txtMoney.Text = "";
            txtRemark.Text = "";
            // The new record shows only if it falls within the current filter dates and category.
            Bind_listview();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lv_money.SelectedItems.Count == 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要删除的记录！");
                return;
            }
            if (MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要删除选中的收支记录吗？") == DialogResult.Yes)
            {
                foreach (ListViewItem item in lv_money.SelectedItems)
                    DatabaseProvider.GetInstance().DeleteMoneyInOut(Convert.ToInt32(item.Tag));
                Bind_listview();
            }
        }

        private void InitializeComponent()
        {
            this.dtpStart = new DateTimePicker();
            this.dtpEnd = new DateTimePicker();
            this.cmbSearchSort = new ComboBox();
            this.btnSearch = new Button();
            this.lv_money = NewListView(12, 44, 808, 440, true, "日期", 120, "收支", 60, "分类", 100, "金额", 90, "备注", 400);
            this.lblTotal = new Label();
            this.gbAdd = new GroupBox();
            this.cmbSort = new ComboBox();
            this.txtMoney = new TextBox();
            this.dtpAddTime = new DateTimePicker();
            this.txtRemark = new TextBox();
            this.btnAdd = new Button();
            this.btnDel = new Button();
            this.gbAdd.SuspendLayout();
            this.SuspendLayout();
            this.dtpStart.Format = DateTimePickerFormat.Short;
            this.dtpStart.Location = new Point(60, 14);
            this.dtpStart.Size = new Size(110, 21);
            this.dtpStart.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            this.dtpEnd.Format = DateTimePickerFormat.Short;
            this.dtpEnd.Location = new Point(190, 14);
            this.dtpEnd.Size = new Size(110, 21);
            this.cmbSearchSort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSearchSort.Location = new Point(360, 14);
            this.cmbSearchSort.Size = new Size(140, 20);
            this.btnSearch.Location = new Point(516, 13);
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.lv_money.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotal.AutoSize = true;
            this.lblTotal.ForeColor = Color.Navy;
            this.lblTotal.Location = new Point(12, 494);
            this.btnDel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDel.Location = new Point(740, 489);
            this.btnDel.Size = new Size(80, 23);
            this.btnDel.Text = "删除记录";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // gbAdd
            // 
            this.gbAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbAdd.Location = new Point(12, 520);
            this.gbAdd.Size = new Size(808, 96);
            this.gbAdd.Text = "收支登记";
            this.cmbSort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSort.Location = new Point(60, 24);
            this.cmbSort.Size = new Size(140, 20);
            this.txtMoney.Location = new Point(260, 24);
            this.txtMoney.Size = new Size(90, 21);
            this.dtpAddTime.Format = DateTimePickerFormat.Short;
            this.dtpAddTime.Location = new Point(410, 24);
            this.dtpAddTime.Size = new Size(110, 21);
            this.txtRemark.Location = new Point(60, 56);
            this.txtRemark.MaxLength = 200;
            this.txtRemark.Size = new Size(460, 21);
            this.btnAdd.Location = new Point(540, 55);
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.Text = "登记";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.gbAdd.Controls.AddRange(new Control[] { NewLabel("分类：", 14, 24), this.cmbSort, NewLabel("金额：", 216, 24), this.txtMoney,
                NewLabel("日期：", 366, 24), this.dtpAddTime, NewLabel("备注：", 14, 56), this.txtRemark, this.btnAdd });
            // 
            // Panel_MoneyInOut
            // 
            this.BackColor = Color.White;
            this.Controls.AddRange(new Control[] { NewLabel("日期：", 14, 14), this.dtpStart, NewLabel("-", 176, 14), this.dtpEnd,
                NewLabel("分类：", 316, 14), this.cmbSearchSort, this.btnSearch, this.lv_money, this.lblTotal, this.btnDel, this.gbAdd });
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "Panel_MoneyInOut";
            this.Size = new Size(833, 629);
            this.Load += new EventHandler(this.Panel_MoneyInOut_Load);
            this.gbAdd.ResumeLayout(false);
            this.gbAdd.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
