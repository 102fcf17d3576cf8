using System.Drawing.Printing;
using System.Windows.Forms;

namespace CRM.UI
{
    /// <summary>
    /// 单据的打印预览与打印
    /// </summary>
    public static class PrintPreview
    {
        /// <summary>
        /// 预览 printPage 画的单据; 预览窗口的打印按钮把它送到默认打印机
        /// </summary>
        public static void Show(IWin32Window owner, string documentName, PrintPageEventHandler printPage)
        {
            using (PrintDocument doc = new PrintDocument())
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                doc.DocumentName = documentName;
                doc.PrintPage += printPage;
                preview.Document = doc;
                //Mono 的预览窗口用 ToolBar, 它的打印按钮(Tag 0)什么也不打印; .NET 的预览窗口用 ToolStrip, 自己打印
                foreach (Control control in preview.Controls)
                {
                    ToolBar toolBar = control as ToolBar;
                    if (toolBar != null)
                        toolBar.ButtonClick += delegate(object sender, ToolBarButtonClickEventArgs e) { if (Equals(e.Button.Tag, 0)) Print(doc); };
                }
                preview.ShowDialog(owner);
            }
        }

        /// <summary>
        /// 把单据送到默认打印机 (预览控件会把它的预览打印控制器留在单据上)
        /// </summary>
        public static void Print(PrintDocument doc)
        {
            doc.PrintController = new StandardPrintController();
            doc.Print();
        }
    }
}
