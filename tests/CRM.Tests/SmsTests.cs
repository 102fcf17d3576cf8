/*
 * Gives members mobile numbers and picks them all through the SMS centre's number dialog. It then
 * sends one message and checks the line written to the gateway's outbox file. Finally it checks
 * that a malformed number is refused without a second line.
 */
using System.IO;
using System.Windows.Forms;
using CRM.SMS;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// The SMS centre: numbers picked from the members, the message written to the gateway's outbox.
    /// </summary>
    public class SmsTests
    {
        /// <summary>
        /// Adds a member under the card code and sets its mobile number.
        /// </summary>
        private static void Phone(TestDb db, string card, string mobile)
        {
            DataTests.AddMember(db.Dp, card, "粤M" + card);
            MemberInfo m = db.Dp.GetMemberInfo(card);
            m.TelNum = mobile;
            db.Dp.UpdateMember(m);
        }

        [Fact]
        public void MessageToTwoPickedNumbersReachesTheOutboxAndAWrongNumberIsRefused()
        {
            using (TestDb db = new TestDb())
            {
                Phone(db, "14001", "13811112222");
                Phone(db, "14002", "13933334444");
                // Emptying the outbox first lets the test expect exactly one line.
                File.Delete(SmsGateway.OutboxPath);
                frmSendmsg send = frmSendmsg.Instance;
                send.Show();
                Ui.Run(delegate { Ui.Call(send, "btnMobiles_Click"); }, f =>
                {
                    foreach (ListViewItem item in Ui.Get<ListView>(f, "listView1").Items)
                        item.Checked = true;
                    Ui.Click(f, "Control_Click", "butadd");
                    Ui.Call(f, "butOK_Click");
                    return DialogResult.None;
                });
                // Numbers must arrive newest member first, each followed by a comma.
                Assert.Equal("13933334444,13811112222,", send.MobileCollect);
                Ui.Get<TextBox>(send, "txtContent").Text = "周末洗车八折";
                Ui.Run(delegate { Ui.Call(send, "btnSend_Click"); });
                Assert.Contains("共发送给 2 个号码", Ui.Messages[0]);
                string[] lines = File.ReadAllLines(SmsGateway.OutboxPath);
                Assert.Single(lines);
                Assert.EndsWith("13933334444,13811112222: 周末洗车八折", lines[0]);

                // 123 is refused in the tip label rather than a dialog, so the call needs no
                // Ui.Run, and the outbox must keep its single line.
                send.MobileCollect = "13811112222,123,";
                Ui.Call(send, "btnSend_Click");
                Assert.Equal("123不是正确的手机号码！", Ui.Get<Label>(send, "txtTipInfo").Text);
                Assert.Single(File.ReadAllLines(SmsGateway.OutboxPath));
                send.Close();
            }
        }
    }
}
