/*
 * Drives the billing forms end to end against a test database. The member test opens the bill
 * panel for a card, checks that an empty bill is refused, then adds items, pays by card value and
 * checks the stored value, stock and line count. It then deletes the bill and checks that value
 * and stock are restored. The package test uses one '计次' item and checks its remaining count; the
 * walk-in test adds, edits and deletes lines and tracks the money of client '000000000'. Each test
 * builds its own TestDb in a using block and handles dialogs through Ui.Run callbacks that act on
 * the form they receive.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CRM.bill;
using CRM.client;
using CRM.transaction;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// Billing: bills for members, package consumption, the walk-in customer's records.
    /// </summary>
    public class BillTests
    {
        /// <summary>
        /// Stores the admin login in the static Program.adminInfo before the panel is built, then
        /// hosts the panel and starts a bill for the card. host is returned so the test can close
        /// it at the end.
        /// </summary>
        private static panel_BillHome OpenBill(TestDb db, string card, out Form host)
        {
            Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
            panel_BillHome bill = new panel_BillHome();
            host = Ui.Host(bill);
            bill.toCreateBill(card);
            return bill;
        }

        /// <summary>
        /// Adds one line the way a user would: choose the product, type the amount, then run the
        /// add button's handler.
        /// </summary>
        private static void AddItem(panel_BillHome bill, string productid, string amount)
        {
            Ui.Get<ComboBox>(bill, "cmbProduct").SelectedValue = productid;
            Ui.Get<TextBox>(bill, "txtAmount").Text = amount;
            Ui.Call(bill, "btnAddItem_Click");
        }

        [Fact]
        public void CardPaidBillWithTwoItemsLowersValueAndStockAndEmptyBillIsRefused()
        {
            using (TestDb db = new TestDb())
            {
                int mid = DataTests.AddMember(db.Dp, "90001", "粤J00001");
                db.Dp.CreateFullMoney(new FullMoneyInfo { ClientId = mid, Money = 500, BeforeMoney = 500, FavourType = "", Remark = "" });
                DataTests.AddProduct(db.Dp, "P100");
                db.Dp.CreateProductInInfo(new ProductInOutInfo { InOutId = "RK100", Type = "入库", InOutType = "采购入库", WorkerId = "1", StorePos = "仓库A", StorePosCol = "Store1" },
                    new[] { new ProductInOutItemInfo { ProInOutId = "RK100", ProductId = "P100", Amount = 5, Price = 60 } }, false);
                Form host;
                panel_BillHome bill = OpenBill(db, "90001", out host);
                // Saving before any item is added must be refused with the message checked next.
                Ui.Run(delegate { Ui.Call(bill, "btnSave_Click"); });
                Assert.Contains("请先添加消费项目！", Ui.Messages[0]);

                // Two lines go on the bill: 2 of P100, whose stock is 5 after the RK100 in order,
                // and 1 of XM002. The payable total comes to 300.00.
                AddItem(bill, "P100", "2");
                AddItem(bill, "XM002", "1");
                Assert.Equal("300.00", Ui.Get<TextBox>(bill, "txtRealPay").Text);
                // Payment index 1 is the option stored as '充值卡', which takes the total from the
                // member's value.
                Ui.Get<ComboBox>(bill, "cmbPayType").SelectedIndex = 1;
                Ui.Run(delegate { Ui.Call(bill, "btnSave_Click"); });
                Assert.Contains("结算成功", Ui.Messages[0]);

                // Value drops from 500 to 200 (500 - 300), and P100 stock from 5 to 3 (5 - 2).
                Assert.Equal(200m, db.Dp.GetMemberInfo("90001").Value);
                Assert.Equal(3, db.Dp.GetProductInfo("P100").Store);
                // The saved bill's id is read from the first row of lvBill.
                string billid = Ui.Get<ListView>(bill, "lvBill").Items[0].Text;
                int items = 0;
                using (IDataReader dr = db.Dp.GetBillItemDr(billid))
                    while (dr.Read())
                        items++;
                Assert.Equal(2, items);
                Assert.Equal("充值卡", db.Dp.GetBillInfoByBillId(billid).PayType);
                Assert.Equal("无优惠", db.Dp.GetBillInfoByBillId(billid).FavourType);

                // Deleting the bill must undo both effects: value back to 500 and stock back to 5.
                Ui.Get<ListView>(bill, "lvBill").Items[0].Selected = true;
                Ui.Run(delegate { Ui.Call(bill, "btnDelBill_Click"); });
                Assert.Equal(500m, db.Dp.GetMemberInfo("90001").Value);
                Assert.Equal(5, db.Dp.GetProductInfo("P100").Store);
                host.Close();
            }
        }

        [Fact]
        public void PackageItemOnABillLowersItsRemainingTimes()
        {
            using (TestDb db = new TestDb())
            {
                DataTests.AddMember(db.Dp, "90002", "粤J00002");
                // Creates a package sale ending a year from today, with a '计次' item XM001 that
                // holds 10 uses in LastTime.
                int saleid = db.Dp.CreateDinnerSale(new DinnerSaleInfo { CardId = "90002", DinnerId = 1, RealPay = 200, AddTime = DateTime.Now, EndTime = DateTime.Today.AddYears(1) }, 0);
                db.Dp.CreateMemberDinnerItem(new MemberDinnerItemInfo { CardId = "90002", DinnerId = 1, DinnerSaleId = saleid, ProductId = "XM001", LastTime = "10", Discount = 1, DinnerType = "计次", TimeLimitType = "" });
                Form host;
                panel_BillHome bill = OpenBill(db, "90002", out host);
                // The callback ticks the first item in the package dialog and confirms it.
                Ui.Run(delegate { Ui.Call(bill, "btnDinner_Click"); }, f =>
                {
                    Ui.Get<ListView>(f, "ListView1").Items[0].Checked = true;
                    Ui.Call(f, "btnOk_Click");
                    return DialogResult.OK;
                });
                // A package use costs nothing, so the payable total is 0.00.
                Assert.Equal("0.00", Ui.Get<TextBox>(bill, "txtRealPay").Text);
                Ui.Run(delegate { Ui.Call(bill, "btnSave_Click"); });
                // After saving, the remaining count drops from 10 to 9. The row still appears in
                // GetMemberDinnerItemDr(string) because 9 is at least 1 and the sale has not
                // ended.
                using (IDataReader dr = db.Dp.GetMemberDinnerItemDr("90002"))
                {
                    Assert.True(dr.Read());
                    Assert.Equal("9", dr["lasttime"].ToString());
                }
                Assert.Equal(2, db.Dp.GetMemberInfo("90002").ConsumeTime);
                host.Close();
            }
        }

        [Fact]
        public void WalkInServiceAndStockSalesAreListedEditedAndDeleted()
        {
            using (TestDb db = new TestDb())
            {
                frmSanHu sanhu = new frmSanHu();
                sanhu.Show();
                // Adds a service line by picking the second cmbitem entry and saving. Any other
                // form the callback receives is answered with OK.
                Ui.Run(delegate { Ui.Click(sanhu, "Control_Click", "butAddTrans"); }, f =>
                {
                    if (f is frmTransactionAdd)
                    {
                        Ui.Get<ComboBox>(f, "cmbitem").SelectedIndex = 1;
                        Ui.Call(f, "cmbitem_SelectionChangeCommitted");
                        Ui.Run(delegate { Ui.Call(f, "butadd_Click"); });
                    }
                    return DialogResult.OK;
                });
                // Adds a stock sale of 1 × 玻璃水 at ￥15.00 through frmTransKCAdd.
                Ui.Run(delegate { Ui.Click(sanhu, "Control_Click", "butTransKC"); }, f =>
                {
                    if (f is frmTransKCAdd)
                    {
                        Ui.Get<TextBox>(f, "txtNewProduct").Text = "玻璃水";
                        Ui.Get<TextBox>(f, "txtamount").Text = "1";
                        Ui.Get<TextBox>(f, "txtRealMoney").Text = "￥15.00";
                        Ui.Get<TextBox>(f, "txtmoney").Text = "￥15.00";
                        Ui.Run(delegate { Ui.Call(f, "butadd_Click"); });
                    }
                    return DialogResult.OK;
                });
                ListView lv = Ui.Get<ListView>(sanhu, "lv_trans");
                // Both lines must be listed, and any shown messages become the failure text.
                Assert.True(2 == lv.Items.Count, string.Join("\n", Ui.Messages));
                int kcid = db.Dp.KC_IsExistProductName("玻璃水");
                // Selling 1 leaves sumcount at 0. The client's money is 95, so the service line
                // accounts for 80 (95 - 15).
                Assert.Equal("0", db.Dp.KC_GetProductFields("sumcount", kcid));
                int clientid = db.Dp.GetClientId("000000000");
                Assert.Equal(95m, db.Dp.GetClientInfo(clientid).Money);

                foreach (ListViewItem item in lv.Items)
                    item.Selected = item.Text == "玻璃水";
                // Opening the stock line must offer two charge types. Cancel leaves the line
                // unchanged.
                Ui.Run(delegate { Ui.Call(sanhu, "lv_trans_DoubleClick"); }, f =>
                {
                    Assert.Equal(2, Ui.Get<ComboBox>(f, "cmbChargeType").Items.Count);
                    return DialogResult.Cancel;
                });

                foreach (ListViewItem item in lv.Items)
                    item.Selected = item.Text == "打蜡";
                // Editing the 打蜡 service to ￥50.00 changes the money to 50 + 15 = 65.
                Ui.Run(delegate { Ui.Call(sanhu, "lv_trans_DoubleClick"); }, f =>
                {
                    if (f is frmTransactionEdit)
                    {
                        Ui.Get<TextBox>(f, "txtmoney").Text = "￥50.00";
                        Ui.Run(delegate { Ui.Call(f, "butedit_Click"); });
                    }
                    return DialogResult.OK;
                });
                Assert.Equal(65m, db.Dp.GetClientInfo(clientid).Money);

                // Deleting every line brings money back to 0 and returns the sold unit, so
                // sumcount is 1 again.
                foreach (ListViewItem item in lv.Items)
                    item.Selected = true;
                Ui.Run(delegate { Ui.Click(sanhu, "Control_Click", "butdeltrans"); });
                Assert.Equal(0m, db.Dp.GetClientInfo(clientid).Money);
                Assert.Equal("1", db.Dp.KC_GetProductFields("sumcount", kcid));
                Assert.Empty(lv.Items);
                // An out-stock of 2 at 7.25 gives a sum of 2 × 7.25 = 14.5 over today's range.
                db.Dp.KC_CreateOutStock(new KCOutStockInfo { Product = kcid, OutCount = 2, OutPrice = 7.25m, Remark = "", CreateDate = DateTime.Now });
                Assert.Equal(14.5m, db.Dp.KC_GetOutStockSumPrice(0, DateTime.Today.ToString(), DateTime.Today.AddDays(1).ToString()));
                sanhu.Close();
            }
        }
    }
}
