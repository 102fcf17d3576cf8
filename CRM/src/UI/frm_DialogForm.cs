/*
 * Base form for the application's dialogs: a fixed-size white window centred on screen, with a
 * dark title strip docked at the top and a pale tip strip below it holding a red text label that
 * derived forms write to. The base constructor builds these controls before any derived
 * constructor runs, so a subclass's own InitializeComponent can already resize sysAlertPanel or
 * set Title. Title keeps the drawn title label and the window caption in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.UI
{
    /// <summary>
    /// 对话框基类: 标题栏、提示栏(sysAlertPanel/txtTipInfo), 内容从y=56开始
    /// </summary>
    public class frm_DialogForm : Form
    {
        private Panel titlePanel;
        private Label lblTitle;
        /// <summary>
        /// Protected so derived dialogs can resize the tip strip and set its message; it sits at
        /// y=30, right under the 30-pixel title strip, and is 24 high, so it ends at y=54.
        /// </summary>
        protected Panel sysAlertPanel;
        protected Label txtTipInfo;

        public frm_DialogForm()
        {
            InitializeDialog();
        }

        /// <summary>
        /// 对话框标题
        /// </summary>
        public string Title
        {
            get { return lblTitle.Text; }
            set
            {
                lblTitle.Text = value;
                Text = value;
            }
        }

        private void InitializeDialog()
        {
            this.titlePanel = new Panel();
            this.lblTitle = new Label();
            this.sysAlertPanel = new Panel();
            this.txtTipInfo = new Label();
            this.titlePanel.SuspendLayout();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titlePanel
            // 
            this.titlePanel.BackColor = Color.FromArgb(5, 38, 63);
            this.titlePanel.Controls.Add(this.lblTitle);
            this.titlePanel.Dock = DockStyle.Top;
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new Size(300, 30);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(10, 8);
            this.lblTitle.Name = "lblTitle";
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.BackColor = Color.FromArgb(233, 241, 247);
            this.sysAlertPanel.Controls.Add(this.txtTipInfo);
            // x=1 with width 298 leaves a one-pixel margin on each side of the 300-wide client
            // area; a subclass that widens the form widens this panel the same way.
            this.sysAlertPanel.Location = new Point(1, 30);
            this.sysAlertPanel.Name = "sysAlertPanel";
            this.sysAlertPanel.Size = new Size(298, 24);
            // 
            // txtTipInfo
            // 
            this.txtTipInfo.Dock = DockStyle.Fill;
            this.txtTipInfo.ForeColor = Color.Red;
            this.txtTipInfo.Name = "txtTipInfo";
            this.txtTipInfo.Padding = new Padding(10, 0, 0, 0);
            this.txtTipInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // frm_DialogForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(300, 200);
            this.Controls.Add(this.sysAlertPanel);
            this.Controls.Add(this.titlePanel);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            // KeyPreview lets the form see key presses before the focused control, for derived
            // dialogs that handle keys at form level.
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_DialogForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.titlePanel.ResumeLayout(false);
            this.titlePanel.PerformLayout();
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
