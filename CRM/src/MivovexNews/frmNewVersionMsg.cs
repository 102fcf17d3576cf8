/*
 * Shows a read-only list of this version's features, titled with the running version number, with
 * one button that closes it on Enter or Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Utility;

namespace CRM.MivovexNews
{
    /// <summary>
    /// 新版功能
    /// </summary>
    public class frmNewVersionMsg : CRM.UI.frm_DialogForm
    {
        private TextBox txtMsg;
        private Button btnOk;

        public frmNewVersionMsg()
        {
            InitializeComponent();
            this.Title = "新版功能 " + Context.GetInstance().softVersion;
        }

        private void InitializeComponent()
        {
            this.txtMsg = new TextBox();
            this.btnOk = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(418, 24);
            // 
            // txtMsg
            // 
            this.txtMsg.BackColor = Color.White;
            this.txtMsg.Location = new Point(12, 62);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.ScrollBars = ScrollBars.Vertical;
            this.txtMsg.Size = new Size(396, 180);
            this.txtMsg.Text = "1. 客户管理：会员卡挂失与启用、办理套餐、充值与还款。\r\n\r\n2. 开单：F1 套餐消费开单，F2 刷卡开单，F3 刷卡查看(添加)会员信息。\r\n\r\n3. 商品库存：入库、出库、盘点与单据管理。\r\n\r\n4. 统计查询：营业统计、次卡报表、消费记录与出入库汇总。\r\n\r\n5. 收支登记：记录日常收入与支出。";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(172, 252);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "我知道了";
            // 
            // frmNewVersionMsg
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(420, 290);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.btnOk);
            this.Name = "frmNewVersionMsg";
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
