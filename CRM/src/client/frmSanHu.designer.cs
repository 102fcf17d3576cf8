using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CRM.client
{
    public partial class frmSanHu : Form
    {
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button but360;
        private System.Windows.Forms.Button but90;
        private System.Windows.Forms.Button butTransKC;
        private System.Windows.Forms.Button but30;
        private System.Windows.Forms.Button butdeltrans;
        private System.Windows.Forms.Button butalltrans;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ListView lv_trans;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Button butAddTrans;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labMonthCount;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label labAvgmoney;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label labTransactioncount;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label labMoney;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button butClose;
        private System.Windows.Forms.TextBox txtdiscount;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Button butUpdDiscount;
        private System.Windows.Forms.Button butmx;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.butmx = new System.Windows.Forms.Button();
            this.but360 = new System.Windows.Forms.Button();
            this.but90 = new System.Windows.Forms.Button();
            this.butTransKC = new System.Windows.Forms.Button();
            this.but30 = new System.Windows.Forms.Button();
            this.butdeltrans = new System.Windows.Forms.Button();
            this.butalltrans = new System.Windows.Forms.Button();
            this.lv_trans = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.butAddTrans = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labMonthCount = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.labAvgmoney = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.labTransactioncount = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.labMoney = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.butClose = new System.Windows.Forms.Button();
            this.txtdiscount = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.butUpdDiscount = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.butmx);
            this.groupBox3.Controls.Add(this.but360);
            this.groupBox3.Controls.Add(this.but90);
            this.groupBox3.Controls.Add(this.butTransKC);
            this.groupBox3.Controls.Add(this.but30);
            this.groupBox3.Controls.Add(this.butdeltrans);
            this.groupBox3.Controls.Add(this.butalltrans);
            this.groupBox3.Controls.Add(this.lv_trans);
            this.groupBox3.Controls.Add(this.butAddTrans);
            this.groupBox3.Location = new System.Drawing.Point(12, 74);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(818, 328);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "客户消费明细";
            // 
            // butmx
            // 
            this.butmx.ForeColor = System.Drawing.Color.Blue;
            this.butmx.Location = new System.Drawing.Point(703, 136);
            this.butmx.Name = "butmx";
            this.butmx.Size = new System.Drawing.Size(104, 40);
            this.butmx.TabIndex = 36;
            this.butmx.Text = "打印结算单";
            this.butmx.UseVisualStyleBackColor = true;
            this.butmx.Click += new System.EventHandler(this.but_Click);
            // 
            // but360
            // 
            this.but360.Location = new System.Drawing.Point(384, 15);
            this.but360.Name = "but360";
            this.but360.Size = new System.Drawing.Size(130, 23);
            this.but360.TabIndex = 28;
            this.but360.Text = "查看360天记录";
            this.but360.UseVisualStyleBackColor = true;
            this.but360.Click += new System.EventHandler(this.Control_Click);
            // 
            // but90
            // 
            this.but90.Location = new System.Drawing.Point(196, 15);
            this.but90.Name = "but90";
            this.but90.Size = new System.Drawing.Size(130, 23);
            this.but90.TabIndex = 27;
            this.but90.Text = "查看90天记录";
            this.but90.UseVisualStyleBackColor = true;
            this.but90.Click += new System.EventHandler(this.Control_Click);
            // 
            // butTransKC
            // 
            this.butTransKC.ForeColor = System.Drawing.Color.Blue;
            this.butTransKC.Location = new System.Drawing.Point(703, 90);
            this.butTransKC.Name = "butTransKC";
            this.butTransKC.Size = new System.Drawing.Size(104, 40);
            this.butTransKC.TabIndex = 31;
            this.butTransKC.Text = "添加精品消费\r\n(库存类)";
            this.butTransKC.UseVisualStyleBackColor = true;
            this.butTransKC.Click += new System.EventHandler(this.Control_Click);
            // 
            // but30
            // 
            this.but30.Location = new System.Drawing.Point(9, 15);
            this.but30.Name = "but30";
            this.but30.Size = new System.Drawing.Size(130, 23);
            this.but30.TabIndex = 26;
            this.but30.Text = "查看30天记录";
            this.but30.UseVisualStyleBackColor = true;
            this.but30.Click += new System.EventHandler(this.Control_Click);
            // 
            // butdeltrans
            // 
            this.butdeltrans.Location = new System.Drawing.Point(703, 299);
            this.butdeltrans.Name = "butdeltrans";
            this.butdeltrans.Size = new System.Drawing.Size(104, 23);
            this.butdeltrans.TabIndex = 32;
            this.butdeltrans.Text = "删除消费记录";
            this.butdeltrans.UseVisualStyleBackColor = true;
            this.butdeltrans.Click += new System.EventHandler(this.Control_Click);
            // 
            // butalltrans
            // 
            this.butalltrans.Location = new System.Drawing.Point(564, 15);
            this.butalltrans.Name = "butalltrans";
            this.butalltrans.Size = new System.Drawing.Size(130, 23);
            this.butalltrans.TabIndex = 29;
            this.butalltrans.Text = "查看全部消费记录";
            this.butalltrans.UseVisualStyleBackColor = true;
            this.butalltrans.Click += new System.EventHandler(this.Control_Click);
            // 
            // lv_trans
            // 
            this.lv_trans.CheckBoxes = true;
            this.lv_trans.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader14,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.lv_trans.FullRowSelect = true;
            this.lv_trans.GridLines = true;
            this.lv_trans.Location = new System.Drawing.Point(9, 44);
            this.lv_trans.Name = "lv_trans";
            this.lv_trans.Size = new System.Drawing.Size(685, 276);
            this.lv_trans.TabIndex = 26;
            this.lv_trans.UseCompatibleStateImageBehavior = false;
            this.lv_trans.View = System.Windows.Forms.View.Details;
            this.lv_trans.DoubleClick += new System.EventHandler(this.lv_trans_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "消费项目";
            this.columnHeader1.Width = 110;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "数量";
            this.columnHeader14.Width = 38;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "消费金额";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "付款金额";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "欠款金额";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "消费日期";
            this.columnHeader7.Width = 130;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "备注";
            this.columnHeader8.Width = 220;
            // 
            // butAddTrans
            // 
            this.butAddTrans.ForeColor = System.Drawing.Color.Blue;
            this.butAddTrans.Location = new System.Drawing.Point(703, 44);
            this.butAddTrans.Name = "butAddTrans";
            this.butAddTrans.Size = new System.Drawing.Size(104, 40);
            this.butAddTrans.TabIndex = 30;
            this.butAddTrans.Text = "添加普通消费\r\n(服务类)";
            this.butAddTrans.UseVisualStyleBackColor = true;
            this.butAddTrans.Click += new System.EventHandler(this.Control_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(298, 426);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(104, 23);
            this.button3.TabIndex = 35;
            this.button3.Text = "导出全部消费";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labMonthCount);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.labAvgmoney);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.labTransactioncount);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.labMoney);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Location = new System.Drawing.Point(12, 28);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(818, 40);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "消费信息";
            // 
            // labMonthCount
            // 
            this.labMonthCount.AutoSize = true;
            this.labMonthCount.Location = new System.Drawing.Point(702, 19);
            this.labMonthCount.Name = "labMonthCount";
            this.labMonthCount.Size = new System.Drawing.Size(59, 12);
            this.labMonthCount.TabIndex = 21;
            this.labMonthCount.Text = "每月 0 次";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(637, 19);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(65, 12);
            this.label27.TabIndex = 20;
            this.label27.Text = "消费频率：";
            // 
            // labAvgmoney
            // 
            this.labAvgmoney.AutoSize = true;
            this.labAvgmoney.Location = new System.Drawing.Point(542, 19);
            this.labAvgmoney.Name = "labAvgmoney";
            this.labAvgmoney.Size = new System.Drawing.Size(29, 12);
            this.labAvgmoney.TabIndex = 19;
            this.labAvgmoney.Text = "0 元";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(449, 19);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(89, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "平均每次消费：";
            // 
            // labTransactioncount
            // 
            this.labTransactioncount.AutoSize = true;
            this.labTransactioncount.Location = new System.Drawing.Point(311, 19);
            this.labTransactioncount.Name = "labTransactioncount";
            this.labTransactioncount.Size = new System.Drawing.Size(29, 12);
            this.labTransactioncount.TabIndex = 17;
            this.labTransactioncount.Text = "0 次";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(244, 19);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(65, 12);
            this.label23.TabIndex = 16;
            this.label23.Text = "消费次数：";
            // 
            // labMoney
            // 
            this.labMoney.AutoSize = true;
            this.labMoney.Location = new System.Drawing.Point(83, 19);
            this.labMoney.Name = "labMoney";
            this.labMoney.Size = new System.Drawing.Size(29, 12);
            this.labMoney.TabIndex = 15;
            this.labMoney.Text = "0 元";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(4, 19);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(77, 12);
            this.label20.TabIndex = 14;
            this.label20.Text = "总消费金额：";
            // 
            // butClose
            // 
            this.butClose.Location = new System.Drawing.Point(444, 426);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(104, 23);
            this.butClose.TabIndex = 36;
            this.butClose.Text = "关闭窗口";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // txtdiscount
            // 
            this.txtdiscount.Location = new System.Drawing.Point(685, 7);
            this.txtdiscount.MaxLength = 4;
            this.txtdiscount.Name = "txtdiscount";
            this.txtdiscount.Size = new System.Drawing.Size(70, 21);
            this.txtdiscount.TabIndex = 119;
            this.txtdiscount.Leave += new System.EventHandler(this.txtdiscount_Leave);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(590, 11);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(89, 12);
            this.label28.TabIndex = 120;
            this.label28.Text = "散户折扣设置：";
            // 
            // butUpdDiscount
            // 
            this.butUpdDiscount.Location = new System.Drawing.Point(771, 6);
            this.butUpdDiscount.Name = "butUpdDiscount";
            this.butUpdDiscount.Size = new System.Drawing.Size(57, 23);
            this.butUpdDiscount.TabIndex = 121;
            this.butUpdDiscount.Text = "保存";
            this.butUpdDiscount.UseVisualStyleBackColor = true;
            this.butUpdDiscount.Click += new System.EventHandler(this.butUpdDiscount_Click);
            // 
            // frmSanHu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 461);
            this.Controls.Add(this.butUpdDiscount);
            this.Controls.Add(this.txtdiscount);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.button3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSanHu";
            this.ShowInTaskbar = false;
            this.Text = "散户信息";
            this.Load += new System.EventHandler(this.frmSanHu_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSanHu_KeyPress);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
    }
}
