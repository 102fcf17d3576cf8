/*
 * Customer reminder list panel. Bind_listview clears and refills the list either from today's
 * reminders or from the type, result and key filters with the current sort order, looking up each
 * row's member for name and phone, and refreshes the count of today's reminders. The search and
 * today buttons switch between those two modes, column clicks change the sort, and the action
 * buttons act on the selected rows' reminder ids and rebind afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.awake
{
    /// <summary>
    /// 客户提醒: 按类型、结果和关键字列出提醒, 今日提醒, 标记已联系, 删除, 修改
    /// </summary>
    public class panel_AwakeView : UserControl
    {
        private ComboBox cmbType;
        private ComboBox cmbResult;
        private TextBox txtKey;
        private Button btnSearch;
        private Button btnToday;
        private ListView lv_awake;
        private Button btnContacted;
        private Button btnEdit;
        private Button btnDel;
        private Label lblCount;

        /// <summary>
        /// Sort field and direction for the filtered query; today's list is fetched without them.
        /// </summary>
        private string orderField = "awaketime";
        private string orderDirection = "asc";
        /// <summary>
        /// True after the today button until the search button is pressed; column clicks keep the
        /// current mode.
        /// </summary>
        private bool showToday = false;

        public panel_AwakeView()
        {
            InitializeComponent();
        }

        private void panel_AwakeView_Load(object sender, EventArgs e)
        {
            cmbType.SelectedIndex = 0;
            // Starts the result filter on 未联系.
            cmbResult.SelectedIndex = 1;
            Bind_listview();
        }

        private void Bind_listview()
        {
            lv_awake.Items.Clear();
            // Index 0 is 全部, sent as an empty string for no filter.
            string type = cmbType.SelectedIndex <= 0 ? "" : cmbType.Text;
            string result = cmbResult.SelectedIndex <= 0 ? "" : cmbResult.Text;
            IDataReader dr = showToday
                ? DatabaseProvider.GetInstance().GetAwakeTodayDr()
                : DatabaseProvider.GetInstance().GetAwakeDr(type, result, Utils.ToDBC(txtKey.Text.Trim()), new string[] { orderField, orderDirection });
            using (dr)
            {
                while (dr.Read())
                {
                    ListViewItem item = new ListViewItem(dr["vipcode"].ToString());
                    item.Tag = dr["awakeid"].ToString();
                    MemberInfo member = DatabaseProvider.GetInstance().GetMemberInfo(dr["vipcode"].ToString());
                    // When no member is found for the card code, name and phone stay blank.
                    item.SubItems.Add(member == null ? "" : member.Name);
                    item.SubItems.Add(member == null ? "" : member.TelNum);
                    item.SubItems.Add(dr["carnum"].ToString());
                    item.SubItems.Add(dr["type"].ToString());
                    item.SubItems.Add(Utils.GetDate(dr["awaketime"].ToString(), ""));
                    item.SubItems.Add(dr["content"].ToString());
                    item.SubItems.Add(dr["result"].ToString());
                    lv_awake.Items.Add(item);
                }
            }
            // The count comes from its own query, so it stays today's total whatever the list
            // shows.
            lblCount.Text = "今日需提醒 " + DatabaseProvider.GetInstance().GetAwakeTodayCount() + " 条";
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            showToday = false;
            Bind_listview();
        }

        private void btnToday_Click(object sender, EventArgs e)
        {
            showToday = true;
            Bind_listview();
        }

        /// <summary>
        /// 点击列头按该列排序, 再点一次反向
        /// </summary>
        private void lv_awake_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Maps column index to sort field; the name and phone columns sort by card code
            // because those values come from the per-row member lookup, not the reminder query.
            string[] fields = { "vipcode", "vipcode", "vipcode", "carnum", "type", "awaketime", "content", "result" };
            // Clicking the same column while ascending switches to desc; anything else gives asc.
            // Clicking 提醒日期 at start (awaketime asc) gives desc, and clicking it again gives asc.
            orderDirection = orderField == fields[e.Column] && orderDirection == "asc" ? "desc" : "asc";
            orderField = fields[e.Column];
            Bind_listview();
        }

        /// <summary>
        /// 选中的提醒id, 逗号分隔
        /// </summary>
        private string SelectedIds()
        {
            List<string> ids = new List<string>();
            foreach (ListViewItem item in lv_awake.SelectedItems)
                ids.Add(item.Tag.ToString());
            // Three selected rows with ids 3, 7 and 12 give "3,7,12".
            return string.Join(",", ids.ToArray());
        }

        private void btnContacted_Click(object sender, EventArgs e)
        {
            if (lv_awake.SelectedItems.Count == 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择提醒！");
                return;
            }
            DatabaseProvider.GetInstance().UpdateAwakeResult(SelectedIds());
            Bind_listview();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lv_awake.SelectedItems.Count == 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要删除的提醒！");
                return;
            }
            if (MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要删除选中的提醒吗？") == DialogResult.Yes)
            {
                DatabaseProvider.GetInstance().DeleteAwakeInfo(SelectedIds());
                Bind_listview();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Exactly one row must be selected; double-clicking the list also comes here.
            if (lv_awake.SelectedItems.Count != 1)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要修改的提醒！");
                return;
            }
            frmAwakeEdit frm = new frmAwakeEdit();
            frm.awakeid = Convert.ToInt32(lv_awake.SelectedItems[0].Tag);
            frm.ShowDialog();
            // The list reloads only when the edit form reports a change.
            if (frm.isedit)
                Bind_listview();
        }

        private void InitializeComponent()
        {
            this.cmbType = new ComboBox();
            this.cmbResult = new ComboBox();
            this.txtKey = new TextBox();
            this.btnSearch = NewButton("查询", 560, 15, 80, new EventHandler(this.btnSearch_Click));
            this.btnToday = NewButton("今日提醒", 650, 15, 80, new EventHandler(this.btnToday_Click));
            this.lv_awake = NewListView(12, 48, 808, 530, true, "会员卡号", 90, "姓名", 70, "电话", 100, "车牌号码", 80, "提醒类型", 80, "提醒日期", 90, "提醒内容", 200, "联系结果", 70);
            this.btnContacted = NewButton("标记已联系", 12, 590, 80, new EventHandler(this.btnContacted_Click));
            this.btnEdit = NewButton("修改提醒", 102, 590, 80, new EventHandler(this.btnEdit_Click));
            this.btnDel = NewButton("删除提醒", 192, 590, 80, new EventHandler(this.btnDel_Click));
            this.lblCount = new Label();
            this.SuspendLayout();
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] { "全部", "欠款提醒", "生日提醒", "保险提醒", "年检提醒", "保养提醒", "次卡提醒", "服务提醒", "其他提醒" });
            this.cmbType.Location = new Point(60, 16);
            this.cmbType.Size = new Size(100, 20);
            this.cmbResult.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbResult.Items.AddRange(new object[] { "全部", "未联系", "已联系" });
            this.cmbResult.Location = new Point(220, 16);
            this.cmbResult.Size = new Size(80, 20);
            this.txtKey.Location = new Point(390, 16);
            this.txtKey.Size = new Size(160, 21);
            this.lv_awake.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lv_awake.ColumnClick += new ColumnClickEventHandler(this.lv_awake_ColumnClick);
            this.lv_awake.DoubleClick += new EventHandler(this.btnEdit_Click);
            this.btnContacted.Anchor = this.btnEdit.Anchor = this.btnDel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblCount.AutoSize = true;
            this.lblCount.ForeColor = Color.Red;
            this.lblCount.Location = new Point(300, 595);
            this.BackColor = Color.White;
            this.Controls.AddRange(new Control[] { NewLabel("类型：", 14, 16), this.cmbType, NewLabel("结果：", 176, 16), this.cmbResult, NewLabel("卡号/车牌：", 316, 16), this.txtKey,
                this.btnSearch, this.btnToday, this.lv_awake, this.btnContacted, this.btnEdit, this.btnDel, this.lblCount });
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "panel_AwakeView";
            this.Size = new Size(833, 629);
            this.Load += new EventHandler(this.panel_AwakeView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
