/*
 * Drives the reminder view and its edit dialog against a test database. A reminder is found by
 * type and status, marked contacted, and edited into a follow-up one year on; then a reminder due
 * today is listed along with a count.
 */
using System;
using System.Windows.Forms;
using CRM.awake;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// Reminders: panel_AwakeView and frmAwakeEdit.
    /// </summary>
    public class AwakeTests
    {
        /// <summary>
        /// Sets the type and status filters by their combo text and runs the search; the asserts
        /// after each call see only the matching rows.
        /// </summary>
        private static void Search(panel_AwakeView view, string type, string result)
        {
            Ui.Get<ComboBox>(view, "cmbType").Text = type;
            Ui.Get<ComboBox>(view, "cmbResult").Text = result;
            Ui.Call(view, "btnSearch_Click");
        }

        [Fact]
        public void ReminderIsListedMarkedContactedAndRescheduled()
        {
            using (TestDb db = new TestDb())
            {
                Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
                DataTests.AddMember(db.Dp, "11001", "粤K00001");
                db.Dp.CreateAwakeInfo(new AwakeInfo { VipCode = "11001", CarNum = "粤K00001", Type = "年检提醒", AwakeTime = DateTime.Today.AddDays(2), Content = "客户年检到期" });
                panel_AwakeView view = new panel_AwakeView();
                Form host = Ui.Host(view);
                ListView lv = Ui.Get<ListView>(view, "lv_awake");
                Search(view, "年检提醒", "未联系");
                Assert.Single(lv.Items);
                Assert.Equal("11001", lv.Items[0].Text);
                // A different type with the same status finds nothing, which shows that the type
                // filter applies.
                Search(view, "生日提醒", "未联系");
                Assert.Empty(lv.Items);

                Search(view, "年检提醒", "未联系");
                lv.Items[0].Selected = true;
                Ui.Call(view, "btnContacted_Click");
                // Marking it contacted drops it from the 未联系 list, and it then shows under 已联系.
                Assert.Empty(lv.Items);
                Search(view, "年检提醒", "已联系");
                Assert.Single(lv.Items);

                lv.Items[0].Selected = true;
                Ui.Run(delegate { Ui.Call(view, "btnEdit_Click"); }, f =>
                {
                    if (f is frmAwakeEdit)
                    {
                        // Empty content is refused with a message, and the same dialog then takes
                        // a second, valid try.
                        Ui.Get<TextBox>(f, "txtcontent").Text = "";
                        Ui.Call(f, "btnOk_Click");
                        Assert.Equal("请填写提醒内容！", Ui.Get<Label>(f, "txtTipInfo").Text);
                        Ui.Get<TextBox>(f, "txtcontent").Text = "年检已办，明年再提醒";
                        Ui.Get<CheckBox>(f, "cbnext").Checked = true;
                        Ui.Get<RadioButton>(f, "rbtimeyear2").Checked = true;
                        Ui.Call(f, "btnOk_Click");
                    }
                    return DialogResult.None;
                });
                // Checking cbnext with rbtimeyear2 creates a new uncontacted reminder whose date,
                // in column 5, is one year from today.
                Search(view, "年检提醒", "未联系");
                Assert.Single(lv.Items);
                Assert.Equal(DateTime.Now.AddYears(1).ToString("yyyy-MM-dd"), lv.Items[0].SubItems[5].Text);

                db.Dp.CreateAwakeInfo(new AwakeInfo { VipCode = "11001", CarNum = "粤K00001", Type = "保险提醒", AwakeTime = DateTime.Today, Content = "保险今日到期" });
                // The earlier reminders fall two days and one year away, so only the one due today
                // is listed and counted.
                Ui.Call(view, "btnToday_Click");
                Assert.Single(lv.Items);
                Assert.Equal("保险提醒", lv.Items[0].SubItems[4].Text);
                Assert.Equal("今日需提醒 1 条", Ui.Get<Label>(view, "lblCount").Text);
                host.Close();
            }
        }
    }
}
