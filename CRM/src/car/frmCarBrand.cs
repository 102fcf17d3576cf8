/*
 * Dialog that adds one car brand: the trimmed, ToDBC-converted name is refused when empty or
 * already stored, otherwise saved. The form then closes with OK and leaves the name in strCarBrand
 * for the caller. Errors go to txtTipInfo instead of a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Data;
using Dalreria.Entity;

namespace CRM.car
{
    /// <summary>
    /// 添加汽车品牌
    /// </summary>
    public class frmCarBrand : CRM.UI.frm_DialogForm
    {
        private Label label1;
        private TextBox txtBrandName;
        private Button btnAdd;
        private Button btnExit;

        /// <summary>
        /// 添加的品牌, 未添加时为""
        /// </summary>
        public string strCarBrand = "";

        public frmCarBrand()
        {
            InitializeComponent();
            this.Title = "添加汽车品牌";
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The converted name is both the key for the duplicate check and the value stored.
            string name = Dalreria.Common.Utils.ToDBC(txtBrandName.Text.Trim());
            if (name.Length == 0)
            {
                this.txtTipInfo.Text = "请填写汽车品牌！";
                return;
            }
            if (DatabaseProvider.GetInstance().GetCarBrandInfo(name) != null)
            {
                this.txtTipInfo.Text = "该汽车品牌已经存在！";
                return;
            }
            CarBrandInfo info = new CarBrandInfo();
            info.BrandName = name;
            DatabaseProvider.GetInstance().CreateCarBrandInfo(info);
            // Set before DialogResult so a caller that sees OK can read the saved name.
            strCarBrand = name;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closing without setting OK leaves strCarBrand as "".
            this.Close();
        }

        /// <summary>
        /// AcceptButton and CancelButton let Enter add and Esc exit.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtBrandName = new TextBox();
            this.btnAdd = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(298, 24);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 72);
            this.label1.Name = "label1";
            this.label1.Text = "汽车品牌：";
            // 
            // txtBrandName
            // 
            this.txtBrandName.Location = new Point(94, 68);
            this.txtBrandName.MaxLength = 50;
            this.txtBrandName.Name = "txtBrandName";
            this.txtBrandName.Size = new Size(170, 21);
            this.txtBrandName.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(70, 108);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(160, 108);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "退出";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frmCarBrand
            // 
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(300, 150);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtBrandName);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnExit);
            this.Name = "frmCarBrand";
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
