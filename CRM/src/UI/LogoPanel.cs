/*
 * Shows the home page with a welcome line, the F1–F3 shortcut keys and a getting-started box. The
 * box hides when its link is clicked and reappears only when ResetNewStudyState is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.UI
{
    /// <summary>
    /// 首页
    /// </summary>
    public class LogoPanel : UserControl
    {
        private Label lblWelcome;
        private Label lblKeys;
        private GroupBox gbNewStudy;
        private Label lblNewStudy;
        private LinkLabel lkClose;

        public LogoPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 重新显示新手入门
        /// </summary>
        public void ResetNewStudyState()
        {
            this.gbNewStudy.Visible = true;
        }

        private void lkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.gbNewStudy.Visible = false;
        }

        private void InitializeComponent()
        {
            this.lblWelcome = new Label();
            this.lblKeys = new Label();
            this.gbNewStudy = new GroupBox();
            this.lblNewStudy = new Label();
            this.lkClose = new LinkLabel();
            this.gbNewStudy.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Font = new Font("宋体", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblWelcome.ForeColor = Color.FromArgb(5, 38, 63);
            this.lblWelcome.Location = new Point(40, 40);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Text = "欢迎使用管车婆汽车美容管理软件";
            // 
            // lblKeys
            // 
            this.lblKeys.AutoSize = true;
            this.lblKeys.Location = new Point(44, 90);
            this.lblKeys.Name = "lblKeys";
            this.lblKeys.Text = "快捷键：F1 套餐消费开单    F2 刷卡开单    F3 刷卡查看(添加)会员信息";
            // 
            // gbNewStudy
            // 
            this.gbNewStudy.Controls.Add(this.lblNewStudy);
            this.gbNewStudy.Controls.Add(this.lkClose);
            this.gbNewStudy.Location = new Point(40, 130);
            this.gbNewStudy.Name = "gbNewStudy";
            this.gbNewStudy.Size = new Size(460, 170);
            this.gbNewStudy.Text = "新手入门";
            // 
            // lblNewStudy
            // 
            this.lblNewStudy.Location = new Point(16, 24);
            this.lblNewStudy.Name = "lblNewStudy";
            this.lblNewStudy.Size = new Size(430, 110);
            this.lblNewStudy.Text = "1. 系统设置：设置次卡项目，备份数据库。\r\n\r\n2. 客户管理：添加客户及其车辆，为客户充值、办理套餐。\r\n\r\n3. 开单收银：为客户开单，散客消费记录在散户中。\r\n\r\n4. 商品库存、客户提醒、统计查询、短信中心、收支登记。";
            // 
            // lkClose
            // 
            this.lkClose.AutoSize = true;
            this.lkClose.Location = new Point(380, 145);
            this.lkClose.Name = "lkClose";
            this.lkClose.Text = "我知道了";
            this.lkClose.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkClose_LinkClicked);
            // 
            // LogoPanel
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.gbNewStudy);
            this.Controls.Add(this.lblKeys);
            this.Controls.Add(this.lblWelcome);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "LogoPanel";
            this.Size = new Size(833, 629);
            this.gbNewStudy.ResumeLayout(false);
            this.gbNewStudy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
