/*
 * Presses the two export buttons and reads the written workbook back as XML to check its cells.
 * Rows turns a SpreadsheetML file into lists of cell texts. Local maps the Windows-style relative
 * paths the screens use to a path under the test's base directory, on any platform. Each test
 * first removes any old output, so a file left by an earlier run cannot pass the checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CRM.client;
using CRM.product;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// Workbook exports: the product list (Excel object model) and the walk-in records (ExcelUtil.GenExcelFile).
    /// </summary>
    public class ExportTests
    {
        /// <summary>The rows of the workbook's first sheet, each as its cell texts.</summary>
        internal static List<List<string>> Rows(string path)
        {
            // Loads the file as XML in the Excel 2003 spreadsheet namespace; rows from every
            // ss:Worksheet are gathered in document order, and a cell with no ss:Data child adds
            // nothing, so later cells in that row shift left.
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            List<List<string>> rows = new List<List<string>>();
            foreach (XmlNode row in doc.SelectNodes("//ss:Worksheet/ss:Table/ss:Row", ns))
            {
                List<string> cells = new List<string>();
                foreach (XmlNode data in row.SelectNodes("ss:Cell/ss:Data", ns))
                    cells.Add(data.InnerText);
                rows.Add(cells);
            }
            return rows;
        }

        internal static string Local(string windowsPath)
        {
            // The base directory is joined by plain concatenation, and each backslash becomes the
            // platform separator, so @"a\b.xls" becomes BaseDirectory + "a/b.xls" on Linux.
            return AppDomain.CurrentDomain.BaseDirectory + windowsPath.Replace('\\', Path.DirectorySeparatorChar);
        }

        [Fact]
        public void ProductListExportHasTheHeaderAndARowPerProduct()
        {
            using (TestDb db = new TestDb())
            {
                Program.adminInfo = db.Dp.GetAdminInfo("admin", "admin");
                DataTests.AddProduct(db.Dp, "E001");
                panel_Product panel = new panel_Product();
                Form host = Ui.Host(panel);
                // The export is expected under this name, built from today's month and day.
                string file = Local(@"报表\库存单据\" + string.Format("商品库存信息 {0}.xls", DateTime.Now.ToString("MM月dd日")));
                // File.Delete does nothing when the file is absent, and removing it means Rows can
                // only succeed on a file this run wrote.
                File.Delete(file);
                Ui.Run(delegate { Ui.Call(panel, "btnExport_Click"); });
                List<List<string>> rows = Rows(file);
                // Row 0 is the title and row 1 the header, so the data rows number rows.Count - 2
                // and must match the panel's list.
                Assert.Equal("管车婆汽车服务中心商品库存报表", rows[0][0]);
                Assert.Equal("商品编号", rows[1][1]);
                Assert.Equal(Ui.Get<ListView>(panel, "listView").Items.Count, rows.Count - 2);
                // r.Count > 2 keeps r[1] and r[2] in range for rows with fewer cells, such as the
                // title row.
                Assert.Contains(rows, r => r.Count > 2 && r[1] == "E001" && r[2] == "机油E001");
                host.Close();
            }
        }

        [Fact]
        public void WalkInRecordsExportHoldsTheRecords()
        {
            using (TestDb db = new TestDb())
            {
                // The record is booked to the client whose code is 000000000, the same code
                // expected in the first cell of the exported row.
                int sanhu = db.Dp.GetClientId("000000000");
                db.Dp.CreateTrans(new Dalreria.Entity.TransactionInfo { ClientID = sanhu, ParentID = 4, Item = 1, Money = 20, YesMoney = 20, TransactionDate = DateTime.Now, Remark = "冲洗" }, "", "");
                frmSanHu sanhuForm = new frmSanHu();
                sanhuForm.Show();
                // The file name below expects the suffix 000 in a fresh folder, and SanHuDir is
                // expected to read 001 once the export has run.
                string dir = Local(@"消费明细\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\");
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
                Ui.Run(delegate { Ui.Call(sanhuForm, "button3_Click"); });
                string file = Path.Combine(dir, "散户消费明细" + DateTime.Now.ToString("yyyyMMdd") + "000.xls");
                List<List<string>> rows = Rows(file);
                Assert.Equal("会员卡号", rows[0][0]);
                // The first six cells of the record row: card code, client name, two empty cells,
                // the item shown as 洗车, and the money as ￥20.
                Assert.Equal(new[] { "000000000", "散户", "", "", "洗车", "￥20" }, rows[1].GetRange(0, 6).ToArray());
                Assert.Equal("001", db.Dp.GetConfigValue("SanHuDir")[0]);
                sanhuForm.Close();
            }
        }
    }
}
