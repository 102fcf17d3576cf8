/*
 * Tree of categories for one category type, loaded from DatabaseProvider. Setting RootType reloads
 * the tree; only Member (two levels) and Product (three levels) load anything. Each node's Tag is
 * its int category id. When SortManage shows the bottom panel, selecting a node copies its name to
 * the text box, and add, edit and delete write the change and then rebuild the whole tree, which
 * also drops the selection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;

namespace CRM.V3_UI.Sort
{
    /// <summary>
    /// 分类树: RootType 为分类类型(Member 客户、Product 商品), 节点Tag为分类id; SortManage 时可增改删分类
    /// </summary>
    public class SortTreeView : UserControl
    {
        private TreeView treeView;
        private Panel panelManage;
        private TextBox txtSortName;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDel;
        private string rootType = "";

        /// <summary>
        /// 点击(选中)分类节点
        /// </summary>
        public event TreeViewEventHandler SortNodeClick;

        public SortTreeView(IContainer container)
        {
            // Joining the container lets it dispose this control along with its other components.
            if (container != null)
                container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// 分类类型, 设置后加载该类型的分类
        /// </summary>
        public string RootType
        {
            get { return rootType; }
            set
            {
                // null becomes an empty string, which LoadSort treats as an unknown type and
                // leaves the tree as it is.
                rootType = value ?? "";
                LoadSort();
            }
        }

        /// <summary>
        /// 是否可管理分类
        /// </summary>
        public bool SortManage
        {
            get { return panelManage.Visible; }
            set { panelManage.Visible = value; }
        }

        public TreeView SortTree
        {
            get { return treeView; }
        }

        public TreeNode SelectSortNode
        {
            get { return treeView.SelectedNode; }
        }

        /// <summary>
        /// 加载分类 (客户分类两级, 商品分类三级)
        /// </summary>
        public void LoadSort()
        {
            if (rootType != "Member" && rootType != "Product")
                return;
            treeView.Nodes.Clear();
            foreach (DataRow root in DatabaseProvider.GetInstance().GetTypeSort(rootType).Rows)
            {
                TreeNode rootNode = AddNode(treeView.Nodes, root);
                foreach (DataRow child in DatabaseProvider.GetInstance().GetSortByParentId((int)rootNode.Tag).Rows)
                {
                    TreeNode node = AddNode(rootNode.Nodes, child);
                    if (rootType == "Product")
                        foreach (DataRow leaf in DatabaseProvider.GetInstance().GetSortByParentId((int)node.Tag).Rows)
                            AddNode(node.Nodes, leaf);
                }
            }
            treeView.ExpandAll();
        }

        private static TreeNode AddNode(TreeNodeCollection nodes, DataRow dr)
        {
            TreeNode node = new TreeNode(dr["sortname"].ToString());
            node.Tag = Convert.ToInt32(dr["id"]);
            nodes.Add(node);
            return node;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Root nodes leave the name box empty; SortNodeClick is still raised for every
            // selection, roots included.
            txtSortName.Text = e.Node.Parent == null ? "" : e.Node.Text;
            if (SortNodeClick != null)
                SortNodeClick(this, e);
        }

        /// <summary>
        /// 在选中分类下添加子分类 (商品的根下只有商品、项目两个大类)
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            TreeNode parent = SelectSortNode;
            string name = txtSortName.Text.Trim();
            if (parent == null || name.Length == 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请选择上级分类并填写分类名称！");
                return;
            }
            // New categories always hang from a fixed level: a root for Member, a level-1 node for
            // Product. Climbing the selection's parents to that level means a Product node at
            // level 2 adds a sibling under its level-1 parent and a Member child adds under its
            // root, so the tree never grows deeper than LoadSort reads.
            int parentLevel = rootType == "Product" ? 1 : 0;
            while (parent.Level > parentLevel)
                parent = parent.Parent;
            // Only a Product root, at level 0, is left below the target level, so it is refused.
            if (parent.Level < parentLevel)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请先选择商品或项目大类！");
                return;
            }
            BaseSortInfo info = new BaseSortInfo();
            info.SortName = name;
            info.ParentId = (int)parent.Tag;
            info.SortType = "";
            DatabaseProvider.GetInstance().CreateBaseSort(info);
            LoadSort();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            TreeNode node = SelectSortNode;
            string name = txtSortName.Text.Trim();
            if (!IsSubSort(node) || name.Length == 0)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请选择要修改的分类并填写分类名称！");
                return;
            }
            BaseSortInfo info = new BaseSortInfo();
            info.Id = (int)node.Tag;
            info.SortName = name;
            // The parent stays the node's current parent; editing only renames.
            info.ParentId = (int)node.Parent.Tag;
            info.SortType = "";
            DatabaseProvider.GetInstance().UpdateBaseSort(info);
            LoadSort();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            TreeNode node = SelectSortNode;
            if (!IsSubSort(node))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请选择要删除的分类！");
                return;
            }
            int id = (int)node.Tag;
            // A category with child nodes, or one used by any member or product, is not deleted.
            if (node.Nodes.Count > 0 || DatabaseProvider.GetInstance().IsSortIdInUseMember(id) || DatabaseProvider.GetInstance().IsSortIdInUseProduct(id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "该分类正在使用中，不能删除！");
                return;
            }
            if (MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要删除分类【" + node.Text + "】吗？") == DialogResult.Yes)
            {
                DatabaseProvider.GetInstance().DeleteBaseSort(id);
                LoadSort();
            }
        }

        /// <summary>
        /// 可修改删除的分类 (不是根, 也不是商品、项目两个大类)
        /// </summary>
        private bool IsSubSort(TreeNode node)
        {
            // Roots and, for Product, the level-1 nodes are excluded; for Member every child node
            // qualifies.
            return node != null && node.Parent != null && !(rootType == "Product" && node.Level == 1);
        }

        private void InitializeComponent()
        {
            this.treeView = new TreeView();
            this.panelManage = new Panel();
            this.txtSortName = new TextBox();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnDel = new Button();
            this.panelManage.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // panelManage
            // 
            this.panelManage.Controls.Add(this.txtSortName);
            this.panelManage.Controls.Add(this.btnAdd);
            this.panelManage.Controls.Add(this.btnEdit);
            this.panelManage.Controls.Add(this.btnDel);
            this.panelManage.Dock = DockStyle.Bottom;
            this.panelManage.Name = "panelManage";
            this.panelManage.Size = new Size(180, 50);
            this.panelManage.Visible = false;
            // 
            // txtSortName
            // 
            this.txtSortName.Location = new Point(0, 2);
            this.txtSortName.MaxLength = 50;
            this.txtSortName.Name = "txtSortName";
            this.txtSortName.Size = new Size(178, 21);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(0, 26);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(58, 23);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new Point(60, 26);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(58, 23);
            this.btnEdit.Text = "修改";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new Point(120, 26);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(58, 23);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // SortTreeView
            // 
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.panelManage);
            this.Name = "SortTreeView";
            this.Size = new Size(180, 300);
            this.panelManage.ResumeLayout(false);
            this.panelManage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
