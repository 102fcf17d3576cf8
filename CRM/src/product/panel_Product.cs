/*
 * Shows the product stock list and the actions around it. On load it fills the supplier tree, then
 * binds the list, then hooks the category and supplier tree clicks. Bind_listview rebuilds the
 * list from the current category node, supplier node, low-stock checkbox and keyword together.
 * Each action button checks the current admin's permission, opens a modal dialog, and rebinds only
 * when the dialog returns OK. The listView is also the data source for the Excel export, and its
 * column order is the contract that edit, delete, clear-stock and export rely on when they read
 * sub-items by index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Dalreria.Entity;
using Dalreria.Data;
using Dalreria.Common;
using Dalreria.Utility;
using Excel = Microsoft.Office.Interop.Excel;
using CRM.UI;

namespace CRM.product
{
    public partial class panel_Product : UserControl
    {
        #region 构造函数
        public panel_Product()
        {
            InitializeComponent();

            // These run after InitializeComponent, so they replace the empty RootType the designer
            // assigns to both trees.
            this.treeView1.RootType = "Product";
            this.treeView2.RootType = "Privd";
        }
        #endregion
        #region 加载数据
        private void panel_Product_Load(object sender, EventArgs e)
        {
            // The supplier tree is filled before the first bind, so Bind_listview finds the
            // rebuilt tree when it reads treeView2's selection.
            SetProviderTreeData();
            Bind_listview();
            //绑定事件
            this.treeView1.SortNodeClick += new TreeViewEventHandler(treeView1_SortNodeClick);
            // The click handlers are attached only after the first bind, so loading the trees and
            // list does not go through these handlers.
            this.treeView2.SortNodeClick += new TreeViewEventHandler(treeView2_SortNodeClick);
        }
        #endregion
        #region 商品分类和供应商相关
        /// <summary>
        /// Rebuilds the supplier tree from scratch on each call: one root with no Tag, then one
        /// child per supplier row whose Tag is the supplier id as an int. It is also called after
        /// the supplier dialog reports a change. Any exception is swallowed by the empty catch, so
        /// the tree keeps whatever nodes were added before the failure.
        /// </summary>
        public void SetProviderTreeData()
        {
            try
            {
                TreeView treeData = this.treeView2.SortTree;

                //树一
                treeData.Nodes.Clear();
                TreeNode rootNode = new TreeNode();
                rootNode.Text = "所有供应商";

                rootNode.NodeFont = new Font("宋体", 10.5F, FontStyle.Regular);
                treeData.Nodes.Add(rootNode);

                //树的列表

                Font nodeFont = new Font("宋体", 9.2F, FontStyle.Regular);//树的节点字体

                // The using block disposes the reader even when a row conversion throws partway
                // through.
                using (IDataReader dr = DatabaseProvider.GetInstance().GetProviderDr(""))
                {
                    while (dr.Read())
                    {
                        TreeNode nnode = new TreeNode();
                        // Convert.ToInt32 throws on a null or non-numeric id, which ends the loop
                        // through the outer catch.
                        nnode.Tag = Convert.ToInt32(dr["id"]);//id
                        nnode.Text = Convert.ToString(dr["providername"]);
                        nnode.NodeFont = nodeFont;

                        // Children are added under TopNode, which is the root just added, because
                        // the node collection was cleared and only that root was inserted.
                        treeData.TopNode.Nodes.Add(nnode);
                    }
                }

                // Selecting the root after each rebuild puts the tree back on "all suppliers".
                treeData.SelectedNode = treeData.TopNode;
                treeData.ExpandAll();
            }
            catch { }

        }

        #endregion
        //绑定商品列表
        private void Bind_listview()
        {
            // The list is cleared before re-reading, so each bind replaces rows rather than
            // appending them.
            this.listView.Items.Clear();
            // The grey placeholder text counts as no keyword. Any other text is trimmed and passed
            // to the query as is.
            string key = txtKey.Text.Trim() == "输入 商品编号、商品名称、简称、条形码 进行查找" ? "" : txtKey.Text.Trim();

            #region 一级分类ID和二级分类ID
            // Defaults of 0 mean no category, supplier or group filter unless a selected node sets
            // them below.
            int brotherid = 0;
            int sortid = 0;
            int providerid = 0;

            // Group mapping: no selection or the 全部 node gives brotherid 0, the 商品 node gives 2,
            // and the 项目 node gives 1. Any other node is treated as a sub-category. Its group is
            // taken from its parent's Tag and its own Tag becomes sortid. For example, a node
            // tagged 15 under 商品 gives brotherid 2 and sortid 15.
            if (treeView1.SelectSortNode == null)
                brotherid = 0;
            else if (treeView1.SelectSortNode.Tag.ToString() == ((int)ProductBigSort.全部).ToString())
                brotherid = 0;
            else if (treeView1.SelectSortNode.Tag.ToString() == ((int)ProductBigSort.商品).ToString())
                brotherid = 2;
            else if (treeView1.SelectSortNode.Tag.ToString() == ((int)ProductBigSort.项目).ToString())
                brotherid = 1;
            else
            {
                // This branch reads Parent.Tag, so any non-group node is expected to sit directly
                // under a group node that has a Tag.
                if (treeView1.SelectSortNode.Parent.Tag.ToString() == ((int)ProductBigSort.商品).ToString())
                    brotherid = 2;
                else
                    brotherid = 1;
                sortid = Utils.StrToInt(treeView1.SelectSortNode.Tag, 0);
            }

            if (treeView2.SelectSortNode != null)
            {
                // The supplier id comes from the selected node's Tag, with 0 as the fallback
                // handed to Utils.StrToInt.
                providerid = Utils.StrToInt(treeView2.SelectSortNode.Tag, 0);
            }

            #endregion

            #region 操作数据库
            // All five filters go to a single query, so they narrow the result together. For
            // example, a category plus a supplier plus the low-stock box returns only low-stock
            // products of that supplier in that category.
            using (IDataReader dbader = DatabaseProvider.GetInstance().GetProductDr(sortid, providerid, brotherid, cbAlertstore.Checked, key))
            {

                while (dbader.Read())
                {
                    ListViewItem litem = new ListViewItem();
                    litem.SubItems.Clear();
                    // The sub-item order below must match the 16 designer columns. editProduct,
                    // btnDel_Click and btnClear_Click read the product number from index 0 and the
                    // name from index 1. ExportProductDoc reads indexes 0 to 15 in this same
                    // order.
                    litem.SubItems[0].Text = dbader["productid"].ToString();
                    litem.Tag = dbader["id"].ToString();
                    litem.SubItems.Add(dbader["productname"].ToString());
                    litem.SubItems.Add(dbader["model"].ToString());
                    litem.SubItems.Add(dbader["store"].ToString());
                    litem.SubItems.Add(dbader["unit"].ToString());
                    litem.SubItems.Add(dbader["saleprice"].ToString());
                    litem.SubItems.Add(dbader["store1"].ToString());
                    litem.SubItems.Add(dbader["store2"].ToString());
                    litem.SubItems.Add(dbader["store3"].ToString());
                    litem.SubItems.Add(dbader["store4"].ToString());
                    litem.SubItems.Add(dbader["inprice"].ToString());
                    litem.SubItems.Add(dbader["brokeragetype"].ToString());
                    litem.SubItems.Add(dbader["brokeragenum"].ToString());
                    litem.SubItems.Add(dbader["barcode"].ToString());
                    litem.SubItems.Add(dbader["alertstore"].ToString());
                    litem.SubItems.Add(dbader["addtime"].ToString());

                    listView.Items.Add(litem);
                }
                dbader.Close();
            }
            #endregion
        }


        #region 关键词输入框

        private void txtKey_Enter(object sender, EventArgs e)
        {
            // Entering the box always switches to black text. The placeholder is cleared only if
            // it is still showing, so typed text is kept.
            txtKey.ForeColor = Color.Black;
            if (txtKey.Text == "输入 商品编号、商品名称、简称、条形码 进行查找")
            {
                txtKey.Text = "";
            }
        }

        private void txtKey_Leave(object sender, EventArgs e)
        {
            // An empty or whitespace-only box gets the grey placeholder back, which Bind_listview
            // then treats as no keyword.
            if (txtKey.Text.Trim().Length == 0)
            {
                txtKey.Text = "输入 商品编号、商品名称、简称、条形码 进行查找";
                txtKey.ForeColor = Color.DarkGray;
            }

            else
            {
                // Non-empty text is passed through Utils.ToDBC when focus leaves. txt_KeyPress
                // applies the same step when Enter is pressed.
                txtKey.Text = Utils.ToDBC(txtKey.Text);
                txtKey.ForeColor = Color.Black;
            }
        }
        #endregion
        #region 商品分类节点的改变
        /// <summary>
        /// Category clicks rebind using every current filter, not just the clicked node.
        /// </summary>
        private void treeView1_SortNodeClick(object sender, TreeViewEventArgs e)
        {
            Bind_listview();
        }

        /// <summary>
        /// Supplier clicks rebind the same way, keeping the category, keyword and low-stock filters
        /// in effect.
        /// </summary>
        void treeView2_SortNodeClick(object sender, TreeViewEventArgs e)
        {
            Bind_listview();
        }
        #endregion
        #region 库存预警
        private void cbAlertstore_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the checkbox reruns the query at once, in both directions.
            Bind_listview();
        }
        #endregion

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Bind_listview();
        }

        #region 添加商品的界面
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Every gated action follows this pattern: ask the database whether
            // Program.adminInfo.Id holds the named power, and stop with an info message if not.
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_添加商品, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            frmProductAdd frm = new frmProductAdd();
            frm.ShowDialog();
            // The list is rebuilt only when the dialog reports OK, so cancelling leaves the
            // current rows as they are.
            if (frm.DialogResult == DialogResult.OK)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "添加成功！");
                Bind_listview();
            }
        }
        #endregion

        #region 入库
        private void btnIn_Click(object sender, EventArgs e)
        {
            frmProductIn frmin = null;
            //游客权限比较
            if (DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_添加入库, Program.adminInfo.Id))
            {
                frmin = new frmProductIn();
                // A confirmed stock-in changes store counts, so the rebind refreshes the quantity
                // and warehouse columns.
                if (frmin.ShowDialog() == DialogResult.OK)
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "入库成功！");
                    Bind_listview();
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
            }

        }
        #endregion

        #region 出库
        private void btnOut_Click(object sender, EventArgs e)
        {
            //游客权限比较
            if (DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_添加出库, Program.adminInfo.Id))
            {
                frmProductOut frmout = new frmProductOut();
                // As with stock-in, the list is refreshed only when the out dialog returns OK.
                if (frmout.ShowDialog() == DialogResult.OK)
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "出库成功！");
                    Bind_listview();
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
            }
        }
        #endregion

        #region 盘点
        private void btnCheck_Click(object sender, EventArgs e)
        {
            //游客权限比较
            if (DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_操作盘点, Program.adminInfo.Id))
            {
                frmProductCheck frmCheck = new frmProductCheck();
                // A confirmed stock count can change quantities, so the list is refreshed after
                // it.
                if (frmCheck.ShowDialog() == DialogResult.OK)
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "盘点成功！");
                    Bind_listview();
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
            }
        }
        #endregion

        #region 单据管理
        private void btnItem_Click(object sender, EventArgs e)
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_单据管理, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            frmProductDoc frmCheck = new frmProductDoc();
            // The document dialog rebinds on OK but shows no success message, unlike the other
            // actions.
            if (frmCheck.ShowDialog() == DialogResult.OK)
            {
                Bind_listview();
            }
        }
        #endregion

        #region 修改商品信息
        private void listView_DoubleClick(object sender, EventArgs e)
        {
            editProduct();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            editProduct();
        }

        /// <summary>
        /// Shared by double-click and the edit button. The permission check comes first, then the
        /// selection check. MultiSelect is off in the designer, so the count is 0 or 1 and the
        /// second message covers the nothing-selected case. The dialog is given the product number
        /// from column 0, not the row's Tag id.
        /// </summary>
        private void editProduct()
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_编辑, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
            }
            else
            {
                if (listView.SelectedItems.Count != 1)
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要修改的商品！");

                }
                else
                {
                    string productid = listView.SelectedItems[0].SubItems[0].Text;
                    frmProductEdit frm = new frmProductEdit();
                    frm.productid = productid;
                    frm.ShowDialog();
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "修改成功！");
                        Bind_listview();
                    }

                }
            }
        }

        #endregion

        #region 删除商品信息
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_删除, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
            }
            else
            {
                if (listView.SelectedItems.Count != 1)
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要删除的商品！");
                }
                else
                {
                    // The name from column 1 is used only in the confirmation text. The delete
                    // itself is keyed by the product number from column 0.
                    string productname = listView.SelectedItems[0].SubItems[1].Text;
                    DialogResult result = MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要删除商品【" + productname + "】吗？");

                    // Only Yes proceeds. Any other answer leaves the product and the list
                    // untouched.
                    if (result == DialogResult.Yes)
                    {
                        string productid = listView.SelectedItems[0].SubItems[0].Text;
                        DatabaseProvider.GetInstance().DeleteProductInfo(productid);

                        MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "删除成功！");
                        // Rebinding after the delete removes the row from the list without
                        // changing the filters.
                        Bind_listview();
                    }

                }
            }
        }
        #endregion

        #region 清空商品的库存
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_清零库存, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
            }
            else
            {
                if (listView.SelectedItems.Count != 1)
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择要清零库存的商品！");

                }
                else
                {
                    // Same flow as delete: confirm by name, act by product number, then rebind so
                    // the stock columns show the cleared values.
                    string productname = listView.SelectedItems[0].SubItems[1].Text;
                    DialogResult result = MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要将商品【" + productname + "】的库存清零吗？");

                    if (result == DialogResult.Yes)
                    {
                        string productid = listView.SelectedItems[0].SubItems[0].Text;
                        DatabaseProvider.GetInstance().ClearProductStore(productid);

                        MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "操作成功！");
                        Bind_listview();
                    }

                }
            }
        }
        #endregion

        /// <summary>
        /// Opens supplier management with no permission check. The supplier tree is rebuilt only
        /// when the dialog sets isedit, and the rebuild resets its selection to the root.
        /// </summary>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmProvider frm = new frmProvider();
            frm.ShowDialog();
            if (frm.isedit)
            {
                this.SetProviderTreeData();
            }
        }

        #region 查询功能
        /// <summary>
        /// Dispatches on the sender's Name, so these strings must match the Name values set in the
        /// designer. The five names differ, so at most one branch runs per click. Every branch
        /// reuses the single Frm_QueryBase.Instance and sets QueryName before showing it, so a
        /// second click switches the open query window to another report.
        /// </summary>
        private void query_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control c = (Control)sender;
            Query.Frm_QueryBase frmbase;
            if (c.Name == "linkIn")
            {
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_查询报表_入库单, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    // Returning here stops the handler, so a denied report never opens or changes
                    // the shared query window.
                    return;
                }
                frmbase = Query.Frm_QueryBase.Instance;
                frmbase.QueryName = "入库单";
                frmbase.BringToFront();
                frmbase.Show();
            }
            if (c.Name == "linkOut")
            {
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_查询报表_出库单, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                frmbase = Query.Frm_QueryBase.Instance;
                frmbase.QueryName = "出库单";
                frmbase.BringToFront();
                frmbase.Show();
            }
            if (c.Name == "linkInoutitem")
            {
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_查询报表_出入库明细, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                frmbase = Query.Frm_QueryBase.Instance;
                frmbase.QueryName = "出入库明细汇总";
                frmbase.BringToFront();
                frmbase.Show();
            }
            if (c.Name == "linkCheck")
            {
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_查询报表_盘点单, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                frmbase = Query.Frm_QueryBase.Instance;
                frmbase.QueryName = "盘点单";
                frmbase.BringToFront();
                frmbase.Show();
            }
            if (c.Name == "linkCheckitem")
            {
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.商品库存_查询报表_盘点明细, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                frmbase = Query.Frm_QueryBase.Instance;
                frmbase.QueryName = "盘点明细汇总";
                frmbase.BringToFront();
                frmbase.Show();
            }
        }
        #endregion
        #region 导出
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The relative folder is checked under the application base directory. It is created
            // only when that combined path is missing.
            string newdir = @"报表\库存单据\";
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, newdir)))
            {
                Utils.CreateDir(newdir);
            }
            // The file name carries only month and day. For example, month 3 and day 7 give
            // "商品库存信息 03月07日.xls". Exports on the same day target the same file and overwrite it.
            string str1 = string.Format("商品库存信息 {0}.xls", DateTime.Now.ToString("MM月dd日"));
            string strFilePath = System.AppDomain.CurrentDomain.BaseDirectory + newdir + str1;
            // The file-in-use check runs before anything is disabled, so a locked file returns
            // with the panel still usable.
            if (ExcelUtil.IsFileInUse(strFilePath))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "您试图覆盖的文件正被使用，请关闭后重试！");
                return;
            }

            // The panel is disabled and DoEvents is called so the "正在导出" caption paints before the
            // blocking Excel export starts.
            this.Enabled = false;
            btnExport.Text = "正在导出";
            Application.DoEvents();
            ExportProductDoc(strFilePath);
            btnExport.Text = "导出";
            this.Enabled = true;
            // The workbook is opened after the panel is re-enabled, whether or not
            // ExportProductDoc returned early.
            ExcelUtil.OpenExcel(strFilePath);
        }

        /// <summary>
        /// 导出为excel
        /// </summary>
        /// <param name="filepath"></param>
        private void ExportProductDoc(string filepath)
        {
            // x is the 1-based Excel row cursor. Row 1 is the title, row 2 the header, and data
            // starts at row 3.
            int x = 1;
            Excel.Application excel = ExcelUtil.NewApplication();
            if (excel == null)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "无法创建Excel对象，可能您的计算机未安装Excel ！");
                return;
            }
            object missing = System.Reflection.Missing.Value;
            // xlWBATWorksheet creates a workbook with a single sheet, which is why index 1 is
            // used.
            Excel.Workbook wb = excel.Application.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            Excel.Worksheet ws = (Excel.Worksheet)wb.Worksheets[1];
            ws.Cells[x, 1] = UserConfig.Instance.StoreNameFirst + "商品库存报表";
            // The title spans 17 columns: one sequence column plus the 16 list columns.
            ExcelUtil.xlsMergeCells(ws, x, 1, 17);
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).Font.Bold = true;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).Font.ColorIndex = 0;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).Font.Name = "黑体";
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).Font.Size = 20;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).RowHeight = 80;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).Rows.AutoFit();
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            x++;
            // xh records the header row, so the centering step later covers the header and data
            // but not the title.
            int xh = x;
            ws.Cells[x, 1] = "序号";
            ws.Cells[x, 2] = "商品编号";
            ws.Cells[x, 3] = "商品名称";
            ws.Cells[x, 4] = "型号";
            ws.Cells[x, 5] = "库存量";
            ws.Cells[x, 6] = "单位";
            ws.Cells[x, 7] = "售价(元)";
            ws.Cells[x, 8] = "仓库A";
            ws.Cells[x, 9] = "仓库B";
            ws.Cells[x, 10] = "仓库C";
            ws.Cells[x, 11] = "仓库D";
            ws.Cells[x, 12] = "进货单价(成本)";
            ws.Cells[x, 13] = "提成方式";
            ws.Cells[x, 14] = "提成额/比率";
            ws.Cells[x, 15] = "条形码";
            ws.Cells[x, 16] = "预警库存";
            ws.Cells[x, 17] = "加入时间";
            ws.get_Range(ws.Cells[x, 1], (Excel.Range)ws.Cells[x, 17]).Font.Bold = true;
            int index = 0;
            // The export reads the rows currently in listView, so it follows whatever filters were
            // applied at the last bind.
            foreach (ListViewItem item in listView.Items)
            {
                x++;
                // The leading apostrophe makes Excel store each value as text. For example, a
                // barcode "0012345" keeps its zeros instead of becoming the number 12345.
                ws.Cells[x, 1] = "'" + (++index).ToString();
                ws.Cells[x, 2] = "'" + item.SubItems[0].Text;
                ws.Cells[x, 3] = "'" + item.SubItems[1].Text;
                ws.Cells[x, 4] = "'" + item.SubItems[2].Text;
                ws.Cells[x, 5] = "'" + item.SubItems[3].Text;
                ws.Cells[x, 6] = "'" + item.SubItems[4].Text;
                ws.Cells[x, 7] = "'" + item.SubItems[5].Text;
                ws.Cells[x, 8] = "'" + item.SubItems[6].Text;
                ws.Cells[x, 9] = "'" + item.SubItems[7].Text;
                ws.Cells[x, 10] = "'" + item.SubItems[8].Text;
                ws.Cells[x, 11] = "'" + item.SubItems[9].Text;
                ws.Cells[x, 12] = "'" + item.SubItems[10].Text;
                ws.Cells[x, 13] = "'" + item.SubItems[11].Text;
                ws.Cells[x, 14] = "'" + item.SubItems[12].Text;
                ws.Cells[x, 15] = "'" + item.SubItems[13].Text;
                ws.Cells[x, 16] = "'" + item.SubItems[14].Text;
                ws.Cells[x, 17] = "'" + item.SubItems[15].Text;
            }
            // With N rows x ends at 2+N. For example, 3 items fill rows 3 to 5, and these ranges
            // stop at row 5.
            ws.get_Range(ws.Cells[xh, 1], (Excel.Range)ws.Cells[x, 17]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            // Borders are applied to the whole table first. The lines after the column widths then
            // remove them from the title row, so only the header and data keep a grid.
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).Borders.LineStyle = 1;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 17]).Borders.Weight = 1;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[x, 1]).ColumnWidth = 5;
            ws.get_Range(ws.Cells[1, 2], (Excel.Range)ws.Cells[x, 2]).ColumnWidth = 12;
            ws.get_Range(ws.Cells[1, 3], (Excel.Range)ws.Cells[x, 3]).ColumnWidth = 25;
            ws.get_Range(ws.Cells[1, 4], (Excel.Range)ws.Cells[x, 4]).ColumnWidth = 12;
            ws.get_Range(ws.Cells[1, 5], (Excel.Range)ws.Cells[x, 5]).ColumnWidth = 8;
            ws.get_Range(ws.Cells[1, 6], (Excel.Range)ws.Cells[x, 6]).ColumnWidth = 8;
            ws.get_Range(ws.Cells[1, 7], (Excel.Range)ws.Cells[x, 7]).ColumnWidth = 10;
            ws.get_Range(ws.Cells[1, 8], (Excel.Range)ws.Cells[x, 8]).ColumnWidth = 8;
            ws.get_Range(ws.Cells[1, 9], (Excel.Range)ws.Cells[x, 9]).ColumnWidth = 8;
            ws.get_Range(ws.Cells[1, 10], (Excel.Range)ws.Cells[x, 10]).ColumnWidth = 8;
            ws.get_Range(ws.Cells[1, 11], (Excel.Range)ws.Cells[x, 11]).ColumnWidth = 8;
            ws.get_Range(ws.Cells[1, 12], (Excel.Range)ws.Cells[x, 12]).ColumnWidth = 15;
            ws.get_Range(ws.Cells[1, 13], (Excel.Range)ws.Cells[x, 13]).ColumnWidth = 10;
            ws.get_Range(ws.Cells[1, 14], (Excel.Range)ws.Cells[x, 14]).ColumnWidth = 12;
            ws.get_Range(ws.Cells[1, 15], (Excel.Range)ws.Cells[x, 15]).ColumnWidth = 12;
            ws.get_Range(ws.Cells[1, 16], (Excel.Range)ws.Cells[x, 16]).ColumnWidth = 10;
            ws.get_Range(ws.Cells[1, 17], (Excel.Range)ws.Cells[x, 17]).ColumnWidth = 20;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[1, 17]).Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[1, 17]).Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[1, 17]).Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            ws.get_Range(ws.Cells[1, 1], (Excel.Range)ws.Cells[1, 17]).Borders.LineStyle = 0;
            ws.PageSetup.LeftMargin = 45.714285714285715;
            ws.PageSetup.RightMargin = 45.714285714285715;
            ws.PageSetup.CenterHorizontally = true;
            // Marking the workbook saved and closing with false keeps Excel from showing a save
            // prompt after SaveAs has written the file.
            wb.Saved = true;
            ws.SaveAs(filepath, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            wb.Close(false, missing, missing);
            // Quitting ends this Excel instance before the file is reopened by ExcelUtil.OpenExcel
            // in btnExport_Click.
            excel.Quit();
            MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "导出成功！");
        }
        #endregion
        void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control c = (Control)sender;
            // Only the Enter key (character 13) in the keyword box triggers a search. Other keys
            // and controls pass through unchanged.
            if (e.KeyChar == 13)
            {
                if (c.Name == "txtKey")
                {
                    c.Text = Utils.ToDBC(c.Text.Trim());
                    // Moving focus to the button first lets txtKey_Leave run. If the box is empty,
                    // Leave restores the placeholder, which Bind_listview maps to no keyword when
                    // the search click follows.
                    btnSearch.Focus();
                    btnSearch.PerformClick();
                }

            }
        }
    }
}
