/*
 * Simulates the main window's hot keys by calling MainForm_KeyDown directly and answering the
 * forms that open through the callback passed to Ui.Run. The callback swipes a card into
 * frmCreditcard, captures or works the follow-up form, and returns the DialogResult the test
 * wants. The test then checks what the captured form or the main window's bill panel holds.
 */
using System.Windows.Forms;
using CRM.bill;
using CRM.member;
using CRM.systemmanage;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// The main window's hot keys: F3 swipe to view or add a member, F2 swipe to bill, F1 swipe to bill a package.
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void F3KnownCardOpensTheMemberAndUnknownCardAddsOne()
        {
            using (TestDb db = new TestDb())
            {
                Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
                int mid = DataTests.AddMember(db.Dp, "80001", "粤H00001");
                MainForm main = new MainForm();
                frm_MemberView view = null;
                // The callback runs for each form; view ?? keeps the first frm_MemberView seen, so
                // later forms cannot replace it with null.
                Ui.Run(delegate { Ui.Call(main, "MainForm_KeyDown", new KeyEventArgs(Keys.F3)); }, f =>
                {
                    // The card text is wrapped in ; and ? as a reader would send it.
                    if (f is frmCreditcard)
                        Ui.Swipe(f, ";80001?");
                    view = view ?? f as frm_MemberView;
                    return DialogResult.OK;
                });
                Assert.Equal(mid, view.mid);
                Assert.Equal("80001", view.cardid);

                frm_MemberAdd add = null;
                // Card 80002 belongs to no member, so the same key is expected to open
                // frm_MemberAdd with the card id already filled in.
                Ui.Run(delegate { Ui.Call(main, "MainForm_KeyDown", new KeyEventArgs(Keys.F3)); }, f =>
                {
                    if (f is frmCreditcard)
                        Ui.Swipe(f, ";80002?");
                    add = add ?? f as frm_MemberAdd;
                    return DialogResult.OK;
                });
                Assert.Equal("80002", Ui.Get<TextBox>(add, "txtMemberCardId").Text);
                main.Dispose();
            }
        }

        [Fact]
        public void F1SwipeBillsTheMembersPackageAndALostCardIsRefused()
        {
            using (TestDb db = new TestDb())
            {
                Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
                DataTests.AddMember(db.Dp, "80003", "粤H00003");
                // The package sale and its item XM001, counted by times with LastTime "10", give
                // the member something to bill under F1.
                int saleid = db.Dp.CreateDinnerSale(new Dalreria.Entity.DinnerSaleInfo { CardId = "80003", DinnerId = 1, RealPay = 200, AddTime = System.DateTime.Now, EndTime = System.DateTime.Today.AddYears(1) }, 0);
                db.Dp.CreateMemberDinnerItem(new Dalreria.Entity.MemberDinnerItemInfo { CardId = "80003", DinnerId = 1, DinnerSaleId = saleid, ProductId = "XM001", LastTime = "10", Discount = 1, DinnerType = "计次", TimeLimitType = "" });
                MainForm main = new MainForm();
                Ui.Run(delegate { Ui.Call(main, "MainForm_KeyDown", new KeyEventArgs(Keys.F1)); }, f =>
                {
                    if (f is frmCreditcard)
                        Ui.Swipe(f, ";80003?");
                    if (f is frmMemberDinnerItem)
                    {
                        // Ticking the first package item and pressing OK bills it; the test
                        // expects it as the first bill line, shown as 普通洗车 with a tick in column
                        // 7.
                        Ui.Get<ListView>(f, "ListView1").Items[0].Checked = true;
                        Ui.Call(f, "btnOk_Click");
                    }
                    return DialogResult.OK;
                });
                panel_BillHome bill = Ui.Get<panel_BillHome>(main, "panel_BillHome");
                ListView items = Ui.Get<ListView>(bill, "lvItem");
                Assert.Equal("普通洗车", items.Items[0].Text);
                Assert.Equal("√", items.Items[0].SubItems[7].Text);

                // DeleteMember with the reason 挂失 marks the card lost, so the F2 swipe below is
                // expected to stop at the tip label.
                db.Dp.DeleteMember(db.Dp.GetMemberInfo("80003").Id, "挂失");
                string tip = null;
                Ui.Run(delegate { Ui.Call(main, "MainForm_KeyDown", new KeyEventArgs(Keys.F2)); }, f =>
                {
                    // Every form gets the swipe and is answered with Cancel, and tip ends up
                    // holding the last form's label text.
                    Ui.Swipe(f, ";80003?");
                    tip = Ui.Get<Label>(f, "txtTipInfo").Text;
                    return DialogResult.Cancel;
                });
                Assert.Equal("该卡已经挂失，不能进行消费！", tip);
                main.Dispose();
            }
        }
    }
}
