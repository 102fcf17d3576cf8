/*
 * Tests for the query centre and the report screens. Each test writes its own clients,
 * transactions, members, cards and stock rows, then opens the screen and checks the labels and
 * list rows it shows. Sale is the shared way to record one client with one transaction. The export
 * test reads the generated .xls files back through ExportTests helpers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CRM.product;
using CRM.Query;
using CRM.reporting;
using CRM.systemmanage;
using Dalreria.Data;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// The query centre and the report screens, on rows the tests write.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Creates a client with the given vip code and a name built from it. It then records one
        /// transaction for that client, with Money and YesMoney both set to money, and returns the
        /// new client id.
        /// </summary>
        private static int Sale(IDataProvider dp, string vipcode, decimal money)
        {
            int id = dp.CreateClient(new ClientInfo { Name = "客户" + vipcode, VipCode = vipcode, RecentDate = DateTime.Now });
            dp.CreateTrans(new TransactionInfo { ClientID = id, ParentID = 4, Item = 1, Money = money, YesMoney = money, TransactionDate = DateTime.Now, Remark = "" }, "", "");
            return id;
        }

        /// <summary>
        /// Two sales of 50 and 300 drive the month tab and the report tab. A start date after the
        /// end date must be refused.
        /// </summary>
        [Fact]
        public void MonthStatisticsCountTwoSalesAndTop10OrdersByMoneyAndAnInvertedRangeIsRefused()
        {
            using (TestDb db = new TestDb())
            {
                Sale(db.Dp, "12001", 50);
                int big = Sale(db.Dp, "12002", 300);
                // The 300 client is put in group 2, and a base-data row with value 2 names that
                // group. This lets the group list show the name.
                DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, "update crm_clientfields set clientgroup=2 where id=" + big);
                DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, "insert into crm_basedata ([parentid],[value],[text],[isdel]) values (3,2,'大客户',1)");
                frmreporting report = new frmreporting();
                report.Show();
                Ui.Get<TabControl>(report, "tabControl1").SelectedIndex = 1;
                // Setting SelectedIndex alone is not relied on; the change handler is called
                // directly to load the tab.
                Ui.Call(report, "tabControl1_SelectedIndexChanged");
                // Two sales total 50 + 300 = 350. The client list is ordered by money, so 12002
                // with 300 comes first.
                Assert.Equal("2", Ui.Get<Label>(report, "lbl_lm_transcount").Text);
                Assert.Equal(350m, decimal.Parse(Ui.Get<Label>(report, "lbl_lm_money").Text));
                Assert.Equal("12002", Ui.Get<ListView>(report, "lv_lm_client").Items[0].Text);
                Assert.Equal("大客户", Ui.Get<ListView>(report, "lv_lm_group").Items[0].Text);

                Ui.Get<TabControl>(report, "tabControl1").SelectedIndex = 4;
                Ui.Call(report, "tabControl1_SelectedIndexChanged");
                Assert.Equal("2", Ui.Get<Label>(report, "lbl_r_transcount").Text);
                // The start date is moved three days past today, so searching must raise the
                // start-before-end message.
                Ui.Get<DateTimePicker>(report, "dtpstatr").Value = DateTime.Today.AddDays(3);
                Ui.Run(delegate { Ui.Call(report, "butrep_Click"); });
                Assert.Contains("开始日期必须小于或等于结束日期！", Ui.Messages[0]);
                report.Close();
            }
        }

        /// <summary>
        /// Shows, through one shared query window, a repayment record, a ranking by consumption,
        /// and the owed amount left after a repayment.
        /// </summary>
        [Fact]
        public void QueryCentreShowsRepaymentsAndConsumptionRanking()
        {
            using (TestDb db = new TestDb())
            {
                int a = DataTests.AddMember(db.Dp, "12101", "粤L00001");
                int b = DataTests.AddMember(db.Dp, "12102", "粤L00002");
                MemberInfo mb = db.Dp.GetMemberInfo(b);
                // Member b has spent 900 and owes 100, and member a has spent 200. This makes b
                // first in the ranking and the only member in the debt statistics.
                mb.ConsumePrice = 900;
                mb.OwedMoney = 100;
                db.Dp.UpdateMember(mb);
                MemberInfo ma = db.Dp.GetMemberInfo(a);
                ma.ConsumePrice = 200;
                db.Dp.UpdateMember(ma);
                db.Dp.CreateRepaymentInfo(new RepaymentInfo { ClientId = b, Money = 40, PreMoney = 0, Remark = "还一部分", CreateDate = DateTime.Now });
                Frm_QueryBase query = Frm_QueryBase.Instance;
                query.Show();
                ListView result = Ui.Get<ListView>(query, "lvResult");
                // Setting QueryName reloads lvResult, so each assertion reads the result of the
                // query just named.
                query.QueryName = "客户还款记录";
                Assert.Single(result.Items);
                Assert.Equal("12102", result.Items[0].Text);
                Assert.Equal("40.00", result.Items[0].SubItems[1].Text);
                query.QueryName = "客户消费总额排行";
                Assert.Equal("12102", result.Items[0].Text);
                Assert.Equal("12101", result.Items[1].Text);
                query.QueryName = "客户欠款统计";
                Assert.Single(result.Items);
                // b owes 100 and has a repayment of 40, and subitem 4 of the debt row reads 60.00.
                Assert.Equal("60.00", result.Items[0].SubItems[4].Text);
                // The shared Instance is disposed rather than closed at the end.
                query.Dispose();
            }
        }

        /// <summary>
        /// A five-use card sold to a client, and that client's sale of 120, feed the card report,
        /// the consumption records and their exports. A stock-in of 8 then feeds the stock summary.
        /// </summary>
        [Fact]
        public void TimesCardReportListsTheCardAndConsumptionRecordsAndStockSummaryShowTheDay()
        {
            using (TestDb db = new TestDb())
            {
                db.Dp.CreateTimesCardItemInfo(new TimesCardItemInfo { TimesCardName = "打蜡5次", TimesCardMoney = 300, IsDel = 1, Count = 5 });
                int cid = Sale(db.Dp, "12201", 120);
                // The card ends 30 days from today. The card report shows that as 30天 in subitem
                // 7, with the item name in subitem 4.
                db.Dp.CreateCard(new NumberCardInfo { ClientId = cid, NumberCardItem = db.Dp.GetTimesCardItemInfo("打蜡5次").Id, Count = 5, OverCount = 5, EndDate = DateTime.Today.AddDays(30), CreateDate = DateTime.Now }, 300, 300, 0, "", 0, 1);
                frmnumbercar cards = new frmnumbercar();
                cards.Show();
                ListView lv = Ui.Get<ListView>(cards, "lv_transexport");
                Assert.Single(lv.Items);
                Assert.Equal("打蜡5次", lv.Items[0].SubItems[4].Text);
                Assert.Equal("30天", lv.Items[0].SubItems[7].Text);
                cards.Close();

                frmTransExportDT records = new frmTransExportDT();
                records.Show();
                Ui.Call(records, "butsearch_Click");
                ListView rows = Ui.Get<ListView>(records, "lv_transexport");
                // The records list holds two rows, the sale and the card purchase, and the total
                // label contains 120 + 300 = 420.00.
                Assert.Equal(2, rows.Items.Count);
                Assert.Contains("420.00", Ui.Get<Label>(records, "lbl_tongji").Text);
                // Type 4 with service type 2 matches no rows. Switching to service type 1 lists
                // the sale under 洗车 in subitem 4.
                Ui.Get<ComboBox>(records, "cmbtype").SelectedValue = 4;
                Ui.Get<ComboBox>(records, "cmbservicetype").SelectedValue = 2;
                Ui.Call(records, "butsearch_Click");
                Assert.Empty(rows.Items);
                Ui.Get<ComboBox>(records, "cmbservicetype").SelectedValue = 1;
                Ui.Call(records, "butsearch_Click");
                Assert.Equal("洗车", rows.Items[0].SubItems[4].Text);
                // Today's export folder is deleted first, so numbering restarts. The two exports
                // are then written as 000 and 001, and the first must contain two rows.
                string dir = ExportTests.Local(@"消费记录流水账\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\");
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
                Ui.Run(delegate { Ui.Call(records, "butexport_Click"); });
                Ui.Run(delegate { Ui.Call(records, "butexport_Click"); });
                string serial = Path.Combine(dir, "消费记录流水账" + DateTime.Now.ToString("yyyyMMdd"));
                Assert.Equal(2, ExportTests.Rows(serial + "000.xls").Count);
                Assert.True(File.Exists(serial + "001.xls"));
                Ui.Run(delegate { Ui.Call(records, "butexport2_Click"); });
                // The detailed report export must have at least one row containing 洗车.
                Assert.Contains(ExportTests.Rows(Directory.GetFiles(dir, "详细营业报表*.xls")[0]), r => r.Contains("洗车"));
                records.Close();

                DataTests.AddProduct(db.Dp, "P300");
                // The stock-in of 8 at 60 goes in through the data provider rather than a form.
                // The summary's single row shows 8 in subitem 4.
                db.Dp.CreateProductInInfo(new ProductInOutInfo { InOutId = "RK300", Type = "入库", InOutType = "采购入库", WorkerId = "1", StorePos = "仓库A", StorePosCol = "Store1" },
                    new[] { new ProductInOutItemInfo { ProInOutId = "RK300", ProductId = "P300", Amount = 8, Price = 60 } }, false);
                panel_ProductInOutItem summary = new panel_ProductInOutItem();
                Form host = Ui.Host(summary);
                ListView items = Ui.Get<ListView>(summary, "listView1");
                Assert.Single(items.Items);
                Assert.Equal("8", items.Items[0].SubItems[4].Text);
                host.Close();
            }
        }
    }
}
