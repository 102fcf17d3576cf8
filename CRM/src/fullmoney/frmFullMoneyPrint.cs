/*
 * Previews and prints a recharge slip drawn by Print_FullMoney. The CardId and FullMoneyId setters
 * write straight into Print_FullMoney's static members, so they must be set before the form is
 * shown. Picking a bill type updates the same state and redraws the preview, whose PrintPage
 * handler draws the bill.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CRM.fullmoney
{
    /// <summary>
    /// 打印充值凭条: 预览并打印 Print_FullMoney 画的单据或小票
    /// </summary>
    public class frmFullMoneyPrint : CRM.UI.frm_DialogForm
    {
        private ComboBox cmbBillType;
        private PrintPreviewControl previewControl;
        private PrintDocument printDocument;
        private Button btnPrint;
        private Button btnExit;

        public frmFullMoneyPrint()
        {
            InitializeComponent();
            this.Title = "打印充值凭条";
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardId
        {
            set { Print_FullMoney.CardId = value; }
        }

        /// <summary>
        /// 充值单id
        /// </summary>
        public int FullMoneyId
        {
            set { Print_FullMoney.FullMoneyId = value; }
        }

        private void cmbBillType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (小票) maps to "Ticket" and any other index to "Sale". The Shown handler
            // selects index 0, which fires this handler and draws the first preview.
            Print_FullMoney.BillType = cmbBillType.SelectedIndex == 0 ? "Ticket" : "Sale";
            previewControl.InvalidatePreview();
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Print_FullMoney.DrawBill(e.Graphics);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                CRM.UI.PrintPreview.Print(printDocument);
            }
            catch (Exception ex)
            {
                // Print errors are reported in a message box rather than escaping the click
                // handler.
                CRM.UI.MessageBox2.ShowDialog(CRM.UI.MessageBox2.ShowType.Error, "打印失败：" + ex.Message);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.cmbBillType = new ComboBox();
            this.previewControl = new PrintPreviewControl();
            this.printDocument = new PrintDocument();
            this.btnPrint = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(598, 24);
            // 
            // cmbBillType
            // 
            this.cmbBillType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBillType.Items.AddRange(new object[] { "小票", "单据" });
            this.cmbBillType.Location = new Point(14, 60);
            this.cmbBillType.Size = new Size(80, 20);
            this.cmbBillType.SelectedIndexChanged += new EventHandler(this.cmbBillType_SelectedIndexChanged);
            // 
            // printDocument
            // 
            this.printDocument.DocumentName = "充值凭条";
            this.printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // previewControl
            // 
            this.previewControl.Document = this.printDocument;
            this.previewControl.Location = new Point(14, 88);
            this.previewControl.Size = new Size(572, 420);
            this.previewControl.Zoom = 0.7;
            // 
            // btnPrint / btnExit
            // 
            this.btnPrint.Location = new Point(420, 58);
            this.btnPrint.Size = new Size(75, 23);
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnExit.Location = new Point(510, 58);
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.Text = "关闭";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frmFullMoneyPrint
            // 
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(600, 520);
            this.Controls.AddRange(new Control[] { this.cmbBillType, this.previewControl, this.btnPrint, this.btnExit });
            this.Name = "frmFullMoneyPrint";
            this.Shown += delegate { this.cmbBillType.SelectedIndex = 0; };
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
