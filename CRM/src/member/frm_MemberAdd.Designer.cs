namespace CRM.member
{
    partial class frm_MemberAdd
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSetPwd = new System.Windows.Forms.Button();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.txtPayRemark = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbPayType = new System.Windows.Forms.ComboBox();
            this.txtPayVlue = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtPayMent = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbAgent = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.dtpBrithTime = new System.Windows.Forms.DateTimePicker();
            this.chbBrithAwake = new System.Windows.Forms.CheckBox();
            this.dtpYearCheckDate = new System.Windows.Forms.DateTimePicker();
            this.chbYearCheck = new System.Windows.Forms.CheckBox();
            this.dtpAgentTime = new System.Windows.Forms.DateTimePicker();
            this.chbAgentAwake = new System.Windows.Forms.CheckBox();
            this.dtpBuyCarDate = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.txtEngNum = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtCarFrameNum = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtRunKilo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtDriverPhone = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtDriverName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbCarColor = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCarModel = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnAddCarBrand = new System.Windows.Forms.Button();
            this.cmbBrandcar = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtQQ = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSex = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCarNum = new System.Windows.Forms.Button();
            this.txtCarNum = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpAddTime = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbSortId = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMemberCardId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.sysAlertPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new System.Drawing.Size(738, 24);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSetPwd);
            this.groupBox1.Controls.Add(this.txtDiscount);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.txtRemark);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtEmail);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtQQ);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtAddress);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtPhone);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmbSex);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnCarNum);
            this.groupBox1.Controls.Add(this.txtCarNum);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.dtpAddTime);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbSortId);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtMemberCardId);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(716, 456);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "客户信息";
            // 
            // btnSetPwd
            // 
            this.btnSetPwd.Location = new System.Drawing.Point(266, 13);
            this.btnSetPwd.Name = "btnSetPwd";
            this.btnSetPwd.Size = new System.Drawing.Size(75, 23);
            this.btnSetPwd.TabIndex = 39;
            this.btnSetPwd.Text = "设置密码";
            this.btnSetPwd.UseVisualStyleBackColor = true;
            this.btnSetPwd.Click += new System.EventHandler(this.btnSetPwd_Click);
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(556, 125);
            this.txtDiscount.MaxLength = 10;
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(131, 21);
            this.txtDiscount.TabIndex = 37;
            this.txtDiscount.Text = "1.00";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(495, 129);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 38;
            this.label26.Text = "折 扣 率";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox1);
            this.groupBox3.Controls.Add(this.txtPayRemark);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.cmbPayType);
            this.groupBox3.Controls.Add(this.txtPayVlue);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.txtPayMent);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Location = new System.Drawing.Point(13, 358);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(690, 85);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "充值信息";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(555, 50);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(120, 16);
            this.checkBox1.TabIndex = 137;
            this.checkBox1.Text = "打印充值凭证单据";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // txtPayRemark
            // 
            this.txtPayRemark.Location = new System.Drawing.Point(94, 48);
            this.txtPayRemark.MaxLength = 100;
            this.txtPayRemark.Name = "txtPayRemark";
            this.txtPayRemark.Size = new System.Drawing.Size(439, 21);
            this.txtPayRemark.TabIndex = 36;
            this.txtPayRemark.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(11, 54);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(77, 12);
            this.label25.TabIndex = 35;
            this.label25.Text = "充值情况备注";
            // 
            // cmbPayType
            // 
            this.cmbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Location = new System.Drawing.Point(323, 20);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new System.Drawing.Size(131, 20);
            this.cmbPayType.TabIndex = 34;
            this.cmbPayType.SelectionChangeCommitted += new System.EventHandler(this.cmbPayType_SelectionChangeCommitted);
            // 
            // txtPayVlue
            // 
            this.txtPayVlue.Location = new System.Drawing.Point(574, 19);
            this.txtPayVlue.MaxLength = 8;
            this.txtPayVlue.Name = "txtPayVlue";
            this.txtPayVlue.ReadOnly = true;
            this.txtPayVlue.Size = new System.Drawing.Size(101, 21);
            this.txtPayVlue.TabIndex = 33;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(479, 24);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(89, 12);
            this.label22.TabIndex = 32;
            this.label22.Text = "充值后卡内金额";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(241, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(77, 12);
            this.label23.TabIndex = 30;
            this.label23.Text = "充值优惠方式";
            // 
            // txtPayMent
            // 
            this.txtPayMent.Location = new System.Drawing.Point(93, 20);
            this.txtPayMent.MaxLength = 8;
            this.txtPayMent.Name = "txtPayMent";
            this.txtPayMent.Size = new System.Drawing.Size(124, 21);
            this.txtPayMent.TabIndex = 29;
            this.txtPayMent.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 26);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(77, 12);
            this.label24.TabIndex = 28;
            this.label24.Text = "客户实际付款";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbAgent);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.dtpBrithTime);
            this.groupBox2.Controls.Add(this.chbBrithAwake);
            this.groupBox2.Controls.Add(this.dtpYearCheckDate);
            this.groupBox2.Controls.Add(this.chbYearCheck);
            this.groupBox2.Controls.Add(this.dtpAgentTime);
            this.groupBox2.Controls.Add(this.chbAgentAwake);
            this.groupBox2.Controls.Add(this.dtpBuyCarDate);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.txtEngNum);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.txtCarFrameNum);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.txtRunKilo);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.txtDriverPhone);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.txtDriverName);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.cmbCarColor);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.txtCarModel);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.btnAddCarBrand);
            this.groupBox2.Controls.Add(this.cmbBrandcar);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Location = new System.Drawing.Point(13, 181);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(690, 171);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "更多详细信息";
            // 
            // cmbAgent
            // 
            this.cmbAgent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgent.FormattingEnabled = true;
            this.cmbAgent.Location = new System.Drawing.Point(322, 99);
            this.cmbAgent.Name = "cmbAgent";
            this.cmbAgent.Size = new System.Drawing.Size(131, 20);
            this.cmbAgent.TabIndex = 41;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(260, 103);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 40;
            this.label21.Text = "保险公司";
            // 
            // dtpBrithTime
            // 
            this.dtpBrithTime.Location = new System.Drawing.Point(364, 130);
            this.dtpBrithTime.Name = "dtpBrithTime";
            this.dtpBrithTime.Size = new System.Drawing.Size(94, 21);
            this.dtpBrithTime.TabIndex = 39;
            this.dtpBrithTime.Value = new System.DateTime(2011, 7, 21, 0, 0, 0, 0);
            // 
            // chbBrithAwake
            // 
            this.chbBrithAwake.AutoSize = true;
            this.chbBrithAwake.Location = new System.Drawing.Point(262, 133);
            this.chbBrithAwake.Name = "chbBrithAwake";
            this.chbBrithAwake.Size = new System.Drawing.Size(96, 16);
            this.chbBrithAwake.TabIndex = 38;
            this.chbBrithAwake.Text = "生日提醒时间";
            this.chbBrithAwake.UseVisualStyleBackColor = true;
            this.chbBrithAwake.CheckedChanged += new System.EventHandler(this.chbBrithAwake_CheckedChanged);
            // 
            // dtpYearCheckDate
            // 
            this.dtpYearCheckDate.Location = new System.Drawing.Point(114, 133);
            this.dtpYearCheckDate.Name = "dtpYearCheckDate";
            this.dtpYearCheckDate.Size = new System.Drawing.Size(122, 21);
            this.dtpYearCheckDate.TabIndex = 37;
            this.dtpYearCheckDate.Value = new System.DateTime(2011, 7, 21, 0, 0, 0, 0);
            // 
            // chbYearCheck
            // 
            this.chbYearCheck.AutoSize = true;
            this.chbYearCheck.Location = new System.Drawing.Point(12, 136);
            this.chbYearCheck.Name = "chbYearCheck";
            this.chbYearCheck.Size = new System.Drawing.Size(96, 16);
            this.chbYearCheck.TabIndex = 36;
            this.chbYearCheck.Text = "年检提醒时间";
            this.chbYearCheck.UseVisualStyleBackColor = true;
            this.chbYearCheck.CheckedChanged += new System.EventHandler(this.chbYearCheck_CheckedChanged);
            // 
            // dtpAgentTime
            // 
            this.dtpAgentTime.Location = new System.Drawing.Point(115, 100);
            this.dtpAgentTime.Name = "dtpAgentTime";
            this.dtpAgentTime.Size = new System.Drawing.Size(122, 21);
            this.dtpAgentTime.TabIndex = 35;
            this.dtpAgentTime.Value = new System.DateTime(2011, 7, 21, 0, 0, 0, 0);
            // 
            // chbAgentAwake
            // 
            this.chbAgentAwake.AutoSize = true;
            this.chbAgentAwake.Location = new System.Drawing.Point(13, 103);
            this.chbAgentAwake.Name = "chbAgentAwake";
            this.chbAgentAwake.Size = new System.Drawing.Size(96, 16);
            this.chbAgentAwake.TabIndex = 34;
            this.chbAgentAwake.Text = "保险提醒时间";
            this.chbAgentAwake.UseVisualStyleBackColor = true;
            this.chbAgentAwake.CheckedChanged += new System.EventHandler(this.chbAgentAwake_CheckedChanged);
            // 
            // dtpBuyCarDate
            // 
            this.dtpBuyCarDate.Location = new System.Drawing.Point(543, 69);
            this.dtpBuyCarDate.Name = "dtpBuyCarDate";
            this.dtpBuyCarDate.Size = new System.Drawing.Size(131, 21);
            this.dtpBuyCarDate.TabIndex = 33;
            this.dtpBuyCarDate.Value = new System.DateTime(1900, 1, 1, 11, 32, 0, 0);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(480, 74);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 32;
            this.label20.Text = "购车时间";
            // 
            // txtEngNum
            // 
            this.txtEngNum.Location = new System.Drawing.Point(322, 68);
            this.txtEngNum.MaxLength = 20;
            this.txtEngNum.Name = "txtEngNum";
            this.txtEngNum.Size = new System.Drawing.Size(135, 21);
            this.txtEngNum.TabIndex = 31;
            this.txtEngNum.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(260, 74);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 30;
            this.label18.Text = "发动机号";
            // 
            // txtCarFrameNum
            // 
            this.txtCarFrameNum.Location = new System.Drawing.Point(73, 68);
            this.txtCarFrameNum.MaxLength = 20;
            this.txtCarFrameNum.Name = "txtCarFrameNum";
            this.txtCarFrameNum.Size = new System.Drawing.Size(164, 21);
            this.txtCarFrameNum.TabIndex = 29;
            this.txtCarFrameNum.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 74);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 28;
            this.label19.Text = "车 架 号";
            // 
            // txtRunKilo
            // 
            this.txtRunKilo.Location = new System.Drawing.Point(542, 40);
            this.txtRunKilo.MaxLength = 8;
            this.txtRunKilo.Name = "txtRunKilo";
            this.txtRunKilo.Size = new System.Drawing.Size(132, 21);
            this.txtRunKilo.TabIndex = 27;
            this.txtRunKilo.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(480, 46);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 26;
            this.label17.Text = "行驶里程";
            // 
            // txtDriverPhone
            // 
            this.txtDriverPhone.Location = new System.Drawing.Point(322, 40);
            this.txtDriverPhone.MaxLength = 12;
            this.txtDriverPhone.Name = "txtDriverPhone";
            this.txtDriverPhone.Size = new System.Drawing.Size(135, 21);
            this.txtDriverPhone.TabIndex = 25;
            this.txtDriverPhone.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(260, 46);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 24;
            this.label16.Text = "联系电话";
            // 
            // txtDriverName
            // 
            this.txtDriverName.Location = new System.Drawing.Point(73, 40);
            this.txtDriverName.MaxLength = 10;
            this.txtDriverName.Name = "txtDriverName";
            this.txtDriverName.Size = new System.Drawing.Size(164, 21);
            this.txtDriverName.TabIndex = 23;
            this.txtDriverName.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(11, 46);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 22;
            this.label15.Text = "司机姓名";
            // 
            // cmbCarColor
            // 
            this.cmbCarColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCarColor.FormattingEnabled = true;
            this.cmbCarColor.Location = new System.Drawing.Point(543, 13);
            this.cmbCarColor.Name = "cmbCarColor";
            this.cmbCarColor.Size = new System.Drawing.Size(131, 20);
            this.cmbCarColor.TabIndex = 21;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(480, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 20;
            this.label14.Text = "车身颜色";
            // 
            // txtCarModel
            // 
            this.txtCarModel.Location = new System.Drawing.Point(322, 13);
            this.txtCarModel.MaxLength = 20;
            this.txtCarModel.Name = "txtCarModel";
            this.txtCarModel.Size = new System.Drawing.Size(135, 21);
            this.txtCarModel.TabIndex = 19;
            this.txtCarModel.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(260, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 18;
            this.label13.Text = "汽车型号";
            // 
            // btnAddCarBrand
            // 
            this.btnAddCarBrand.Location = new System.Drawing.Point(181, 11);
            this.btnAddCarBrand.Name = "btnAddCarBrand";
            this.btnAddCarBrand.Size = new System.Drawing.Size(56, 23);
            this.btnAddCarBrand.TabIndex = 17;
            this.btnAddCarBrand.Text = "加品牌";
            this.btnAddCarBrand.UseVisualStyleBackColor = true;
            this.btnAddCarBrand.Click += new System.EventHandler(this.btnAddCarBrand_Click);
            // 
            // cmbBrandcar
            // 
            this.cmbBrandcar.FormattingEnabled = true;
            this.cmbBrandcar.Location = new System.Drawing.Point(73, 14);
            this.cmbBrandcar.Name = "cmbBrandcar";
            this.cmbBrandcar.Size = new System.Drawing.Size(102, 20);
            this.cmbBrandcar.TabIndex = 16;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 10;
            this.label12.Text = "汽车品牌";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(85, 154);
            this.txtRemark.MaxLength = 100;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(602, 21);
            this.txtRemark.TabIndex = 25;
            this.txtRemark.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(23, 160);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 24;
            this.label11.Text = "备    注";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(336, 126);
            this.txtEmail.MaxLength = 50;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(135, 21);
            this.txtEmail.TabIndex = 23;
            this.txtEmail.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(274, 132);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 22;
            this.label9.Text = "电子邮箱";
            // 
            // txtQQ
            // 
            this.txtQQ.Location = new System.Drawing.Point(86, 126);
            this.txtQQ.MaxLength = 20;
            this.txtQQ.Name = "txtQQ";
            this.txtQQ.Size = new System.Drawing.Size(164, 21);
            this.txtQQ.TabIndex = 21;
            this.txtQQ.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 132);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 20;
            this.label10.Text = "客 户 QQ";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(336, 99);
            this.txtAddress.MaxLength = 50;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(351, 21);
            this.txtAddress.TabIndex = 19;
            this.txtAddress.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(274, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 18;
            this.label8.Text = "联系地址";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(86, 99);
            this.txtPhone.MaxLength = 12;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(164, 21);
            this.txtPhone.TabIndex = 17;
            this.txtPhone.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "联系电话";
            // 
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Location = new System.Drawing.Point(556, 64);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(131, 20);
            this.cmbSex.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(493, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 14;
            this.label6.Text = "性    别";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(336, 67);
            this.txtName.MaxLength = 20;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(135, 21);
            this.txtName.TabIndex = 13;
            this.txtName.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(274, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "姓    名";
            // 
            // btnCarNum
            // 
            this.btnCarNum.Location = new System.Drawing.Point(185, 68);
            this.btnCarNum.Name = "btnCarNum";
            this.btnCarNum.Size = new System.Drawing.Size(65, 23);
            this.btnCarNum.TabIndex = 11;
            this.btnCarNum.Text = "地区简称";
            this.btnCarNum.UseVisualStyleBackColor = true;
            this.btnCarNum.Click += new System.EventHandler(this.btnCarNum_Click);
            // 
            // txtCarNum
            // 
            this.txtCarNum.Location = new System.Drawing.Point(85, 68);
            this.txtCarNum.MaxLength = 10;
            this.txtCarNum.Name = "txtCarNum";
            this.txtCarNum.Size = new System.Drawing.Size(93, 21);
            this.txtCarNum.TabIndex = 10;
            this.txtCarNum.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "车牌号码";
            // 
            // dtpAddTime
            // 
            this.dtpAddTime.Location = new System.Drawing.Point(336, 39);
            this.dtpAddTime.Name = "dtpAddTime";
            this.dtpAddTime.Size = new System.Drawing.Size(102, 21);
            this.dtpAddTime.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(273, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "加入时间";
            // 
            // cmbSortId
            // 
            this.cmbSortId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSortId.FormattingEnabled = true;
            this.cmbSortId.Location = new System.Drawing.Point(86, 41);
            this.cmbSortId.Name = "cmbSortId";
            this.cmbSortId.Size = new System.Drawing.Size(164, 20);
            this.cmbSortId.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "客户类型";
            // 
            // txtMemberCardId
            // 
            this.txtMemberCardId.Location = new System.Drawing.Point(86, 15);
            this.txtMemberCardId.MaxLength = 20;
            this.txtMemberCardId.Name = "txtMemberCardId";
            this.txtMemberCardId.Size = new System.Drawing.Size(164, 21);
            this.txtMemberCardId.TabIndex = 1;
            this.txtMemberCardId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtMemberCardId.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "会员卡号";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(249, 529);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(132, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "确定(Ctrl+Enter)";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(416, 529);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frm_MemberAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 580);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAdd);
            this.Name = "frm_MemberAdd";
            this.Text = "添加客户";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_MemberAdd_FormClosed);
            this.Load += new System.EventHandler(this.frm_MemberAdd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_MemberAdd_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frm_MemberAdd_KeyPress);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.Controls.SetChildIndex(this.btnExit, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.sysAlertPanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TextBox txtMemberCardId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCarNum;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpAddTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSortId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtQQ;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbSex;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCarNum;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtCarModel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnAddCarBrand;
        private System.Windows.Forms.ComboBox cmbBrandcar;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtEngNum;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtCarFrameNum;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtRunKilo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtDriverPhone;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtDriverName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbCarColor;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dtpBrithTime;
        private System.Windows.Forms.CheckBox chbBrithAwake;
        private System.Windows.Forms.DateTimePicker dtpYearCheckDate;
        private System.Windows.Forms.CheckBox chbYearCheck;
        private System.Windows.Forms.DateTimePicker dtpAgentTime;
        private System.Windows.Forms.CheckBox chbAgentAwake;
        private System.Windows.Forms.DateTimePicker dtpBuyCarDate;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtPayRemark;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbPayType;
        private System.Windows.Forms.TextBox txtPayVlue;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtPayMent;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbAgent;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnSetPwd;
    }
}
