/*
 * Previews a document drawn by a caller-supplied PrintPage handler and sends it to the default
 * printer. Show wires the handler into a PrintDocument, hooks Mono's toolbar print button to
 * Print, and disposes the document and dialog when the preview closes. Print runs without a status
 * dialog; on Mono it first renders every page to an image and then prints those images full-page.
 */
using System;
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
            if (Type.GetType("Mono.Runtime") != null)
            {
                //Mono 的 libgdiplus 在打印机上按磅放文字, 线条却按 1/100 英寸: 先像预览那样把每页画成图, 再把图打印到整页
                PreviewPrintController pages = new PreviewPrintController();
                // Printing through a PreviewPrintController collects page images instead of
                // sending anything to the printer.
                doc.PrintController = pages;
                doc.Print();
                PreviewPageInfo[] images = pages.GetPreviewPageInfo();
                int next = 0;
                using (PrintDocument printed = new PrintDocument())
                {
                    printed.PrintController = new StandardPrintController();
                    printed.PrintPage += delegate(object sender, PrintPageEventArgs e)
                    {
                        e.Graphics.DrawImage(images[next].Image, e.PageBounds);
                        // Each call draws one image and advances next; with three images
                        // HasMorePages is true after pages 1 and 2 and false after page 3, when
                        // next = 3.
                        e.HasMorePages = ++next < images.Length;
                    };
                    printed.Print();
                }
                return;
            }
            // Replaces whatever controller the preview left on the document so the output goes to
            // the printer.
            doc.PrintController = new StandardPrintController();
            doc.Print();
        }
    }
}
