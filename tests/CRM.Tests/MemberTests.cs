/*
 * Tests for the member screen: each test builds a fresh TestDb, seeds members through DataTests,
 * drives panel_Member or a member form by calling its handlers through Ui, and then checks both
 * the controls and the rows read back through db.Dp. Program.adminInfo is a static that is set to
 * the seeded admin before any screen is built. Ui.Run wraps any call that raises a message or
 * dialog. Its optional second argument is handed each form f and returns the DialogResult to use.
 * The texts that were raised are read back from Ui.Messages in the order they appeared.
 */
using System;
using System.Windows.Forms;
using CRM.member;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// The member jobs, through panel_Member and the member forms.
    /// </summary>
    public class MemberTests
    {
        /// <summary>
        /// Logs in as the seeded admin first, then builds the panel and hosts it in a form that the
        /// caller must close.
        /// </summary>
        private static panel_Member OpenPanel(TestDb db, out Form host)
        {
            Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
            panel_Member panel = new panel_Member();
            host = Ui.Host(panel);
            return panel;
        }

        /// <summary>
        /// Searching first reloads lv_member from the current filters. Then every row's Selected
        /// flag is set, so only the row whose text equals cardid stays selected and any earlier
        /// selection is cleared.
        /// </summary>
        private static void Select(panel_Member panel, string cardid)
        {
            Ui.Call(panel, "btnSearch_Click");
            ListView lv = Ui.Get<ListView>(panel, "lv_member");
            foreach (ListViewItem item in lv.Items)
                item.Selected = item.Text == cardid;
        }

        /// <summary>
        /// Member 10102 gets SortId 7 and owes 20, while 10101 stays plain. This lets one pair of
        /// members prove three filters: the category node, a plate typed in txtKey, and the
        /// owed-money box.
        /// </summary>
        [Fact]
        public void ListFiltersBySortKeyAndOwedMoneyAndASortInUseIsNotDeleted()
        {
            using (TestDb db = new TestDb())
            {
                DataTests.AddMember(db.Dp, "10101", "粤A10101");
                DataTests.AddMember(db.Dp, "10102", "粤A10102");
                MemberInfo vip = db.Dp.GetMemberInfo("10102");
                vip.SortId = 7;
                vip.OwedMoney = 20;
                db.Dp.UpdateMember(vip);
                Form host;
                panel_Member panel = OpenPanel(db, out host);
                ListView lv = Ui.Get<ListView>(panel, "lv_member");
                CRM.V3_UI.Sort.SortTreeView tree = Ui.Get<CRM.V3_UI.Sort.SortTreeView>(panel, "treeView1");
                // Choosing the root's second child filters the list by that category. The next
                // assertion pins its text to the VIP node, and only 10102 carries the sort that
                // matches it.
                tree.SortTree.SelectedNode = tree.SortTree.Nodes[0].Nodes[1];
                Assert.Equal("VIP会员", tree.SelectSortNode.Text);
                Assert.Contains(lv.Items.Cast(), i => i.Text == "10102");
                Assert.DoesNotContain(lv.Items.Cast(), i => i.Text == "10101");
                // The root node is selected again before searching by key, so the category filter
                // no longer hides 10101.
                tree.SortTree.SelectedNode = tree.SortTree.Nodes[0];
                Ui.Get<TextBox>(panel, "txtKey").Text = "粤A10101";
                Ui.Call(panel, "btnSearch_Click");
                Assert.Contains(lv.Items.Cast(), i => i.Text == "10101");
                Assert.DoesNotContain(lv.Items.Cast(), i => i.Text == "10102");
                // The key is cleared first, so the owed-money box filters on its own. No search
                // click follows, because checking the box alone refreshes the list: 10102, owing
                // 20, stays, and 10101, owing nothing, is dropped.
                Ui.Get<TextBox>(panel, "txtKey").Text = "";
                Ui.Get<CheckBox>(panel, "cbowedmoney").Checked = true;
                Assert.Contains(lv.Items.Cast(), i => i.Text == "10102");
                Assert.DoesNotContain(lv.Items.Cast(), i => i.Text == "10101");

                // 10102 still uses this category, so deleting it must be refused with the in-use
                // message.
                tree.SortTree.SelectedNode = tree.SortTree.Nodes[0].Nodes[1];
                Ui.Run(delegate { Ui.Call(tree, "btnDel_Click"); });
                Assert.Contains("该分类正在使用中，不能删除！", Ui.Messages[0]);
                // The new category is added under the root. It becomes the root's third child,
                // after the two that already exist.
                tree.SortTree.SelectedNode = tree.SortTree.Nodes[0];
                Ui.Get<TextBox>(tree, "txtSortName").Text = "金卡会员";
                Ui.Call(tree, "btnAdd_Click");
                Assert.Equal("金卡会员", tree.SortTree.Nodes[0].Nodes[2].Text);
                host.Close();
            }
        }

        /// <summary>
        /// One add form is reused across three saves: a full add with car, birthday reminder and
        /// recharge; a refused duplicate card; and a second member with a leap-day birthday.
        /// </summary>
        [Fact]
        public void AddMemberWithCarAndRechargeThenDuplicateCardIsRefused()
        {
            using (TestDb db = new TestDb())
            {
                Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
                frm_MemberAdd add = new frm_MemberAdd();
                add.Show();
                Ui.Get<TextBox>(add, "txtMemberCardId").Text = "20001";
                Ui.Get<TextBox>(add, "txtName").Text = "李四";
                Ui.Get<TextBox>(add, "txtCarNum").Text = "粤B12345";
                Ui.Get<CheckBox>(add, "chbBrithAwake").Checked = true;
                // The birthday is set two days ahead of today, thirty years back, with the
                // reminder box ticked. The later IsExistAwakeBirthday check shows that a reminder
                // row was written for this member.
                Ui.Get<DateTimePicker>(add, "dtpBrithTime").Value = DateTime.Today.AddDays(2).AddYears(-30);
                // Ticking cb together with the two amounts makes the add also recharge. With a
                // payment of 300 and a value of 300, the stored member Value reads 300.
                Ui.Get<CheckBox>(add, "cb").Checked = true;
                Ui.Get<TextBox>(add, "txtPayMent").Text = "300";
                Ui.Get<TextBox>(add, "txtPayVlue").Text = "300";
                Ui.Run(delegate { Ui.Call(add, "btnAdd_Click"); });
                Assert.Contains("添加会员成功！", Ui.Messages[0]);
                MemberInfo m = db.Dp.GetMemberInfo("20001");
                Assert.Equal("李四", m.Name);
                Assert.Equal(300m, m.Value);
                Assert.Equal("20001", db.Dp.GetCarsInfo("粤B12345").CardId);
                Assert.Equal(1, db.Dp.IsExistAwakeBirthday("20001") > 0 ? 1 : 0);

                // 20001 is typed again, so the save must stop with the occupied-card text in
                // txtTipInfo. No message is raised, so Ui.Run is not needed.
                Ui.Get<TextBox>(add, "txtMemberCardId").Text = "20001";
                Ui.Get<TextBox>(add, "txtCarNum").Text = "粤B99999";
                Ui.Call(add, "btnAdd_Click");
                Assert.Equal("会员卡号被占用，请重新填写！", Ui.Get<Label>(add, "txtTipInfo").Text);

                // The plate 粤B99999 from the refused attempt is still in txtCarNum and goes in
                // with 20002. The 29 February 2000 birthday checks that a leap-day date is
                // accepted.
                Ui.Get<TextBox>(add, "txtMemberCardId").Text = "20002";
                Ui.Get<TextBox>(add, "txtName").Text = "王五";
                Ui.Get<CheckBox>(add, "chbBrithAwake").Checked = true;
                Ui.Get<DateTimePicker>(add, "dtpBrithTime").Value = new DateTime(2000, 2, 29);
                Ui.Run(delegate { Ui.Call(add, "btnAdd_Click"); });
                Assert.Contains("添加会员成功！", Ui.Messages[0]);
                add.Close();
            }
        }

        /// <summary>
        /// The quick-add dialog first refuses a save with no name and then saves once a name and
        /// plate are filled in. The panel list must then show the new card with its plate.
        /// </summary>
        [Fact]
        public void QuickAddListsTheMemberAndAnEmptyNameIsRefused()
        {
            using (TestDb db = new TestDb())
            {
                Form host;
                panel_Member panel = OpenPanel(db, out host);
                Ui.Run(delegate { Ui.Call(panel, "btnQMemberAdd_Click"); }, f =>
                {
                    // The callback gets every form that is raised, so only the quick-add form is
                    // filled in. Every form, including this one, is answered with OK.
                    if (f is frm_MemberQuicklyAdd)
                    {
                        Ui.Get<TextBox>(f, "txtCardId").Text = "30001";
                        Ui.Call(f, "btnAdd_Click");
                        Assert.Equal("请填写客户姓名！", Ui.Get<Label>(f, "txtTipInfo").Text);
                        Ui.Get<TextBox>(f, "txtName").Text = "王五";
                        Ui.Get<TextBox>(f, "txtCarNum").Text = "粤C55555";
                        Ui.Call(f, "btnAdd_Click");
                    }
                    return DialogResult.OK;
                });
                Select(panel, "30001");
                Assert.Equal(1, Ui.Get<ListView>(panel, "lv_member").SelectedItems.Count);
                // Subitem 1 of a member row holds the plate, so the plate typed in the dialog must
                // appear there.
                Assert.Equal("粤C55555", Ui.Get<ListView>(panel, "lv_member").SelectedItems[0].SubItems[1].Text);
                host.Close();
            }
        }

        /// <summary>
        /// The view form takes mid, cardid and carnum before Show. It saves a renamed member, adds
        /// a second car, and then refuses a plate that already belongs to this member.
        /// </summary>
        [Fact]
        public void ViewSavesMemberAndAddsACar()
        {
            using (TestDb db = new TestDb())
            {
                int mid = DataTests.AddMember(db.Dp, "40001", "粤D00001");
                frm_MemberView view = new frm_MemberView();
                view.mid = mid;
                view.cardid = "40001";
                view.carnum = "粤D00001";
                view.Show();
                Ui.Get<TextBox>(view, "txtName").Text = "赵六";
                Ui.Call(view, "btnSaveMember_Click");
                Ui.Call(view, "btnNewCar_Click");
                Ui.Get<TextBox>(view, "txtCarNum").Text = "粤D00002";
                Ui.Call(view, "btnSaveCar_Click");
                // isedit being true after the saves shows that the form recorded a change for its
                // caller.
                Assert.True(view.isedit);
                Assert.Equal("赵六", db.Dp.GetMemberInfo("40001").Name);
                Assert.Equal("40001", db.Dp.GetCarsInfo("粤D00002").CardId);
                // A new car with the member's original plate must be refused with the plate-exists
                // text, which shows that plates are unique.
                Ui.Call(view, "btnNewCar_Click");
                Ui.Get<TextBox>(view, "txtCarNum").Text = "粤D00001";
                Ui.Call(view, "btnSaveCar_Click");
                Assert.Equal("车牌号码已经存在！", Ui.Get<Label>(view, "txtTipInfo").Text);
                view.Close();
            }
        }

        /// <summary>
        /// Recharge and repayment both go through their forms and are checked against the stored
        /// member row.
        /// </summary>
        [Fact]
        public void RechargeAndRepaymentChangeTheMembersMoney()
        {
            using (TestDb db = new TestDb())
            {
                Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
                int mid = DataTests.AddMember(db.Dp, "50001", "粤E00001");
                CRM.fullmoney.frmadd add = new CRM.fullmoney.frmadd();
                add.clientid = mid;
                add.Show();
                ComboBox favour = Ui.Get<ComboBox>(add, "cmbPayType");
                // The second pay type is chosen and 1000 is paid. The member's Value then reads
                // 1100, and one money-in/out row with money 1000 is written.
                favour.SelectedIndex = 1;
                Ui.Get<TextBox>(add, "txtPayMent").Text = "1000";
                Ui.Call(add, "btnOk_Click");
                Assert.Equal(1100m, db.Dp.GetMemberInfo("50001").Value);
                Assert.Single(db.Dp.GetMoneyInOutTable("[sortid]=36 and [money]=1000").Rows);
                using (System.Data.IDataReader dr = db.Dp.GetFullMoneyDr(DateTime.Today, DateTime.Today.AddDays(1), "50001"))
                    Assert.True(dr.Read());

                // The member is set to owe 80 and hold a value of 1100.5, written directly.
                // GetMemberValue by id must return the decimal part unchanged.
                MemberInfo m = db.Dp.GetMemberInfo("50001");
                m.OwedMoney = 80;
                m.Value = 1100.5m;
                db.Dp.UpdateMember(m);
                Assert.Equal(1100.5m, db.Dp.GetMemberValue(mid));
                CRM.client.frmRepayment repay = new CRM.client.frmRepayment();
                repay.clientid = mid;
                repay.Show();
                // 100 is more than the 80 owed, so the repayment is refused with the over-debt
                // text. Paying 50 then leaves 80 - 50 = 30 owed.
                Ui.Get<TextBox>(repay, "txtMoney").Text = "100";
                Ui.Call(repay, "btnOk_Click");
                Assert.Equal("还款金额与优惠金额之和不能超过欠款！", Ui.Get<Label>(repay, "txtTipInfo").Text);
                Ui.Get<TextBox>(repay, "txtMoney").Text = "50";
                Ui.Call(repay, "btnOk_Click");
                Assert.Equal(30m, db.Dp.GetMemberInfo("50001").OwedMoney);
            }
        }

        /// <summary>
        /// Reporting the card lost blocks a package use. Clicking the same button again re-enables
        /// the card, after which a package item can be used.
        /// </summary>
        [Fact]
        public void LostCardIsRefusedAPackageUntilEnabledAgain()
        {
            using (TestDb db = new TestDb())
            {
                DataTests.AddMember(db.Dp, "60001", "粤F00001");
                Form host;
                panel_Member panel = OpenPanel(db, out host);
                Select(panel, "60001");
                // The row is selected again after each state change, because the buttons act on
                // the selected row.
                Ui.Run(delegate { Ui.Call(panel, "btnGuaShi_Click"); });
                Assert.Equal("挂失", db.Dp.GetMemberInfo("60001").State);
                Select(panel, "60001");
                // button4 opens package use. For a lost card it must raise the refusal message,
                // and the lost-card button text switches to the enable wording.
                Ui.Run(delegate { Ui.Call(panel, "button4_Click"); });
                Assert.Contains("该卡已经挂失，不能进行消费！", Ui.Messages[0]);
                Assert.Equal("启用", Ui.Get<Button>(panel, "btnGuaShi").Text);
                Ui.Run(delegate { Ui.Call(panel, "btnGuaShi_Click"); });
                Assert.Equal("可用", db.Dp.GetMemberInfo("60001").State);

                Select(panel, "60001");
                frm_DinnerHandle handle = null;
                // With the card enabled again, the callback picks the first dinner item in
                // frm_DinnerHandle and handles it. handle is kept so the test can assert that this
                // form really appeared.
                Ui.Run(delegate { Ui.Call(panel, "button4_Click"); }, f =>
                {
                    handle = f as frm_DinnerHandle;
                    if (handle != null)
                    {
                        ListView dinners = Ui.Get<ListView>(f, "lvDinner");
                        dinners.Items[0].Selected = true;
                        Ui.Call(f, "btnHandle_Click");
                    }
                    return DialogResult.OK;
                });
                Assert.NotNull(handle);
                using (System.Data.IDataReader dr = db.Dp.GetMemberDinnerItemDr("60001"))
                {
                    Assert.True(dr.Read());
                    // After handling, the member's dinner item row reads 10 in its lasttime
                    // column.
                    Assert.Equal("10", dr["lasttime"].ToString());
                }
                host.Close();
            }
        }

        [Fact]
        public void DeleteMemberRemovesItFromTheList()
        {
            using (TestDb db = new TestDb())
            {
                DataTests.AddMember(db.Dp, "70001", "粤G00001");
                Form host;
                panel_Member panel = OpenPanel(db, out host);
                Select(panel, "70001");
                // Deletion raises two messages. The success text is the second one recorded, after
                // the one raised first.
                Ui.Run(delegate { Ui.Call(panel, "btnDel_Click"); });
                Assert.Contains("删除成功！", Ui.Messages[1]);
                Assert.False(db.Dp.ExistsMemberCardId("70001"));
                host.Close();
            }
        }
    }
}
