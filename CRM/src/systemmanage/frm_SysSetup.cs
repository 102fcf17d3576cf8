/*
 * Settings dialog with two tab pages, one holding the database backup panel and one the times-card
 * item panel. The form itself only lays them out and closes; all the work is done inside those
 * panels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.items;

namespace CRM.systemmanage
{
    /// <summary>
    /// 系统设置: 数据库备份、次卡项目
    /// </summary>
    public class frm_SysSetup : CRM.UI.frm_DialogForm
    {
        private TabControl tabControl;
        private TabPage tabBackUp;
        private TabPage tabTimesCard;
        private panel_DbBackUp panelDbBackUp;
        private panel_TimesCardItem panelTimesCardItem;
        private Button btnClose;

        public frm_SysSetup()
        {
            InitializeComponent();
            this.Title = "系统设置";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.tabBackUp = new TabPage();
            this.tabTimesCard = new TabPage();
            this.panelDbBackUp = new panel_DbBackUp();
            this.panelTimesCardItem = new panel_TimesCardItem();
            this.btnClose = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            this.sysAlertPanel.Size = new Size(638, 24);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabBackUp);
            this.tabControl.Controls.Add(this.tabTimesCard);
            this.tabControl.Location = new Point(10, 60);
            this.tabControl.Size = new Size(620, 340);
            this.tabBackUp.Controls.Add(this.panelDbBackUp);
            this.tabBackUp.Text = "数据库备份";
            this.tabTimesCard.Controls.Add(this.panelTimesCardItem);
            this.tabTimesCard.Text = "次卡项目";
            this.panelDbBackUp.Location = new Point(3, 3);
            this.panelTimesCardItem.Location = new Point(3, 3);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(555, 408);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frm_SysSetup
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(640, 442);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnClose);
            this.Name = "frm_SysSetup";
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
