/*
 * Drives the member panel: it loads member rows from DatabaseProvider into lv_member and hands the
 * selected row to dialogs that view, add, delete, recharge, take repayment, handle packages or
 * toggle a lost card. The list is filtered by the category chosen in treeView1, the keyword box
 * and the owed-money checkbox. Bind_listview is the one refresh path, and several handlers call it
 * after their dialog or database call reports a change. Every handler except the export first asks
 * IsHavePower for the logged-in admin's id and stops with a message if it is denied. Rows keep the
 * member id in Tag and the card id and car number in sub-items 0 and 1, and the handlers read them
 * from there.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Data;
using Dalreria.Entity;
using Dalreria.Common;
using System.Data;
using System.Drawing;
using CRM.Query;
using System.IO;
using CRM.V3_UI.Sort;
using MemberInfo = Dalreria.Entity.MemberInfo;
using Dalreria.Utility;

namespace CRM.member
{
    public partial class panel_Member : UserControl
    {
        public panel_Member()
        {
            // RootType is set after InitializeComponent so it replaces the empty value the
            // designer assigns. It is in place before Load fires.
            InitializeComponent();
            this.treeView1.RootType = "Member";
        }

        private void panel_Member_Load(object sender, EventArgs e)
        {
            // The list is filled once before the tree's click event is hooked. Later category
            // clicks then reload it through treeView1_SortNodeClick.
            Bind_listview();
            treeView1.SortNodeClick += new TreeViewEventHandler(treeView1_SortNodeClick);
        }

        /// <summary>
        /// Passed as the first argument of GetMemberList. Every assignment in this class sets it
        /// back to 0 before a reload.
        /// </summary>
        int topnum = 0;
        /// <summary>
        /// Set to true when the recharge or repayment dialog returns OK. Nothing in this class
        /// resets it to false.
        /// </summary>
        public bool isedit = false;
        /// <summary>
        /// Holds the member id (row Tag) of the last row sent to the recharge or repayment dialog.
        /// </summary>
        public int clientid = 0;

        #region 新增会员
        /// <summary>
        /// Public entry that opens the add dialog with the card id already filled in; btnAdd_Click
        /// passes an empty string. The list reloads only when the dialog sets its isedit flag.
        /// </summary>
        public  void toAddMember(string cardid)
        {
            frm_MemberAdd frm = new frm_MemberAdd();
            frm.cardid = cardid;
            frm.ShowDialog();
            if (frm.isedit)
            {
                topnum = 0;
                this.Bind_listview();
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {            
            // Adding shares the 新增删除客户 permission with the quick-add button.
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.客户信息_新增删除客户, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            this.toAddMember("");
        }
        #endregion

        /// <summary>
        /// A new search resets topnum to 0, then takes the keyword and filters from the controls
        /// inside Bind_listview.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            topnum = 0;
            Bind_listview();
        }

        /// <summary>
        /// Rebuilds lv_member from scratch with the current tree node, keyword and checkbox. It is
        /// the only place rows are created, so the sub-item order here must match the designer's
        /// ten columns and the indexes the other handlers read.
        /// </summary>
        private void Bind_listview()
        {
            this.lv_member.Items.Clear();         

            // Category rule: with no node selected, or a node whose Tag text is "2", sortid stays
            // 0. Otherwise the Tag is converted, with 0 as the fallback. Example: Tag "5" gives
            // sortid 5, while Tag "2" gives 0.
            int sortid = 0;
            int flag = 0;

            if (treeView1.SelectSortNode == null)
            {
                flag = 0;
            }
            else
            {
                if (treeView1.SelectSortNode.Tag.ToString() == "2")
                {
                    flag = 0;
                }
                else
                {
                    flag = 1;
                }
            }

            // The conditional guards the dereference: SelectSortNode is only read here when flag
            // is 1, and flag is 1 only when a node was selected.
            sortid = flag > 0 ? Utils.StrToInt(treeView1.SelectSortNode.Tag, 0) : 0;
           
            //关键词
            string key = this.txtKey.Text.Trim() == "输入卡号、车牌、姓名、电话进行查找" ? "" : this.txtKey.Text.Trim();
            //加载数据
            IDataReader dr = DatabaseProvider.GetInstance().GetMemberList(topnum, sortid, "已删除", key, 7,cbowedmoney.Checked);
            // Each reader row becomes one ListViewItem. Clearing SubItems and then setting
            // SubItems[0] reuses the slot that Clear keeps for the item's own text, so column 0
            // holds the card id.
            while (dr.Read())
            {
                ListViewItem item = new ListViewItem();
                item.SubItems.Clear();
                item.SubItems[0].Text = dr["cardid"].ToString();
                // The member id is stored as a string in Tag. Other handlers turn it back into an
                // int with Convert.ToInt32.
                item.Tag = dr["id"].ToString();
                item.SubItems.Add(dr["carnum"].ToString());
                item.SubItems.Add(dr["name"].ToString());
                item.SubItems.Add(dr["telnum"].ToString());
                item.SubItems.Add(dr["value"].ToString());
                item.SubItems.Add(dr["consumeprice"].ToString());
                item.SubItems.Add(dr["owedmoney"].ToString());
                item.SubItems.Add(dr["state"].ToString());
                item.SubItems.Add(dr["addtime"].ToString());                
                item.SubItems.Add(dr["remark"].ToString());
                this.lv_member.Items.Add(item);
            }
            // The reader is closed only after the loop finishes, so an exception while reading
            // rows skips this call.
            dr.Close();
        }

        /// <summary>
        /// txtKey shows a gray hint text when empty. Entering the box clears the hint, so the user
        /// types into an empty field.
        /// </summary>
        private void txtKey_Enter(object sender, EventArgs e)
        {
            txtKey.ForeColor = Color.Black;
            if (this.txtKey.Text == "输入卡号、车牌、姓名、电话进行查找")
            {
                this.txtKey.Text = "";
            }
        }

        /// <summary>
        /// Leaving an empty box puts the gray hint back. Bind_listview maps that hint back to an
        /// empty key. Any other text is passed through Utils.ToDBC before it is searched.
        /// </summary>
        private void txtKey_Leave(object sender, EventArgs e)
        {
            if (this.txtKey.Text.Trim().Length == 0)
            {
                this.txtKey.Text = "输入卡号、车牌、姓名、电话进行查找";
                txtKey.ForeColor = Color.DarkGray;
            }
            else
            {
                this.txtKey.Text = Utils.ToDBC(this.txtKey.Text);
                txtKey.ForeColor = Color.Black;
            }
        }

        #region 编辑用户信息
        /// <summary>
        /// Shared by the details button and a double-click on a row. It needs the view permission
        /// and exactly one selected row, which is the only non-empty case because MultiSelect is
        /// false. The list reloads only if the view dialog reports an edit.
        /// </summary>
        private void editMember()
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.客户信息_查看客户信息, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }

            if (this.lv_member.SelectedItems.Count == 1)
            {
                int mid = Convert.ToInt32(this.lv_member.SelectedItems[0].Tag);
                frm_MemberView view = new frm_MemberView();
                view.mid = mid;
                // The view dialog gets the card id and car number straight from sub-items 0 and 1
                // of the row, not from a fresh database read.
                view.cardid = this.lv_member.SelectedItems[0].SubItems[0].Text;
                view.carnum = this.lv_member.SelectedItems[0].SubItems[1].Text;
                view.ShowDialog();
                if (view.isedit)
                {
                    this.Bind_listview();
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要查看的客户！");
            }

        }

        /// <summary>
        /// Outcome of the password check in button4_Click. It is a field, so it keeps its last
        /// value between clicks, but every path through button4_Click assigns it before reading it.
        /// </summary>
        public bool ispwd = false;

        #endregion

        private void btnLookDetails_Click(object sender, EventArgs e)
        {           
            this.editMember();            
        }

        private void lv_member_DoubleClick(object sender, EventArgs e)
        {
            this.editMember();
        }

        //按次数或按金额消费
        private void button4_Click(object sender, EventArgs e)
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.客户信息_办理套餐, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }

            if (this.lv_member.SelectedItems.Count == 1)
            {
                string cardid = this.lv_member.SelectedItems[0].SubItems[0].Text;
                // The member is looked up again by card id so that the lost-card state and
                // password come from the database, not from the list text.
                MemberInfo memberinfo = DatabaseProvider.GetInstance().GetMemberInfo(cardid);
                if (memberinfo != null)
                {
                    if (memberinfo.State == "挂失")
                    {
                        MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "该卡已经挂失，不能进行消费！");
                        return;
                    }

                    // The password dialog appears only when a password is stored. It is given the
                    // stored value, and only an OK result sets ispwd. A null or empty password
                    // skips the check entirely.
                    if (memberinfo.Pwd != "" && memberinfo.Pwd != null)
                    {
                        frm_MemberPwd m = new frm_MemberPwd();
                        m.strpwd = memberinfo.Pwd; 
                        if(m.ShowDialog() == DialogResult.OK) 
                        {
                            ispwd = true;
                        }
                        else
                        {
                            ispwd = false;
                        }
                    }
                    else
                    {
                        ispwd = true;
                    }

                    // The package dialog opens only after the password check has passed. This
                    // handler does not reload the list afterwards.
                    if (ispwd)
                    {
                        frm_DinnerHandle frm = new frm_DinnerHandle();
                        frm.cardid = cardid;
                        frm.ShowDialog();
                    }
                }
                else
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "没有匹配的会员信息！");
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要办理套餐的客户！");
            }
        }


        private void button7_Click(object sender, EventArgs e)
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.客户信息_充值, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }

            // Recharge needs one selected row. The member id goes to the dialog, and an OK result
            // only raises isedit; the list is not reloaded here.
            if (this.lv_member.SelectedItems.Count == 1)
            {
                fullmoney.frmadd frm = new fullmoney.frmadd();
                clientid = Convert.ToInt32(this.lv_member.SelectedItems[0].Tag);
                frm.clientid = clientid;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    isedit = true;
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要充值的客户！");
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {

            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.客户信息_删除客户, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }

            if (this.lv_member.SelectedItems.Count == 1)
            {
                string cardid = this.lv_member.SelectedItems[0].SubItems[0].Text;
                // The confirmation names the card id and lists the related records that go with
                // the member. Only a Yes answer reaches the delete call and the reload.
                DialogResult result = MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要删除卡号为【" + cardid + "】的客户吗？删除会员时，用户相关的车辆信息、消费记录、套餐、提醒、充值信息都将删除!");
                if (result == DialogResult.Yes)
                {
                    int mid = Convert.ToInt32(this.lv_member.SelectedItems[0].Tag);
                    // This overload takes both the card id and the member id from the selected
                    // row.
                    DatabaseProvider.GetInstance().DeleteMember(cardid, mid);
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "删除成功！");
                    Bind_listview();
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要删除的客户！");
            }
        }

        /// <summary>
        /// Raised by the category tree. It reloads with the newly selected node but, unlike a
        /// search, leaves topnum as it is.
        /// </summary>
        private void treeView1_SortNodeClick(object sender, TreeViewEventArgs e)
        {
            this.Bind_listview();

        }


        /// <summary>
        /// One handler serves all five report links and chooses a report by comparing the sender's
        /// control Name with fixed strings, so renaming a link in the designer stops its branch
        /// from ever running. Each branch checks its own query permission, then reuses the shared
        /// Frm_QueryBase.Instance, sets QueryName and brings it to the front.
        /// </summary>
        private void Member_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control c = (Control)sender;
            Frm_QueryBase frmQuery;
            if (c.Name == "linkMemberMark")
            {
                //会员积分排行
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.查询统计_客户积分排行, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                frmQuery = Frm_QueryBase.Instance;
                frmQuery.QueryName = "客户积分排行";
                frmQuery.BringToFront();
                frmQuery.Show(); 
            }
            else if (c.Name == "linkOwedMoney")
            {
                //客户欠款统计
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.查询统计_客户欠款统计, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                frmQuery = Frm_QueryBase.Instance;
                frmQuery.QueryName = "客户欠款统计";
                frmQuery.BringToFront();
                frmQuery.Show(); 
            }
            else if (c.Name == "linkConsumeTotal")
            {
                //客户消费总额排行
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.查询统计_客户消费总额排行, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                frmQuery = Frm_QueryBase.Instance;
                frmQuery.QueryName = "客户消费总额排行";
                frmQuery.BringToFront();
                frmQuery.Show(); 
            }
            else if (c.Name == "linkRepayment")
            {
                // Repayment-record report, guarded by its own query permission.
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.查询统计_客户还款记录, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                frmQuery = Frm_QueryBase.Instance;
                frmQuery.QueryName = "客户还款记录";
                frmQuery.BringToFront();
                frmQuery.Show(); 
            }
            else if (c.Name == "linkFullMoney")
            {
                // Recharge-record report, guarded by its own query permission.
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.查询统计_客户充值记录, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                frmQuery = Frm_QueryBase.Instance;
                frmQuery.QueryName = "客户充值记录";
                frmQuery.BringToFront();
                frmQuery.Show(); 
            }
        }

        #region 还款
        /// <summary>
        /// Repayment follows the same pattern as recharge: one selected row, the member id passed
        /// to the dialog, and isedit set on OK with no reload.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.客户信息_还款, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }

            if (this.lv_member.SelectedItems.Count == 1)
            {
                client.frmRepayment frm = new client.frmRepayment();
                clientid = Convert.ToInt32(this.lv_member.SelectedItems[0].Tag);
                frm.clientid = clientid;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    isedit = true;
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要还款的客户！");
            }
        }
        #endregion

        #region 挂失或启用
        /// <summary>
        /// The button's own caption picks the action. lv_member_SelectedIndexChanged sets it to 启用
        /// when the selected member's state is 挂失 and to 挂失 otherwise. Reporting a card lost asks
        /// for confirmation, while re-enabling it does not.
        /// </summary>
        private void btnGuaShi_Click(object sender, EventArgs e)
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.客户信息_挂失与启用, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }

            if (this.lv_member.SelectedItems.Count == 1)
            {
                string cardid = this.lv_member.SelectedItems[0].SubItems[0].Text;
                int mid = Convert.ToInt32(this.lv_member.SelectedItems[0].Tag);
                //挂失
                if (this.btnGuaShi.Text == "挂失")
                {
                    DialogResult result = MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定此卡号挂失吗？挂失的卡将不能进行消费！");
                    if (result == DialogResult.Yes)
                    {
                        // This overload gets the member id and the new state text: 挂失 here and 可用
                        // in the enable branch. The reload afterwards refreshes the 状态 column.
                        DatabaseProvider.GetInstance().DeleteMember(mid, "挂失");                      
                        MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "已挂失！");
                        Bind_listview();
                    }
                }
                //启用
                else
                {
                    DatabaseProvider.GetInstance().DeleteMember(mid, "可用");
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "已启用！");
                    Bind_listview();
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要挂失的客户！");
            }
        }
        #endregion

        /// <summary>
        /// Each change of selection reads the member from the database by card id so that the loss
        /// button's caption matches the stored state. When the selection clears, the caption is
        /// left as it was.
        /// </summary>
        private void lv_member_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lv_member.SelectedItems.Count == 1)
            {
                string cardid = this.lv_member.SelectedItems[0].SubItems[0].Text;
                MemberInfo memberinfo = DatabaseProvider.GetInstance().GetMemberInfo(cardid);
                if (memberinfo.State == "挂失")
                {
                    this.btnGuaShi.Text = "启用";
                }
                else
                {
                    this.btnGuaShi.Text = "挂失";
                }
            }
        }

        /// <summary>
        /// Quick add uses the same permission as the full add form. Its dialog exposes the flag as
        /// iseidt, and a true value triggers the reload.
        /// </summary>
        private void btnQMemberAdd_Click(object sender, EventArgs e)
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.客户信息_新增删除客户, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            frm_MemberQuicklyAdd frm = new frm_MemberQuicklyAdd();
            frm.ShowDialog();
            if (frm.iseidt)
            {
                this.Bind_listview();
            }
        }

        /// <summary>
        /// Ticking or clearing the owed-money box reloads at once, since Bind_listview passes
        /// cbowedmoney.Checked as the last argument of GetMemberList.
        /// </summary>
        private void cbowedmoney_CheckedChanged(object sender, EventArgs e)
        {
            Bind_listview();
        }

        /// <summary>
        /// Writes the rows on screen to an .xls file under the application's base folder, in a
        /// subfolder for member reports. The file name carries month and day only, so a second
        /// export on the same day overwrites the first; the export stops if that file is open
        /// elsewhere.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string exportPath_rel = "报表\\会员信息\\";
            string exportPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exportPath_rel);
            if (!Directory.Exists(exportPath))
            {
                // CreateDir is given the relative path, while the existence check uses the full
                // path built from BaseDirectory.
                Utils.CreateDir(exportPath_rel);
            }
            string title = string.Format("会员信息 {0}.xls", DateTime.Now.ToString("MM月dd日"));
            string filepath = AppDomain.CurrentDomain.BaseDirectory + exportPath_rel + title;
            if (ExcelUtil.IsFileInUse(filepath))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "您试图覆盖的文件正被使用，请关闭后重试！");
                return;
            }
           
            // The panel is disabled and DoEvents is called so the "正在导出" caption is drawn before
            // the blocking Excel work starts.
            this.Enabled = false;
            btnExport.Text = "正在导出";
            Application.DoEvents();
            ExportExcel(filepath);
            btnExport.Text = "导出";
            this.Enabled = true;
           
            // After export the generated file is opened for the user.
            ExcelUtil.OpenExcel(filepath);
        }

        /// <summary>
        /// Layout: row 1 is a title merged across 11 columns, row 2 holds the headers, and data
        /// starts at row 3. Column 1 is a running number, and list sub-items 0 to 9 fill columns 2
        /// to 11. Example: with 3 rows listed, rowIndex ends at 5, and the style ranges cover rows
        /// 1 to 5.
        /// </summary>
        private void ExportExcel(string filepath)
        {
            int rowIndex = 1;
            #region 导出
            //建立Excel对象
            Excel.Application m_xlApp = ExcelUtil.NewApplication();
            // If Excel cannot be started, the method shows an error and returns before building a
            // workbook.
            if (m_xlApp == null)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "无法创建Excel对象，可能您的计算机未安装Excel ！");
                return;
            }
            object missing = System.Reflection.Missing.Value;
            Excel.Workbook m_xlWorkBook = m_xlApp.Application.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            Excel.Worksheet m_xlWorkSheet = (Excel.Worksheet)m_xlWorkBook.Worksheets[1];

            m_xlWorkSheet.Cells[rowIndex, 1] = "会员信息";
            ExcelUtil.xlsMergeCells(m_xlWorkSheet, rowIndex, 1, 11);
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).Font.Bold = true;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).Font.ColorIndex = 0;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).Font.Name = "黑体";
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).Font.Size = 20;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).RowHeight = 80;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).Rows.AutoFit();
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            rowIndex++;
            // Marks the header row, the first row that gets centered horizontally below the title.
            int firstrowindex = rowIndex;
            //标题
            m_xlWorkSheet.Cells[rowIndex, 1] = "序号";
            m_xlWorkSheet.Cells[rowIndex, 2] = "会员卡号";
            m_xlWorkSheet.Cells[rowIndex, 3] = "车牌号码";
            m_xlWorkSheet.Cells[rowIndex, 4] = "姓名";
            m_xlWorkSheet.Cells[rowIndex, 5] = "联系电话";
            m_xlWorkSheet.Cells[rowIndex, 6] = "会员卡余额";
            m_xlWorkSheet.Cells[rowIndex, 7] = "消费总额";
            m_xlWorkSheet.Cells[rowIndex, 8] = "欠款额";
            m_xlWorkSheet.Cells[rowIndex, 9] = "会员状态";
            m_xlWorkSheet.Cells[rowIndex, 10] = "加入时间";
            m_xlWorkSheet.Cells[rowIndex, 11] = "备注";
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[rowIndex, 1], m_xlWorkSheet.Cells[rowIndex, 11]).Font.Bold = true;

            int i = 0;
            foreach (ListViewItem item in this.lv_member.Items)
            {
                rowIndex++;                
                // A leading apostrophe makes Excel store the value as text, so card ids and phone
                // numbers keep leading zeros and are not turned into numbers or dates.
                m_xlWorkSheet.Cells[rowIndex, 1] = "'" + (++i);
                m_xlWorkSheet.Cells[rowIndex, 2] = "'" + item.SubItems[0].Text;
                m_xlWorkSheet.Cells[rowIndex, 3] = "'" + item.SubItems[1].Text;
                m_xlWorkSheet.Cells[rowIndex, 4] = "'" + item.SubItems[2].Text;
                m_xlWorkSheet.Cells[rowIndex, 5] = "'" + item.SubItems[3].Text;
                m_xlWorkSheet.Cells[rowIndex, 6] = "'" + item.SubItems[4].Text;
                m_xlWorkSheet.Cells[rowIndex, 7] = "'" + item.SubItems[5].Text;
                m_xlWorkSheet.Cells[rowIndex, 8] = "'" + item.SubItems[6].Text;
                m_xlWorkSheet.Cells[rowIndex, 9] = "'" + item.SubItems[7].Text;
                m_xlWorkSheet.Cells[rowIndex, 10] = "'" + item.SubItems[8].Text;
                m_xlWorkSheet.Cells[rowIndex, 11] = "'" + item.SubItems[9].Text;               
            }

            //设置单元格样式
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[firstrowindex, 1], m_xlWorkSheet.Cells[rowIndex, 11]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;              
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 11]).Borders.Weight = Excel.XlBorderWeight.xlHairline;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[rowIndex, 1]).ColumnWidth = 5;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 2], m_xlWorkSheet.Cells[rowIndex, 2]).ColumnWidth = 12;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 3], m_xlWorkSheet.Cells[rowIndex, 3]).ColumnWidth = 10;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 4], m_xlWorkSheet.Cells[rowIndex, 4]).ColumnWidth = 10;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 5], m_xlWorkSheet.Cells[rowIndex, 5]).ColumnWidth = 12;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 6], m_xlWorkSheet.Cells[rowIndex, 6]).ColumnWidth = 12;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 7], m_xlWorkSheet.Cells[rowIndex, 7]).ColumnWidth = 12;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 8], m_xlWorkSheet.Cells[rowIndex, 8]).ColumnWidth = 12;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 9], m_xlWorkSheet.Cells[rowIndex, 9]).ColumnWidth = 10;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 10], m_xlWorkSheet.Cells[rowIndex, 10]).ColumnWidth = 20;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 11], m_xlWorkSheet.Cells[rowIndex, 11]).ColumnWidth = 50;
            // The title row loses its outer and inner borders after the grid borders are applied,
            // so only the table below it shows lines.
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[1, 11]).Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[1, 11]).Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[1, 11]).Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            m_xlWorkSheet.get_Range(m_xlWorkSheet.Cells[1, 1], m_xlWorkSheet.Cells[1, 11]).Borders.LineStyle = 0;
            m_xlWorkSheet.PageSetup.LeftMargin = 45.71428571428571;
            m_xlWorkSheet.PageSetup.RightMargin = 45.71428571428571;
            m_xlWorkSheet.PageSetup.CenterHorizontally = true;
            // Marking the workbook saved and then closing with false stops Excel from prompting.
            // SaveAs writes the file before Quit ends the Excel process.
            m_xlWorkBook.Saved = true;
            m_xlWorkSheet.SaveAs(filepath,
                missing, missing, missing, missing, missing,
                missing, missing, missing, missing);
            m_xlWorkBook.Close(false, missing, missing);
            m_xlApp.Quit();
            MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "导出成功！");
            #endregion    
        }

        /// <summary>
        /// Pressing Enter (char 13) in txtKey converts the trimmed text with Utils.ToDBC, moves
        /// focus to the search button and clicks it. The focus move fires txtKey_Leave, which
        /// restores the hint if the box is empty, and Bind_listview then treats the hint as an
        /// empty key.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control c = (Control)sender;
            if (e.KeyChar == (Char)13)
            {
                if (c.Name == "txtKey")
                {
                    c.Text = Utils.ToDBC(c.Text.Trim());
                    this.btnSearch.Focus();
                    this.btnSearch.PerformClick();
                }
            }
        }
    }
}
