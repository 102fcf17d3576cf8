namespace CRM.member
{
    partial class panel_Member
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button7 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbowedmoney = new System.Windows.Forms.CheckBox();
            this.treeView1 = new CRM.V3_UI.Sort.SortTreeView(this.components);
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lv_member = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.linkFullMoney = new System.Windows.Forms.LinkLabel();
            this.linkRepayment = new System.Windows.Forms.LinkLabel();
            this.linkConsumeTotal = new System.Windows.Forms.LinkLabel();
            this.linkOwedMoney = new System.Windows.Forms.LinkLabel();
            this.linkMemberMark = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.btnGuaShi = new System.Windows.Forms.Button();
            this.btnLookDetails = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnQMemberAdd = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.Lavender;
            this.button7.Location = new System.Drawing.Point(653, 13);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(70, 38);
            this.button7.TabIndex = 6;
            this.button7.Text = "充值";
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cbowedmoney);
            this.groupBox1.Controls.Add(this.treeView1);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.txtKey);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lv_member);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(794, 580);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "客户信息";
            // 
            // cbowedmoney
            // 
            this.cbowedmoney.AutoSize = true;
            this.cbowedmoney.Location = new System.Drawing.Point(198, 25);
            this.cbowedmoney.Name = "cbowedmoney";
            this.cbowedmoney.Size = new System.Drawing.Size(72, 16);
            this.cbowedmoney.TabIndex = 15;
            this.cbowedmoney.Text = "欠款用户";
            this.cbowedmoney.UseVisualStyleBackColor = true;
            this.cbowedmoney.CheckedChanged += new System.EventHandler(this.cbowedmoney_CheckedChanged);
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.BackColor = System.Drawing.Color.Transparent;
            this.treeView1.Location = new System.Drawing.Point(12, 48);
            this.treeView1.Name = "treeView1";
            this.treeView1.RootType = "";
            this.treeView1.Size = new System.Drawing.Size(180, 391);
            this.treeView1.SortManage = true;
            this.treeView1.TabIndex = 14;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(718, 19);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(68, 23);
            this.btnSearch.TabIndex = 10;
            this.btnSearch.Text = "查找";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtKey
            // 
            this.txtKey.ForeColor = System.Drawing.Color.DarkGray;
            this.txtKey.Location = new System.Drawing.Point(392, 21);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(320, 21);
            this.txtKey.TabIndex = 9;
            this.txtKey.Text = "输入卡号、车牌、姓名、电话进行查找";
            this.txtKey.Enter += new System.EventHandler(this.txtKey_Enter);
            this.txtKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtKey.Leave += new System.EventHandler(this.txtKey_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(333, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "关键词：";
            // 
            // lv_member
            // 
            this.lv_member.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_member.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader7,
            this.columnHeader6,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader5,
            this.columnHeader10});
            this.lv_member.FullRowSelect = true;
            this.lv_member.GridLines = true;
            this.lv_member.HideSelection = false;
            this.lv_member.Location = new System.Drawing.Point(198, 48);
            this.lv_member.MultiSelect = false;
            this.lv_member.Name = "lv_member";
            this.lv_member.Size = new System.Drawing.Size(590, 526);
            this.lv_member.TabIndex = 4;
            this.lv_member.UseCompatibleStateImageBehavior = false;
            this.lv_member.View = System.Windows.Forms.View.Details;
            this.lv_member.SelectedIndexChanged += new System.EventHandler(this.lv_member_SelectedIndexChanged);
            this.lv_member.DoubleClick += new System.EventHandler(this.lv_member_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "卡号";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "车牌号码";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "姓名";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "联系电话";
            this.columnHeader4.Width = 120;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "用户卡内余额";
            this.columnHeader7.Width = 100;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "用户消费总额";
            this.columnHeader6.Width = 100;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "用户欠款数";
            this.columnHeader8.Width = 100;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "状态";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "加入时间";
            this.columnHeader5.Width = 140;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "备注";
            this.columnHeader10.Width = 200;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.linkFullMoney);
            this.groupBox2.Controls.Add(this.linkRepayment);
            this.groupBox2.Controls.Add(this.linkConsumeTotal);
            this.groupBox2.Controls.Add(this.linkOwedMoney);
            this.groupBox2.Controls.Add(this.linkMemberMark);
            this.groupBox2.Location = new System.Drawing.Point(12, 445);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(180, 129);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "相关报表";
            // 
            // linkFullMoney
            // 
            this.linkFullMoney.AutoSize = true;
            this.linkFullMoney.Location = new System.Drawing.Point(40, 107);
            this.linkFullMoney.Name = "linkFullMoney";
            this.linkFullMoney.Size = new System.Drawing.Size(77, 12);
            this.linkFullMoney.TabIndex = 4;
            this.linkFullMoney.TabStop = true;
            this.linkFullMoney.Text = "客户充值记录";
            this.linkFullMoney.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Member_LinkClicked);
            // 
            // linkRepayment
            // 
            this.linkRepayment.AutoSize = true;
            this.linkRepayment.Location = new System.Drawing.Point(40, 85);
            this.linkRepayment.Name = "linkRepayment";
            this.linkRepayment.Size = new System.Drawing.Size(77, 12);
            this.linkRepayment.TabIndex = 3;
            this.linkRepayment.TabStop = true;
            this.linkRepayment.Text = "客户还款记录";
            this.linkRepayment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Member_LinkClicked);
            // 
            // linkConsumeTotal
            // 
            this.linkConsumeTotal.AutoSize = true;
            this.linkConsumeTotal.Location = new System.Drawing.Point(40, 63);
            this.linkConsumeTotal.Name = "linkConsumeTotal";
            this.linkConsumeTotal.Size = new System.Drawing.Size(101, 12);
            this.linkConsumeTotal.TabIndex = 2;
            this.linkConsumeTotal.TabStop = true;
            this.linkConsumeTotal.Text = "客户消费总额排行";
            this.linkConsumeTotal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Member_LinkClicked);
            // 
            // linkOwedMoney
            // 
            this.linkOwedMoney.AutoSize = true;
            this.linkOwedMoney.Location = new System.Drawing.Point(40, 41);
            this.linkOwedMoney.Name = "linkOwedMoney";
            this.linkOwedMoney.Size = new System.Drawing.Size(77, 12);
            this.linkOwedMoney.TabIndex = 1;
            this.linkOwedMoney.TabStop = true;
            this.linkOwedMoney.Text = "客户欠款统计";
            this.linkOwedMoney.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Member_LinkClicked);
            // 
            // linkMemberMark
            // 
            this.linkMemberMark.AutoSize = true;
            this.linkMemberMark.Location = new System.Drawing.Point(40, 19);
            this.linkMemberMark.Name = "linkMemberMark";
            this.linkMemberMark.Size = new System.Drawing.Size(77, 12);
            this.linkMemberMark.TabIndex = 0;
            this.linkMemberMark.TabStop = true;
            this.linkMemberMark.Text = "会员积分排行";
            this.linkMemberMark.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Member_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "按客户类型筛选：";
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.Color.Lavender;
            this.button6.Location = new System.Drawing.Point(570, 13);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(70, 38);
            this.button6.TabIndex = 5;
            this.button6.Text = "还款";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // btnGuaShi
            // 
            this.btnGuaShi.BackColor = System.Drawing.Color.Lavender;
            this.btnGuaShi.Location = new System.Drawing.Point(487, 13);
            this.btnGuaShi.Name = "btnGuaShi";
            this.btnGuaShi.Size = new System.Drawing.Size(70, 38);
            this.btnGuaShi.TabIndex = 4;
            this.btnGuaShi.Text = "挂失";
            this.btnGuaShi.UseVisualStyleBackColor = false;
            this.btnGuaShi.Click += new System.EventHandler(this.btnGuaShi_Click);
            // 
            // btnLookDetails
            // 
            this.btnLookDetails.BackColor = System.Drawing.Color.Lavender;
            this.btnLookDetails.Location = new System.Drawing.Point(208, 13);
            this.btnLookDetails.Name = "btnLookDetails";
            this.btnLookDetails.Size = new System.Drawing.Size(80, 38);
            this.btnLookDetails.TabIndex = 13;
            this.btnLookDetails.Text = "查看\r\n客户详情";
            this.btnLookDetails.UseVisualStyleBackColor = false;
            this.btnLookDetails.Click += new System.EventHandler(this.btnLookDetails_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.Lavender;
            this.button4.Location = new System.Drawing.Point(394, 13);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(80, 38);
            this.button4.TabIndex = 3;
            this.button4.Text = "办理套餐";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Lavender;
            this.btnDel.Location = new System.Drawing.Point(301, 13);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(80, 38);
            this.btnDel.TabIndex = 12;
            this.btnDel.Text = "删除\r\n选中客户";
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Lavender;
            this.btnAdd.Location = new System.Drawing.Point(12, 13);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 38);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "添加客户";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnQMemberAdd
            // 
            this.btnQMemberAdd.BackColor = System.Drawing.Color.Lavender;
            this.btnQMemberAdd.Location = new System.Drawing.Point(115, 13);
            this.btnQMemberAdd.Name = "btnQMemberAdd";
            this.btnQMemberAdd.Size = new System.Drawing.Size(80, 38);
            this.btnQMemberAdd.TabIndex = 14;
            this.btnQMemberAdd.Text = "快速\r\n添加客户";
            this.btnQMemberAdd.UseVisualStyleBackColor = false;
            this.btnQMemberAdd.Click += new System.EventHandler(this.btnQMemberAdd_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Lavender;
            this.btnExport.Location = new System.Drawing.Point(736, 13);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(70, 38);
            this.btnExport.TabIndex = 15;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // panel_Member
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnQMemberAdd);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.btnLookDetails);
            this.Controls.Add(this.btnGuaShi);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.button4);
            this.Name = "panel_Member";
            this.Size = new System.Drawing.Size(819, 646);
            this.Load += new System.EventHandler(this.panel_Member_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lv_member;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button btnGuaShi;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnLookDetails;
        private CRM.V3_UI.Sort.SortTreeView treeView1;
        private System.Windows.Forms.LinkLabel linkMemberMark;
        private System.Windows.Forms.LinkLabel linkOwedMoney;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.LinkLabel linkFullMoney;
        private System.Windows.Forms.LinkLabel linkRepayment;
        private System.Windows.Forms.LinkLabel linkConsumeTotal;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.CheckBox cbowedmoney;
        private System.Windows.Forms.Button btnQMemberAdd;
        private System.Windows.Forms.Button btnExport;
    }
}
