namespace CRM.transaction
{
    partial class frmTransKCEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cmb_staff = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtamount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dttransdate = new System.Windows.Forms.DateTimePicker();
            this.txtremark = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbproduct = new System.Windows.Forms.ComboBox();
            this.txtnomoney = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.butclose = new System.Windows.Forms.Button();
            this.txtmoney = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.butedit = new System.Windows.Forms.Button();
            this.butsearchpro = new System.Windows.Forms.Button();
            this.txtSearchPro = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbChargeType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmb_staff
            // 
            this.cmb_staff.FormattingEnabled = true;
            this.cmb_staff.Location = new System.Drawing.Point(248, 74);
            this.cmb_staff.Name = "cmb_staff";
            this.cmb_staff.Size = new System.Drawing.Size(108, 20);
            this.cmb_staff.TabIndex = 9;
            this.cmb_staff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.cmb_staff.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(206, 77);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 71;
            this.label11.Text = "员工：";
            // 
            // txtamount
            // 
            this.txtamount.Location = new System.Drawing.Point(442, 8);
            this.txtamount.MaxLength = 5;
            this.txtamount.Name = "txtamount";
            this.txtamount.Size = new System.Drawing.Size(100, 21);
            this.txtamount.TabIndex = 4;
            this.txtamount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtamount.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(376, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 70;
            this.label9.Text = "消费数量：";
            // 
            // dttransdate
            // 
            this.dttransdate.Location = new System.Drawing.Point(71, 73);
            this.dttransdate.Name = "dttransdate";
            this.dttransdate.Size = new System.Drawing.Size(110, 21);
            this.dttransdate.TabIndex = 8;
            this.dttransdate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.dttransdate.Leave += new System.EventHandler(this.control_Leave);
            // 
            // txtremark
            // 
            this.txtremark.Location = new System.Drawing.Point(71, 105);
            this.txtremark.MaxLength = 200;
            this.txtremark.Name = "txtremark";
            this.txtremark.Size = new System.Drawing.Size(479, 21);
            this.txtremark.TabIndex = 10;
            this.txtremark.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtremark.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(29, 110);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 69;
            this.label10.Text = "备注：";
            // 
            // cmbproduct
            // 
            this.cmbproduct.FormattingEnabled = true;
            this.cmbproduct.Location = new System.Drawing.Point(248, 9);
            this.cmbproduct.Name = "cmbproduct";
            this.cmbproduct.Size = new System.Drawing.Size(108, 20);
            this.cmbproduct.TabIndex = 3;
            this.cmbproduct.SelectionChangeCommitted += new System.EventHandler(this.cmbproduct_SelectionChangeCommitted);
            this.cmbproduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.cmbproduct.Leave += new System.EventHandler(this.control_Leave);
            // 
            // txtnomoney
            // 
            this.txtnomoney.Location = new System.Drawing.Point(442, 40);
            this.txtnomoney.MaxLength = 8;
            this.txtnomoney.Name = "txtnomoney";
            this.txtnomoney.Size = new System.Drawing.Size(100, 21);
            this.txtnomoney.TabIndex = 7;
            this.txtnomoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtnomoney.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(376, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 64;
            this.label6.Text = "欠款金额：";
            // 
            // butclose
            // 
            this.butclose.Location = new System.Drawing.Point(467, 132);
            this.butclose.Name = "butclose";
            this.butclose.Size = new System.Drawing.Size(75, 23);
            this.butclose.TabIndex = 12;
            this.butclose.Text = "关闭";
            this.butclose.UseVisualStyleBackColor = true;
            this.butclose.Click += new System.EventHandler(this.butclose_Click);
            // 
            // txtmoney
            // 
            this.txtmoney.Location = new System.Drawing.Point(71, 41);
            this.txtmoney.MaxLength = 8;
            this.txtmoney.Name = "txtmoney";
            this.txtmoney.Size = new System.Drawing.Size(100, 21);
            this.txtmoney.TabIndex = 5;
            this.txtmoney.Enter += new System.EventHandler(this.Control_Enter);
            this.txtmoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtmoney.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 56;
            this.label4.Text = "消费金额：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 53;
            this.label3.Text = "选择产品：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 52;
            this.label2.Text = "消费日期：";
            // 
            // butedit
            // 
            this.butedit.Location = new System.Drawing.Point(368, 132);
            this.butedit.Name = "butedit";
            this.butedit.Size = new System.Drawing.Size(75, 23);
            this.butedit.TabIndex = 11;
            this.butedit.Text = "修改";
            this.butedit.UseVisualStyleBackColor = true;
            this.butedit.Click += new System.EventHandler(this.butedit_Click);
            this.butedit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            // 
            // butsearchpro
            // 
            this.butsearchpro.Location = new System.Drawing.Point(138, 9);
            this.butsearchpro.Name = "butsearchpro";
            this.butsearchpro.Size = new System.Drawing.Size(41, 23);
            this.butsearchpro.TabIndex = 2;
            this.butsearchpro.Text = "检索";
            this.butsearchpro.UseVisualStyleBackColor = true;
            this.butsearchpro.Click += new System.EventHandler(this.butsearchpro_Click);
            // 
            // txtSearchPro
            // 
            this.txtSearchPro.Location = new System.Drawing.Point(71, 10);
            this.txtSearchPro.MaxLength = 10;
            this.txtSearchPro.Name = "txtSearchPro";
            this.txtSearchPro.Size = new System.Drawing.Size(66, 21);
            this.txtSearchPro.TabIndex = 1;
            this.txtSearchPro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            this.txtSearchPro.Leave += new System.EventHandler(this.control_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 13);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 74;
            this.label13.Text = "产品检索：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Brown;
            this.label1.Location = new System.Drawing.Point(359, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 126;
            this.label1.Text = "*";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Brown;
            this.label12.Location = new System.Drawing.Point(173, 45);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(11, 12);
            this.label12.TabIndex = 128;
            this.label12.Text = "*";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Brown;
            this.label14.Location = new System.Drawing.Point(544, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 129;
            this.label14.Text = "*";
            // 
            // cmbChargeType
            // 
            this.cmbChargeType.FormattingEnabled = true;
            this.cmbChargeType.Location = new System.Drawing.Point(248, 41);
            this.cmbChargeType.Name = "cmbChargeType";
            this.cmbChargeType.Size = new System.Drawing.Size(108, 20);
            this.cmbChargeType.TabIndex = 6;
            this.cmbChargeType.SelectedIndexChanged += new System.EventHandler(this.cmbChargeType_SelectedIndexChanged);
            this.cmbChargeType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.control_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(184, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 135;
            this.label5.Text = "付款方式：";
            // 
            // frmTransKCEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 168);
            this.Controls.Add(this.cmbChargeType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.butsearchpro);
            this.Controls.Add(this.txtSearchPro);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cmb_staff);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtamount);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dttransdate);
            this.Controls.Add(this.txtremark);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbproduct);
            this.Controls.Add(this.txtnomoney);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.butclose);
            this.Controls.Add(this.txtmoney);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.butedit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTransKCEdit";
            this.ShowInTaskbar = false;
            this.Text = "修改库存消费 (会员卡号：88008888)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTransKCEdit_FormClosing);
            this.Load += new System.EventHandler(this.frmTransKCEdit_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmTransKCEdit_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmb_staff;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtamount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dttransdate;
        private System.Windows.Forms.TextBox txtremark;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbproduct;
        private System.Windows.Forms.TextBox txtnomoney;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button butclose;
        private System.Windows.Forms.TextBox txtmoney;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button butedit;
        private System.Windows.Forms.Button butsearchpro;
        private System.Windows.Forms.TextBox txtSearchPro;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbChargeType;
        private System.Windows.Forms.Label label5;
    }
}
