/*
 * Exercises the settings window's backup and times-card panels, taken from frm_SysSetup's private
 * fields. Their effects are checked in the database, on disk and in a second settings window.
 * Handlers that answer with a message box run inside Ui.Run, and each check reads the first
 * recorded text.
 */
using System.IO;
using System.Windows.Forms;
using CRM.items;
using CRM.systemmanage;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// System settings: database backup and times-card items, through the panels frm_SysSetup hosts.
    /// </summary>
    public class SetupTests
    {
        [Fact]
        public void BackupCopiesTheDatabaseAndATargetWithoutMdbIsRefused()
        {
            using (TestDb db = new TestDb())
            {
                frm_SysSetup setup = new frm_SysSetup();
                setup.Show();
                panel_DbBackUp backup = Ui.Get<panel_DbBackUp>(setup, "panelDbBackUp");
                // The backup must be a byte-for-byte copy of access_db.config, the database file
                // TestDb built, and a .txt target is tried first to see it refused.
                string target = Path.Combine(db.Folder, "backup.mdb");
                Ui.Get<TextBox>(backup, "txtFile").Text = Path.Combine(db.Folder, "backup.txt");
                Ui.Run(delegate { Ui.Call(backup, "butbackup_Click"); });
                Assert.Contains("请选择备份数据库的保存路径！", Ui.Messages[0]);
                Ui.Get<TextBox>(backup, "txtFile").Text = target;
                Ui.Run(delegate { Ui.Call(backup, "butbackup_Click"); });
                Assert.Contains("备份成功！", Ui.Messages[0]);
                Assert.True(Ui.Get<Button>(backup, "butbackup").Enabled);
                Assert.Equal(File.ReadAllBytes(Path.Combine(db.Folder, "access_db.config")), File.ReadAllBytes(target));
                setup.Close();
            }
        }

        [Fact]
        public void TimesCardItemIsAddedEditedRefusedInUseAndTheNegativeSettingIsKept()
        {
            using (TestDb db = new TestDb())
            {
                frm_SysSetup setup = new frm_SysSetup();
                setup.Show();
                panel_TimesCardItem items = Ui.Get<panel_TimesCardItem>(setup, "panelTimesCardItem");
                Ui.Get<TabControl>(setup, "tabControl").SelectedIndex = 1;
                Ui.Get<TextBox>(items, "txtcard").Text = "洗车5次";
                Ui.Get<TextBox>(items, "txtcount").Text = "5";
                // The price is entered with the ￥ sign and two decimals, and the panel is expected
                // to accept it.
                Ui.Get<TextBox>(items, "txtcardmoney").Text = "￥100.00";
                Ui.Run(delegate { Ui.Call(items, "butcard_Click"); });
                ListView lv = Ui.Get<ListView>(items, "lvcard");
                Assert.Equal("洗车5次", lv.Items[0].Text);

                Ui.Get<TextBox>(items, "txtcard").Text = "洗车5次";
                // Leaving the name box with a name already listed must raise the duplicate
                // warning. Ui.Click passes txtcard itself as the sender.
                Ui.Run(delegate { Ui.Click(items, "txtcard_Leave", "txtcard"); });
                Assert.Contains("该次卡项目已存在！", Ui.Messages[0]);

                lv.Items[0].Selected = true;
                // Double-clicking the selected row loads the item for editing, so the next
                // butcard_Click must update its money to 120 instead of adding a second item.
                Ui.Call(items, "lvcard_DoubleClick");
                Ui.Get<TextBox>(items, "txtcardmoney").Text = "￥120.00";
                Ui.Run(delegate { Ui.Call(items, "butcard_Click"); });
                TimesCardItemInfo info = db.Dp.GetTimesCardItemInfo("洗车5次");
                Assert.Equal(120m, info.TimesCardMoney);

                int cid = db.Dp.CreateClient(new ClientInfo { Name = "孙八", VipCode = "13001", RecentDate = System.DateTime.Now });
                // A card that uses the item must make deleting it fail with the in-use message.
                db.Dp.CreateCard(new NumberCardInfo { ClientId = cid, NumberCardItem = info.Id, Count = 5, OverCount = 5, EndDate = System.DateTime.Today.AddYears(1), CreateDate = System.DateTime.Now }, 120, 120, 0, "", 0, 1);
                lv.Items[0].Selected = true;
                Ui.Run(delegate { Ui.Call(items, "butdelcard_Click"); });
                Assert.Contains("该数据正在使用，不能进行删除！", Ui.Messages[0]);

                // After the box is checked and its click handler run, a new settings window must
                // still show it checked once its tab is selected and pending messages are
                // processed, so the setting outlives the form.
                Ui.Get<CheckBox>(items, "checkBox1").Checked = true;
                Ui.Run(delegate { Ui.Call(items, "checkBox1_Click"); });
                setup.Close();
                frm_SysSetup again = new frm_SysSetup();
                again.Show();
                Ui.Get<TabControl>(again, "tabControl").SelectedIndex = 1;
                Application.DoEvents();
                Assert.True(Ui.Get<CheckBox>(Ui.Get<panel_TimesCardItem>(again, "panelTimesCardItem"), "checkBox1").Checked);
                again.Close();
            }
        }
    }
}
