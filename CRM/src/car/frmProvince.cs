/*
 * Shows a dialog with one button per character of the province string, laid out eight per row.
 * Clicking a button stores its text in province and closes with OK, while Escape closes without
 * setting it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.car
{
    /// <summary>
    /// 选择车牌号码的省份简称
    /// </summary>
    public class frmProvince : CRM.UI.frm_DialogForm
    {
        private const string Provinces = "京津沪渝冀豫云辽黑湘皖鲁新苏浙赣鄂桂甘晋蒙陕吉闽贵粤青藏川宁琼";

        /// <summary>
        /// 选中的省份简称
        /// </summary>
        public string province = "";

        public frmProvince()
        {
            InitializeComponent();
            this.Title = "选择车牌省份";
        }

        private void btnProvince_Click(object sender, EventArgs e)
        {
            province = ((Button)sender).Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void frmProvince_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape key code, so the dialog closes with no province chosen.
            if (e.KeyChar == 27)
                this.Close();
        }

        private void InitializeComponent()
        {
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(318, 24);
            for (int i = 0; i < Provinces.Length; i++)
            {
                Button btn = new Button();
                btn.Location = new Point(14 + i % 8 * 37, 62 + i / 8 * 32);
                btn.Name = "btnProvince" + i;
                btn.Size = new Size(34, 28);
                btn.TabIndex = i;
                btn.Text = Provinces[i].ToString();
                btn.Click += new EventHandler(this.btnProvince_Click);
                this.Controls.Add(btn);
            }
            // 
            // frmProvince
            // 
            this.ClientSize = new Size(320, 196);
            this.Name = "frmProvince";
            this.KeyPress += new KeyPressEventHandler(this.frmProvince_KeyPress);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
