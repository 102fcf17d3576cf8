/*
 * Writes a recharge through frmadd and an old expense through the provider, then works
 * Panel_MoneyInOut. It checks the default date range, a hand-entered expense, the totals label, a
 * widened range and a bad amount. The list and the totals are read from the panel's controls after
 * each step.
 */
using System;
using System.Windows.Forms;
using CRM.V3_UI.MoneyInOut;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// Money in/out: entries written by recharges and by hand, listed by date and totalled.
    /// </summary>
    public class MoneyInOutTests
    {
        [Fact]
        public void RechargeIsIncomeExpenseLowersTheBalanceAndTheRangeLeavesOutOlderEntries()
        {
            using (TestDb db = new TestDb())
            {
                Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
                int mid = DataTests.AddMember(db.Dp, "15001", "粤N00001");
                CRM.fullmoney.frmadd add = new CRM.fullmoney.frmadd();
                add.clientid = mid;
                add.Show();
                Ui.Get<TextBox>(add, "txtPayMent").Text = "500";
                Ui.Call(add, "btnOk_Click");
                // Dated two months back, this 999 expense falls outside the panel's default range,
                // so only the recharge is listed at first.
                db.Dp.CreateMoneyInOut(new MoneyInOutInfo { InOut = "支出", SortId = 41, Money = 999, Remark = "上月工资", Adminid = 1, ObjectId = "", AddTime = DateTime.Today.AddMonths(-2) });

                Panel_MoneyInOut panel = new Panel_MoneyInOut();
                Form host = Ui.Host(panel);
                ListView lv = Ui.Get<ListView>(panel, "lv_money");
                Assert.Single(lv.Items);
                Assert.Equal("收入", lv.Items[0].SubItems[1].Text);
                Assert.Equal("充值收入", lv.Items[0].SubItems[2].Text);

                Ui.Get<ComboBox>(panel, "cmbSort").Text = "支出/房租水电";
                Ui.Get<TextBox>(panel, "txtMoney").Text = "200";
                Ui.Get<TextBox>(panel, "txtRemark").Text = "水电费";
                Ui.Call(panel, "btnAdd_Click");
                Assert.Equal(2, lv.Items.Count);
                // Income of 500 minus an expense of 200 gives a balance of 300; the 999 entry lies
                // outside the range and is not counted.
                Assert.Equal("收入合计：500.00    支出合计：200.00    结余：300.00", Ui.Get<Label>(panel, "lblTotal").Text);

                // Moving the start three months back takes in the older entry, so the list grows
                // to three rows.
                Ui.Get<DateTimePicker>(panel, "dtpStart").Value = DateTime.Today.AddMonths(-3);
                Ui.Call(panel, "btnSearch_Click");
                Assert.Equal(3, lv.Items.Count);

                // A non-numeric amount is refused through a message box.
                Ui.Get<TextBox>(panel, "txtMoney").Text = "abc";
                Ui.Run(delegate { Ui.Call(panel, "btnAdd_Click"); });
                Assert.Contains("请填写正确的金额！", Ui.Messages[0]);
                host.Close();
            }
        }
    }
}
