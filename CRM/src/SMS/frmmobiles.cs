/*
 * Lets the user build a list of mobile numbers from member records filtered by client type, or
 * from numbers typed in by hand, and hands the result back to the caller. On load, the type combo
 * is filled first and then the member list, because the member query reads the combo's selected
 * value. Checked or double-clicked members move into the right-hand list box, and the count label
 * is refreshed after each change. Every path into the list box skips duplicates, and any path that
 * adds a non-empty number first tests it against `^1\d{10}$`. Confirming joins the box's values
 * into MobileCollect and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Data;
using Dalreria.Common;
using System.Text.RegularExpressions;
using Dalreria.Config;
using Dalreria.Entity;
using System.Collections;
using System.Web;
using ListItem = System.Web.UI.WebControls.ListItem;

namespace CRM.SMS
{
    public class frmmobiles : CRM.UI.frm_DialogForm
    {
        /// <summary>
        /// Member grid whose third column (SubItems[2]) holds the phone number that every add path
        /// reads; Tag keeps the member id.
        /// </summary>
        private ListView listView1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ComboBox cmbClientSource;
        private Label label6;
        /// <summary>
        /// Holds the chosen numbers as ListItem objects with Text and Value both set to the number,
        /// so duplicate checks compare Value.
        /// </summary>
        private ListBox lb_mobiles;
        private TextBox txtnewmobile;
        private Button butadd;
        private Button butdel;
        private Button butalladd;
        private Button butalldel;
        private Button butOK;
        private Button butback;
        private Button but_add_mobile;
        private Label label1;
        private Label label2;
        private Button button1;
        private Button button2;
        private Label label3;
        private ColumnHeader columnHeader1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The four transfer buttons (butadd, butdel, butalladd, butalldel) share the Control_Click
        /// handler, which tells them apart by Name, so renaming one breaks its branch.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.cmbClientSource = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lb_mobiles = new System.Windows.Forms.ListBox();
            this.txtnewmobile = new System.Windows.Forms.TextBox();
            this.butadd = new System.Windows.Forms.Button();
            this.butdel = new System.Windows.Forms.Button();
            this.butalladd = new System.Windows.Forms.Button();
            this.butalldel = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.butback = new System.Windows.Forms.Button();
            this.but_add_mobile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new System.Drawing.Size(479, 24);
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(16, 87);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(197, 363);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.lv_client_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 30;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "客户姓名";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "手机号码";
            this.columnHeader3.Width = 90;
            // 
            // cmbClientSource
            // 
            this.cmbClientSource.FormattingEnabled = true;
            this.cmbClientSource.Location = new System.Drawing.Point(81, 59);
            this.cmbClientSource.Name = "cmbClientSource";
            this.cmbClientSource.Size = new System.Drawing.Size(132, 20);
            this.cmbClientSource.TabIndex = 131;
            this.cmbClientSource.SelectionChangeCommitted += new System.EventHandler(this.cmbClientSource_SelectionChangeCommitted);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 62);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 130;
            this.label6.Text = "客户类型：";
            // 
            // lb_mobiles
            // 
            this.lb_mobiles.FormattingEnabled = true;
            this.lb_mobiles.ItemHeight = 12;
            this.lb_mobiles.Location = new System.Drawing.Point(328, 86);
            this.lb_mobiles.Name = "lb_mobiles";
            this.lb_mobiles.Size = new System.Drawing.Size(129, 364);
            this.lb_mobiles.TabIndex = 133;
            this.lb_mobiles.DoubleClick += new System.EventHandler(this.lb_mobiles_DoubleClick);
            // 
            // txtnewmobile
            // 
            this.txtnewmobile.Location = new System.Drawing.Point(328, 457);
            this.txtnewmobile.MaxLength = 11;
            this.txtnewmobile.Name = "txtnewmobile";
            this.txtnewmobile.Size = new System.Drawing.Size(72, 21);
            this.txtnewmobile.TabIndex = 134;
            this.txtnewmobile.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // butadd
            // 
            this.butadd.Location = new System.Drawing.Point(235, 124);
            this.butadd.Name = "butadd";
            this.butadd.Size = new System.Drawing.Size(75, 23);
            this.butadd.TabIndex = 135;
            this.butadd.Text = "添加>>";
            this.butadd.UseVisualStyleBackColor = true;
            this.butadd.Click += new System.EventHandler(this.Control_Click);
            // 
            // butdel
            // 
            this.butdel.Location = new System.Drawing.Point(235, 197);
            this.butdel.Name = "butdel";
            this.butdel.Size = new System.Drawing.Size(75, 23);
            this.butdel.TabIndex = 135;
            this.butdel.Text = "<<删除";
            this.butdel.UseVisualStyleBackColor = true;
            this.butdel.Click += new System.EventHandler(this.Control_Click);
            // 
            // butalladd
            // 
            this.butalladd.Location = new System.Drawing.Point(235, 353);
            this.butalladd.Name = "butalladd";
            this.butalladd.Size = new System.Drawing.Size(75, 23);
            this.butalladd.TabIndex = 136;
            this.butalladd.Text = "全部添加";
            this.butalladd.UseVisualStyleBackColor = true;
            this.butalladd.Click += new System.EventHandler(this.Control_Click);
            // 
            // butalldel
            // 
            this.butalldel.Location = new System.Drawing.Point(235, 392);
            this.butalldel.Name = "butalldel";
            this.butalldel.Size = new System.Drawing.Size(75, 23);
            this.butalldel.TabIndex = 136;
            this.butalldel.Text = "全部删除";
            this.butalldel.UseVisualStyleBackColor = true;
            this.butalldel.Click += new System.EventHandler(this.Control_Click);
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(117, 506);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 137;
            this.butOK.Text = "确定";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butback
            // 
            this.butback.Location = new System.Drawing.Point(245, 506);
            this.butback.Name = "butback";
            this.butback.Size = new System.Drawing.Size(75, 23);
            this.butback.TabIndex = 138;
            this.butback.Text = "返回";
            this.butback.UseVisualStyleBackColor = true;
            this.butback.Click += new System.EventHandler(this.butback_Click);
            // 
            // but_add_mobile
            // 
            this.but_add_mobile.Location = new System.Drawing.Point(406, 457);
            this.but_add_mobile.Name = "but_add_mobile";
            this.but_add_mobile.Size = new System.Drawing.Size(51, 23);
            this.but_add_mobile.TabIndex = 136;
            this.but_add_mobile.Text = "添加";
            this.but_add_mobile.UseVisualStyleBackColor = true;
            this.but_add_mobile.Click += new System.EventHandler(this.but_add_mobile_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(326, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 139;
            this.label1.Text = "选中号码 0 个";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(240, 155);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 24);
            this.label2.TabIndex = 140;
            this.label2.Text = "双击选中项\r\n可以添加";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(16, 457);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(53, 23);
            this.button1.TabIndex = 141;
            this.button1.Text = "全选";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(81, 457);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(53, 23);
            this.button2.TabIndex = 142;
            this.button2.Text = "反选";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(227, 462);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 143;
            this.label3.Text = "添加自定义号码:";
            // 
            // frmmobiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 553);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.butback);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.but_add_mobile);
            this.Controls.Add(this.butalldel);
            this.Controls.Add(this.butalladd);
            this.Controls.Add(this.butdel);
            this.Controls.Add(this.butadd);
            this.Controls.Add(this.txtnewmobile);
            this.Controls.Add(this.lb_mobiles);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.cmbClientSource);
            this.Controls.Add(this.label6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmmobiles";
            this.Text = "通讯录";
            this.Load += new System.EventHandler(this.frmmobiles_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmmobiles_KeyPress);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.cmbClientSource, 0);
            this.Controls.SetChildIndex(this.listView1, 0);
            this.Controls.SetChildIndex(this.lb_mobiles, 0);
            this.Controls.SetChildIndex(this.txtnewmobile, 0);
            this.Controls.SetChildIndex(this.butadd, 0);
            this.Controls.SetChildIndex(this.butdel, 0);
            this.Controls.SetChildIndex(this.butalladd, 0);
            this.Controls.SetChildIndex(this.butalldel, 0);
            this.Controls.SetChildIndex(this.but_add_mobile, 0);
            this.Controls.SetChildIndex(this.button2, 0);
            this.Controls.SetChildIndex(this.butOK, 0);
            this.Controls.SetChildIndex(this.butback, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.sysAlertPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 选中的号码集合
        /// </summary>
        public string MobileCollect = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmmobiles()
        {
            InitializeComponent();
            this.Title = "通讯录";
        }

        #region 事件

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void frmmobiles_Load(object sender, EventArgs e)
        {
            Bind_source();
            Bind_listview1();
          
           
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void Bind_listview1()
        {
            int startindex = 0;
            listView1.Items.Clear();
            // The first argument and the two empty strings are passed as given; the type id comes
            // from the combo, so Bind_source must have run and a selection must exist or
            // Int32.Parse fails.
            IDataReader datald = DatabaseProvider.GetInstance().GetMemberList(0, System.Int32.Parse(this.cmbClientSource.SelectedValue.ToString()), "", "");
            while (datald.Read())
            {
                // Members with a blank phone are skipped, so the running number counts only shown
                // rows, e.g. with rows blank, A, B the display reads 1 for A and 2 for B.
                if (datald["telnum"].ToString().Trim() != "")
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.SubItems.Clear();
                    startindex++;
                    lvi.SubItems[0].Text = startindex.ToString();
                    lvi.SubItems.Add(datald["name"].ToString());
                    lvi.SubItems.Add(datald["telnum"].ToString());
                    lvi.Tag = datald["id"].ToString();
                    listView1.Items.Add(lvi);
                }
            }
            // Closing the reader releases the query result; a reload on each combo change would
            // otherwise leave readers open.
            datald.Close();
        }

        /// <summary>
        /// 绑定客户类型下拉列表
        /// </summary>
        private void Bind_source()
        {
            DataTable dt_provice = DatabaseProvider.GetInstance().GetSortTypeChildSort("Member");
            ArrayList list = new ArrayList();
            BaseSortInfo model = new BaseSortInfo();
            // A synthetic "all" entry with Id 0 is placed first, so it is the initial selection
            // and the first member query runs with type 0.
            model.SortName = "全部";
            model.Id = 0;
            list.Add(model);
            foreach (DataRow item in dt_provice.Rows)
            {
                BaseSortInfo model1 = new BaseSortInfo();
                model1.SortName = item["sortname"].ToString();
                model1.Id = System.Int32.Parse(item["id"].ToString());
                list.Add(model1);
            }

            cmbClientSource.DataSource = list;
            cmbClientSource.ValueMember = "id";
            cmbClientSource.DisplayMember = "sortname";
            cmbClientSource.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 下拉菜单改变事件
        /// </summary>
        private void cmbClientSource_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only on user choice, not when DataSource is assigned,
            // so loading does not trigger a second bind.
            Bind_listview1();
        }

        /// <summary>
        ///按钮单击事件
        /// </summary>
        private void Control_Click(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            
            switch (control.Name)
            {
                case "butadd":
                    // Only checked rows are transferred here; the select-all and invert buttons
                    // exist to drive these check marks.
                    if (listView1.CheckedItems.Count >= 1)
                    {
                        for (int i = 0; i < listView1.CheckedItems.Count; i++)
                        {

                            string strm = listView1.CheckedItems[i].SubItems[2].Text.ToString().Trim();
                            foreach (ListItem items in lb_mobiles.Items)
                            {
                                // Finding a duplicate clears strm, which makes the IsNullOrEmpty
                                // test below skip the add and the format check for that row.
                                if (strm == items.Value.ToString())
                                {
                                    this.txtTipInfo.Text = "号码" + strm + "已经添加";
                                    strm = string.Empty;
                                    break;
                                }

                            }
                            if (!String.IsNullOrEmpty(strm))
                            {
                                // The pattern needs exactly eleven digits starting with 1:
                                // "13000000001" passes, while "1300000000" (ten digits) or
                                // "03000000001" fails.
                                if (Regex.IsMatch(strm.Trim(), @"^1\d{10}$", RegexOptions.IgnoreCase))
                                {
                                    lb_mobiles.Items.Add(new ListItem(strm, strm));
                                }
                                else
                                {
                                    // The tip box keeps only the last message, so when several
                                    // rows fail, only the final bad number is reported.
                                    this.txtTipInfo.Text = strm + "不是正确的手机号码";
                                }
                            }
                        }
                    }
                    break;
                case "butalladd":
                    // Unlike butadd, this walks every row regardless of check state.
                    for (int i = 0; i < listView1.Items.Count; i++)
                    {
                        string strm = listView1.Items[i].SubItems[2].Text.ToString().Trim();
                        // Duplicate detection here goes through Items.Contains with a fresh
                        // ListItem, relying on ListItem equality over its text and value rather
                        // than the manual loop used elsewhere.
                        if (!lb_mobiles.Items.Contains(new ListItem(strm, strm)))
                        {
                            if (Regex.IsMatch(strm.Trim(), @"^1\d{10}$", RegexOptions.IgnoreCase))
                            {
                                lb_mobiles.Items.Add(new ListItem(strm, strm));
                            }
                            else
                            {
                                this.txtTipInfo.Text = strm + "不是正确的手机号码";
                            }
                        }

                    }
                    break;
                case "butdel":
                    if (lb_mobiles.SelectedIndex >= 0)
                        lb_mobiles.Items.RemoveAt(lb_mobiles.SelectedIndex);
                    break;
                case "butalldel":
                    lb_mobiles.Items.Clear();
                    break;

            }
            // Runs after any branch, including no-op ones, so the count label always matches the
            // box.
            this.label1.Text = "选中号码 " + lb_mobiles.Items.Count + " 个";
        }
        /// <summary>
        /// 会员列表双击事件
        /// </summary>
        private void lv_client_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count >= 1)
            {
                // Only the first selected row is used even if several are selected.
                string str_mobile = listView1.SelectedItems[0].SubItems[2].Text.ToString().Trim();
                //验证手机号
                if (!Regex.IsMatch(str_mobile.Trim(), @"^1\d{10}$", RegexOptions.IgnoreCase) && str_mobile.Trim() != "")
                {
                    this.txtTipInfo.Text = "手机号码格式不正确！";
                    return;
                }
                foreach (ListItem items in lb_mobiles.Items)
                {
                    if (str_mobile == items.Value.ToString())
                    {
                        this.txtTipInfo.Text = "这个号码已经添加了！";
                        return;
                    }

                }

                if (!String.IsNullOrEmpty(str_mobile))
                {
                    lb_mobiles.Items.Add(new ListItem(str_mobile, str_mobile));
                    this.label1.Text = "选中号码 " + lb_mobiles.Items.Count + " 个";
                }

            }
        }
        /// <summary>
        ///点击添加按钮
        /// </summary>
        private void but_add_mobile_Click(object sender, EventArgs e)
        {
            // The text is already trimmed here, and Control_Leave may have normalised it when
            // focus left the box; MaxLength 11 matches the pattern's length.
            string str_mobile = txtnewmobile.Text.Trim();
            //验证手机号
            if (!Regex.IsMatch(str_mobile.Trim(), @"^1\d{10}$", RegexOptions.IgnoreCase) && str_mobile.Trim() != "")
            {
                this.txtTipInfo.Text = "请输入正确的手机号码！";
                return;
            }
            foreach (ListItem items in lb_mobiles.Items)
            {
                if (str_mobile == items.Value.ToString())
                {
                    this.txtTipInfo.Text = "这个号码已经添加了！";
                    this.txtnewmobile.Focus();
                    return;
                }

            }

            // An empty entry falls through silently; after a successful add the box is cleared and
            // refocused for the next number.
            if (!String.IsNullOrEmpty(str_mobile))
            {
                lb_mobiles.Items.Add(new ListItem(str_mobile, str_mobile));
                this.label1.Text = "选中号码 " + lb_mobiles.Items.Count + " 个";
                this.txtnewmobile.Text = "";
                this.txtnewmobile.Focus();
            }

        }
        /// <summary>
        /// 失去焦点自动 修正并格式化半角字符串
        /// </summary>
        private void Control_Leave(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            // Trims and passes the text through Utils.ToDBC before any handler reads it.
            control.Text = Utils.ToDBC(control.Text.Trim());
        }

        /// <summary>
        /// 已选中列表双击事件
        /// </summary>
        private void lb_mobiles_DoubleClick(object sender, EventArgs e)
        {

            // SelectedIndex is -1 when nothing is selected, which this guard excludes.
            if (lb_mobiles.SelectedIndex >= 0)
            {
                lb_mobiles.Items.RemoveAt(lb_mobiles.SelectedIndex);
                this.label1.Text = "选中号码 " + lb_mobiles.Items.Count + " 个";
            }
        }
      


        /// <summary>
        /// 全选
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                listView1.Items[i].Checked = true;
            }
        }
        /// <summary>
        /// 反选
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                // Toggles each row's check mark, so checked rows become unchecked and vice versa.
                listView1.Items[i].Checked = !listView1.Items[i].Checked;
            }
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {

            string strMobiles = string.Empty;
            foreach (ListItem item in lb_mobiles.Items)
            {

                // Each value is followed by a comma, e.g. two numbers yield
                // "13000000001,13000000002,"; an empty box yields an empty string.
                strMobiles += item.Value + ",";
            }
            this.MobileCollect = strMobiles;
            // Setting DialogResult before Close lets a caller using ShowDialog tell confirmation
            // apart from the back button or Esc.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 返回
        /// </summary>
        private void butback_Click(object sender, EventArgs e)
        {
            // Leaves MobileCollect untouched, so any earlier value stays.
            this.Close();
        }

        /// <summary>
        /// 按键Esc键关闭
        /// </summary>
        private void frmmobiles_KeyPress(object sender, KeyPressEventArgs e)
        {

            // 27 is the character code of the Escape key.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        #endregion
    }
}
