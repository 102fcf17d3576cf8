/*
 * A WinForms dialog that lists consumption transactions for a date range and optional type,
 * service category and item filters, and exports them to Excel in two forms. The search handler
 * copies the pickers and combo boxes into the shared filter fields, and BangData_Trans uses those
 * fields to fill the list view and the revenue label. Both export handlers run the database query
 * again with the same fields rather than reading the list view. The plain export writes a flat
 * sheet whose file name ends in a daily serial counter kept in configuration. The detailed export
 * groups rows into category blocks with subtotals and a grand total, laid out cell by cell through
 * Excel automation.
 */
namespace CRM.systemmanage
{
    using CRM;
    using Dalreria.Common;
    using Dalreria.Data;
    using Dalreria.Entity;
    using Dalreria.Utility;
    using System;
    using Excel = Microsoft.Office.Interop.Excel;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The dialog keeps no data of its own beyond the filter fields below; every list and export
    /// reads straight from the database provider.
    /// </summary>
    public class frmTransExportDT : Form
    {
        /// <summary>
        /// Default filter range is today at midnight up to tomorrow at midnight, so the first load
        /// shows only today's records; the time part is stripped by formatting to a date string and
        /// parsing it back.
        /// </summary>
        private DateTime start = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
        private DateTime end = Convert.ToDateTime(DateTime.Now.AddDays(1.0).ToString("yyyy-MM-dd"));
        /// <summary>
        /// Consumption type filter shared by the list and both exports: -1 is the "please choose"
        /// entry, 4 ordinary consumption, 0 stock consumption, 5 times-card consumption, matching
        /// the values bound to cmbtype in the Load handler.
        /// </summary>
        protected int parentid = -1;
        /// <summary>
        /// Service category and item filters, where 0 stands for the "all" or "please choose"
        /// placeholder entry at the top of each combo box.
        /// </summary>
        protected int servicetypeid = 0;
        protected int itemid = 0;
        private Button butexport;
        private Button butexport2;
        private Button butsearch;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ComboBox cmbitem;
        private ComboBox cmbservicetype;
        private ComboBox cmbtype;
        private IContainer components = null;
        private DateTimePicker enddt;
        private DateTimePicker startdt;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label lbl_tongji;
        private ListView lv_transexport;

        /// <summary>
        /// Both date pickers get a custom year-month-day display format; their checkbox, enabled in
        /// InitializeComponent, decides in the search handler whether each bound is applied at all.
        /// </summary>
        public frmTransExportDT()
        {
            this.InitializeComponent();
            base.StartPosition = FormStartPosition.CenterParent;
            this.startdt.Format = DateTimePickerFormat.Custom;
            this.startdt.CustomFormat = "yyyy年MM月dd日";
            this.enddt.Format = DateTimePickerFormat.Custom;
            this.enddt.CustomFormat = "yyyy年MM月dd日";
        }

        /// <summary>
        /// Refills the list view from the filter fields and shows the summed consumption amount in
        /// the label; called on load and after each search, and it clears the old rows first so
        /// results never pile up.
        /// </summary>
        protected void BangData_Trans()
        {
            string text;
            decimal totalMoney = 0M;
            decimal totalDebt = 0M;
            this.lv_transexport.Items.Clear();
            // The reader is walked forward once and closed at the end; each row needs one extra
            // provider call to resolve its item name, so the cost grows with the number of rows.
            IDataReader reader = DatabaseProvider.GetInstance().GetTransExport(this.start, this.end, this.parentid, this.servicetypeid, this.itemid);
            while (reader.Read())
            {
                text = "";
                // The item name depends on tparentid: below 1 means a stock product looked up by
                // id, 4 a consumption item, 5 a times-card item, and any other value is resolved
                // as base data keyed by the parent id and item id together. A missing consumption
                // or times-card record leaves the name empty instead of failing.
                if (int.Parse(reader["tparentid"].ToString()) < 1)
                {
                    text = DatabaseProvider.GetInstance().KC_GetProductFields("name", int.Parse(reader["titem"].ToString()));
                }
                else if (int.Parse(reader["tparentid"].ToString()) == 4)
                {
                    ConsumptionItemInfo consumptionItemInfo = DatabaseProvider.GetInstance().GetConsumptionItemInfo(int.Parse(reader["titem"].ToString()));
                    if (consumptionItemInfo != null)
                    {
                        text = consumptionItemInfo.ConsumptionName;
                    }
                }
                else if (int.Parse(reader["tparentid"].ToString()) == 5)
                {
                    TimesCardItemInfo timesCardItemInfo = DatabaseProvider.GetInstance().GetTimesCardItemInfo(int.Parse(reader["titem"].ToString()));
                    if (timesCardItemInfo != null)
                    {
                        text = timesCardItemInfo.TimesCardName;
                    }
                }
                else
                {
                    // Both tparentid and titem are parsed with int.Parse, so a non-numeric value
                    // in either column throws here.
                    text = DatabaseProvider.GetInstance().GetBaseDataText(int.Parse(reader["tparentid"].ToString()), int.Parse(reader["titem"].ToString()));
                }
                ListViewItem item = new ListViewItem();
                item.SubItems.Clear();
                item.SubItems[0].Text = reader["vipcode"].ToString();
                // The transaction id is kept in the item's Tag so a row can be tied back to its
                // record without a visible column.
                item.Tag = reader["tid"].ToString();
                item.SubItems.Add(reader["name"].ToString());
                item.SubItems.Add(reader["carlicence"].ToString());
                item.SubItems.Add(reader["mobile"].ToString());
                item.SubItems.Add(text);
                // Amounts are shown with a yuan sign and two decimals, while the raw decimal is
                // added to the running total; for example 35.5 and 20 display as ￥35.50 and ￥20.00
                // and add up to 55.50.
                item.SubItems.Add("￥" + Convert.ToDecimal(reader["tmoney"].ToString()).ToString("0.00"));
                totalMoney += Convert.ToDecimal(reader["tmoney"].ToString());
                item.SubItems.Add("￥" + Convert.ToDecimal(reader["tnomoney"].ToString()).ToString("0.00"));
                totalDebt += Convert.ToDecimal(reader["tnomoney"].ToString());
                item.SubItems.Add(reader["ttransactiondate"].ToString());
                item.SubItems.Add(reader["tremark"].ToString());
                this.lv_transexport.Items.Add(item);
            }
            // Only the consumption total appears in the label, formatted to two decimals.
            this.lbl_tongji.Text = "在您设置的查询条件下： 共产生 " + totalMoney.ToString("0.00") + " 元营业额。";
            reader.Close();
        }

