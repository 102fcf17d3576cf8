/*
 * Collects keystrokes from a card reader that types like a keyboard, and on a terminating '?'
 * (ASCII or full-width) reduces the buffer to a card number and looks up the member. A found card
 * that is not marked lost closes the dialog with OK, leaving the number in cardReaderStr; Escape
 * closes it without a result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Entity;
using Dalreria.Common;
using Dalreria.Data;
using System.Text.RegularExpressions;

namespace CRM.systemmanage
{
    public class frmCreditcard : CRM.UI.frm_DialogForm
    {
        private Label label1;
        /// <summary>
        /// Accumulates every key typed since the last reset.
        /// </summary>
        public string cardReaderStr = string.Empty; 
        public string CreditcardType = "bill";//bill=刷卡计费;watch=更换包房刷卡;
        private IContainer components = null;

        public frmCreditcard()
        {
            InitializeComponent();
        
            this.Title = "刷卡";
        }

        private void frmCreditcard_Load(object sender, EventArgs e)
        {      
        }

        private void frmCreditcard_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape character.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
            else
            {
                cardReaderStr += e.KeyChar.ToString();
                if (e.KeyChar.ToString() == "?" || e.KeyChar.ToString()=="？")
                {
                    // Greedy match drops everything up to the last ';', then non-digits go, e.g.
                    // "%x;12345?" becomes "12345?" and then "12345".
                    cardReaderStr = Regex.Replace(cardReaderStr, ".*[\\;]", "");
                    cardReaderStr = Regex.Replace(cardReaderStr, @"\D", "");

                    MemberInfo mi = DatabaseProvider.GetInstance().GetMemberInfo(cardReaderStr);
                    if (mi != null)
                    {
                        if (mi.State == "挂失")
                        {
                            this.txtTipInfo.Text = "该卡已经挂失，不能进行消费！";
                            // Clearing lets the next swipe start from an empty buffer.
                            cardReaderStr = "";
                        }
                        else
                        {
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }
                    else
                    {
                        // In "bill" mode an unknown card keeps the dialog open for another swipe;
                        // any other mode closes it without OK.
                        if (CreditcardType == "bill")
                        {
                            this.txtTipInfo.Text = "没有找到相应的会员信息！";
                            cardReaderStr = "";
                        }
                        else
                        {
                            this.Close();
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(311, 24);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Navy;
            this.label1.Location = new Point(84, 85);
            this.label1.Name = "label1";
            this.label1.Size = new Size(145, 29);
            this.label1.TabIndex = 6;
            this.label1.Text = "请刷卡...";
            // 
            // frmCreditcard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(313, 166);
            this.Controls.Add(this.label1);
            this.Name = "frmCreditcard";
            this.Text = "frmCreditcard";
            this.Load += new EventHandler(this.frmCreditcard_Load);
            this.KeyPress += new KeyPressEventHandler(this.frmCreditcard_KeyPress);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.sysAlertPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
