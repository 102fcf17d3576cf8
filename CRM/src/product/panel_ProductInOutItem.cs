/*
 * A WinForms user control that lists stock in/out records for a chosen date range and direction,
 * and exports the rows it shows to an Excel file. On load it fills the type box with three fixed
 * choices and runs the first query. The search button and committed type changes rerun the same
 * query, which clears the list view and refills it from a data reader, looking up each product
 * name row by row. Export reads back the list view, not the database, so the file holds whatever
 * the last query showed. It writes a title, the export time, a header row and one row per item,
 * saves under the application folder, then opens the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.IO;
using Dalreria.Entity;
using Dalreria.Data;
using Dalreria.Utility;
using Dalreria.Common;

namespace CRM.product
{
    public class panel_ProductInOutItem : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtEnddate;
        private System.Windows.Forms.DateTimePicker dtStartdate;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Subitems fill columns in AddRange order (5, 6, 1, 7, 2, 3, 4, 8, 9), not in
        /// header-number order, so the reader's "type" field lands under 操作类型 and "inouttype" under
        /// 分类.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtEnddate = new System.Windows.Forms.DateTimePicker();
            this.dtStartdate = new System.Windows.Forms.DateTimePicker();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnExport);
            this.groupBox1.Controls.Add(this.cmbType);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dtEnddate);
            this.groupBox1.Controls.Add(this.dtStartdate);
            this.groupBox1.Location = new System.Drawing.Point(9, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(811, 52);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(626, 17);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(114, 23);
            this.btnExport.TabIndex = 37;
            this.btnExport.Text = "导出查询结果";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // cmbType
            // 
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(402, 19);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(108, 20);
            this.cmbType.TabIndex = 36;
            this.cmbType.SelectionChangeCommitted += new System.EventHandler(this.cmbType_SelectionChangeCommitted);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(355, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 35;
            this.label5.Text = "类型：";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(526, 17);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 30;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(186, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 29;
            this.label2.Text = "至";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // dtEnddate
            // 
            this.dtEnddate.Location = new System.Drawing.Point(209, 18);
            this.dtEnddate.Name = "dtEnddate";
            this.dtEnddate.Size = new System.Drawing.Size(140, 21);
            this.dtEnddate.TabIndex = 28;
            // 
            // dtStartdate
            // 
            this.dtStartdate.Location = new System.Drawing.Point(40, 18);
            this.dtStartdate.Name = "dtStartdate";
            this.dtStartdate.Size = new System.Drawing.Size(140, 21);
            this.dtStartdate.TabIndex = 27;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.listView1);
            this.groupBox3.Location = new System.Drawing.Point(9, 61);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(811, 497);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "出入库情况汇总";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader1,
            this.columnHeader7,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader8,
            this.columnHeader9});
            this.listView1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(6, 13);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(799, 478);
            this.listView1.TabIndex = 32;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "商品编号";
            this.columnHeader5.Width = 90;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "商品名称";
            this.columnHeader6.Width = 140;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "操作类型";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "出入库数量";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "出入库价格";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "出入库时间";
            this.columnHeader4.Width = 140;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "分类";
            this.columnHeader7.Width = 90;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "仓库";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "备注";
            this.columnHeader9.Width = 250;
            // 
            // panel_ProductInOutItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "panel_ProductInOutItem";
            this.Size = new System.Drawing.Size(829, 567);
            this.Load += new System.EventHandler(this.panel_ProductInOutItem_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        public panel_ProductInOutItem()
        {
            InitializeComponent();

            //设置时间选择格式
            dtStartdate.Format = DateTimePickerFormat.Custom;
            // The pickers show dates only, but Value still carries a time of day; Bind_listview1
            // strips it before querying.
            dtStartdate.CustomFormat = "yyyy年MM月dd日";
            dtEnddate.Format = DateTimePickerFormat.Custom;
            dtEnddate.CustomFormat = "yyyy年MM月dd日";
        }

        private void panel_ProductInOutItem_Load(object sender, EventArgs e)
        {
            // Bind_type must run first so cmbType.Text already reads "全部" when the first query
            // builds its filter.
            Bind_type();
            Bind_listview1();
        }

        private void Bind_type()
        {
            // Values 0, 1 and 2 sit on the items, but the query filter reads the display text, so
            // renaming a Text here changes what is sent to the provider.
            ArrayList typelist = new ArrayList();

            BaseDataInfo baseData = new BaseDataInfo();
            baseData.Text = "全部";
            baseData.Value = 0;
            typelist.Add(baseData);

            baseData = new BaseDataInfo();
            baseData.Text = "入库";
            baseData.Value = 1;
            typelist.Add(baseData);

            baseData = new BaseDataInfo();
            baseData.Text = "出库";
            baseData.Value = 2;
            typelist.Add(baseData);

            cmbType.DataSource = typelist;
            cmbType.ValueMember = "value";
            cmbType.DisplayMember = "text";
            // DropDownList blocks typing, so cmbType.Text can only be one of the three strings
            // added above.
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void Bind_listview1()
        {
            // Clearing first keeps repeated searches from appending duplicate rows.
            listView1.Items.Clear();

            IDataProvider dp = DatabaseProvider.GetInstance();

            // The start is cut to midnight and the end is moved to the next day's midnight, so the
            // whole end day is included. For example, an end of 09:00 on the 5th becomes 00:00 on
            // the 6th. The type argument is the empty string for 全部, otherwise the literal text 入库
            // or 出库.
            IDataReader dr = dp.GetProductInOutItemDr(Convert.ToDateTime(dtStartdate.Value.ToString("yyyy-MM-dd")), Convert.ToDateTime(dtEnddate.Value.AddDays(1).ToString("yyyy-MM-dd")), cmbType.Text == "全部" ? "" : cmbType.Text);
            while (dr.Read())
            {
                ListViewItem item = new ListViewItem();
                item.SubItems.Clear();
                // Column 0 holds the product id; every later subitem is appended in column order.
                item.SubItems[0].Text = dr["productid"].ToString();
                item.Tag = dr["productid"].ToString();

                // This is a separate provider call for each row, and a missing product gives a
                // blank name cell instead of failing the row.
                ProductInfo product = DatabaseProvider.GetInstance().GetProductInfo(dr["productid"].ToString());
                item.SubItems.Add(product == null ? "" : product.ProductName);
                item.SubItems.Add(dr["type"].ToString());
                item.SubItems.Add(dr["inouttype"].ToString());
                item.SubItems.Add(dr["amount"].ToString());
                item.SubItems.Add(dr["price"].ToString());
                item.SubItems.Add(dr["addtime"].ToString());
                item.SubItems.Add(dr["storepos"].ToString());
                item.SubItems.Add(dr["remark"].ToString());

                listView1.Items.Add(item);
            }
            // The reader is closed only after every row has been read.
            dr.Close();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Bind_listview1();
        }

        private void cmbType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Bind_listview1();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // An empty list stops export before any folder or Excel work.
            if (listView1.Items.Count <= 0)
            {
                UI.MessageBox2.ShowDialog(CRM.UI.MessageBox2.ShowType.Info, "没有可以导出的查询结果！");
                return;
            }
            /* 首先检查文件夹是否存在，没有则创建
             */
            string RelativePath;
            RelativePath = @"报表\库存单据\";
            // The folder is checked relative to the application base directory, and the same
            // relative path is joined to build the file path below.
            if (!Directory.Exists((Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RelativePath))))
            {
                Utils.CreateDir(RelativePath);
            }
            // The name carries month, day, hour and minute only, so two exports in the same minute
            // target the same file.
            string filename = string.Format("出入库汇总 {0}.xls", DateTime.Now.ToString("MM月dd日HH点mm分"));
            string filepath = AppDomain.CurrentDomain.BaseDirectory + RelativePath + filename;

            //文件被使用
            if (ExcelUtil.IsFileInUse(filepath))
            {
                UI.MessageBox2.ShowDialog(CRM.UI.MessageBox2.ShowType.Info, "您试图覆盖的文件正被使用，请关闭后重试！");
                return;
            }

            //禁止操作
            this.Enabled = false;
            // DoEvents lets the disabled state repaint before the long Excel automation blocks the
            // UI thread.
            Application.DoEvents();
            ExportProductDoc(filepath);
            this.Enabled = true;

            // Opens the saved file for the user after the control is re-enabled.
            ExcelUtil.OpenExcel(filepath);
        }

        private void ExportProductDoc(string filepath)
        {
            // intRow is the 1-based sheet row being written; it advances past the title and time
            // rows, then once per item.
            int intRow = 1;
            Excel.Application excelApp = ExcelUtil.NewApplication();
            if (excelApp == null)
            {
                UI.MessageBox2.ShowDialog(CRM.UI.MessageBox2.ShowType.Error, "无法创建Excel对象，可能您的计算机未安装Excel ！");
                return;
            }
            // Missing.Value fills the optional COM arguments of SaveAs and Close.
            object miss = System.Reflection.Missing.Value;
            // create excel object
            Excel.Workbook excelBook = excelApp.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            Excel.Worksheet excelSheet = (Excel.Worksheet)excelBook.Worksheets[1];

            excelSheet.Cells[intRow, 1] = "出入库汇总报表";
            // The title is merged across all ten data columns, matching the ten-column header.
            ExcelUtil.xlsMergeCells(excelSheet, intRow, 1, 10); //合并单元格
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).Font.Bold = true;    //粗体
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).Font.ColorIndex = 0; //黑色字
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).Font.Name = "黑体";   //字体为黑体
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).Font.Size = 20;     //20号字
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).RowHeight = 80;     //设置行高为80

            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).Rows.AutoFit();     //设置为自动调整
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;   //居中
            // Moves past the title row to the export-time row.
            intRow++;
            //创建时间
            excelSheet.Cells[intRow, 1] = "导出时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ExcelUtil.xlsMergeCells(excelSheet, intRow, 1, 10); //合并单元格
            excelSheet.get_Range(excelSheet.Cells[intRow, 1], excelSheet.Cells[intRow, 10]).HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;    //居左
            intRow++;
            //信息
            int introw = intRow;
            excelSheet.Cells[intRow, 1] = "序号";
            excelSheet.Cells[intRow, 2] = "商品编号";
            excelSheet.Cells[intRow, 3] = "商品名称";
            excelSheet.Cells[intRow, 4] = "操作类型";
            excelSheet.Cells[intRow, 5] = "分类";
            excelSheet.Cells[intRow, 6] = "数量";
            excelSheet.Cells[intRow, 7] = "价格";
            excelSheet.Cells[intRow, 8] = "时间";
            excelSheet.Cells[intRow, 9] = "仓库";
            excelSheet.Cells[intRow, 10] = "备注";
            excelSheet.get_Range(excelSheet.Cells[intRow, 1], excelSheet.Cells[intRow, 10]).Font.Bold = true;   //粗体
            // cnt numbers rows from 1 in list order for the 序号 column.
            int cnt = 0;
            foreach (ListViewItem li in listView1.Items)
            {
                intRow++;
                cnt += 1;
                // The leading apostrophe makes Excel store each value as text, so an id like 00123
                // keeps its zeros and numbers are not reformatted.
                excelSheet.Cells[intRow, 1] = "'" + cnt.ToString();    //设置循序号
                // Subitems 0 to 8 go to sheet columns 2 to 10, in the list view's own column
                // order.
                excelSheet.Cells[intRow, 2] = "'" + li.SubItems[0].Text;
                excelSheet.Cells[intRow, 3] = "'" + li.SubItems[1].Text;
                excelSheet.Cells[intRow, 4] = "'" + li.SubItems[2].Text;
                excelSheet.Cells[intRow, 5] = "'" + li.SubItems[3].Text;
                excelSheet.Cells[intRow, 6] = "'" + li.SubItems[4].Text;
                excelSheet.Cells[intRow, 7] = "'" + li.SubItems[5].Text;
                excelSheet.Cells[intRow, 8] = "'" + li.SubItems[6].Text;
                excelSheet.Cells[intRow, 9] = "'" + li.SubItems[7].Text;
                excelSheet.Cells[intRow, 10] = "'" + li.SubItems[8].Text;
            }

            //设置对齐方式
            excelSheet.get_Range(excelSheet.Cells[introw, 1], excelSheet.Cells[intRow, 10]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;    //居中
            // Vertical centering covers everything from the title down to the last data row.
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;  //垂直居中

            //设置边框
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).Borders.LineStyle = Excel.XlLineStyle.xlContinuous;  //设置全边框
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 10]).Borders.Weight = Excel.XlBorderWeight.xlThick;     //边框加粗

            //设置列宽
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[intRow, 1]).ColumnWidth = 5;  //设置列宽为5    
            excelSheet.get_Range(excelSheet.Cells[1, 2], excelSheet.Cells[intRow, 2]).ColumnWidth = 12;  //设置列宽为12 
            excelSheet.get_Range(excelSheet.Cells[1, 3], excelSheet.Cells[intRow, 3]).ColumnWidth = 15;  //设置列宽为15 
            excelSheet.get_Range(excelSheet.Cells[1, 4], excelSheet.Cells[intRow, 4]).ColumnWidth = 8;  //设置列宽为8 
            excelSheet.get_Range(excelSheet.Cells[1, 5], excelSheet.Cells[intRow, 5]).ColumnWidth = 12;  //设置列宽为12 
            excelSheet.get_Range(excelSheet.Cells[1, 6], excelSheet.Cells[intRow, 6]).ColumnWidth = 12;  //设置列宽为12 
            excelSheet.get_Range(excelSheet.Cells[1, 7], excelSheet.Cells[intRow, 7]).ColumnWidth = 12;  //设置列宽为12 
            excelSheet.get_Range(excelSheet.Cells[1, 8], excelSheet.Cells[intRow, 8]).ColumnWidth = 20;  //设置列宽为20 
            excelSheet.get_Range(excelSheet.Cells[1, 9], excelSheet.Cells[intRow, 9]).ColumnWidth = 10;  //设置列宽为10 
            excelSheet.get_Range(excelSheet.Cells[1, 10], excelSheet.Cells[intRow, 10]).ColumnWidth = 25;  //设置列宽为25 

            //设置单元格分割的边框，去除单元格中间的分隔框
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[1, 10]).Borders[Excel.XlBordersIndex.xlInsideHorizontal].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[1, 10]).Borders[Excel.XlBordersIndex.xlInsideVertical].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[1, 10]).Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[1, 10]).Borders.LineStyle = Excel.XlLineStyle.xlLineStyleNone;


            //设置水平居中打印
            excelSheet.PageSetup.LeftMargin = 45;
            excelSheet.PageSetup.RightMargin = 45;
            excelSheet.PageSetup.CenterHorizontally = true;

            // Marking the book as saved keeps Close and Quit from prompting about unsaved changes.
            excelBook.Saved = true;
            excelSheet.SaveAs(filepath, miss, miss, miss, miss, miss, miss, miss, miss, miss);
            // The workbook is closed without saving again, since SaveAs has already written the
            // file, and then Excel quits.
            excelBook.Close(false, miss, miss);
            excelApp.Quit();

            // Reached only when a workbook was created and saved; a missing Excel returns earlier
            // with an error message.
            UI.MessageBox2.ShowDialog(CRM.UI.MessageBox2.ShowType.Ture, "导出成功！");
        }
    }
}