        /// <summary>
        /// Writes a flat sheet with one header row and one row per transaction through ExcelUtil,
        /// names the file with the date plus a serial number from configuration, then bumps the
        /// serial and opens the file.
        /// </summary>
        private void butexport_Click(object sender, EventArgs e)
        {
            // An empty list view stops the export even though the export runs its own query, so
            // the user has to show results before exporting.
            if (this.lv_transexport.Items.Count <= 0)
            {
                MessageBox.Show("没有可以导出的消费记录！");
            }
            else
            {
                // The form is disabled during the export and DoEvents lets the window repaint in
                // that state before the blocking work starts; it is enabled again only on the
                // success path below.
                base.Enabled = false;
                Application.DoEvents();
                ArrayList list = new ArrayList();
                // The first array is the header row; every later array has the same nine columns
                // in the same order as the list view.
                list.Add(new string[] { "会员卡号", "客户姓名", "车牌号码", "手机号码", "消费项目", "消费金额", "欠款金额", "消费日期", "备注" });
                string itemName = "";
                // The query uses the filter fields as they stand now; because changing the type
                // combo writes parentid at once, the exported rows can follow a newer type than
                // the one shown in the list.
                IDataReader reader = DatabaseProvider.GetInstance().GetTransExport(this.start, this.end, this.parentid, this.servicetypeid, this.itemid);
                while (reader.Read())
                {
                    itemName = "";
                    if (int.Parse(reader["tparentid"].ToString()) < 1)
                    {
                        itemName = DatabaseProvider.GetInstance().KC_GetProductFields("name", int.Parse(reader["titem"].ToString()));
                    }
                    else if (int.Parse(reader["tparentid"].ToString()) == 4)
                    {
                        ConsumptionItemInfo consumptionItemInfo = DatabaseProvider.GetInstance().GetConsumptionItemInfo(int.Parse(reader["titem"].ToString()));
                        if (consumptionItemInfo != null)
                        {
                            itemName = consumptionItemInfo.ConsumptionName;
                        }
                    }
                    else if (int.Parse(reader["tparentid"].ToString()) == 5)
                    {
                        TimesCardItemInfo timesCardItemInfo = DatabaseProvider.GetInstance().GetTimesCardItemInfo(int.Parse(reader["titem"].ToString()));
                        if (timesCardItemInfo != null)
                        {
                            itemName = timesCardItemInfo.TimesCardName;
                        }
                    }
                    else
                    {
                        itemName = DatabaseProvider.GetInstance().GetBaseDataText(int.Parse(reader["tparentid"].ToString()), int.Parse(reader["titem"].ToString()));
                    }
                    // The transaction date gets a leading apostrophe, which Excel treats as a text
                    // marker, so the value is kept as written instead of being turned into a date.
                    list.Add(new string[] { reader["vipcode"].ToString(), reader["name"].ToString(), reader["carlicence"].ToString(), reader["mobile"].ToString(), itemName, "￥" + Convert.ToDecimal(reader["tmoney"].ToString()).ToString("0.00"), "￥" + Convert.ToDecimal(reader["tnomoney"].ToString()).ToString("0.00"), "'" + reader["ttransactiondate"].ToString(), reader["tremark"].ToString() });
                }
                reader.Close();
                // Exports go under a folder named for the export ledger with a subfolder per day,
                // relative to the application directory.
                string path = "消费记录流水账\\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\";
                // Creating the day's folder also resets the configured serial to "000", so the
                // first export of each day starts at 000 and the counter restarts daily.
                if (!Directory.Exists(Utils.MapPath(path)))
                {
                    Utils.CreateDir(path);
                    DatabaseProvider.GetInstance().UpdateConfigValue1(ConfigShortName.PZR_DHT.ToString(), "000");
                }
                // File name is the ledger name, the date as yyyyMMdd, then the current three-digit
                // serial read from configuration, with the .xls extension.
                string fileName = string.Format("消费记录流水账{0}{1}.xls", DateTime.Now.ToString("yyyyMMdd"), DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.PZR_DHT.ToString())[0]);
                string fileFullName = AppDomain.CurrentDomain.BaseDirectory + path + fileName;
                ExcelUtil.GenExcelFile(fileFullName, list);
                // After the file is written the serial is read again, parsed, incremented and
                // stored back padded to three digits; for example "007" parses to 7, becomes 8 and
                // is saved as "008" for the next export.
                int serialNo = int.Parse(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.PZR_DHT.ToString())[0]) + 1;
                DatabaseProvider.GetInstance().UpdateConfigValue1(ConfigShortName.PZR_DHT.ToString(), serialNo.ToString("000"));
                // The form is re-enabled before the message box so the dialog answers again while
                // the success notice is open.
                base.Enabled = true;
                MessageBox.Show("导出成功", "提示", MessageBoxButtons.OK);
                ExcelUtil.OpenExcel(fileFullName);
            }
        }

        /// <summary>
        /// Builds the detailed business report: rows from a separate query are sorted into five
        /// service-side lists plus a parts list, then each non-empty list becomes a block with a
        /// header row, one row per entry, padding rows, a subtotal and a spacer, followed by one
        /// grand-total row. The sheet is saved, Excel is shut down and the file is opened.
        /// </summary>
        private void butexport2_Click(object sender, EventArgs e)
        {
            if (this.lv_transexport.Items.Count <= 0)
            {
                MessageBox.Show("没有可以导出的消费记录！");
            }
            else
            {
                base.Enabled = false;
                Application.DoEvents();
                ArrayList beautyList = new ArrayList();
                ArrayList repairList = new ArrayList();
                ArrayList agencyList = new ArrayList();
                ArrayList timesCardList = new ArrayList();
                ArrayList otherList = new ArrayList();
                ArrayList partsList = new ArrayList();
                string itemName = "";
                // A different provider query from the plain export; its rows carry tcount and
                // tamount columns as well as the amount and debt, and each row becomes one report
                // line.
                IDataReader reader = DatabaseProvider.GetInstance().GetTransExport_baobiao(this.start, this.end, this.parentid, this.servicetypeid, this.itemid);
                while (reader.Read())
                {
                    itemName = "";
                    if (int.Parse(reader["tparentid"].ToString()) < 1)
                    {
                        itemName = DatabaseProvider.GetInstance().KC_GetProductFields("name", int.Parse(reader["titem"].ToString()));
                    }
                    else if (int.Parse(reader["tparentid"].ToString()) == 4)
                    {
                        ConsumptionItemInfo consumptionItemInfo = DatabaseProvider.GetInstance().GetConsumptionItemInfo(int.Parse(reader["titem"].ToString()));
                        if (consumptionItemInfo != null)
                        {
                            itemName = consumptionItemInfo.ConsumptionName;
                        }
                    }
                    else if (int.Parse(reader["tparentid"].ToString()) == 5)
                    {
                        TimesCardItemInfo timesCardItemInfo = DatabaseProvider.GetInstance().GetTimesCardItemInfo(int.Parse(reader["titem"].ToString()));
                        if (timesCardItemInfo != null)
                        {
                            itemName = timesCardItemInfo.TimesCardName;
                        }
                    }
                    else
                    {
                        itemName = DatabaseProvider.GetInstance().GetBaseDataText(int.Parse(reader["tparentid"].ToString()), int.Parse(reader["titem"].ToString()));
                    }
                    // Each report line holds parent id, resolved item name, count, amount and
                    // debt, and the block writers read indexes 1 through 4.
                    string[] item = new string[] { reader["tparentid"].ToString(), itemName, reader["tcount"].ToString(), reader["tmoney"].ToString(), reader["tnomoney"].ToString() };
                    // Only parent ids 4, 0 and 5 are placed in a list; a row with any other parent
                    // id is left out of the report, including a negative one even though its name
                    // was resolved above.
                    if (Utils.StrToInt(reader["tparentid"].ToString(), 0) == 4)
                    {
                        int serviceTypeId = 4;
                        ConsumptionItemInfo serviceItemInfo = DatabaseProvider.GetInstance().GetConsumptionItemInfo(Utils.StrToInt(reader["titem"].ToString(), 0));
                        if (serviceItemInfo != null)
                        {
                            // The service category defaults to 4 when the consumption item can't
                            // be found, which sends the row to the "other" block through the
                            // default branch.
                            serviceTypeId = serviceItemInfo.ServiceTypeId;
                        }
                        // Categories 1, 2 and 3 fill the beauty, repair and agency blocks; every
                        // other category value lands in the "other" block.
                        switch (serviceTypeId)
                        {
                            case 1:
                                beautyList.Add(item);
                                break;

                            case 2:
                                repairList.Add(item);
                                break;

                            case 3:
                                agencyList.Add(item);
                                break;

                            default:
                                otherList.Add(item);
                                break;
                        }
                    }
                    else if (Utils.StrToInt(reader["tparentid"].ToString(), 0) == 0)
                    {
                        // For stock rows the count column is overwritten with tamount, so the
                        // parts block reports a quantity rather than a number of transactions.
                        item[2] = reader["tamount"].ToString();
                        partsList.Add(item);
                    }
                    else if (Utils.StrToInt(reader["tparentid"].ToString(), 0) == 5)
                    {
                        // Times-card rows go into their own list and appear as the last block of
                        // the service section.
                        timesCardList.Add(item);
                    }
                }
                reader.Close();
                // Same daily folder as the plain export, but existence is checked with
                // Path.Combine on the base directory and the configured serial is neither read nor
                // reset here.
                string path = "消费记录流水账\\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\";
                if (!Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)))
                {
                    Utils.CreateDir(path);
                }
                // The file name carries the time down to the minute, so two exports in the same
                // minute target the same file name.
                string fileName = "详细营业报表" + DateTime.Now.ToString("yyyyMMddHHmm") + ".xls";
                string fileFullName = AppDomain.CurrentDomain.BaseDirectory + path + fileName;
                // When the target file is open elsewhere the export stops here, and this branch
                // re-enables the form itself because the final re-enable is never reached.
                if (ExcelUtil.IsFileInUse(fileFullName))
                {
                    base.Enabled = true;
                    MessageBox.Show("您试图覆盖的文件正被使用，请关闭后重试！");
                }
                else
                {
                    // A null application means no Excel automation object could be created; the
                    // form is re-enabled and the export is dropped.
                    Excel.Application application = ExcelUtil.NewApplication();
                    if (application == null)
                    {
                        base.Enabled = true;
                        MessageBox.Show("无法创建Excel对象，可能您的计算机未安装Excel !");
                    }
                    else
                    {
                        object missing = Missing.Value;
                        // A new workbook from the single-worksheet template; its first sheet is
                        // the only one written.
                        Excel.Workbook workbook = application.Application.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                        Excel.Worksheet worksheet = (Excel.Worksheet) workbook.Worksheets[1];
                        // row always holds the last sheet row used, with Excel's 1-based indexes;
                        // every block moves it forward before writing, so each write lands on a
                        // new row.
                        int row = 1;
                        ShopInfo shopInfo = DatabaseProvider.GetInstance().GetShopInfo();
                        // Row 1 holds the shop name, or stays empty when no shop info exists,
                        // merged across columns 1 to 9 with a larger font and taller row.
                        worksheet.Cells[row, 1] = (shopInfo == null) ? "" : shopInfo.ShopName;
                        ExcelUtil.xlsMergeCells(worksheet, row, 1, 9);
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[row, 9]).Font.Size = 20;
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[row, 9]).RowHeight = 30;
                        row++;
                        // Row 2 gives the report period from the picker values as shown, even if a
                        // picker is unchecked and the query ran without that bound.
                        worksheet.Cells[row, 1] = this.startdt.Value.ToString("yyyy年MM月dd日") + "-" + this.enddt.Value.ToString("yyyy年MM月dd日") + " 详细营业报表";
                        ExcelUtil.xlsMergeCells(worksheet, row, 1, 9);
                        worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).RowHeight = 20;
                        int beautyCount = beautyList.Count;
                        int repairCount = repairList.Count;
                        int agencyCount = agencyList.Count;
                        int otherCount = otherList.Count;
                        int timesCardCount = timesCardList.Count;
                        // The service-income title row is added only when at least one
                        // service-side list has entries, so row 3 can also be the parts title or
                        // the total.
                        if (((((beautyCount + repairCount) + agencyCount) + otherCount) + timesCardCount) > 0)
                        {
                            row++;
                            worksheet.Cells[row, 1] = "服务类项目收入表";
                            ExcelUtil.xlsMergeCells(worksheet, row, 1, 9);
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).RowHeight = 20;
                        }
                        // Every title row written so far, from row 1 to row, gets bold centred
                        // text in one range call.
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[row, 9]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                        int beautyTimes = 0;
                        decimal beautyMoney = 0M;
                        decimal beautyDebt = 0M;
                        // serviceStartRow starts one past the titles, which is where the first
                        // service block header will land whichever block comes first, because each
                        // block advances row by one before its header.
                        int serviceStartRow = row + 1;
                        // Beauty block: header in columns 1, 2, 4, 6 and 8, one line per entry,
                        // running sums of count, amount and debt, padding, a subtotal row, then a
                        // short spacer row. The four blocks below use the same layout.
                        if (beautyCount >= 1)
                        {
                            row++;
                            serviceStartRow = row;
                            worksheet.Cells[row, 1] = "汽车美容类";
                            worksheet.Cells[row, 2] = "项目";
                            worksheet.Cells[row, 4] = "消费次数";
                            worksheet.Cells[row, 6] = "总营业额";
                            worksheet.Cells[row, 8] = "尚未结算的欠款";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            // The list is walked with an enumerator stepped exactly count times,
                            // so every entry is read once and in insertion order.
                            IEnumerator enumerator = beautyList.GetEnumerator();
                            int index = 1;
                            while (index <= beautyCount)
                            {
                                row++;
                                enumerator.MoveNext();
                                string[] values = (string[]) enumerator.Current;
                                worksheet.Cells[row, 2] = values[1];
                                worksheet.Cells[row, 4] = values[2];
                                beautyTimes += Utils.StrToInt(values[2], 0);
                                worksheet.Cells[row, 6] = values[3];
                                beautyMoney += Utils.StrToDecimal(values[3], new decimal(0));
                                worksheet.Cells[row, 8] = values[4];
                                beautyDebt += Utils.StrToDecimal(values[4], new decimal(0));
                                index++;
                            }
                            // Blocks with one or two entries get empty rows up to three item rows;
                            // with one entry, 3 - 1 = 2 blank rows are added, so the block is
                            // header, entry, two blanks and subtotal, five rows in all.
                            if (beautyCount <= 2)
                            {
                                index = 1;
                                while (index <= (3 - beautyCount))
                                {
                                    row++;
                                    index++;
                                }
                            }
                            // The subtotal row shows count with a "times" suffix and amount and
                            // debt formatted to two decimals with a yuan suffix.
                            row++;
                            worksheet.Cells[row, 2] = "小计";
                            worksheet.Cells[row, 4] = beautyTimes + "次";
                            worksheet.Cells[row, 6] = beautyMoney.ToString("0.00") + "元";
                            worksheet.Cells[row, 8] = beautyDebt.ToString("0.00") + "元";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            // From the header to the subtotal, columns 2-3, 4-5, 6-7 and 8-9 are
                            // merged pairwise on every row, which gives the four visible fields
                            // their double width.
                            for (index = serviceStartRow; index <= row; index++)
                            {
                                ExcelUtil.xlsMergeCells(worksheet, index, 2, 3);
                                ExcelUtil.xlsMergeCells(worksheet, index, 4, 5);
                                ExcelUtil.xlsMergeCells(worksheet, index, 6, 7);
                                ExcelUtil.xlsMergeCells(worksheet, index, 8, 9);
                            }
                            // Column 1 is merged down the whole block so the category label spans
                            // from header to subtotal; entry rows get a smaller font from the row
                            // after the header.
                            worksheet.get_Range(worksheet.Cells[serviceStartRow, 1], worksheet.Cells[row, 1]).MergeCells = true;
                            worksheet.get_Range(worksheet.Cells[serviceStartRow + 1, 2], worksheet.Cells[row, 9]).Font.Size = 10;
                            // A spacer row, merged across all nine columns and only 10 points
                            // tall, separates this block from the next.
                            row++;
                            ExcelUtil.xlsMergeCells(worksheet, row, 1, 9);
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).RowHeight = 10;
                        }
                        int repairTimes = 0;
                        decimal repairMoney = 0M;
                        decimal repairDebt = 0M;
                        // Repair block, laid out exactly as the beauty block with its own start
                        // row and totals.
                        if (repairCount >= 1)
                        {
                            row++;
                            int startRow = row;
                            worksheet.Cells[row, 1] = "汽车维修类";
                            worksheet.Cells[row, 2] = "项目";
                            worksheet.Cells[row, 4] = "消费次数";
                            worksheet.Cells[row, 6] = "总营业额";
                            worksheet.Cells[row, 8] = "尚未结算的欠款";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            IEnumerator enumerator = repairList.GetEnumerator();
                            int index = 1;
                            while (index <= repairCount)
                            {
                                row++;
                                enumerator.MoveNext();
                                string[] values = (string[]) enumerator.Current;
                                worksheet.Cells[row, 2] = values[1];
                                worksheet.Cells[row, 4] = values[2];
                                repairTimes += Utils.StrToInt(values[2], 0);
                                worksheet.Cells[row, 6] = values[3];
                                repairMoney += Utils.StrToDecimal(values[3], new decimal(0));
                                worksheet.Cells[row, 8] = values[4];
                                repairDebt += Utils.StrToDecimal(values[4], new decimal(0));
                                index++;
                            }
                            if (repairCount <= 2)
                            {
                                for (index = 1; index <= (3 - repairCount); index++)
                                {
                                    row++;
                                }
                            }
                            row++;
                            worksheet.Cells[row, 2] = "小计";
                            worksheet.Cells[row, 4] = repairTimes + "次";
                            worksheet.Cells[row, 6] = repairMoney.ToString("0.00") + "元";
                            worksheet.Cells[row, 8] = repairDebt.ToString("0.00") + "元";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            for (index = startRow; index <= row; index++)
                            {
                                ExcelUtil.xlsMergeCells(worksheet, index, 2, 3);
                                ExcelUtil.xlsMergeCells(worksheet, index, 4, 5);
                                ExcelUtil.xlsMergeCells(worksheet, index, 6, 7);
                                ExcelUtil.xlsMergeCells(worksheet, index, 8, 9);
                            }
                            worksheet.get_Range(worksheet.Cells[startRow, 1], worksheet.Cells[row, 1]).MergeCells = true;
                            worksheet.get_Range(worksheet.Cells[startRow + 1, 2], worksheet.Cells[row, 9]).Font.Size = 10;
                            row++;
                            ExcelUtil.xlsMergeCells(worksheet, row, 1, 9);
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).RowHeight = 10;
                        }
                        int agencyTimes = 0;
                        decimal agencyMoney = 0M;
                        decimal agencyDebt = 0M;
                        // Agency block, laid out as the previous ones.
                        if (agencyCount >= 1)
                        {
                            row++;
                            int startRow = row;
                            worksheet.Cells[row, 1] = "车务代理类";
                            worksheet.Cells[row, 2] = "项目";
                            worksheet.Cells[row, 4] = "消费次数";
                            worksheet.Cells[row, 6] = "总营业额";
                            worksheet.Cells[row, 8] = "尚未结算的欠款";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            IEnumerator enumerator = agencyList.GetEnumerator();
                            int index = 1;
                            while (index <= agencyCount)
                            {
                                row++;
                                enumerator.MoveNext();
                                string[] values = (string[]) enumerator.Current;
                                worksheet.Cells[row, 2] = values[1];
                                worksheet.Cells[row, 4] = values[2];
                                agencyTimes += Utils.StrToInt(values[2], 0);
                                worksheet.Cells[row, 6] = values[3];
                                agencyMoney += Utils.StrToDecimal(values[3], new decimal(0));
                                worksheet.Cells[row, 8] = values[4];
                                agencyDebt += Utils.StrToDecimal(values[4], new decimal(0));
                                index++;
                            }
                            if (agencyCount <= 2)
                            {
                                for (index = 1; index <= (3 - agencyCount); index++)
                                {
                                    row++;
                                }
                            }
                            row++;
                            worksheet.Cells[row, 2] = "小计";
                            worksheet.Cells[row, 4] = agencyTimes + "次";
                            // Here the amount and debt use the decimal's default string instead of
                            // the fixed two-decimal format, so the number of decimals follows the
                            // summed input values.
                            worksheet.Cells[row, 6] = agencyMoney + "元";
                            worksheet.Cells[row, 8] = agencyDebt + "元";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            for (index = startRow; index <= row; index++)
                            {
                                ExcelUtil.xlsMergeCells(worksheet, index, 2, 3);
                                ExcelUtil.xlsMergeCells(worksheet, index, 4, 5);
                                ExcelUtil.xlsMergeCells(worksheet, index, 6, 7);
                                ExcelUtil.xlsMergeCells(worksheet, index, 8, 9);
                            }
                            worksheet.get_Range(worksheet.Cells[startRow, 1], worksheet.Cells[row, 1]).MergeCells = true;
                            worksheet.get_Range(worksheet.Cells[startRow + 1, 2], worksheet.Cells[row, 9]).Font.Size = 10;
                            row++;
                            ExcelUtil.xlsMergeCells(worksheet, row, 1, 9);
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).RowHeight = 10;
                        }
                        int otherTimes = 0;
                        decimal otherMoney = 0M;
                        decimal otherDebt = 0M;
                        // "Other" block, holding consumption rows whose service category is none
                        // of 1, 2 or 3, or whose item couldn't be found; its subtotal also uses
                        // the default decimal string.
                        if (otherCount >= 1)
                        {
                            row++;
                            int startRow = row;
                            worksheet.Cells[row, 1] = "其他类";
                            worksheet.Cells[row, 2] = "项目";
                            worksheet.Cells[row, 4] = "消费次数";
                            worksheet.Cells[row, 6] = "总营业额";
                            worksheet.Cells[row, 8] = "尚未结算的欠款";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            IEnumerator enumerator = otherList.GetEnumerator();
                            int index = 1;
                            while (index <= otherCount)
                            {
                                row++;
                                enumerator.MoveNext();
                                string[] values = (string[]) enumerator.Current;
                                worksheet.Cells[row, 2] = values[1];
                                worksheet.Cells[row, 4] = values[2];
                                otherTimes += Utils.StrToInt(values[2], 0);
                                worksheet.Cells[row, 6] = values[3];
                                otherMoney += Utils.StrToDecimal(values[3], new decimal(0));
                                worksheet.Cells[row, 8] = values[4];
                                otherDebt += Utils.StrToDecimal(values[4], new decimal(0));
                                index++;
                            }
                            if (otherCount <= 2)
                            {
                                for (index = 1; index <= (3 - otherCount); index++)
                                {
                                    row++;
                                }
                            }
                            row++;
                            worksheet.Cells[row, 2] = "小计";
                            worksheet.Cells[row, 4] = otherTimes + "次";
                            worksheet.Cells[row, 6] = otherMoney + "元";
                            worksheet.Cells[row, 8] = otherDebt + "元";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            for (index = startRow; index <= row; index++)
                            {
                                ExcelUtil.xlsMergeCells(worksheet, index, 2, 3);
                                ExcelUtil.xlsMergeCells(worksheet, index, 4, 5);
                                ExcelUtil.xlsMergeCells(worksheet, index, 6, 7);
                                ExcelUtil.xlsMergeCells(worksheet, index, 8, 9);
                            }
                            worksheet.get_Range(worksheet.Cells[startRow, 1], worksheet.Cells[row, 1]).MergeCells = true;
                            worksheet.get_Range(worksheet.Cells[startRow + 1, 2], worksheet.Cells[row, 9]).Font.Size = 10;
                            row++;
                            ExcelUtil.xlsMergeCells(worksheet, row, 1, 9);
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).RowHeight = 10;
                        }
                        int timesCardTimes = 0;
                        decimal timesCardMoney = 0M;
                        decimal timesCardDebt = 0M;
                        // The service section ends one row above the current one, which leaves out
                        // the spacer after the last block; when a times-card block exists it is
                        // moved to that block's subtotal row below.
                        int serviceEndRow = row - 1;
                        // Times-card block: same layout, but no spacer row follows it, and its
                        // last row closes the service section.
                        if (timesCardCount >= 1)
                        {
                            row++;
                            int startRow = row;
                            worksheet.Cells[row, 1] = "次卡类";
                            worksheet.Cells[row, 2] = "项目";
                            worksheet.Cells[row, 4] = "消费次数";
                            worksheet.Cells[row, 6] = "总营业额";
                            worksheet.Cells[row, 8] = "尚未结算的欠款";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            IEnumerator enumerator = timesCardList.GetEnumerator();
                            int index = 1;
                            while (index <= timesCardCount)
                            {
                                row++;
                                enumerator.MoveNext();
                                string[] values = (string[]) enumerator.Current;
                                worksheet.Cells[row, 2] = values[1];
                                worksheet.Cells[row, 4] = values[2];
                                timesCardTimes += Utils.StrToInt(values[2], 0);
                                worksheet.Cells[row, 6] = values[3];
                                timesCardMoney += Utils.StrToDecimal(values[3], new decimal(0));
                                worksheet.Cells[row, 8] = values[4];
                                timesCardDebt += Utils.StrToDecimal(values[4], new decimal(0));
                                index++;
                            }
                            if (timesCardCount <= 2)
                            {
                                for (index = 1; index <= (3 - timesCardCount); index++)
                                {
                                    row++;
                                }
                            }
                            row++;
                            worksheet.Cells[row, 2] = "小计";
                            worksheet.Cells[row, 4] = timesCardTimes + "次";
                            worksheet.Cells[row, 6] = timesCardMoney + "元";
                            worksheet.Cells[row, 8] = timesCardDebt + "元";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            // Recording the subtotal row as serviceEndRow lets the column-1
                            // alignment further down span all service blocks through this one.
                            serviceEndRow = row;
                            for (index = startRow; index <= serviceEndRow; index++)
                            {
                                ExcelUtil.xlsMergeCells(worksheet, index, 2, 3);
                                ExcelUtil.xlsMergeCells(worksheet, index, 4, 5);
                                ExcelUtil.xlsMergeCells(worksheet, index, 6, 7);
                                ExcelUtil.xlsMergeCells(worksheet, index, 8, 9);
                            }
                            worksheet.get_Range(worksheet.Cells[startRow, 1], worksheet.Cells[serviceEndRow, 1]).MergeCells = true;
                            worksheet.get_Range(worksheet.Cells[startRow + 1, 2], worksheet.Cells[serviceEndRow, 9]).Font.Size = 10;
                        }
                        int partsTimes = 0;
                        decimal partsMoney = 0M;
                        decimal partsDebt = 0M;
                        int partsCount = partsList.Count;
                        int partsStartRow = 0;
                        int partsEndRow = 0;
                        // Parts section: its own centred, bold title row, then a single block
                        // whose bounds are kept in partsStartRow and partsEndRow, which stay 0
                        // when there are no stock rows.
                        if (partsCount >= 1)
                        {
                            row++;
                            worksheet.Cells[row, 1] = "配件类项目收入表";
                            ExcelUtil.xlsMergeCells(worksheet, row, 1, 9);
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).RowHeight = 20;
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                            row++;
                            partsStartRow = row;
                            worksheet.Cells[row, 1] = "配件类";
                            worksheet.Cells[row, 2] = "项目";
                            // This header says quantity instead of number of times, matching the
                            // tamount values placed in index 2.
                            worksheet.Cells[row, 4] = "消费数量";
                            worksheet.Cells[row, 6] = "总营业额";
                            worksheet.Cells[row, 8] = "尚未结算的欠款";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            IEnumerator enumerator = partsList.GetEnumerator();
                            int index = 1;
                            while (index <= partsCount)
                            {
                                row++;
                                enumerator.MoveNext();
                                string[] values = (string[]) enumerator.Current;
                                worksheet.Cells[row, 2] = values[1];
                                worksheet.Cells[row, 4] = values[2];
                                partsTimes += Utils.StrToInt(values[2], 0);
                                worksheet.Cells[row, 6] = values[3];
                                partsMoney += Utils.StrToDecimal(values[3], new decimal(0));
                                worksheet.Cells[row, 8] = values[4];
                                partsDebt += Utils.StrToDecimal(values[4], new decimal(0));
                                index++;
                            }
                            if (partsCount <= 2)
                            {
                                for (index = 1; index <= (3 - partsCount); index++)
                                {
                                    row++;
                                }
                            }
                            row++;
                            worksheet.Cells[row, 2] = "小计";
                            // The subtotal still sums index 2 through integer parsing and keeps
                            // the "times" suffix used by the other blocks.
                            worksheet.Cells[row, 4] = partsTimes + "次";
                            worksheet.Cells[row, 6] = partsMoney.ToString("0.00") + "元";
                            worksheet.Cells[row, 8] = partsDebt.ToString("0.00") + "元";
                            worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                            partsEndRow = row;
                            for (index = partsStartRow; index <= partsEndRow; index++)
                            {
                                ExcelUtil.xlsMergeCells(worksheet, index, 2, 3);
                                ExcelUtil.xlsMergeCells(worksheet, index, 4, 5);
                                ExcelUtil.xlsMergeCells(worksheet, index, 6, 7);
                                ExcelUtil.xlsMergeCells(worksheet, index, 8, 9);
                            }
                            worksheet.get_Range(worksheet.Cells[partsStartRow, 1], worksheet.Cells[partsEndRow, 1]).MergeCells = true;
                            worksheet.get_Range(worksheet.Cells[partsStartRow + 1, 2], worksheet.Cells[partsEndRow, 9]).Font.Size = 10;
                        }
                        // The grand-total row adds the six count, amount and debt sums; a block
                        // that was skipped adds 0, so the total only counts rows that were
                        // written.
                        row++;
                        worksheet.Cells[row, 1] = "总计";
                        int totalTimes = (((((beautyTimes + repairTimes) + agencyTimes) + otherTimes) + timesCardTimes) + partsTimes);
                        decimal totalMoney = (((((beautyMoney + repairMoney) + agencyMoney) + otherMoney) + timesCardMoney) + partsMoney);
                        decimal totalDebt = (((((beautyDebt + repairDebt) + agencyDebt) + otherDebt) + timesCardDebt) + partsDebt);
                        worksheet.Cells[row, 4] = totalTimes + "次";
                        worksheet.Cells[row, 6] = totalMoney + "元";
                        worksheet.Cells[row, 8] = totalDebt + "元";
                        // The label in the total row spans columns 1 to 3, while the three figures
                        // keep the same pairwise merges as the block rows above.
                        ExcelUtil.xlsMergeCells(worksheet, row, 1, 3);
                        ExcelUtil.xlsMergeCells(worksheet, row, 4, 5);
                        ExcelUtil.xlsMergeCells(worksheet, row, 6, 7);
                        ExcelUtil.xlsMergeCells(worksheet, row, 8, 9);
                        worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).Font.Bold = true;
                        worksheet.get_Range(worksheet.Cells[row, 1], worksheet.Cells[row, 9]).RowHeight = 20;
                        // Everything from the first service row down to the total row is centred
                        // horizontally.
                        worksheet.get_Range(worksheet.Cells[serviceStartRow, 1], worksheet.Cells[row, 9]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                        // With no service blocks, serviceStartRow steps back by one so that it
                        // can't exceed serviceEndRow here; for example with only the two title
                        // rows, start falls from 3 to 2 while end is 1, and the next check skips
                        // the service alignment.
                        if (((((beautyCount + repairCount) + agencyCount) + otherCount) + timesCardCount) == 0)
                        {
                            serviceStartRow--;
                        }
                        // The column-1 category labels of the service section, and below of the
                        // parts block, get their alignment set only when those ranges exist.
                        if (serviceEndRow > serviceStartRow)
                        {
                            worksheet.get_Range(worksheet.Cells[serviceStartRow, 1], worksheet.Cells[serviceEndRow, 1]).HorizontalAlignment = Excel.XlVAlign.xlVAlignJustify;
                        }
                        if ((partsStartRow > 0) && (partsEndRow > 0))
                        {
                            worksheet.get_Range(worksheet.Cells[partsStartRow, 1], worksheet.Cells[partsEndRow, 1]).HorizontalAlignment = Excel.XlVAlign.xlVAlignJustify;
                        }
                        // Column 1 is made narrow because it only holds the merged, vertically
                        // spanning category labels.
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[row, 1]).ColumnWidth = 2;
                        // Hairline borders go on every used cell, and then the two title rows have
                        // their outer edges and all their borders cleared, so only the table below
                        // is framed.
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[row, 9]).Borders.Weight = Excel.XlBorderWeight.xlHairline;
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[2, 9]).Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[2, 9]).Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[2, 9]).Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[2, 9]).Borders.LineStyle = 0;
                        // Fixed left and right margins with horizontal centring decide how the
                        // sheet is printed.
                        worksheet.PageSetup.LeftMargin = 45.714285714285715;
                        worksheet.PageSetup.RightMargin = 45.714285714285715;
                        worksheet.PageSetup.CenterHorizontally = true;
                        // The workbook is marked saved before the save and closed without saving
                        // again, so Excel doesn't prompt; SaveAs has already written the file at
                        // the target path.
                        workbook.Saved = true;
                        worksheet.SaveAs(fileFullName, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                        workbook.Close(false, missing, missing);
                        // Excel is quit before the form is re-enabled and before the file is
                        // opened again through ExcelUtil.
                        application.Quit();
                        base.Enabled = true;
                        MessageBox.Show("导出成功", "提示", MessageBoxButtons.OK);
                        ExcelUtil.OpenExcel(fileFullName);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the current filter controls into the shared fields and reloads the list; the
        /// exports then use these same fields.
        /// </summary>
        private void butsearch_Click(object sender, EventArgs e)
        {
            // An unchecked start picker drops the lower bound by using DateTime.MinValue; a
            // checked one is truncated to midnight.
            DateTime time = this.startdt.Checked ? Convert.ToDateTime(this.startdt.Value.ToString("yyyy-MM-dd")) : DateTime.MinValue;
            this.start = time;
            // A checked end picker becomes midnight of the day after the picked date, so picking a
            // day D gives D+1 at 00:00 and the whole of D is included; unchecked uses
            // DateTime.MaxValue. The AddDays happens before truncation, so a maximum picker date
            // would overflow.
            time = this.enddt.Checked ? Convert.ToDateTime(this.enddt.Value.AddDays(1.0).ToString("yyyy-MM-dd")) : DateTime.MaxValue;
            this.end = time;
            // Combo values are converted with fallbacks of -1 for type and 0 for category and
            // item, matching the placeholder values.
            this.parentid = Utils.StrToInt(this.cmbtype.SelectedValue, -1);
            this.servicetypeid = Utils.StrToInt(this.cmbservicetype.SelectedValue, 0);
            this.itemid = Utils.StrToInt(this.cmbitem.SelectedValue, 0);
            this.BangData_Trans();
        }

        /// <summary>
        /// Reloads the item combo with the consumption items of the selected service category, with
        /// an "all" entry of id 0 put first; the type handler also calls it directly with null
        /// arguments.
        /// </summary>
        private void cmbservicetype_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet consumptionItemDsByTypeId = DatabaseProvider.GetInstance().GetConsumptionItemDsByTypeId(Utils.StrToInt(this.cmbservicetype.SelectedValue, 0));
            DataTable table = consumptionItemDsByTypeId.Tables[0];
            ArrayList list = new ArrayList();
            ConsumptionItemInfo info = new ConsumptionItemInfo();
            info.ConsumptionName = "全部";
            info.Id = 0;
            list.Add(info);
            foreach (DataRow row in table.Rows)
            {
                ConsumptionItemInfo itemInfo = new ConsumptionItemInfo();
                itemInfo.ConsumptionName = row["consumptionname"].ToString();
                itemInfo.Id = int.Parse(row["id"].ToString());
                list.Add(itemInfo);
            }
            // A new list replaces the data source on each call, so entries from a previous
            // category never remain.
            this.cmbitem.DataSource = list;
            this.cmbitem.ValueMember = "id";
            this.cmbitem.DisplayMember = "consumptionname";
            this.cmbitem.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Keeps the category and item combos in line with the chosen consumption type: type 4
        /// enables the category combo and loads its items, other types disable it and load
        /// times-card or product items.
        /// </summary>
        private void cmbtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // parentid is written at once, not only on search, so it already applies to the next
            // export.
            this.parentid = Utils.StrToInt(this.cmbtype.SelectedValue, -1);
            // For ordinary consumption the item list is rebuilt from the currently selected
            // category, the same way the category handler does it.
            if (this.parentid == 4)
            {
                this.cmbservicetype.Enabled = true;
                DataSet consumptionItemDsByTypeId = DatabaseProvider.GetInstance().GetConsumptionItemDsByTypeId(Utils.StrToInt(this.cmbservicetype.SelectedValue, 0));
                DataTable table = consumptionItemDsByTypeId.Tables[0];
                ArrayList list = new ArrayList();
                ConsumptionItemInfo info = new ConsumptionItemInfo();
                info.ConsumptionName = "全部";
                info.Id = 0;
                list.Add(info);
                foreach (DataRow row in table.Rows)
                {
                    ConsumptionItemInfo itemInfo = new ConsumptionItemInfo();
                    itemInfo.ConsumptionName = row["consumptionname"].ToString();
                    itemInfo.Id = int.Parse(row["id"].ToString());
                    list.Add(itemInfo);
                }
                this.cmbitem.DataSource = list;
                this.cmbitem.ValueMember = "id";
                this.cmbitem.DisplayMember = "consumptionname";
                this.cmbitem.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else
            {
                // For any other type the category goes back to 0 and the item list is rebuilt for
                // category 0 before the combo is disabled; with type -1 nothing replaces that list
                // afterwards.
                this.cmbservicetype.SelectedValue = 0;
                this.cmbservicetype_SelectedIndexChanged(null, null);
                this.cmbservicetype.Enabled = false;
                // Times-card items are listed with an "all" entry of id 0 first, bound through the
                // times-card name.
                if (this.parentid == 5)
                {
                    DataSet timesCardItemDs = DatabaseProvider.GetInstance().GetTimesCardItemDs();
                    DataTable table = timesCardItemDs.Tables[0];
                    ArrayList list = new ArrayList();
                    TimesCardItemInfo info = new TimesCardItemInfo();
                    info.TimesCardName = "全部";
                    info.Id = 0;
                    list.Add(info);
                    foreach (DataRow row in table.Rows)
                    {
                        TimesCardItemInfo itemInfo = new TimesCardItemInfo();
                        itemInfo.TimesCardName = row["timescardname"].ToString();
                        itemInfo.Id = int.Parse(row["id"].ToString());
                        list.Add(itemInfo);
                    }
                    this.cmbitem.DataSource = list;
                    this.cmbitem.ValueMember = "id";
                    this.cmbitem.DisplayMember = "timescardname";
                    this.cmbitem.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                else if (this.parentid == 0)
                {
                    // Stock products are listed with a "please choose" entry of id 0 first, bound
                    // through the product name.
                    DataSet productDs = DatabaseProvider.GetInstance().KC_GetProductTableDs();
                    DataTable table = productDs.Tables[0];
                    ArrayList list = new ArrayList();
                    KCProductInfo info = new KCProductInfo();
                    info.Name = "请选择";
                    info.ID = 0;
                    list.Add(info);
                    foreach (DataRow row in table.Rows)
                    {
                        KCProductInfo itemInfo = new KCProductInfo();
                        itemInfo.Name = row["name"].ToString();
                        itemInfo.ID = int.Parse(row["id"].ToString());
                        list.Add(itemInfo);
                    }
                    this.cmbitem.DataSource = list;
                    this.cmbitem.DisplayMember = "name";
                    this.cmbitem.ValueMember = "id";
                    this.cmbitem.DropDownStyle = ComboBoxStyle.DropDownList;
                }
            }
        }

        /// <summary>
        /// Escape closes the dialog; KeyPreview is set in InitializeComponent, so the form sees the
        /// key even while a child control has focus.
        /// </summary>
        private void frmTransExportDT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\x001b')
            {
                base.Close();
            }
        }

        /// <summary>
        /// Fills the type combo with fixed entries, binds the service categories, and then shows
        /// the initial list using the default filter fields, which cover today with no type filter.
        /// </summary>
        private void frmTransExportDT_Load(object sender, EventArgs e)
        {
            // The type values here are the same ones tested as tparentid elsewhere: -1
            // placeholder, 4 ordinary, 0 stock and 5 times card.
            ArrayList list = new ArrayList();
            BaseDataInfo item = new BaseDataInfo();
            item.Text = "请选择";
            item.Value = -1;
            list.Add(item);
            BaseDataInfo normalItem = new BaseDataInfo();
            normalItem.Text = "普通消费";
            normalItem.Value = 4;
            list.Add(normalItem);
            BaseDataInfo stockItem = new BaseDataInfo();
            stockItem.Text = "库存消费";
            stockItem.Value = 0;
            list.Add(stockItem);
            BaseDataInfo timesCardItem = new BaseDataInfo();
            timesCardItem.Text = "次卡消费";
            timesCardItem.Value = 5;
            list.Add(timesCardItem);
            this.cmbtype.DataSource = list;
            this.cmbtype.ValueMember = "value";
            this.cmbtype.DisplayMember = "text";
            this.cmbtype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bind_ServiceType();
            this.BangData_Trans();
        }

        /// <summary>
        /// Loads service categories into their combo with a "please choose" entry of id 0 first,
        /// and leaves the combo disabled until type 4 is chosen.
        /// </summary>
        protected void bind_ServiceType()
        {
            ArrayList list = new ArrayList();
            DataSet serviceTypeList_ds = DatabaseProvider.GetInstance().GetServiceTypeList_ds();
            DataTable table = serviceTypeList_ds.Tables[0];
            ServiceTypeInfo item = new ServiceTypeInfo();
            item.Name = "请选择";
            item.ID = 0;
            list.Add(item);
            foreach (DataRow row in table.Rows)
            {
                ServiceTypeInfo typeInfo = new ServiceTypeInfo();
                typeInfo.Name = row["name"].ToString();
                typeInfo.ID = int.Parse(row["id"].ToString());
                list.Add(typeInfo);
            }
            this.cmbservicetype.DataSource = list;
            this.cmbservicetype.ValueMember = "id";
            this.cmbservicetype.DisplayMember = "name";
            this.cmbservicetype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbservicetype.Enabled = false;
        }

        /// <summary>
        /// Releases the designer's component container, if one exists, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, sets positions, sizes and tab order, and wires
        /// the click, selection, key and load handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.butexport = new Button();
            this.butsearch = new Button();
            this.enddt = new DateTimePicker();
            this.startdt = new DateTimePicker();
            this.label2 = new Label();
            this.label1 = new Label();
            this.butexport2 = new Button();
            this.lv_transexport = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.columnHeader9 = new ColumnHeader();
            this.cmbtype = new ComboBox();
            this.label4 = new Label();
            this.cmbitem = new ComboBox();
            this.label5 = new Label();
            this.cmbservicetype = new ComboBox();
            this.label3 = new Label();
            this.lbl_tongji = new Label();
            base.SuspendLayout();
            this.butexport.Location = new Point(0x239, 0x1b0);
            this.butexport.Name = "butexport";
            this.butexport.Size = new Size(0x6a, 0x17);
            this.butexport.TabIndex = 6;
            this.butexport.Text = "导出消费记录";
            this.butexport.UseVisualStyleBackColor = true;
            this.butexport.Click += new EventHandler(this.butexport_Click);
            this.butsearch.Location = new Point(0x2a0, 0x25);
            this.butsearch.Name = "butsearch";
            this.butsearch.Size = new Size(0x4b, 0x17);
            this.butsearch.TabIndex = 5;
            this.butsearch.Text = "查询";
            this.butsearch.UseVisualStyleBackColor = true;
            this.butsearch.Click += new EventHandler(this.butsearch_Click);
            this.enddt.Location = new Point(0x131, 12);
            this.enddt.Name = "enddt";
            this.enddt.ShowCheckBox = true;
            this.enddt.Size = new Size(0x76, 0x15);
            this.enddt.TabIndex = 4;
            this.enddt.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.startdt.Location = new Point(0x59, 12);
            this.startdt.Name = "startdt";
            this.startdt.ShowCheckBox = true;
            this.startdt.Size = new Size(0x76, 0x15);
            this.startdt.TabIndex = 3;
            this.startdt.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(238, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x41, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "结束日期：";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x16, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "起始日期：";
            this.butexport2.Location = new Point(0x2b8, 0x1b0);
            this.butexport2.Name = "butexport2";
            this.butexport2.Size = new Size(0x6a, 0x17);
            this.butexport2.TabIndex = 7;
            this.butexport2.Text = "导出详细报表";
            this.butexport2.UseVisualStyleBackColor = true;
            this.butexport2.Click += new EventHandler(this.butexport2_Click);
            this.lv_transexport.BorderStyle = BorderStyle.FixedSingle;
            this.lv_transexport.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6, this.columnHeader7, this.columnHeader8, this.columnHeader9 });
            this.lv_transexport.FullRowSelect = true;
            this.lv_transexport.GridLines = true;
            this.lv_transexport.Location = new Point(12, 70);
            this.lv_transexport.Name = "lv_transexport";
            this.lv_transexport.Size = new Size(790, 0x161);
            this.lv_transexport.TabIndex = 12;
            this.lv_transexport.UseCompatibleStateImageBehavior = false;
            this.lv_transexport.View = View.Details;
            this.columnHeader1.Text = "会员卡号";
            this.columnHeader1.Width = 70;
            this.columnHeader2.Text = "姓名";
            this.columnHeader2.Width = 70;
            this.columnHeader3.Text = "车牌号";
            this.columnHeader3.Width = 80;
            this.columnHeader4.Text = "手机号码";
            this.columnHeader4.Width = 80;
            this.columnHeader5.Text = "消费项目";
            this.columnHeader5.Width = 80;
            this.columnHeader6.Text = "消费金额";
            this.columnHeader7.Text = "欠款金额";
            this.columnHeader8.Text = "消费日期";
            this.columnHeader8.Width = 120;
            this.columnHeader9.Text = "备注";
            this.columnHeader9.Width = 160;
            this.cmbtype.FormattingEnabled = true;
            this.cmbtype.Location = new Point(0x59, 0x29);
            this.cmbtype.Name = "cmbtype";
            this.cmbtype.Size = new Size(0x76, 20);
            this.cmbtype.TabIndex = 0;
            this.cmbtype.SelectedIndexChanged += new EventHandler(this.cmbtype_SelectedIndexChanged);
            this.cmbtype.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x16, 0x2d);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x41, 12);
            this.label4.TabIndex = 0x16;
            this.label4.Text = "消费类型：";
            this.cmbitem.FormattingEnabled = true;
            this.cmbitem.Location = new Point(0x203, 40);
            this.cmbitem.Name = "cmbitem";
            this.cmbitem.Size = new Size(0x76, 20);
            this.cmbitem.TabIndex = 1;
            this.cmbitem.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x1c0, 0x2c);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x41, 12);
            this.label5.TabIndex = 0x18;
            this.label5.Text = "消费项目：";
            this.cmbservicetype.FormattingEnabled = true;
            this.cmbservicetype.Location = new Point(0x131, 0x2a);
            this.cmbservicetype.Name = "cmbservicetype";
            this.cmbservicetype.Size = new Size(0x76, 20);
            this.cmbservicetype.TabIndex = 0x1c;
            this.cmbservicetype.SelectedIndexChanged += new EventHandler(this.cmbservicetype_SelectedIndexChanged);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0xee, 0x2d);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x41, 12);
            this.label3.TabIndex = 0x1d;
            this.label3.Text = "消费类别：";
            this.lbl_tongji.AutoSize = true;
            this.lbl_tongji.Location = new Point(12, 0x1b5);
            this.lbl_tongji.Name = "lbl_tongji";
            this.lbl_tongji.Size = new Size(0x101, 12);
            this.lbl_tongji.TabIndex = 30;
            this.lbl_tongji.Text = "在您设置的查询条件下： 共产生 0 元营业额。";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x32c, 0x1d2);
            base.Controls.Add(this.lbl_tongji);
            base.Controls.Add(this.cmbservicetype);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.cmbitem);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.cmbtype);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.butexport);
            base.Controls.Add(this.butsearch);
            base.Controls.Add(this.enddt);
            base.Controls.Add(this.startdt);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.butexport2);
            base.Controls.Add(this.lv_transexport);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmTransExportDT";
            base.ShowInTaskbar = false;
            this.Text = "导出消费记录";
            base.Load += new EventHandler(this.frmTransExportDT_Load);
            base.KeyPress += new KeyPressEventHandler(this.frmTransExportDT_KeyPress);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Enter moves focus along the filters: from the type combo to the item combo, from the
        /// start picker to the end picker, and from the end picker to the search button. Pressing
        /// Enter in the item combo, which also uses this handler, matches no branch and leaves
        /// focus where it is.
        /// </summary>
        private void txtvipcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control control = (Control) sender;
            // Only the carriage return is handled here; Escape is taken care of by the form-level
            // key handler.
            if (e.KeyChar == '\r')
            {
                if (control.Name == "cmbtype")
                {
                    this.cmbitem.Focus();
                }
                if (control.Name == "txtvipcode")
                {
                    this.startdt.Focus();
                }
                if (control.Name == "startdt")
                {
                    this.enddt.Focus();
                }
                if (control.Name == "enddt")
                {
                    this.butsearch.Focus();
                }
            }
        }
    }
}
