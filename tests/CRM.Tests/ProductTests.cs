/*
 * Tests for the stock screen: they add products, write stock-in, stock-out and stock-take
 * documents through their forms, delete documents, and check the per-store counts read back
 * through db.Dp. Each test builds its own TestDb. Forms opened from panel_Product are driven
 * inside Ui.Run callbacks, while stand-alone forms are shown and called directly. AddLine is the
 * shared way to put one product line on any document form.
 */
using System.Windows.Forms;
using CRM.product;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// The stock screen's jobs, through panel_Product and its forms.
    /// </summary>
    public class ProductTests
    {
        /// <summary>
        /// Logs in as the seeded admin before building the panel, then hosts it. The caller closes
        /// host.
        /// </summary>
        private static panel_Product OpenPanel(TestDb db, out Form host)
        {
            Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
            panel_Product panel = new panel_Product();
            host = Ui.Host(panel);
            return panel;
        }

        /// <summary>
        /// Picks the product by its id through SelectedValue, types the amount and adds the line.
        /// doc can be any of the document forms that have these controls.
        /// </summary>
        private static void AddLine(Form doc, string productid, string amount)
        {
            Ui.Get<ComboBox>(doc, "cmbProduct").SelectedValue = productid;
            Ui.Get<TextBox>(doc, "txtAmount").Text = amount;
            Ui.Call(doc, "btnAdd_Click");
        }

        /// <summary>
        /// One product's stock walks through 5 in and then several refused outs before 2 out,
        /// ending at 3. The same product code is then refused a second time.
        /// </summary>
        [Fact]
        public void ProductAddedStockedInFiveAndOutTwoShowsThreeAndDuplicateCodeIsRefused()
        {
            using (TestDb db = new TestDb())
            {
                Form host;
                panel_Product panel = OpenPanel(db, out host);
                Ui.Run(delegate { Ui.Call(panel, "btnAdd_Click"); }, f =>
                {
                    if (f is frmProductAdd)
                    {
                        // Only the code is filled in at first, so the save must stop with the
                        // missing-name text. The form stays open, and the name and price are then
                        // filled in.
                        Ui.Get<TextBox>(f, "txtProductId").Text = "JY001";
                        Ui.Call(f, "btnOk_Click");
                        Assert.Equal("请填写商品名称！", Ui.Get<Label>(f, "txtTipInfo").Text);
                        Ui.Get<TextBox>(f, "txtProductName").Text = "机油5W30";
                        Ui.Get<TextBox>(f, "txtSalePrice").Text = "300";
                        Ui.Call(f, "btnOk_Click");
                    }
                    // Answering None leaves the dialog result to the form itself.
                    return DialogResult.None;
                });
                Ui.Run(delegate { Ui.Call(panel, "btnIn_Click"); }, f =>
                {
                    if (f is frmProductIn)
                    {
                        // The stock-in adds 5 to JY001. No store is chosen, and the checks below
                        // show it lands in Store1.
                        AddLine(f, "JY001", "5");
                        Ui.Call(f, "btnSave_Click");
                    }
                    return DialogResult.None;
                });
                Ui.Run(delegate { Ui.Call(panel, "btnOut_Click"); }, f =>
                {
                    if (f is frmProductOut)
                    {
                        // 9 is more than the 5 held, so the save must report insufficient stock.
                        // The first btnDel_Click has no row selected. The second removes the line
                        // once it is selected.
                        AddLine(f, "JY001", "9");
                        Ui.Call(f, "btnSave_Click");
                        Assert.Contains("库存不足", Ui.Get<Label>(f, "txtTipInfo").Text);
                        Ui.Call(f, "btnDel_Click");
                        Ui.Get<ListView>(f, "listView").Items[0].Selected = true;
                        Ui.Call(f, "btnDel_Click");
                        // Two lines of 3 for the same product add up to 6, which is more than 5.
                        // The check is on the sum of the lines, not on each line, so this is
                        // refused as well.
                        AddLine(f, "JY001", "3");
                        AddLine(f, "JY001", "3");
                        Ui.Call(f, "btnSave_Click");
                        Assert.Contains("库存不足", Ui.Get<Label>(f, "txtTipInfo").Text);
                        // The list is emptied directly, and a single line of 2 then saves, leaving
                        // 5 - 2 = 3 in both Store and Store1.
                        Ui.Get<ListView>(f, "listView").Items.Clear();
                        AddLine(f, "JY001", "2");
                        Ui.Call(f, "btnSave_Click");
                    }
                    return DialogResult.None;
                });
                ProductInfo p = db.Dp.GetProductInfo("JY001");
                Assert.Equal(3, p.Store);
                Assert.Equal(3, p.Store1);
                Assert.False(p.IsItem);
                ListView list = Ui.Get<ListView>(panel, "listView");
                // Subitem 3 of a product row in the panel shows the total stock, which is 3 here.
                Assert.Contains(list.Items.Cast(), i => i.Text == "JY001" && i.SubItems[3].Text == "3");

                // A second add using the same code JY001 must be refused with the code-exists
                // text. The dialog is then cancelled.
                Ui.Run(delegate { Ui.Call(panel, "btnAdd_Click"); }, f =>
                {
                    if (f is frmProductAdd)
                    {
                        Ui.Get<TextBox>(f, "txtProductId").Text = "JY001";
                        Ui.Get<TextBox>(f, "txtProductName").Text = "另一个";
                        Ui.Call(f, "btnOk_Click");
                        Assert.Equal("商品编号已经存在！", Ui.Get<Label>(f, "txtTipInfo").Text);
                    }
                    return DialogResult.Cancel;
                });
                host.Close();
            }
        }

        /// <summary>
        /// A stock-in to the fourth store, and the stock take that follows, are each undone by
        /// deleting their document in frmProductDoc.
        /// </summary>
        [Fact]
        public void StockTakeSetsTheCountAndDeletingAStockInDocumentTakesItBack()
        {
            using (TestDb db = new TestDb())
            {
                DataTests.AddProduct(db.Dp, "JY002");
                frmProductIn stockIn = new frmProductIn();
                stockIn.Show();
                // Store index 3 is the fourth entry. The assertion below shows the stock lands in
                // Store4.
                Ui.Get<ComboBox>(stockIn, "cmbStore").SelectedIndex = 3;
                AddLine(stockIn, "JY002", "4");
                Ui.Call(stockIn, "btnSave_Click");
                Assert.Equal(4, db.Dp.GetProductInfo("JY002").Store4);

                frmProductDoc docs = new frmProductDoc();
                docs.Show();
                ListView lv = Ui.Get<ListView>(docs, "lvDoc");
                // Only the stock-in just saved exists, so the document list has exactly one row.
                // Deleting it takes Store and Store4 back to 0 and removes the row.
                Assert.Single(lv.Items);
                lv.Items[0].Selected = true;
                Ui.Run(delegate { Ui.Call(docs, "btnDel_Click"); });
                Assert.Equal(0, db.Dp.GetProductInfo("JY002").Store);
                Assert.Equal(0, db.Dp.GetProductInfo("JY002").Store4);
                Assert.Empty(lv.Items);
                docs.Close();

                frmProductCheck check = new frmProductCheck();
                check.Show();
                Ui.Get<ComboBox>(check, "cmbProduct").SelectedValue = "JY002";
                Ui.Call(check, "cmbProduct_SelectionChangeCommitted");
                // The stock take sets Store1 to 6 and Store2 to 1, so the total Store becomes 6 +
                // 1 = 7.
                Ui.Get<TextBox>(check, "txtStore1").Text = "6";
                Ui.Get<TextBox>(check, "txtStore2").Text = "1";
                Ui.Call(check, "btnAdd_Click");
                Ui.Call(check, "btnCheck_Click");
                Assert.Equal(7, db.Dp.GetProductInfo("JY002").Store);
                Assert.Equal(6, db.Dp.GetProductInfo("JY002").Store1);

                docs = new frmProductDoc();
                docs.Show();
                // The third document type is chosen and searched so that the stock-take document
                // is listed. Deleting it brings Store and Store1 back to 0.
                Ui.Get<ComboBox>(docs, "cmbType").SelectedIndex = 2;
                Ui.Call(docs, "btnSearch_Click");
                lv = Ui.Get<ListView>(docs, "lvDoc");
                lv.Items[0].Selected = true;
                Ui.Run(delegate { Ui.Call(docs, "btnDel_Click"); });
                Assert.Equal(0, db.Dp.GetProductInfo("JY002").Store);
                Assert.Equal(0, db.Dp.GetProductInfo("JY002").Store1);
                docs.Close();
            }
        }

        /// <summary>
        /// The category tree under the root splits goods from items: JY003 is listed only under the
        /// goods node, and XM001 only under the second node. A supplier saved through its link then
        /// appears in the supplier tree.
        /// </summary>
        [Fact]
        public void CategoryTreeFiltersGoodsFromItemsAndSuppliersAreKept()
        {
            using (TestDb db = new TestDb())
            {
                DataTests.AddProduct(db.Dp, "JY003");
                Form host;
                panel_Product panel = OpenPanel(db, out host);
                CRM.V3_UI.Sort.SortTreeView tree = Ui.Get<CRM.V3_UI.Sort.SortTreeView>(panel, "treeView1");
                ListView list = Ui.Get<ListView>(panel, "listView");
                tree.SortTree.SelectedNode = tree.SortTree.Nodes[0].Nodes[0];
                Assert.Equal("商品", tree.SelectSortNode.Text);
                // Under the goods node, the list holds exactly JY003, in that order and with
                // nothing else.
                Assert.Equal(new[] { "JY003" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(list.Items.Cast(), i => i.Text)));
                tree.SortTree.SelectedNode = tree.SortTree.Nodes[0].Nodes[1];
                Assert.DoesNotContain(list.Items.Cast(), i => i.Text == "JY003");
                // XM001 is not added by this test, yet it must be listed under the second node.
                Assert.Contains(list.Items.Cast(), i => i.Text == "XM001");

                // The link handler is called with event args built from a null link. The callback
                // fills in and saves the supplier form.
                Ui.Run(delegate { Ui.Call(panel, "linkLabel3_LinkClicked", new LinkLabelLinkClickedEventArgs(null)); }, f =>
                {
                    Ui.Get<TextBox>(f, "txtName").Text = "壳牌供应商";
                    Ui.Call(f, "btnSave_Click");
                    return DialogResult.None;
                });
                // The saved supplier becomes the first child of the root in treeView2.
                Assert.Equal("壳牌供应商", Ui.Get<CRM.V3_UI.Sort.SortTreeView>(panel, "treeView2").SortTree.Nodes[0].Nodes[0].Text);
                host.Close();
            }
        }
    }

    /// <summary>
    /// Lets LINQ and the xunit Contains/DoesNotContain predicates work on ListView items.
    /// </summary>
    internal static class ListViewExtensions
    {
        /// <summary>
        /// Yields each ListViewItem so the non-generic item collection can be used as a typed
        /// sequence. Call sites use it with no type argument.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<ListViewItem> Cast(this ListView.ListViewItemCollection items)
        {
            foreach (ListViewItem i in items)
                yield return i;
        }
    }
}
