/*
 * Helpers around Excel COM interop and the files it writes. GenExcelFile puts an ArrayList of
 * string arrays into a new one-sheet workbook, bolds the first row as a header, saves it and quits
 * Excel. IsFileInUse lets a caller check beforehand whether the target file is locked. OpenExcel
 * hands a saved file to the shell. Every path goes through Utils.MapPath, so relative names land
 * under the program folder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace Dalreria.Common
{
    /// <summary>
    /// Excel 导出工具
    /// </summary>
    public class ExcelUtil
    {
        /// <summary>
        /// 文件是否正被其他程序打开
        /// </summary>
        public static bool IsFileInUse(string fileName)
        {
            fileName = Utils.MapPath(fileName);
            if (!File.Exists(fileName))
                return false;
            try
            {
                // Opening with FileShare.None throws IOException while any other handle is open;
                // the stream is closed straight away.
                using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// 创建Excel对象, 未安装Excel时返回null
        /// </summary>
        public static Excel.Application NewApplication()
        {
            // A COMException on creation is taken to mean Excel is not available.
            try { return new Excel.ApplicationClass(); }
            catch (System.Runtime.InteropServices.COMException) { return null; }
        }

        /// <summary>
        /// 把行(string[], 第一行为标题)写成Excel文件
        /// </summary>
        public static void GenExcelFile(string fileName, ArrayList rows)
        {
            Excel.Application app = new Excel.ApplicationClass();
            Excel.Workbook book = app.Application.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[1];
            for (int r = 0; r < rows.Count; r++)
            {
                string[] row = (string[])rows[r];
                for (int c = 0; c < row.Length; c++)
                    sheet.Cells[r + 1, c + 1] = row[c];
            }
            if (rows.Count > 0)
                sheet.get_Range(sheet.Cells[1, 1], sheet.Cells[1, ((string[])rows[0]).Length]).Font.Bold = true;
            object missing = System.Reflection.Missing.Value;
            sheet.SaveAs(Utils.MapPath(fileName), missing, missing, missing, missing, missing, missing, missing, missing, missing);
            book.Close(false, missing, missing);
            app.Quit();
        }

        /// <summary>
        /// 用系统的程序打开文件, 没有可用的程序时什么也不做
        /// </summary>
        public static void OpenExcel(string fileName)
        {
            try
            {
                Process.Start(Utils.MapPath(fileName));
            }
            catch
            {
            }
        }

        /// <summary>
        /// 合并一行中的单元格
        /// </summary>
        public static void xlsMergeCells(Excel.Worksheet sheet, int row, int fromColumn, int toColumn)
        {
            // Merges columns fromColumn through toColumn of one row, all 1-based.
            sheet.get_Range(sheet.Cells[row, fromColumn], sheet.Cells[row, toColumn]).MergeCells = true;
        }
    }
}
