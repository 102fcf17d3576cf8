/*
 * Shows and edits the transactions of one client record, looked up on load by a fixed code, and
 * turns them into spreadsheet output. On load the form resolves clientid, fills the summary labels
 * with Bind_ClientTranInfo and fills the list with BingData_Trans. Every dialog that changes data
 * ends by calling those two again, so the view follows the database. The list rows are the data
 * source for the statements: ExportStateMent2 and ExportStateMent_bz read the checked rows back by
 * sub-item position and by the ids kept in the Tags, so the column order built in BingData_Trans
 * is a contract. The static startDate/endDate pair bounds the list query and is shared by every
 * instance of the form, while two config counters number the exported files of each day.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.transaction;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using Dalreria.Utility;

namespace CRM.client
{
    public partial class frmSanHu : Form
    {

        /// <summary>
        /// Id whose records this form shows. It stays 0 until frmSanHu_Load sets it, and it is then
        /// handed to every query, to both add dialogs and to both exports.
        /// </summary>
        public int clientid = 0;
        protected int numbercardid = 0;
        /// <summary>
        /// Set from the Tag of the double-clicked row and handed to the edit dialog, so it holds
        /// the id of the last row opened.
        /// </summary>
        protected int transactionid = 0;
        /// <summary>
        /// Lower bound of the list query. Because it is static, every frmSanHu instance shares it,
        /// and a range picked with a date button carries over to the next form opened in the same
        /// process; the static constructor resets it only once per process.
        /// </summary>
        protected static DateTime startDate;
        /// <summary>
        /// Upper bound of the list query. It is set to DateTime.MaxValue and never changed, so the
        /// window is open towards the future and only startDate moves.
        /// </summary>
        protected static DateTime endDate;

        /// <summary>
        /// Read once when the form is constructed. Both exports test it for null: in that case the
        /// title falls back to the suffix alone and the address and phone block is skipped.
        /// </summary>
        private ShopInfo shopinfo = DatabaseProvider.GetInstance().GetShopInfo();

        /// <summary>
        /// First value of the CompanyBank config entry, read at construction. When it is null or
        /// empty, the bank rows of the statement are left out even if the StatementBank setting is
        /// in use.
        /// </summary>
        private string bankName = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.CompanyBank.ToString())[0];

        /// <summary>
        /// Runs once per process, before the first frmSanHu is created, and sets the default 30-day
        /// window.
        /// </summary>
        static frmSanHu()
        {
            DateTime Dtime = DateTime.Now;
            Dtime = Dtime.AddDays(-30);
            // Formatting as yyyy-MM-dd and parsing back drops the time of day, so the window
            // starts at midnight: at 15:40 the start becomes 00:00 thirty days back.
            startDate = Convert.ToDateTime(Dtime.ToString("yyyy-MM-dd"));
            endDate = DateTime.MaxValue;
        }

        public frmSanHu()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void frmSanHu_Load(object sender, EventArgs e)
        {
            // The client is resolved by a fixed code rather than by an id from the caller. Both
            // binds below read clientid, so this assignment must come first.
            clientid = DatabaseProvider.GetInstance().GetClientId("000000000");

            // Fills the summary labels first, then the list. Both calls read clientid, and neither
            // depends on the other.
            Bind_ClientTranInfo();

            BingData_Trans();
        }

        #region 客户消费录入
        /// <summary>
        /// Fills the summary labels from the client record: total spent, visit count, average per
        /// visit, visits per month and the stored discount. It is called again after every add or
        /// edit, so the figures follow the database.
        /// </summary>
        public void Bind_ClientTranInfo()
        {
            ClientInfo info1 = DatabaseProvider.GetInstance().GetClientInfo(clientid);
            labMoney.Text = info1.Money.ToString() + "元";
            labTransactioncount.Text = info1.TransactionCount.ToString() + "次";
            decimal avg;
            // A client with no transactions shows an average of 0, which avoids dividing by zero
            // below.
            if (info1.TransactionCount == 0)
            {
                labAvgmoney.Text = "0元";
            }
            else
            {
                // Decimal division shown with two places: 250 spent over 3 visits gives 83.33.
                avg = info1.Money / info1.TransactionCount;
                labAvgmoney.Text = avg.ToString("0.00") + "元";
            }

            TimeSpan span = DateTime.Now - info1.CreateDate;
            // Whole 30-day months since the record was created, rounded down by integer division:
            // 95 days gives 3, 29 days gives 0.
            int months = span.Days / 30;
            int count;
            // Under one full month, the raw count is shown as the monthly rate, which also keeps
            // months out of the divisor.
            if (months == 0)
            {
                labMonthCount.Text = "每月" + info1.TransactionCount + "次";
            }
            else
            {
                // Integer division, with a result of 0 shown as 1. For example, 40 visits over 95
                // days gives 40 / 3 = 13, while 5 visits over 400 days gives 5 / 13 = 0 and is
                // shown as 1.
                count = (info1.TransactionCount / months) == 0 ? 1 : (info1.TransactionCount / months);
                labMonthCount.Text = "每月" + count.ToString() + "次";
            }
            // A stored discount of 0 is shown as 1, the value that the messages in
            // txtdiscount_Leave describe as no discount. Any other value is shown with two
            // decimals, for example 0.88.
            txtdiscount.Text = info1.DisCount == 0 ? "1" : info1.DisCount.ToString("0.00");
        }
        #endregion
        #region 绑定数据
        /// <summary>
        /// Rebuilds lv_trans from the Status.UnClose transactions of clientid within the
        /// startDate..endDate window. The sub-item order set here (name, quantity, money, paid,
        /// owed, date, remark) is read back by index in both exports, and the Tags carry the ids
        /// they need, so changing the order or the text format changes what the statements print.
        /// </summary>
        public void BingData_Trans()
        {
            // Counts the rows read. The count is used only to enable or disable the export button
            // at the end.
            int i = 0;

            // Clearing first makes a rebind after a date change, add, edit or delete replace the
            // rows instead of appending them.
            lv_trans.Items.Clear();

            // Passes the shared date window. The date buttons change startDate and then call this
            // method again.
            IDataReader dataReader = DatabaseProvider.GetInstance().GetTransTable(startDate, endDate, 0, clientid, (int)Status.UnClose);

            while (dataReader.Read())
            {
                ListViewItem li = new ListViewItem();
                li.SubItems.Clear();
                string itemText = "";
                // Chooses where the item label comes from, using parentid. A value of 4 reads a
                // consumption item name, 5 reads a times-card name, any other value of 1 or more
                // reads the base-data text keyed by (parentid, item), and 0 or below reads the
                // product name through KC_GetProductFields. If the lookup for 4 or 5 returns null,
                // the label stays empty.
                if (int.Parse(dataReader["parentid"].ToString()) >= 1)
                {
                    if (int.Parse(dataReader["parentid"].ToString()) == 4)
                    {
                        ConsumptionItemInfo cii = DatabaseProvider.GetInstance()
                           .GetConsumptionItemInfo(
                               int.Parse(dataReader["item"].ToString()));

                        if (cii != null) itemText = cii.ConsumptionName;
                    }
                    else if (int.Parse(dataReader["parentid"].ToString()) == 5)
                    {
                        TimesCardItemInfo tcii = DatabaseProvider.GetInstance()
                            .GetTimesCardItemInfo(
                                int.Parse(dataReader["item"].ToString()));

                        if (tcii != null) itemText = tcii.TimesCardName;
                    }
                    else
                    {
                        itemText = DatabaseProvider.GetInstance()
                            .GetBaseDataText(
                                int.Parse(dataReader["parentid"].ToString()),
                                int.Parse(dataReader["item"].ToString()));
                    }
                }
                else
                {
                    itemText = DatabaseProvider.GetInstance()
                        .KC_GetProductFields("name", int.Parse(dataReader["item"].ToString()));
                }
                li.SubItems[0].Text = itemText;
                // Tag holds the transaction id, which double-click, delete and UpdateIsPrint rely
                // on. SubItems[0].Tag holds the item id, which ExportStateMent2 uses to look up
                // the product unit.
                li.Tag = dataReader["id"].ToString();
                li.SubItems[0].Tag = dataReader["item"].ToString();
                // Index 1 is the quantity. The exports treat 0 as a service row and 1 or more as a
                // parts row.
                li.SubItems.Add(dataReader["amount"].ToString());
                // Indexes 2 to 4 hold money, paid and owed, each with a ￥ prefix and two decimals.
                // The exports strip the sign with Replace before writing amount cells.
                li.SubItems.Add("￥" + Convert.ToDecimal(dataReader["money"]).ToString("0.00"));
                li.SubItems.Add("￥" + Convert.ToDecimal(dataReader["yesmoney"]).ToString("0.00"));
                li.SubItems.Add("￥" + Convert.ToDecimal(dataReader["nomoney"]).ToString("0.00"));
                // Index 5 is the date with hour and minute. The statements copy it as text into
                // their date column.
                li.SubItems.Add(Convert.ToDateTime(dataReader["TransactionDate"]).ToString("yyyy-MM-dd HH点mm分"));
                // Index 6 is the remark, which only ExportStateMent_bz reads back.
                li.SubItems.Add(dataReader["remark"].ToString());
                lv_trans.Items.Add(li);
                i++;
            }
            dataReader.Close();
            // The export button is disabled when the window holds no rows and enabled again as
            // soon as one row is listed.
            if (i == 0)
            {
                button3.Enabled = false;
            }
            else
            {
                button3.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Saves the discount box to the client record. Empty text or a value of 0 or less is
        /// stored as 1; any other value is stored as typed, so 0.88 is saved as 0.88.
        /// </summary>
        private void butUpdDiscount_Click(object sender, EventArgs e)
        {
            double disCount = 1;
            if (string.IsNullOrEmpty(txtdiscount.Text) || Convert.ToDouble(txtdiscount.Text) <= 0)
            {
                disCount = 1;
            }
            else
            {
                disCount = Convert.ToDouble(txtdiscount.Text);
            }
            // The discount is passed as a double. Bind_ClientTranInfo later formats the stored
            // value with two decimals, and shows 0 as 1.
            DatabaseProvider.GetInstance().UpdateClientDisCount(clientid, disCount);
            MessageBox.Show("修改成功！");
        }

        /// <summary>
        /// Checks the discount when focus leaves the box, and returns focus to it in three cases:
        /// empty text, text that Utils.IsDouble rejects, and a value above 1. Zero and negative
        /// values pass this check and are turned into 1 by butUpdDiscount_Click. The box has
        /// MaxLength 4, which fits a value such as 0.88.
        /// </summary>
        private void txtdiscount_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtdiscount.Text))
            {
                // The text from Utils.ToDBC is written back into the box before the numeric check,
                // so both the check and a later save use that text.
                txtdiscount.Text = Utils.ToDBC(txtdiscount.Text);
                if (Utils.IsDouble(txtdiscount.Text))
                {
                    // Only the upper bound is tested here, and 1 itself is accepted.
                    if (double.Parse(txtdiscount.Text) > 1)
                    {
                        MessageBox.Show("折扣不能大于1，不打折请填 1，八八折填 0.88，以此类推！");
                        txtdiscount.Focus();
                    }
                }
                else
                {
                    MessageBox.Show("折扣不能大于1，不打折请填 1，八八折填 0.88，以此类推！！");
                    txtdiscount.Focus();
                }
            }
            else
            {
                MessageBox.Show("请输入折扣。折扣不能大于1，不打折请填 1，八八折填 0.88，以此类推！！");
                txtdiscount.Focus();
            }
        }
        private void butClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmSanHu_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This handler receives keys typed anywhere on the form because KeyPreview is set on
            // the form; the character tested closes the form.
            if (e.KeyChar == 27)//ESC
            {
                this.Close();
            }
        }
        #region 查看交易
        /// <summary>
        /// Opens the edit dialog that matches the first selected row; any other selected rows are
        /// ignored. The record's parentid picks the dialog: 5 is refused with a message, any other
        /// value of 1 or more goes to frmTransactionEdit, and 0 or below goes to frmTransKCEdit.
        /// The list and summary are rebound only when the dialog reports isedit.
        /// </summary>
        private void lv_trans_DoubleClick(object sender, EventArgs e)
        {
            if (lv_trans.SelectedItems.Count >= 1)
            {
                // The id comes from the Tag set in BingData_Trans. The record is then reloaded, so
                // parentid is taken from the database rather than from the row text.
                transactionid = Convert.ToInt32(lv_trans.SelectedItems[0].Tag.ToString());
                TransactionInfo info = DatabaseProvider.GetInstance().GetTransInfo(transactionid);
                int parentid = info.ParentID;
                if (parentid >= 1)
                {
                    // Records with parentid 5 are never opened for editing from this list.
                    if (parentid == 5)
                    {
                        MessageBox.Show("不能修改消费次卡记录或该消费记录对应次卡已被删除！");  
                    }
                    else
                    {
                        transaction.frmTransactionEdit From = new transaction.frmTransactionEdit();
                        From.transactionid = transactionid;
                        From.ShowDialog(this);
                        // isedit is read only after ShowDialog returns, so the dialog has to set
                        // it before it closes.
                        if (From.isedit)
                        {
                            BingData_Trans();
                            Bind_ClientTranInfo();
                        }
                    }
                }
                else
                {
                    // Records with parentid 0 or below use the frmTransKCEdit dialog and follow
                    // the same isedit refresh rule.
                    transaction.frmTransKCEdit From = new transaction.frmTransKCEdit();
                    From.transactionid = transactionid;
                    From.ShowDialog(this);
                    if (From.isedit)
                    {
                        BingData_Trans();
                        Bind_ClientTranInfo();
                    }
                }
            }
        }
        #endregion
        #region 按钮
        /// <summary>
        /// Shared Click handler for seven buttons. It dispatches on Control.Name, so these strings
        /// must match the names given to the buttons in InitializeComponent; a renamed button would
        /// reach none of the branches. The date buttons only move startDate and rebind, while
        /// endDate stays at MaxValue.
        /// </summary>
        private void Control_Click(object sender, EventArgs e)
        {
            Control control = (Control)sender;

            if (control.Name == "but30")
            {
                DateTime Dtime = DateTime.Now;
                Dtime = Dtime.AddDays(-30);
                // Same midnight rounding as the static constructor. The three date buttons start
                // the window at 00:00 thirty, ninety or 360 days back.
                startDate = Convert.ToDateTime(Dtime.ToString("yyyy-MM-dd"));
                BingData_Trans();
            }
            if (control.Name == "but90")
            {
                DateTime Dtime = DateTime.Now;
                Dtime = Dtime.AddDays(-90);
                startDate = Convert.ToDateTime(Dtime.ToString("yyyy-MM-dd"));
                BingData_Trans();
            }
            if (control.Name == "but360")
            {
                DateTime Dtime = DateTime.Now;
                Dtime = Dtime.AddDays(-360);
                startDate = Convert.ToDateTime(Dtime.ToString("yyyy-MM-dd"));
                BingData_Trans();
            }
            if (control.Name == "butalltrans")
            {
                // A fixed early date used as the lower bound, so this button lists every record
                // the query returns for the client.
                startDate = Convert.ToDateTime("1900-01-01");
                BingData_Trans();
            }

            if (control.Name == "butAddTrans")
            {
                transaction.frmTransactionAdd form = new transaction.frmTransactionAdd();
                // The add dialog gets the same clientid, so the new record belongs to this client.
                form.clientid = clientid;
                form.ShowDialog(this);
                if (form.isedit)
                {
                    BingData_Trans();
                    Bind_ClientTranInfo();
                }
            }

            if (control.Name == "butTransKC")
            {
                // Same pattern as butAddTrans, but with frmTransKCAdd.
                transaction.frmTransKCAdd form = new transaction.frmTransKCAdd();
                form.clientid = clientid;
                form.ShowDialog(this);
                if (form.isedit)
                {
                    BingData_Trans();
                    Bind_ClientTranInfo();
                }
            }

            if (control.Name == "butdeltrans")
            {
                if (lv_trans.SelectedItems.Count >= 1)
                {
                    // Button2 makes No the default button, so pressing Enter cancels the delete.
                    DialogResult result = MessageBox.Show("请确认是否需要删除该消费记录！", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (result == DialogResult.Yes)
                    {

                        // SelectedItems is read by position with i - 1. The list is not rebound
                        // until the loop ends, so the selection stays fixed while records are
                        // deleted.
                        for (int i = 1; i <= lv_trans.SelectedItems.Count; i++)
                        {

                            ListViewItem lvi = lv_trans.SelectedItems[i - 1];

                            int transid = int.Parse(lvi.Tag.ToString());

                            // Each record is reloaded to get parentid, item and NumberCardId,
                            // which the list row does not carry.
                            TransactionInfo info = DatabaseProvider.GetInstance().GetTransInfo(transid);

                            int parentid = info.ParentID;
                            int item = info.Item;
                            int numberid = info.NumberCardId;
                            // A record with a number-card id above 0 and parentid 5 is deleted
                            // with false as the second argument; every other record is deleted
                            // with true. The flag is passed to DeleteTrans as it stands.
                            if (numberid > 0 && parentid == 5)
                            {
                                DatabaseProvider.GetInstance().DeleteTrans(transid, false);
                            }
                            else
                            {
                                DatabaseProvider.GetInstance().DeleteTrans(transid, true);
                            }
                            // For parentid 0 only, the matching stock-out rows are removed and the
                            // product is refreshed by its item id. Both calls run after
                            // DeleteTrans for the same transid.
                            if (parentid == 0)
                            {
                                DatabaseProvider.GetInstance().KC_DeleteOutStock_transid(transid);  //删除出库表
                                DatabaseProvider.GetInstance().KC_RefreshProduct(item);
                            }
                        }

                        // The list is rebound once, after all the deletions, instead of once per
                        // row.
                        BingData_Trans();
                        //刷新客户最近消费时间
                        DatabaseProvider.GetInstance().ResetRecentDate(clientid);

                        MessageBox.Show("删除成功！");
                    }
                }
                else
                {
                    MessageBox.Show("请选择需要删除的消费明细！");
                }

            }
        }
        #endregion
        #region 导出查询
        /// <summary>
        /// Writes the client's transactions to an .xls file in a per-day folder under the
        /// application directory, then opens it. Files are numbered by the SanHuDir config value:
        /// when the folder for today does not exist yet, it is created and the counter is reset to
        /// 000, and each successful export adds one, so a day's files end in 000, 001, 002 and so
        /// on. The query uses the overload without dates, so the date buttons do not limit it.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // A relative path. The existence check combines it with the base directory, while
            // Utils.CreateDir receives the relative form.
            string path = @"消费明细\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\";

            if (!System.IO.Directory.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
            {
                Utils.CreateDir(path);
                DatabaseProvider.GetInstance().UpdateConfigValue1(ConfigShortName.SanHuDir.ToString(), "000");
            }
            //存储文件格式
            string filename = string.Format("散户消费明细{0}{1}.xls",
                DateTime.Now.ToString("yyyyMMdd")
                , DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.SanHuDir.ToString())[0]);

            // The file name is the text date plus the current counter, for example the eight-digit
            // date followed by 007.xls.
            string filepath = AppDomain.CurrentDomain.BaseDirectory + path + filename;


            // Checked before any row is read, so a locked file ends the click with no data written
            // and no change to the counter.
            if (ExcelUtil.IsFileInUse(filepath))
            {
                MessageBox.Show("您试图覆盖的文件正被使用，请关闭后重试！");
                return;
            }

            // 标题
            ArrayList arrayList = new ArrayList();
            // The first entry of the ArrayList is the header row, and every data row added below
            // must keep these ten columns in this order.
            string[] columns = new[]{
                                       "会员卡号",
                                       "客户姓名",
									   "车牌号码",
									   "手机号码",
									   "消费项目",
									   "消费金额",
									   "付款金额",
									   "欠款金额",
									   "消费日期",
									   "备注"
										};
            arrayList.Add(columns);

            // Same item-label source as the list, but without startDate and endDate.
            IDataReader dataReader = DatabaseProvider.GetInstance().GetTransTable(0, 0, clientid, (int)Status.UnClose);
            while (dataReader.Read())
            {
                // A new array is needed for each row. ArrayList stores references, so reusing one
                // array would make every row equal the last one read.
                columns = new string[10];
                string itemText = string.Empty;
                // Same parentid rule as BingData_Trans, so the export labels items the same way
                // the list does.
                if (int.Parse(dataReader["parentid"].ToString()) >= 1)
                {
                    if (int.Parse(dataReader["parentid"].ToString()) == 4)
                    {
                        ConsumptionItemInfo cii = DatabaseProvider.GetInstance()
                           .GetConsumptionItemInfo(
                               int.Parse(dataReader["item"].ToString()));

                        if (cii != null) itemText = cii.ConsumptionName;
                    }
                    else if (int.Parse(dataReader["parentid"].ToString()) == 5)
                    {
                        TimesCardItemInfo tcii = DatabaseProvider.GetInstance()
                            .GetTimesCardItemInfo(
                                int.Parse(dataReader["item"].ToString()));

                        if (tcii != null) itemText = tcii.TimesCardName;
                    }
                    else
                    {
                        itemText = DatabaseProvider.GetInstance()
                            .GetBaseDataText(
                                int.Parse(dataReader["parentid"].ToString()),
                                int.Parse(dataReader["item"].ToString()));
                    }
                }
                else
                {
                    itemText = DatabaseProvider.GetInstance()
                        .KC_GetProductFields("name", int.Parse(dataReader["item"].ToString()));
                }
                // The client record is fetched again for each row. All rows carry the same card
                // number, name, licence and mobile.
                ClientInfo clientinfo = DatabaseProvider.GetInstance().GetClientInfo(clientid);
                columns[0] = clientinfo.VipCode;
                columns[1] = clientinfo.Name;
                columns[2] = clientinfo.CarLicence;
                columns[3] = clientinfo.Mobile;
                columns[4] = itemText;
                columns[5] = "￥" + dataReader["money"].ToString();
                columns[6] = "￥" + dataReader["yesmoney"].ToString();
                // A leading apostrophe, the Excel marker for text, is added only to the owed
                // amount and the date, not to the money and paid columns.
                columns[7] = "'￥" + dataReader["nomoney"].ToString();
                columns[8] = "'" + Convert.ToDateTime(dataReader["TransactionDate"]).ToString("yyyy-MM-dd");
                columns[9] = dataReader["remark"].ToString();
                arrayList.Add(columns);
            }
            dataReader.Close();

            //生成Excel文件
            ExcelUtil.GenExcelFile(filepath, arrayList);
            // The success message appears before the counter is bumped and before the file is
            // opened.
            MessageBox.Show("导出成功", "提示", MessageBoxButtons.OK);

            // The counter is parsed from its stored text and written back padded to three digits:
            // "007" becomes 8 and is stored as "008". From 999 onward it grows as plain digits,
            // for example "1000".
            int num = int.Parse
                   (DatabaseProvider.GetInstance()
                   .GetConfigValue(ConfigShortName.SanHuDir.ToString())[0]) + 1;
            DatabaseProvider.GetInstance().UpdateConfigValue1(
                                             ConfigShortName.SanHuDir.ToString(),
                                             num.ToString("000"));

            // The file is opened after the counter is bumped, so the next export gets a new name
            // even if this file is still open.
            ExcelUtil.OpenExcel(filepath);
        }
        #endregion

        #region 打印结算单
        /// <summary>
        /// 打印结算单
        /// </summary>
        private void but_Click(object sender, EventArgs e)
        {
            // The statement is built from the checkbox state (CheckedItems), not from the
            // selection. With nothing checked, only a message is shown.
            if (lv_trans.CheckedItems.Count >= 1)
            {
                // Same per-day folder and counter scheme as the export button, but with the
                // ClientStatementsDir counter, which ExportStateMent2 also prints as the order
                // number and bumps after saving.
                string path = @"结算单\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\";

                if (!System.IO.Directory.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
                {
                    Utils.CreateDir(path);
                    DatabaseProvider.GetInstance().UpdateConfigValue1(ConfigShortName.ClientStatementsDir.ToString(), "000");
                }
                //存储文件格式
                string filename = string.Format("散户结算单{0}{1}.xls",
                    DateTime.Now.ToString("yyyyMMdd")
                    , DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.ClientStatementsDir.ToString())[0]);

                string filepath = AppDomain.CurrentDomain.BaseDirectory + path + filename;


                // A locked target file ends the click before Excel is started and before any
                // record is passed to UpdateIsPrint.
                if (ExcelUtil.IsFileInUse(filepath))
                {
                    MessageBox.Show("您试图覆盖的文件正被使用，请关闭后重试！");
                    return;
                }
                #region 使用自定义的样式导出
                // The button text changes and the form is disabled while Excel builds the sheet.
                // DoEvents lets the new text paint before the long call blocks the UI thread.
                butmx.Text = "正在导出";
                this.Enabled = false;
                Application.DoEvents();

                ExportStateMent2(filepath);

                // The form is enabled again, and the file opened, only after ExportStateMent2 has
                // returned.
                this.Enabled = true;
                ExcelUtil.OpenExcel(filepath);
                butmx.Text = "打印结算单";

                #endregion

            }
            else
            {
                MessageBox.Show("请选择消费明细");
            }

        }

        /// <summary>
        /// 对账单
        /// 通过使用客户端对象
        /// </summary>
        /// <param name="filename"></param>
        protected void ExportStateMent2(string filename)
        {
            // Builds an 11-column statement through Excel automation from the checked rows of
            // lv_trans. It writes header rows, a service section for quantity 0 rows, a parts
            // section for rows with quantity 1 or more, totals, optional bank, shop and remark
            // blocks, and a signature line. rowIndex is the current row and is advanced before
            // each new row, so each block starts just below the previous one.
            int rowIndex = 1;
            Excel.Application excel = new Excel.Application();
            if (excel == null)
            {
                MessageBox.Show("无法创建Excel对象，可能您的计算机未安装Excel !");
                return;
            }

            // Missing.Value fills each optional COM argument of SaveAs and Close.
            object Nothing = System.Reflection.Missing.Value;

            Excel.Workbook excelworkbook
                = excel.Application.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);//创建一个工作簿
            //激活当前Sheet
            Excel.Worksheet excelsheet
                = (Excel.Worksheet)excelworkbook.Worksheets[1];

            // A configured title with any non-blank text wins. Otherwise the shop name plus a
            // fixed suffix is used, or the suffix alone when shopinfo is null.
            string title = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementTitle.ToString())[0];
            if (title.Trim().Length >= 1)
                excelsheet.Cells[rowIndex, 1] = title;
            else
            {
                excelsheet.Cells[rowIndex, 1] = (shopinfo != null ? shopinfo.ShopName : "") + "结算单";
            }
            // The title is merged across all eleven columns, and the font settings below apply to
            // row 1 only, because rowIndex is still 1.
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Font.Bold = true;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Font.ColorIndex = 0;

            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Font.Name
                = "黑体"; //设置字体的属性
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Font.Size
                = 20;

            //设置标题行的行高和列宽；
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).RowHeight = 80;
            // Height 80 is set first and AutoFit is then applied to the same row.
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Rows.AutoFit();
            int titleEndRowInde1x = 0;
            rowIndex++;

            excelsheet.Cells[rowIndex, 1] = "打印单号：";
            // The order number is today's date plus the ClientStatementsDir counter, the same text
            // as the end of the file name, because the counter is bumped only at the end of this
            // method.
            excelsheet.Cells[rowIndex, 3] = DateTime.Now.ToString("yyyyMMdd") +
                    DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.ClientStatementsDir.ToString())[0];

            excelsheet.Cells[rowIndex, 6] = "结算日期:";
            excelsheet.Cells[rowIndex, 8] = DateTime.Now.ToString("yyyy年MM月dd日");

            // Row 2 is split into four merged blocks, columns 1-2, 3-5, 6-7 and 8-11: label,
            // value, label, value.
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 2);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 3, 5);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 6, 7);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 11);


            // Only clientinfo.Rate is read from this record. The client value cells below are
            // written blank, and the card number cell gets a fixed text.
            ClientInfo clientinfo = DatabaseProvider.GetInstance().GetClientInfo(clientid);

            rowIndex++;
            int startRow = rowIndex;
            excelsheet.Cells[rowIndex, 1] = "客户姓名：";
            excelsheet.Cells[rowIndex, 3] = "";
            excelsheet.Cells[rowIndex, 6] = "会员卡号：";
            excelsheet.Cells[rowIndex, 8] = "无";
            rowIndex++;

            excelsheet.Cells[rowIndex, 1] = "车牌号码：";
            excelsheet.Cells[rowIndex, 3] = "";
            excelsheet.Cells[rowIndex, 6] = "车辆品牌：";
            excelsheet.Cells[rowIndex, 8] = "";
            rowIndex++;

            int endRow = rowIndex;
            excelsheet.Cells[rowIndex, 1] = "手机号码：";
            excelsheet.Cells[rowIndex, 3] = "";

            // Each of the three client rows gets the same four merged blocks as the order-number
            // row.
            for (int i = startRow; i <= endRow; i++)
            {
                ExcelUtil.xlsMergeCells(excelsheet, i, 1, 2);
                ExcelUtil.xlsMergeCells(excelsheet, i, 3, 5);
                ExcelUtil.xlsMergeCells(excelsheet, i, 6, 7);
                ExcelUtil.xlsMergeCells(excelsheet, i, 8, 11);
            }

            int checkTransitionRows = lv_trans.CheckedItems.Count;
            int i1 = 0;//服务项目
            int i2 = 0;//精品项目

            // Sorts the checked rows by the quantity sub-item: 0 counts as a service row, 1 or
            // more as a parts row. A result below 0 counts as neither, so that row appears in no
            // section and no total.
            foreach (ListViewItem item in lv_trans.CheckedItems)
            {
                if (Utils.StrToInt(item.SubItems[1].Text, 0) == 0)
                { i1++; }
                else if (Utils.StrToInt(item.SubItems[1].Text, 0) >= 1)
                {
                    i2++;
                }
            }

            // Sums for each section. moneyTrans adds up the money column (index 2) and
            // moneyDiscountTrans the paid column (index 3); suffix 0 is for service rows and 1 for
            // parts rows.
            decimal moneyTrans0 = 0;
            decimal moneyDiscountTrans0 = 0;
            decimal moneyTrans1 = 0;
            decimal moneyDiscountTrans1 = 0;

            // The service section and its two heading rows are written only when at least one
            // service row is checked.
            if (i1 >= 1)
            {
                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "服务项目明细";
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1], excelsheet.Cells[rowIndex, 11])
                                 .RowHeight = 20;
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1], excelsheet.Cells[rowIndex, 11]).Font.Bold = true;

                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "日期";
                excelsheet.Cells[rowIndex, 4] = "项目";
                excelsheet.Cells[rowIndex, 8] = "金额";
                excelsheet.Cells[rowIndex, 11] = "单位";

                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 3);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 4, 7);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 10);
                // Walks all checked rows again and writes only those with quantity 0, in list
                // order.
                for (int i = 1; i <= checkTransitionRows; i++)
                {

                    ListViewItem lvi = lv_trans.CheckedItems[i - 1];
                    if (Utils.StrToInt(lvi.SubItems[1].Text, 0) == 0)
                    {
                        rowIndex++;

                        // Each service row is passed to UpdateIsPrint as it is written, before the
                        // file is saved. Parts rows are not passed to it in this method.
                        DatabaseProvider.GetInstance().UpdateIsPrint(Int32.Parse(lvi.Tag.ToString()));

                        excelsheet.Cells[rowIndex, 1] = lvi.SubItems[5].Text;
                        excelsheet.Cells[rowIndex, 4] = lvi.SubItems[0].Text;
                        // The ￥ sign is stripped and a leading apostrophe added, so Excel keeps
                        // the amount as text with its two decimals.
                        excelsheet.Cells[rowIndex, 8] = "'" + lvi.SubItems[2].Text.Replace("￥", "");

                        moneyTrans0 += Utils.StrToDecimal(lvi.SubItems[2].Text, 0);
                        moneyDiscountTrans0 += Utils.StrToDecimal(lvi.SubItems[3].Text, 0);

                        excelsheet.Cells[rowIndex, 11] = "元";
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 3);
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 4, 7);
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 10);
                    }
                }
            }

            // The parts section is written only when at least one checked row has quantity 1 or
            // more.
            if (i2 >= 1)
            {
                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "配件项目明细";
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1], excelsheet.Cells[rowIndex, 11])
                                 .RowHeight = 20;
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1], excelsheet.Cells[rowIndex, 11]).Font.Bold = true;

                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "日期";
                excelsheet.Cells[rowIndex, 4] = "配件名称";
                excelsheet.Cells[rowIndex, 6] = "单位";

                excelsheet.Cells[rowIndex, 7] = "数量";
                excelsheet.Cells[rowIndex, 8] = "单价";
                excelsheet.Cells[rowIndex, 9] = "总价";
                excelsheet.Cells[rowIndex, 11] = "单位";

                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 3);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 4, 5);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 10);
                for (int i = 1; i <= checkTransitionRows; i++)
                {

                    ListViewItem lvi = lv_trans.CheckedItems[i - 1];
                    if (Utils.StrToInt(lvi.SubItems[1].Text, 0) >= 1)
                    {

                        #region 导出计量单位（库存信息表）
                        // Looks up the product's unit code by the item id kept in SubItems[0].Tag,
                        // then looks up its name in base-data category 3 with KC_GetBaseDataText.
                        int units = Utils.StrToInt(DatabaseProvider.GetInstance()
                                   .KC_GetProductFields("unit",
                                    Int32.Parse(lvi.SubItems[0].Tag.ToString())), 0);

                        string unitName = DatabaseProvider.GetInstance().KC_GetBaseDataText(3, units);
                        #endregion

                        rowIndex++;
                        excelsheet.Cells[rowIndex, 1] = lvi.SubItems[5].Text;
                        excelsheet.Cells[rowIndex, 4] = lvi.SubItems[0].Text;
                        excelsheet.Cells[rowIndex, 6] = unitName;

                        excelsheet.Cells[rowIndex, 7] = lvi.SubItems[1].Text;

                        // The unit price is the row total divided by its quantity, to two
                        // decimals: 150.00 for 4 gives 37.50. The quantity is at least 1 in this
                        // branch, so the divisor is never 0.
                        excelsheet.Cells[rowIndex, 8] =
                            (Utils.StrToDecimal(lvi.SubItems[2].Text, 0) /
                            Utils.StrToDecimal(lvi.SubItems[1].Text, 0)).ToString("0.00");
                        excelsheet.Cells[rowIndex, 9] = "'" + lvi.SubItems[2].Text.Replace("￥", "");
                        excelsheet.Cells[rowIndex, 11] = "元";
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 3);
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 4, 5);
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 10);

                        moneyTrans1 += Utils.StrToDecimal(lvi.SubItems[2].Text, 0);
                        moneyDiscountTrans1 += Utils.StrToDecimal(lvi.SubItems[3].Text, 0);
                    }
                }

                // Fee row: the parts total times the client's Rate, shown with the rate as a whole
                // percent. For example, 1000.00 at a Rate of 0.05 gives 50.00 (5%).
                rowIndex++;
                //配件管理费
                string managementFee = (moneyTrans1 * Convert.ToDecimal(clientinfo.Rate)).ToString("0.00");
                excelsheet.Cells[rowIndex, 7] = "配件管理费 " + managementFee + " 元(费率:"
                    + string.Format("{0:0%}", clientinfo.Rate) + ")";
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 6);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 7, 11);
            }

            // A blank merged row separates the sections from the totals.
            rowIndex++;

            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

            rowIndex++;

            excelsheet.Cells[rowIndex, 7] = "合计金额";
            // The grand total is the service total plus the parts total raised by the fee: 200 +
            // 1000 × (0.05 + 1) = 1250.00. With no parts rows, it is the service total alone.
            excelsheet.Cells[rowIndex, 9] = "'" + (moneyTrans0 + moneyTrans1 * (Convert.ToDecimal(clientinfo.Rate) + 1)).ToString("0.00");
            excelsheet.Cells[rowIndex, 11] = "元";

            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 6);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 7, 8);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 10);

            rowIndex++;

            excelsheet.Cells[rowIndex, 7] = "实收金额";
            // The same formula applied to the paid column, so paid parts amounts are raised by the
            // fee too.
            excelsheet.Cells[rowIndex, 9] = "'" + (moneyDiscountTrans0 + moneyDiscountTrans1 * (Convert.ToDecimal(clientinfo.Rate) + 1)).ToString("0.00");
            excelsheet.Cells[rowIndex, 11] = "元";

            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 6);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 7, 8);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 10);

            // Centres everything written so far. The footer rows added below get left alignment
            // afterwards.
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).HorizontalAlignment
               = Excel.XlHAlign.xlHAlignCenter; //字体居中对齐


            if (titleEndRowInde1x >= 1)
            {
                excelsheet.get_Range(excelsheet.Cells[titleEndRowInde1x, 1], excelsheet.Cells[titleEndRowInde1x, 11]).HorizontalAlignment
                   = Excel.XlHAlign.xlHAlignLeft; //字体靠左对齐
            }



            // First row after the totals. The footer from here down is left-aligned and later
            // loses its side, bottom and inner borders.
            int signDataBeginRow = rowIndex + 1;
            // The bank rows need both the StatementBank setting in use and a non-empty bankName.
            if (Dalreria.Data.DatabaseProvider.GetInstance().GetConfigInUse(ConfigShortName.StatementBank.ToString()))
            {
                if (!string.IsNullOrEmpty(bankName))
                {
                    rowIndex++;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                    rowIndex++;
                    excelsheet.Cells[rowIndex, 1] = "公司开户银行：" + bankName;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                    rowIndex++;
                    excelsheet.Cells[rowIndex, 1] = "户名:" + DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementBankUser.ToString())[0];
                    excelsheet.Cells[rowIndex, 8] = "银行帐号：" + DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementBankCode.ToString())[0];

                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 7);
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 11);
                }
            }

            // The shop address and phone are written whenever shopinfo was loaded.
            if (shopinfo != null)
            {
                rowIndex++;
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "公司地址：" + shopinfo.ShopAddress;
                excelsheet.Cells[rowIndex, 8] = "电话:" + shopinfo.ShopPhone;
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 7);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 11);
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1]
                                , excelsheet.Cells[rowIndex, 11]).RowHeight = 20;
            }

            // One row past the current end of the footer is included in the left alignment.
            int signDataEndRow = rowIndex + 1;
            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[signDataEndRow, 11]).HorizontalAlignment
              = Excel.XlHAlign.xlHAlignLeft; //字体靠左对齐

            // The remark block needs the Statementremark setting, a non-blank tips line and a
            // non-blank first remark.
            if (Dalreria.Data.DatabaseProvider.GetInstance().GetConfigInUse(ConfigShortName.Statementremark.ToString()))
            {
                string tipscontent = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementtips.ToString())[0];
                string remark1 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark1.ToString())[0];
                string remark2 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark2.ToString())[0];
                string remark3 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark3.ToString())[0];
                string remark4 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark4.ToString())[0];
                string remark5 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark5.ToString())[0];
                if (tipscontent.Trim().Length >= 1 && remark1.Trim().Length >= 1)
                {
                    rowIndex++;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

                    rowIndex++;
                    excelsheet.Cells[rowIndex, 1] = tipscontent;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                    excelsheet.get_Range(excelsheet.Cells[rowIndex, 1]
                                        , excelsheet.Cells[rowIndex, 11]).RowHeight = 20;
                    excelsheet.get_Range(excelsheet.Cells[rowIndex, 1]
                                        , excelsheet.Cells[rowIndex, 11]).Font.Bold = true;



                    excelsheet.get_Range(excelsheet.Cells[rowIndex, 1]
                        , excelsheet.Cells[rowIndex, 11]).HorizontalAlignment
                        = Excel.XlHAlign.xlHAlignCenter;

                    rowIndex++;

                    int remarkBeginRow = rowIndex;
                    excelsheet.Cells[rowIndex, 1] = "1. " + remark1;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

                    // Remarks are nested: a later remark prints only when every earlier one is
                    // non-blank, so a blank remark2 hides remarks 3 to 5 even when they are set.
                    if (remark2.Trim().Length >= 1)
                    {
                        rowIndex++;
                        excelsheet.Cells[rowIndex, 1] = "2. " + remark2;
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                        if (remark3.Trim().Length >= 1)
                        {
                            rowIndex++;
                            excelsheet.Cells[rowIndex, 1] = "3. " + remark3;
                            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                            if (remark4.Trim().Length >= 1)
                            {
                                rowIndex++;
                                excelsheet.Cells[rowIndex, 1] = "4. " + remark4;
                                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

                                if (remark5.Trim().Length >= 1)
                                {
                                    rowIndex++;
                                    excelsheet.Cells[rowIndex, 1] = "5. " + remark5;
                                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                                }

                            }

                        }

                    }

                    // Left-aligns only the numbered remarks; the tips heading above stays centred.
                    excelsheet.get_Range(excelsheet.Cells[remarkBeginRow, 1]
                             , excelsheet.Cells[rowIndex, 11]).HorizontalAlignment
                             = Excel.XlHAlign.xlHAlignLeft; //字体靠左对齐

                }

            }


            rowIndex++;
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
            rowIndex++;

            // The signature text goes in the right-hand block, columns 9 to 11, of the last row.
            excelsheet.Cells[rowIndex, 9] = "客户签名：__________";

            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 8);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 11);

            //添加边框
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).VerticalAlignment
                   = Excel.XlVAlign.xlVAlignCenter;//垂直对齐方式
            // A thin border is first drawn around every cell from row 1 to the signature row, then
            // taken off the header rows and the footer below.
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Borders.LineStyle = 1;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Borders.Weight = 1;
            //设置以上单元格的宽度；

            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).ColumnWidth = 7;

            // Rows 1 and 2, the title and the order number, are stripped of their outer and inner
            // borders.
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[2, 11]).Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[2, 11]).Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[2, 11])
                .Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[2, 11]).Borders.LineStyle = 0; //去除内部框线

            // The footer block, from signDataBeginRow to the signature row, is stripped the same
            // way, so only the body rows keep a grid.
            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[rowIndex, 11]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[rowIndex, 11]).Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[rowIndex, 11])
                .Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[rowIndex, 11]).Borders.LineStyle = 0; //去除内部框线

            //设置页边距；
            excelsheet.PageSetup.LeftMargin = 45.71428571428571;
            excelsheet.PageSetup.RightMargin = 45.71428571428571;

            excelsheet.PageSetup.CenterHorizontally = true;//打印时水平居中；

            // Marking the workbook as saved keeps Excel from prompting. The sheet is then written
            // with SaveAs, the workbook closed without saving again, and Excel quit.
            excelworkbook.Saved = true;

            excelsheet.SaveAs(filename, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
            excelworkbook.Close(false, Nothing, Nothing);
            excel.Quit();

            MessageBox.Show("导出成功！");
            // The list is rebound after saving, and because the rows are rebuilt, every checkbox
            // is cleared.
            BingData_Trans();

            //更新结算单编号
            int num = int.Parse
            (Dalreria.Data.DatabaseProvider.GetInstance()
            .GetConfigValue(ConfigShortName.ClientStatementsDir.ToString())[0]) + 1;

            // The counter is bumped only after the file is written, so this sheet's order number
            // matches its file name. It is stored padded to three digits, as in button3_Click.
            Dalreria.Data.DatabaseProvider.GetInstance().UpdateConfigValue1(
                                            ConfigShortName.ClientStatementsDir.ToString(),
                                            num.ToString("000"));
        }

        /// <summary>
        /// 对账单
        /// 传统模式 适用于备注列
        /// </summary>
        /// <param name="filename"></param>
        protected void ExportStateMent_bz(string filename)
        {
            // Builds the same statement as ExportStateMent2, but with a remark column in both
            // sections and no unit columns. The header, totals, footer, borders, save steps and
            // counter bump follow the same rules. Service rows put the amount in columns 6-7 and
            // the remark from list index 6 in columns 8-11; parts rows put quantity, unit price
            // and total in columns 6, 7 and 8 and the remark in columns 9-11.
            int rowIndex = 1;
            Excel.Application excel = new Excel.Application();
            if (excel == null)
            {
                MessageBox.Show("无法创建Excel对象，可能您的计算机未安装Excel !");
                return;
            }

            object Nothing = System.Reflection.Missing.Value;

            Excel.Workbook excelworkbook
                = excel.Application.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);//创建一个工作簿
            //激活当前Sheet
            Excel.Worksheet excelsheet
                = (Excel.Worksheet)excelworkbook.Worksheets[1];

            // Same title rule as ExportStateMent2: the configured text first, otherwise the shop
            // name with the suffix.
            string title = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementTitle.ToString())[0];
            if (title.Trim().Length >= 1)
                excelsheet.Cells[rowIndex, 1] = title;
            else
            {
                excelsheet.Cells[rowIndex, 1] = (shopinfo != null ? shopinfo.ShopName : "") + "结算单";
            }
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Font.Bold = true;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Font.ColorIndex = 0;

            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Font.Name
                = "黑体"; //设置字体的属性
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Font.Size
                = 20;

            //设置标题行的行高和列宽；
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).RowHeight = 80;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Rows.AutoFit();
            int titleEndRowInde1x = 0;
            rowIndex++;

            excelsheet.Cells[rowIndex, 1] = "打印单号：";
            // The order number equals the end of the file name, because the counter is bumped only
            // at the end of this method.
            excelsheet.Cells[rowIndex, 3] = DateTime.Now.ToString("yyyyMMdd") +
                    DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.ClientStatementsDir.ToString())[0];

            excelsheet.Cells[rowIndex, 6] = "结算日期:";
            excelsheet.Cells[rowIndex, 8] = DateTime.Now.ToString("yyyy年MM月dd日");

            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 2);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 3, 5);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 6, 7);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 11);


            ClientInfo clientinfo = DatabaseProvider.GetInstance().GetClientInfo(clientid);

            rowIndex++;
            int startRow = rowIndex;
            excelsheet.Cells[rowIndex, 1] = "客户姓名：";
            excelsheet.Cells[rowIndex, 3] = "";
            excelsheet.Cells[rowIndex, 6] = "会员卡号：";
            excelsheet.Cells[rowIndex, 8] = "无";
            rowIndex++;

            excelsheet.Cells[rowIndex, 1] = "车牌号码：";
            excelsheet.Cells[rowIndex, 3] = "";
            excelsheet.Cells[rowIndex, 6] = "车辆品牌：";
            excelsheet.Cells[rowIndex, 8] = "";
            rowIndex++;

            int endRow = rowIndex;
            excelsheet.Cells[rowIndex, 1] = "手机号码：";
            excelsheet.Cells[rowIndex, 3] = "";

            for (int i = startRow; i <= endRow; i++)
            {
                ExcelUtil.xlsMergeCells(excelsheet, i, 1, 2);
                ExcelUtil.xlsMergeCells(excelsheet, i, 3, 5);
                ExcelUtil.xlsMergeCells(excelsheet, i, 6, 7);
                ExcelUtil.xlsMergeCells(excelsheet, i, 8, 11);
            }

            int checkTransitionRows = lv_trans.CheckedItems.Count;
            int i1 = 0;//服务项目
            int i2 = 0;//精品项目

            // Same sorting as in ExportStateMent2: quantity 0 is a service row, 1 or more is a
            // parts row.
            foreach (ListViewItem item in lv_trans.CheckedItems)
            {
                if (Utils.StrToInt(item.SubItems[1].Text, 0) == 0)
                { i1++; }
                else if (Utils.StrToInt(item.SubItems[1].Text, 0) >= 1)
                {
                    i2++;
                }
            }

            decimal moneyTrans0 = 0;
            decimal moneyDiscountTrans0 = 0;
            decimal moneyTrans1 = 0;
            decimal moneyDiscountTrans1 = 0;

            if (i1 >= 1)
            {
                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "服务项目明细";
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1], excelsheet.Cells[rowIndex, 11])
                                 .RowHeight = 20;
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1], excelsheet.Cells[rowIndex, 11]).Font.Bold = true;

                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "日期";
                excelsheet.Cells[rowIndex, 4] = "项目";
                // The service headings here are date, item, amount and remark, with no unit
                // column.
                excelsheet.Cells[rowIndex, 6] = "金额";
                excelsheet.Cells[rowIndex, 8] = "备注";

                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 3);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 4, 5);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 6, 7);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 11);
                for (int i = 1; i <= checkTransitionRows; i++)
                {

                    ListViewItem lvi = lv_trans.CheckedItems[i - 1];
                    if (Utils.StrToInt(lvi.SubItems[1].Text, 0) == 0)
                    {
                        rowIndex++;

                        // Service rows are passed to UpdateIsPrint as they are written, as in
                        // ExportStateMent2.
                        DatabaseProvider.GetInstance().UpdateIsPrint(Int32.Parse(lvi.Tag.ToString()));

                        excelsheet.Cells[rowIndex, 1] = lvi.SubItems[5].Text;
                        excelsheet.Cells[rowIndex, 4] = lvi.SubItems[0].Text;
                        excelsheet.Cells[rowIndex, 6] = "'" + lvi.SubItems[2].Text.Replace("￥", "");
                        // The remark comes from list index 6, the last sub-item built by
                        // BingData_Trans.
                        excelsheet.Cells[rowIndex, 8] = lvi.SubItems[6].Text;

                        moneyTrans0 += Utils.StrToDecimal(lvi.SubItems[2].Text, 0);
                        moneyDiscountTrans0 += Utils.StrToDecimal(lvi.SubItems[3].Text, 0);

                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 3);
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 4, 5);
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 6, 7);
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 11);
                    }
                }
            }

            if (i2 >= 1)
            {
                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "配件项目明细";
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1], excelsheet.Cells[rowIndex, 11])
                                 .RowHeight = 20;
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1], excelsheet.Cells[rowIndex, 11]).Font.Bold = true;

                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "日期";
                excelsheet.Cells[rowIndex, 4] = "配件名称";
                // The parts headings are date, name, quantity, unit price, total and remark. This
                // method makes no unit lookup.
                excelsheet.Cells[rowIndex, 6] = "数量";

                excelsheet.Cells[rowIndex, 7] = "单价";
                excelsheet.Cells[rowIndex, 8] = "总价";
                excelsheet.Cells[rowIndex, 9] = "备注";
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 3);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 4, 5);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 11);

                for (int i = 1; i <= checkTransitionRows; i++)
                {

                    ListViewItem lvi = lv_trans.CheckedItems[i - 1];
                    if (Utils.StrToInt(lvi.SubItems[1].Text, 0) >= 1)
                    {
                        rowIndex++;
                        excelsheet.Cells[rowIndex, 1] = lvi.SubItems[5].Text;
                        excelsheet.Cells[rowIndex, 4] = lvi.SubItems[0].Text;
                        excelsheet.Cells[rowIndex, 6] = lvi.SubItems[1].Text;

                        // The unit price is the total divided by the quantity: 90.00 for 3 gives
                        // 30.00. The quantity is at least 1 in this branch.
                        excelsheet.Cells[rowIndex, 7] =
                            (Utils.StrToDecimal(lvi.SubItems[2].Text, 0) /
                            Utils.StrToDecimal(lvi.SubItems[1].Text, 0)).ToString("0.00");
                        excelsheet.Cells[rowIndex, 8] = "'" + lvi.SubItems[2].Text.Replace("￥", "");
                        excelsheet.Cells[rowIndex, 9] = lvi.SubItems[6].Text;

                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 3);
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 4, 5);
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 11);

                        moneyTrans1 += Utils.StrToDecimal(lvi.SubItems[2].Text, 0);
                        moneyDiscountTrans1 += Utils.StrToDecimal(lvi.SubItems[3].Text, 0);
                    }
                }

                // The fee row uses the same Rate formula as ExportStateMent2.
                rowIndex++;
                //配件管理费
                string managementFee = (moneyTrans1 * Convert.ToDecimal(clientinfo.Rate)).ToString("0.00");
                excelsheet.Cells[rowIndex, 7] = "配件管理费 " + managementFee + " 元(费率:"
                    + string.Format("{0:0%}", clientinfo.Rate) + ")";
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 6);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 7, 11);
            }

            rowIndex++;

            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

            rowIndex++;

            excelsheet.Cells[rowIndex, 7] = "合计金额";
            // The totals raise the parts sums by 1 + Rate, as in ExportStateMent2.
            excelsheet.Cells[rowIndex, 9] = "'" + (moneyTrans0 + moneyTrans1 * (Convert.ToDecimal(clientinfo.Rate) + 1)).ToString("0.00");
            excelsheet.Cells[rowIndex, 11] = "元";

            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 6);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 7, 8);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 10);

            rowIndex++;

            excelsheet.Cells[rowIndex, 7] = "实收金额";
            excelsheet.Cells[rowIndex, 9] = "'" + (moneyDiscountTrans0 + moneyDiscountTrans1 * (Convert.ToDecimal(clientinfo.Rate) + 1)).ToString("0.00");
            excelsheet.Cells[rowIndex, 11] = "元";

            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 6);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 7, 8);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 10);

            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).HorizontalAlignment
               = Excel.XlHAlign.xlHAlignCenter; //字体居中对齐


            if (titleEndRowInde1x >= 1)
            {
                excelsheet.get_Range(excelsheet.Cells[titleEndRowInde1x, 1], excelsheet.Cells[titleEndRowInde1x, 11]).HorizontalAlignment
                   = Excel.XlHAlign.xlHAlignLeft; //字体靠左对齐
            }



            // The footer block starts here. The bank, shop and remark rows follow with the same
            // conditions as in ExportStateMent2.
            int signDataBeginRow = rowIndex + 1;
            //从配置表中读取银行帐户及收款账户信息


            if (Dalreria.Data.DatabaseProvider.GetInstance().GetConfigInUse(ConfigShortName.StatementBank.ToString()))
            {
                if (!string.IsNullOrEmpty(bankName))
                {
                    rowIndex++;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                    rowIndex++;
                    excelsheet.Cells[rowIndex, 1] = "公司开户银行：" + bankName;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                    rowIndex++;
                    excelsheet.Cells[rowIndex, 1] = "户名:" + DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementBankUser.ToString())[0];
                    excelsheet.Cells[rowIndex, 8] = "银行帐号：" + DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementBankCode.ToString())[0];

                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 7);
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 11);
                }
            }

            if (shopinfo != null)
            {
                rowIndex++;
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                rowIndex++;
                excelsheet.Cells[rowIndex, 1] = "公司地址：" + shopinfo.ShopAddress;
                excelsheet.Cells[rowIndex, 8] = "电话:" + shopinfo.ShopPhone;
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 7);
                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 8, 11);
                excelsheet.get_Range(excelsheet.Cells[rowIndex, 1]
                                , excelsheet.Cells[rowIndex, 11]).RowHeight = 20;
            }

            int signDataEndRow = rowIndex + 1;
            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[signDataEndRow, 11]).HorizontalAlignment
              = Excel.XlHAlign.xlHAlignLeft; //字体靠左对齐

            if (Dalreria.Data.DatabaseProvider.GetInstance().GetConfigInUse(ConfigShortName.Statementremark.ToString()))
            {
                string tipscontent = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementtips.ToString())[0];
                string remark1 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark1.ToString())[0];
                string remark2 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark2.ToString())[0];
                string remark3 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark3.ToString())[0];
                string remark4 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark4.ToString())[0];
                string remark5 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Statementremark5.ToString())[0];
                // The tips line and the first remark must both be non-blank for any remark to
                // print.
                if (tipscontent.Trim().Length >= 1 && remark1.Trim().Length >= 1)
                {
                    rowIndex++;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

                    rowIndex++;
                    excelsheet.Cells[rowIndex, 1] = tipscontent;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                    excelsheet.get_Range(excelsheet.Cells[rowIndex, 1]
                                        , excelsheet.Cells[rowIndex, 11]).RowHeight = 20;
                    excelsheet.get_Range(excelsheet.Cells[rowIndex, 1]
                                        , excelsheet.Cells[rowIndex, 11]).Font.Bold = true;



                    excelsheet.get_Range(excelsheet.Cells[rowIndex, 1]
                        , excelsheet.Cells[rowIndex, 11]).HorizontalAlignment
                        = Excel.XlHAlign.xlHAlignCenter;

                    rowIndex++;

                    int remarkBeginRow = rowIndex;
                    excelsheet.Cells[rowIndex, 1] = "1. " + remark1;
                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

                    // Nested remark chain: printing stops at the first blank remark.
                    if (remark2.Trim().Length >= 1)
                    {
                        rowIndex++;
                        excelsheet.Cells[rowIndex, 1] = "2. " + remark2;
                        ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                        if (remark3.Trim().Length >= 1)
                        {
                            rowIndex++;
                            excelsheet.Cells[rowIndex, 1] = "3. " + remark3;
                            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                            if (remark4.Trim().Length >= 1)
                            {
                                rowIndex++;
                                excelsheet.Cells[rowIndex, 1] = "4. " + remark4;
                                ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);

                                if (remark5.Trim().Length >= 1)
                                {
                                    rowIndex++;
                                    excelsheet.Cells[rowIndex, 1] = "5. " + remark5;
                                    ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
                                }

                            }

                        }

                    }

                    excelsheet.get_Range(excelsheet.Cells[remarkBeginRow, 1]
                             , excelsheet.Cells[rowIndex, 11]).HorizontalAlignment
                             = Excel.XlHAlign.xlHAlignLeft; //字体靠左对齐

                }

            }


            rowIndex++;
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 11);
            rowIndex++;

            excelsheet.Cells[rowIndex, 9] = "客户签名：__________";

            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 1, 8);
            ExcelUtil.xlsMergeCells(excelsheet, rowIndex, 9, 11);

            //添加边框
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).VerticalAlignment
                   = Excel.XlVAlign.xlVAlignCenter;//垂直对齐方式
            // Borders are drawn over the whole area, then removed from the header rows and the
            // footer.
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Borders.LineStyle = 1;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).Borders.Weight = 1;
            //设置以上单元格的宽度；

            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[rowIndex, 11]).ColumnWidth = 7;

            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[2, 11]).Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[2, 11]).Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[2, 11])
                .Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[1, 1], excelsheet.Cells[2, 11]).Borders.LineStyle = 0; //去除内部框线

            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[rowIndex, 11]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[rowIndex, 11]).Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[rowIndex, 11])
                .Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle
                = Excel.XlLineStyle.xlLineStyleNone;
            excelsheet.get_Range(excelsheet.Cells[signDataBeginRow, 1], excelsheet.Cells[rowIndex, 11]).Borders.LineStyle = 0; //去除内部框线

            //设置页边距；
            excelsheet.PageSetup.LeftMargin = 45.71428571428571;
            excelsheet.PageSetup.RightMargin = 45.71428571428571;

            excelsheet.PageSetup.CenterHorizontally = true;//打印时水平居中；

            // The workbook is marked saved, written with SaveAs, closed without saving and Excel
            // quit, in that order.
            excelworkbook.Saved = true;

            excelsheet.SaveAs(filename, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
            excelworkbook.Close(false, Nothing, Nothing);
            excel.Quit();

            MessageBox.Show("导出成功！");
            // The rebind rebuilds the rows, which clears every checkbox.
            BingData_Trans();

            //更新结算单编号
            int num = int.Parse
            (Dalreria.Data.DatabaseProvider.GetInstance()
            .GetConfigValue(ConfigShortName.ClientStatementsDir.ToString())[0]) + 1;

            // The counter is bumped last, so this sheet's order number matches its file name.
            Dalreria.Data.DatabaseProvider.GetInstance().UpdateConfigValue1(
                                            ConfigShortName.ClientStatementsDir.ToString(),
                                            num.ToString("000"));
        }
 
 
        #endregion

    }
}
