/*
 * Shows an About dialog with the product name, version and version date read from the shared
 * Context at construction, fixed contact text, and one button that closes it on Enter or Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Utility;

namespace CRM.Question
{
    /// <summary>
    /// 关于本软件
    /// </summary>
    public class FAbout : CRM.UI.frm_DialogForm
    {
        private Label lblName;
        private Label lblVersion;
        private Label lblService;
        private Button btnOk;

        public FAbout()
        {
            InitializeComponent();
            this.Title = "关于";
            Context context = Context.GetInstance();
            this.lblName.Text = context.softChineseName;
            this.lblVersion.Text = string.Format("版本：{0}    日期：{1}", context.softVersion, context.softVersionDate);
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.lblService = new Label();
            this.btnOk = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(358, 24);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new Point(30, 70);
            this.lblName.Name = "lblName";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(32, 104);
            this.lblVersion.Name = "lblVersion";
            // 
            // lblService
            // 
            this.lblService.AutoSize = true;
            this.lblService.Location = new Point(32, 128);
            this.lblService.Name = "lblService";
            this.lblService.Text = "客服电话：400-000-0000    QQ：100000001";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(142, 162);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "确定";
            // 
            // FAbout
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(360, 200);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblService);
            this.Controls.Add(this.btnOk);
            this.Name = "FAbout";
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
