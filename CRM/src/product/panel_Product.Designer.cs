namespace CRM.product
{
    partial class panel_Product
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
            this.cbAlertstore = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkCheckitem = new System.Windows.Forms.LinkLabel();
            this.linkCheck = new System.Windows.Forms.LinkLabel();
            this.linkInoutitem = new System.Windows.Forms.LinkLabel();
            this.linkOut = new System.Windows.Forms.LinkLabel();
            this.linkIn = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.treeView2 = new CRM.V3_UI.Sort.SortTreeView(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.treeView1 = new CRM.V3_UI.Sort.SortTreeView(this.components);
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnIn = new System.Windows.Forms.Button();
            this.btnOut = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnItem = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbAlertstore
            // 
            this.cbAlertstore.AutoSize = true;
            this.cbAlertstore.Location = new System.Drawing.Point(198, 25);
            this.cbAlertstore.Name = "cbAlertstore";
            this.cbAlertstore.Size = new System.Drawing.Size(96, 16);
            this.cbAlertstore.TabIndex = 0;
            this.cbAlertstore.Text = "库存预警商品";
            this.cbAlertstore.UseVisualStyleBackColor = true;
            this.cbAlertstore.CheckedChanged += new System.EventHandler(this.cbAlertstore_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(333, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "关键词：";
            // 
            // txtKey
            // 
            this.txtKey.ForeColor = System.Drawing.Color.DarkGray;
            this.txtKey.Location = new System.Drawing.Point(392, 21);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(320, 21);
            this.txtKey.TabIndex = 1;
            this.txtKey.Text = "输入 商品编号、商品名称、简称、条形码 进行查找";
            this.txtKey.Enter += new System.EventHandler(this.txtKey_Enter);
            this.txtKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtKey.Leave += new System.EventHandler(this.txtKey_Leave);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(718, 19);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(68, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "查找";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.linkLabel3);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.treeView2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.treeView1);
            this.groupBox2.Controls.Add(this.cbAlertstore);
            this.groupBox2.Controls.Add(this.btnSearch);
            this.groupBox2.Controls.Add(this.listView);
            this.groupBox2.Controls.Add(this.txtKey);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(12, 57);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(794, 580);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "商品列表";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.linkCheckitem);
            this.groupBox1.Controls.Add(this.linkCheck);
            this.groupBox1.Controls.Add(this.linkInoutitem);
            this.groupBox1.Controls.Add(this.linkOut);
            this.groupBox1.Controls.Add(this.linkIn);
            this.groupBox1.Location = new System.Drawing.Point(12, 445);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(180, 129);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "相关报表";
            // 
            // linkCheckitem
            // 
            this.linkCheckitem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkCheckitem.AutoSize = true;
            this.linkCheckitem.Location = new System.Drawing.Point(46, 107);
            this.linkCheckitem.Name = "linkCheckitem";
            this.linkCheckitem.Size = new System.Drawing.Size(77, 12);
            this.linkCheckitem.TabIndex = 13;
            this.linkCheckitem.TabStop = true;
            this.linkCheckitem.Text = "盘点明细汇总";
            this.linkCheckitem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.query_LinkClicked);
            // 
            // linkCheck
            // 
            this.linkCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkCheck.AutoSize = true;
            this.linkCheck.Location = new System.Drawing.Point(46, 85);
            this.linkCheck.Name = "linkCheck";
            this.linkCheck.Size = new System.Drawing.Size(41, 12);
            this.linkCheck.TabIndex = 12;
            this.linkCheck.TabStop = true;
            this.linkCheck.Text = "盘点单";
            this.linkCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.query_LinkClicked);
            // 
            // linkInoutitem
            // 
            this.linkInoutitem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkInoutitem.AutoSize = true;
            this.linkInoutitem.Location = new System.Drawing.Point(46, 63);
            this.linkInoutitem.Name = "linkInoutitem";
            this.linkInoutitem.Size = new System.Drawing.Size(89, 12);
            this.linkInoutitem.TabIndex = 11;
            this.linkInoutitem.TabStop = true;
            this.linkInoutitem.Text = "出入库明细汇总";
            this.linkInoutitem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.query_LinkClicked);
            // 
            // linkOut
            // 
            this.linkOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkOut.AutoSize = true;
            this.linkOut.Location = new System.Drawing.Point(46, 41);
            this.linkOut.Name = "linkOut";
            this.linkOut.Size = new System.Drawing.Size(41, 12);
            this.linkOut.TabIndex = 10;
            this.linkOut.TabStop = true;
            this.linkOut.Text = "出库单";
            this.linkOut.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.query_LinkClicked);
            // 
            // linkIn
            // 
            this.linkIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkIn.AutoSize = true;
            this.linkIn.Location = new System.Drawing.Point(46, 19);
            this.linkIn.Name = "linkIn";
            this.linkIn.Size = new System.Drawing.Size(41, 12);
            this.linkIn.TabIndex = 9;
            this.linkIn.TabStop = true;
            this.linkIn.Text = "入库单";
            this.linkIn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.query_LinkClicked);
            // 
            // linkLabel3
            // 
            this.linkLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(127, 428);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(65, 12);
            this.linkLabel3.TabIndex = 8;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "供应商管理";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 296);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(113, 12);
            this.label5.TabIndex = 34;
            this.label5.Text = "按供应商查找商品：";
            // 
            // treeView2
            // 
            this.treeView2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView2.BackColor = System.Drawing.Color.Transparent;
            this.treeView2.Location = new System.Drawing.Point(12, 311);
            this.treeView2.Name = "treeView2";
            this.treeView2.RootType = "";
            this.treeView2.Size = new System.Drawing.Size(180, 114);
            this.treeView2.SortManage = false;
            this.treeView2.TabIndex = 33;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 32;
            this.label4.Text = "按分类查找商品：";
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.BackColor = System.Drawing.Color.Transparent;
            this.treeView1.Location = new System.Drawing.Point(12, 48);
            this.treeView1.Name = "treeView1";
            this.treeView1.RootType = "";
            this.treeView1.Size = new System.Drawing.Size(180, 240);
            this.treeView1.SortManage = true;
            this.treeView1.TabIndex = 31;
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader12,
            this.columnHeader10,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader11,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15});
            this.listView.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(198, 48);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(588, 526);
            this.listView.TabIndex = 29;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "编号";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "型号";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "库存量";
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "单位";
            this.columnHeader12.Width = 50;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "售价(元)";
            this.columnHeader10.Width = 100;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "仓库A";
            this.columnHeader6.Width = 50;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "仓库B";
            this.columnHeader7.Width = 50;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "仓库C";
            this.columnHeader8.Width = 50;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "仓库D";
            this.columnHeader9.Width = 50;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "进货单价(成本)";
            this.columnHeader11.Width = 100;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "提成方式";
            this.columnHeader16.Width = 80;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "提成额/比例";
            this.columnHeader17.Width = 80;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "条形码";
            this.columnHeader13.Width = 80;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "预警库存";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "加入时间";
            this.columnHeader15.Width = 140;
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.Lavender;
            this.btnEdit.Location = new System.Drawing.Point(126, 13);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(80, 38);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "修改\r\n选中商品";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Lavender;
            this.btnClear.Location = new System.Drawing.Point(314, 13);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 38);
            this.btnClear.TabIndex = 5;
            this.btnClear.Text = "清零\r\n商品库存";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Lavender;
            this.btnDel.Location = new System.Drawing.Point(220, 13);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(80, 38);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "删除\r\n选中商品";
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Lavender;
            this.btnAdd.Location = new System.Drawing.Point(12, 13);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 38);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "添加\r\n新商品或项目";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnIn
            // 
            this.btnIn.BackColor = System.Drawing.Color.Lavender;
            this.btnIn.Location = new System.Drawing.Point(408, 13);
            this.btnIn.Name = "btnIn";
            this.btnIn.Size = new System.Drawing.Size(70, 38);
            this.btnIn.TabIndex = 1;
            this.btnIn.Text = "入库";
            this.btnIn.UseVisualStyleBackColor = false;
            this.btnIn.Click += new System.EventHandler(this.btnIn_Click);
            // 
            // btnOut
            // 
            this.btnOut.BackColor = System.Drawing.Color.Lavender;
            this.btnOut.Location = new System.Drawing.Point(492, 13);
            this.btnOut.Name = "btnOut";
            this.btnOut.Size = new System.Drawing.Size(70, 38);
            this.btnOut.TabIndex = 2;
            this.btnOut.Text = "出库";
            this.btnOut.UseVisualStyleBackColor = false;
            this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.Color.Lavender;
            this.btnCheck.Location = new System.Drawing.Point(576, 13);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(70, 38);
            this.btnCheck.TabIndex = 3;
            this.btnCheck.Text = "盘点";
            this.btnCheck.UseVisualStyleBackColor = false;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnItem
            // 
            this.btnItem.BackColor = System.Drawing.Color.Lavender;
            this.btnItem.Location = new System.Drawing.Point(660, 13);
            this.btnItem.Name = "btnItem";
            this.btnItem.Size = new System.Drawing.Size(70, 38);
            this.btnItem.TabIndex = 4;
            this.btnItem.Text = "单据管理";
            this.btnItem.UseVisualStyleBackColor = false;
            this.btnItem.Click += new System.EventHandler(this.btnItem_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Lavender;
            this.btnExport.Location = new System.Drawing.Point(744, 13);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(70, 38);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // panel_Product
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnItem);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnOut);
            this.Controls.Add(this.btnIn);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnClear);
            this.Name = "panel_Product";
            this.Size = new System.Drawing.Size(819, 646);
            this.Load += new System.EventHandler(this.panel_Product_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox cbAlertstore;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnIn;
        private System.Windows.Forms.Button btnOut;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnItem;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.Button btnEdit;
        private CRM.V3_UI.Sort.SortTreeView treeView1;
        private System.Windows.Forms.Label label4;
        private CRM.V3_UI.Sort.SortTreeView treeView2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel linkIn;
        private System.Windows.Forms.LinkLabel linkCheckitem;
        private System.Windows.Forms.LinkLabel linkCheck;
        private System.Windows.Forms.LinkLabel linkInoutitem;
        private System.Windows.Forms.LinkLabel linkOut;
        private System.Windows.Forms.Button btnExport;
    }
}
