/*
 * Shows a modal message dialog in one of four styles, built on the shared dialog base form. The
 * static ShowDialog creates the form, lets the private constructor pick title, icon glyph, colour
 * and buttons from the ShowType, shows it modally and disposes it, returning the pressed button's
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.UI
{
    /// <summary>
    /// 系统消息框
    /// </summary>
    public class MessageBox2 : frm_DialogForm
    {
        /// <summary>
        /// 消息类型: 提示、成功、错误、询问(返回Yes/No)
        /// </summary>
        public enum ShowType
        {
            Info,
            Ture,
            Error,
            Ques
        }

        private Label lblIcon;
        private Label lblMessage;
        private Button btnOk;
        private Button btnCancel;

        private MessageBox2(ShowType type, string message)
        {
            InitializeComponent();
            // The three arrays are indexed by the ShowType value, so their order must match the
            // enum's order: Info, Ture, Error, Ques.
            string[] titles = { "提示", "成功", "错误", "询问" };
            string[] icons = { "i", "√", "×", "?" };
            Color[] colors = { Color.SteelBlue, Color.Green, Color.Red, Color.DarkOrange };
            this.Title = titles[(int)type];
            this.lblIcon.Text = icons[(int)type];
            this.lblIcon.ForeColor = colors[(int)type];
            this.lblMessage.Text = message;
            if (type == ShowType.Ques)
            {
                this.btnOk.Text = "是";
                this.btnOk.DialogResult = DialogResult.Yes;
                this.btnCancel.DialogResult = DialogResult.No;
                this.CancelButton = this.btnCancel;
            }
            else
            {
                this.btnCancel.Visible = false;
                // With the second button hidden, OK is centred: (336 client width - 75 button
                // width) / 2 = 130.
                this.btnOk.Location = new Point(130, 128);
                // Escape then also closes through OK, so a non-question box returns
                // DialogResult.OK either way.
                this.CancelButton = this.btnOk;
            }
            this.AcceptButton = this.btnOk;
        }

        /// <summary>
        /// 显示消息, 询问时返回 DialogResult.Yes 或 DialogResult.No
        /// </summary>
        public static DialogResult ShowDialog(ShowType type, string message)
        {
            using (MessageBox2 box = new MessageBox2(type, message))
            {
                return box.ShowDialog();
            }
        }

        private void InitializeComponent()
        {
            this.lblIcon = new Label();
            this.lblMessage = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(334, 24);
            // 
            // lblIcon
            // 
            this.lblIcon.Font = new Font("Arial", 24F, FontStyle.Bold);
            this.lblIcon.Location = new Point(16, 62);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new Size(44, 44);
            this.lblIcon.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(68, 62);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(256, 56);
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(86, 128);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(176, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "否";
            // 
            // MessageBox2
            // 
            this.ClientSize = new Size(336, 164);
            this.Controls.Add(this.lblIcon);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "MessageBox2";
            this.TopMost = true;
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
