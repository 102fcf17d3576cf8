/*
 * Logged-in panel that greets the account and opens the configured API URL through the shell. On
 * switch it asks the main form to show the login panel again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Entity;
using Dalreria.Utility;

namespace CRM.itemmanage
{
    /// <summary>
    /// 管车婆网: 已登录时显示帐号
    /// </summary>
    public class panel_MivovexNet1 : UserControl
    {
        private Label lblWelcome;
        private LinkLabel lkWeb;
        private LinkLabel lkSwitch;

        public panel_MivovexNet1(AdminInfo webadmininfo)
        {
            InitializeComponent();
            // A null account still yields the greeting, with an empty name.
            lblWelcome.Text = "欢迎您，" + (webadmininfo == null ? "" : webadmininfo.Name);
        }

        private void lkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Context.GetInstance().APIUrl);
        }

        private void lkSwitch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MainForm.mf.ShowMivovexNet();
        }

        private void InitializeComponent()
        {
            this.lblWelcome = new Label();
            this.lkWeb = new LinkLabel();
            this.lkSwitch = new LinkLabel();
            this.SuspendLayout();
            this.lblWelcome.Location = new Point(6, 20);
            this.lblWelcome.Size = new Size(150, 36);
            this.lkWeb.AutoSize = true;
            this.lkWeb.Location = new Point(6, 64);
            this.lkWeb.Text = "进入管车婆网";
            this.lkWeb.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkWeb_LinkClicked);
            this.lkSwitch.AutoSize = true;
            this.lkSwitch.Location = new Point(6, 90);
            this.lkSwitch.Text = "切换帐号";
            this.lkSwitch.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkSwitch_LinkClicked);
            this.Controls.AddRange(new Control[] { this.lblWelcome, this.lkWeb, this.lkSwitch });
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "panel_MivovexNet1";
            this.Size = new Size(162, 209);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
