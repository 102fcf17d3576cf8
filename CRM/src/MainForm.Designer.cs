namespace CRM
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel_Left = new System.Windows.Forms.Panel();
            this.panel_Right = new System.Windows.Forms.Panel();
            this.panel_LeftMain = new System.Windows.Forms.Panel();
            this.panel_LMain = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pbQQ1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel_MivovexNet = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.lab_Time = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lab_SysOperator = new System.Windows.Forms.LinkLabel();
            this.lab_SysName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lab_ShopName = new System.Windows.Forms.Label();
            this.panel_Content = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel_Top2 = new System.Windows.Forms.Panel();
            this.btn_Lock = new System.Windows.Forms.PictureBox();
            this.btn_NewVersion = new System.Windows.Forms.PictureBox();
            this.btn_News = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lk_HideLeft = new System.Windows.Forms.LinkLabel();
            this.btn_LogoLink = new System.Windows.Forms.PictureBox();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panel_RBCorner = new System.Windows.Forms.Panel();
            this.panel_LBCorner = new System.Windows.Forms.Panel();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel_RTCorner = new System.Windows.Forms.Panel();
            this.panel_LTCorner = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btn_Sms = new Dalreria.ControlLibrary.VasunQuickButton();
            this.btn_Awake = new Dalreria.ControlLibrary.VasunQuickButton();
            this.btn_Config = new Dalreria.ControlLibrary.VasunQuickButton();
            this.btn_Report = new Dalreria.ControlLibrary.VasunQuickButton();
            this.but_MoneyInOut = new Dalreria.ControlLibrary.VasunQuickButton();
            this.btn_Member = new Dalreria.ControlLibrary.VasunQuickButton();
            this.btn_Stone = new Dalreria.ControlLibrary.VasunQuickButton();
            this.btn_Bill = new Dalreria.ControlLibrary.VasunQuickButton();
            this.btn_Home = new Dalreria.ControlLibrary.VasunQuickButton();
            this.btn_Help = new Dalreria.ControlList.VasunPicButton();
            this.btn_minsize = new Dalreria.ControlList.VasunPicButton();
            this.btn_maxsize = new Dalreria.ControlList.VasunPicButton();
            this.btn_close = new Dalreria.ControlList.VasunPicButton();
            this.panel_LeftMain.SuspendLayout();
            this.panel_LMain.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQQ1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel_Content.SuspendLayout();
            this.panel_Top2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Lock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_NewVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_News)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_LogoLink)).BeginInit();
            this.panel_Bottom.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Left
            // 
            this.panel_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(38)))), ((int)(((byte)(63)))));
            this.panel_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_Left.Location = new System.Drawing.Point(0, 24);
            this.panel_Left.Name = "panel_Left";
            this.panel_Left.Size = new System.Drawing.Size(1, 726);
            this.panel_Left.TabIndex = 2;
            // 
            // panel_Right
            // 
            this.panel_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(38)))), ((int)(((byte)(63)))));
            this.panel_Right.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_Right.Location = new System.Drawing.Point(1034, 24);
            this.panel_Right.Name = "panel_Right";
            this.panel_Right.Size = new System.Drawing.Size(1, 726);
            this.panel_Right.TabIndex = 3;
            // 
            // panel_LeftMain
            // 
            this.panel_LeftMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(247)))));
            this.panel_LeftMain.Controls.Add(this.panel_LMain);
            this.panel_LeftMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_LeftMain.Location = new System.Drawing.Point(1, 121);
            this.panel_LeftMain.Name = "panel_LeftMain";
            this.panel_LeftMain.Padding = new System.Windows.Forms.Padding(5, 3, 0, 1);
            this.panel_LeftMain.Size = new System.Drawing.Size(200, 629);
            this.panel_LeftMain.TabIndex = 5;
            // 
            // panel_LMain
            // 
            this.panel_LMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(247)))));
            this.panel_LMain.Controls.Add(this.panel4);
            this.panel_LMain.Controls.Add(this.panel3);
            this.panel_LMain.Controls.Add(this.panel2);
            this.panel_LMain.Location = new System.Drawing.Point(2, 3);
            this.panel_LMain.Name = "panel_LMain";
            this.panel_LMain.Size = new System.Drawing.Size(196, 623);
            this.panel_LMain.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupBox2);
            this.panel4.Controls.Add(this.groupBox1);
            this.panel4.Location = new System.Drawing.Point(0, 195);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(195, 428);
            this.panel4.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.pbQQ1);
            this.groupBox2.Location = new System.Drawing.Point(12, 250);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(170, 162);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "在线服务";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(51, 92);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 5;
            this.label8.Text = "400-000-0000";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "电话：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(51, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "100000001";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "QQ：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "客服：";
            // 
            // pbQQ1
            // 
            this.pbQQ1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbQQ1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pbQQ1.ErrorImage")));
            this.pbQQ1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pbQQ1.InitialImage")));
            this.pbQQ1.Location = new System.Drawing.Point(50, 21);
            this.pbQQ1.Name = "pbQQ1";
            this.pbQQ1.Size = new System.Drawing.Size(97, 27);
            this.pbQQ1.TabIndex = 0;
            this.pbQQ1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel_MivovexNet);
            this.groupBox1.Location = new System.Drawing.Point(14, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(168, 229);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "管车婆网";
            // 
            // panel_MivovexNet
            // 
            this.panel_MivovexNet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_MivovexNet.Location = new System.Drawing.Point(3, 17);
            this.panel_MivovexNet.Name = "panel_MivovexNet";
            this.panel_MivovexNet.Size = new System.Drawing.Size(162, 209);
            this.panel_MivovexNet.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 144);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(196, 52);
            this.panel3.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(247)))));
            this.panel2.Controls.Add(this.linkLabel3);
            this.panel2.Controls.Add(this.lab_Time);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.lab_SysOperator);
            this.panel2.Controls.Add(this.lab_SysName);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.lab_ShopName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(196, 144);
            this.panel2.TabIndex = 0;
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel3.Font = new System.Drawing.Font("宋体", 9F);
            this.linkLabel3.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabel3.Location = new System.Drawing.Point(161, 63);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(29, 12);
            this.linkLabel3.TabIndex = 8;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "退出";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // lab_Time
            // 
            this.lab_Time.AutoSize = true;
            this.lab_Time.BackColor = System.Drawing.Color.Transparent;
            this.lab_Time.Location = new System.Drawing.Point(33, 96);
            this.lab_Time.Name = "lab_Time";
            this.lab_Time.Size = new System.Drawing.Size(131, 12);
            this.lab_Time.TabIndex = 7;
            this.lab_Time.Text = "2011年12月12日 星期六";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(198)))), ((int)(((byte)(204)))));
            this.panel6.Location = new System.Drawing.Point(1, 120);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(194, 1);
            this.panel6.TabIndex = 6;
            // 
            // lab_SysOperator
            // 
            this.lab_SysOperator.AutoSize = true;
            this.lab_SysOperator.BackColor = System.Drawing.Color.Transparent;
            this.lab_SysOperator.Font = new System.Drawing.Font("宋体", 9F);
            this.lab_SysOperator.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lab_SysOperator.Location = new System.Drawing.Point(79, 63);
            this.lab_SysOperator.Name = "lab_SysOperator";
            this.lab_SysOperator.Size = new System.Drawing.Size(65, 12);
            this.lab_SysOperator.TabIndex = 5;
            this.lab_SysOperator.TabStop = true;
            this.lab_SysOperator.Text = "切换操作员";
            this.lab_SysOperator.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lab_SysOperator_Click);
            // 
            // lab_SysName
            // 
            this.lab_SysName.AutoSize = true;
            this.lab_SysName.BackColor = System.Drawing.Color.Transparent;
            this.lab_SysName.ForeColor = System.Drawing.Color.Blue;
            this.lab_SysName.Location = new System.Drawing.Point(127, 37);
            this.lab_SysName.Name = "lab_SysName";
            this.lab_SysName.Size = new System.Drawing.Size(41, 12);
            this.lab_SysName.TabIndex = 4;
            this.lab_SysName.Text = "label5";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(79, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "操作员：";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Location = new System.Drawing.Point(11, 31);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lab_ShopName
            // 
            this.lab_ShopName.AutoSize = true;
            this.lab_ShopName.BackColor = System.Drawing.Color.Transparent;
            this.lab_ShopName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_ShopName.ForeColor = System.Drawing.Color.Red;
            this.lab_ShopName.Location = new System.Drawing.Point(11, 8);
            this.lab_ShopName.Name = "lab_ShopName";
            this.lab_ShopName.Size = new System.Drawing.Size(62, 16);
            this.lab_ShopName.TabIndex = 0;
            this.lab_ShopName.Text = "label2";
            // 
            // panel_Content
            // 
            this.panel_Content.Controls.Add(this.panel5);
            this.panel_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Content.Location = new System.Drawing.Point(201, 121);
            this.panel_Content.Name = "panel_Content";
            this.panel_Content.Size = new System.Drawing.Size(833, 629);
            this.panel_Content.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(198)))), ((int)(((byte)(204)))));
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1, 629);
            this.panel5.TabIndex = 3;
            // 
            // panel_Top2
            // 
            this.panel_Top2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Top2.BackgroundImage")));
            this.panel_Top2.Controls.Add(this.btn_Lock);
            this.panel_Top2.Controls.Add(this.btn_NewVersion);
            this.panel_Top2.Controls.Add(this.btn_News);
            this.panel_Top2.Controls.Add(this.btn_Sms);
            this.panel_Top2.Controls.Add(this.btn_Awake);
            this.panel_Top2.Controls.Add(this.btn_Config);
            this.panel_Top2.Controls.Add(this.btn_Report);
            this.panel_Top2.Controls.Add(this.but_MoneyInOut);
            this.panel_Top2.Controls.Add(this.btn_Member);
            this.panel_Top2.Controls.Add(this.btn_Stone);
            this.panel_Top2.Controls.Add(this.btn_Bill);
            this.panel_Top2.Controls.Add(this.btn_Home);
            this.panel_Top2.Controls.Add(this.panel1);
            this.panel_Top2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top2.Location = new System.Drawing.Point(1, 24);
            this.panel_Top2.Name = "panel_Top2";
            this.panel_Top2.Size = new System.Drawing.Size(1033, 97);
            this.panel_Top2.TabIndex = 4;
            // 
            // btn_Lock
            // 
            this.btn_Lock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Lock.BackColor = System.Drawing.Color.Transparent;
            this.btn_Lock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Lock.BackgroundImage")));
            this.btn_Lock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Lock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Lock.Location = new System.Drawing.Point(940, 69);
            this.btn_Lock.Name = "btn_Lock";
            this.btn_Lock.Size = new System.Drawing.Size(24, 24);
            this.btn_Lock.TabIndex = 13;
            this.btn_Lock.TabStop = false;
            this.toolTip1.SetToolTip(this.btn_Lock, "锁定管车婆");
            this.btn_Lock.Click += new System.EventHandler(this.btn_Lock_Click);
            // 
            // btn_NewVersion
            // 
            this.btn_NewVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_NewVersion.BackColor = System.Drawing.Color.Transparent;
            this.btn_NewVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_NewVersion.BackgroundImage")));
            this.btn_NewVersion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_NewVersion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_NewVersion.Location = new System.Drawing.Point(972, 69);
            this.btn_NewVersion.Name = "btn_NewVersion";
            this.btn_NewVersion.Size = new System.Drawing.Size(24, 24);
            this.btn_NewVersion.TabIndex = 12;
            this.btn_NewVersion.TabStop = false;
            this.toolTip1.SetToolTip(this.btn_NewVersion, "新版功能");
            this.btn_NewVersion.Click += new System.EventHandler(this.btn_NewVersion_Click);
            // 
            // btn_News
            // 
            this.btn_News.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_News.BackColor = System.Drawing.Color.Transparent;
            this.btn_News.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_News.BackgroundImage")));
            this.btn_News.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_News.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_News.Location = new System.Drawing.Point(1004, 69);
            this.btn_News.Name = "btn_News";
            this.btn_News.Size = new System.Drawing.Size(24, 24);
            this.btn_News.TabIndex = 11;
            this.btn_News.TabStop = false;
            this.toolTip1.SetToolTip(this.btn_News, "管车婆今日要闻");
            this.btn_News.Click += new System.EventHandler(this.btn_News_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lk_HideLeft);
            this.panel1.Controls.Add(this.btn_LogoLink);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 97);
            this.panel1.TabIndex = 0;
            // 
            // lk_HideLeft
            // 
            this.lk_HideLeft.ActiveLinkColor = System.Drawing.Color.White;
            this.lk_HideLeft.AutoSize = true;
            this.lk_HideLeft.BackColor = System.Drawing.Color.Transparent;
            this.lk_HideLeft.Font = new System.Drawing.Font("宋体", 9F);
            this.lk_HideLeft.ForeColor = System.Drawing.Color.White;
            this.lk_HideLeft.LinkColor = System.Drawing.Color.White;
            this.lk_HideLeft.Location = new System.Drawing.Point(1, 82);
            this.lk_HideLeft.Name = "lk_HideLeft";
            this.lk_HideLeft.Size = new System.Drawing.Size(77, 12);
            this.lk_HideLeft.TabIndex = 11;
            this.lk_HideLeft.TabStop = true;
            this.lk_HideLeft.Text = "<<隐藏侧边栏";
            this.lk_HideLeft.Click += new System.EventHandler(this.lb_HideLeft_Click);
            // 
            // btn_LogoLink
            // 
            this.btn_LogoLink.BackColor = System.Drawing.Color.Transparent;
            this.btn_LogoLink.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_LogoLink.BackgroundImage")));
            this.btn_LogoLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_LogoLink.Location = new System.Drawing.Point(20, 3);
            this.btn_LogoLink.Name = "btn_LogoLink";
            this.btn_LogoLink.Size = new System.Drawing.Size(160, 95);
            this.btn_LogoLink.TabIndex = 10;
            this.btn_LogoLink.TabStop = false;
            this.btn_LogoLink.Click += new System.EventHandler(this.btn_LogoLink_Click);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Bottom.BackgroundImage")));
            this.panel_Bottom.Controls.Add(this.label4);
            this.panel_Bottom.Controls.Add(this.panel_RBCorner);
            this.panel_Bottom.Controls.Add(this.panel_LBCorner);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 750);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(1035, 18);
            this.panel_Bottom.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(401, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(353, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "F1套餐消费开单      F2刷卡开单    F3刷卡查看(添加)会员信息";
            // 
            // panel_RBCorner
            // 
            this.panel_RBCorner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_RBCorner.BackgroundImage")));
            this.panel_RBCorner.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_RBCorner.Location = new System.Drawing.Point(1029, 0);
            this.panel_RBCorner.Name = "panel_RBCorner";
            this.panel_RBCorner.Size = new System.Drawing.Size(6, 18);
            this.panel_RBCorner.TabIndex = 6;
            // 
            // panel_LBCorner
            // 
            this.panel_LBCorner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_LBCorner.BackgroundImage")));
            this.panel_LBCorner.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_LBCorner.Location = new System.Drawing.Point(0, 0);
            this.panel_LBCorner.Name = "panel_LBCorner";
            this.panel_LBCorner.Size = new System.Drawing.Size(6, 18);
            this.panel_LBCorner.TabIndex = 6;
            // 
            // panel_Top
            // 
            this.panel_Top.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Top.BackgroundImage")));
            this.panel_Top.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_Top.Controls.Add(this.btn_Help);
            this.panel_Top.Controls.Add(this.btn_minsize);
            this.panel_Top.Controls.Add(this.btn_maxsize);
            this.panel_Top.Controls.Add(this.btn_close);
            this.panel_Top.Controls.Add(this.label1);
            this.panel_Top.Controls.Add(this.panel_RTCorner);
            this.panel_Top.Controls.Add(this.panel_LTCorner);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(1035, 24);
            this.panel_Top.TabIndex = 0;
            this.panel_Top.DoubleClick += new System.EventHandler(this.btn_maxsize_Click);
            this.panel_Top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.form_Draging);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(428, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "管车婆汽车美容管理软件 V4.1.0";
            // 
            // panel_RTCorner
            // 
            this.panel_RTCorner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_RTCorner.BackgroundImage")));
            this.panel_RTCorner.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_RTCorner.Location = new System.Drawing.Point(1029, 0);
            this.panel_RTCorner.Name = "panel_RTCorner";
            this.panel_RTCorner.Size = new System.Drawing.Size(6, 24);
            this.panel_RTCorner.TabIndex = 6;
            // 
            // panel_LTCorner
            // 
            this.panel_LTCorner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_LTCorner.BackgroundImage")));
            this.panel_LTCorner.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_LTCorner.Location = new System.Drawing.Point(0, 0);
            this.panel_LTCorner.Name = "panel_LTCorner";
            this.panel_LTCorner.Size = new System.Drawing.Size(6, 24);
            this.panel_LTCorner.TabIndex = 6;
            // 
            // btn_Sms
            // 
            this.btn_Sms.BackColor = System.Drawing.Color.Transparent;
            this.btn_Sms.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Sms.BackgroundImage")));
            this.btn_Sms.ButtonEnabledFalseImage = null;
            this.btn_Sms.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Sms.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_Sms.DefaultImage")));
            this.btn_Sms.Location = new System.Drawing.Point(496, 8);
            this.btn_Sms.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_Sms.MouseLeaveImage")));
            this.btn_Sms.MouseOnClickImage = ((System.Drawing.Image)(resources.GetObject("btn_Sms.MouseOnClickImage")));
            this.btn_Sms.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_Sms.MouseOnImage")));
            this.btn_Sms.Name = "btn_Sms";
            this.btn_Sms.Size = new System.Drawing.Size(63, 71);
            this.btn_Sms.TabIndex = 9;
            this.btn_Sms.Click += new System.EventHandler(this.btn_Sms_Click);
            // 
            // btn_Awake
            // 
            this.btn_Awake.BackColor = System.Drawing.Color.Transparent;
            this.btn_Awake.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Awake.BackgroundImage")));
            this.btn_Awake.ButtonEnabledFalseImage = null;
            this.btn_Awake.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Awake.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_Awake.DefaultImage")));
            this.btn_Awake.Location = new System.Drawing.Point(565, 8);
            this.btn_Awake.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_Awake.MouseLeaveImage")));
            this.btn_Awake.MouseOnClickImage = ((System.Drawing.Image)(resources.GetObject("btn_Awake.MouseOnClickImage")));
            this.btn_Awake.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_Awake.MouseOnImage")));
            this.btn_Awake.Name = "btn_Awake";
            this.btn_Awake.Size = new System.Drawing.Size(63, 71);
            this.btn_Awake.TabIndex = 8;
            this.btn_Awake.Click += new System.EventHandler(this.btn_Awake_Click);
            // 
            // btn_Config
            // 
            this.btn_Config.BackColor = System.Drawing.Color.Transparent;
            this.btn_Config.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Config.BackgroundImage")));
            this.btn_Config.ButtonEnabledFalseImage = null;
            this.btn_Config.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Config.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_Config.DefaultImage")));
            this.btn_Config.Location = new System.Drawing.Point(772, 8);
            this.btn_Config.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_Config.MouseLeaveImage")));
            this.btn_Config.MouseOnClickImage = ((System.Drawing.Image)(resources.GetObject("btn_Config.MouseOnClickImage")));
            this.btn_Config.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_Config.MouseOnImage")));
            this.btn_Config.Name = "btn_Config";
            this.btn_Config.Size = new System.Drawing.Size(63, 71);
            this.btn_Config.TabIndex = 7;
            this.btn_Config.Click += new System.EventHandler(this.btn_Config_Click);
            // 
            // btn_Report
            // 
            this.btn_Report.BackColor = System.Drawing.Color.Transparent;
            this.btn_Report.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Report.BackgroundImage")));
            this.btn_Report.ButtonEnabledFalseImage = null;
            this.btn_Report.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Report.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_Report.DefaultImage")));
            this.btn_Report.Location = new System.Drawing.Point(703, 8);
            this.btn_Report.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_Report.MouseLeaveImage")));
            this.btn_Report.MouseOnClickImage = ((System.Drawing.Image)(resources.GetObject("btn_Report.MouseOnClickImage")));
            this.btn_Report.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_Report.MouseOnImage")));
            this.btn_Report.Name = "btn_Report";
            this.btn_Report.Size = new System.Drawing.Size(63, 71);
            this.btn_Report.TabIndex = 6;
            this.btn_Report.Click += new System.EventHandler(this.btn_Report_Click);
            // 
            // but_MoneyInOut
            // 
            this.but_MoneyInOut.BackColor = System.Drawing.Color.Transparent;
            this.but_MoneyInOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("but_MoneyInOut.BackgroundImage")));
            this.but_MoneyInOut.ButtonEnabledFalseImage = null;
            this.but_MoneyInOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.but_MoneyInOut.DefaultImage = ((System.Drawing.Image)(resources.GetObject("but_MoneyInOut.DefaultImage")));
            this.but_MoneyInOut.Location = new System.Drawing.Point(634, 8);
            this.but_MoneyInOut.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("but_MoneyInOut.MouseLeaveImage")));
            this.but_MoneyInOut.MouseOnClickImage = ((System.Drawing.Image)(resources.GetObject("but_MoneyInOut.MouseOnClickImage")));
            this.but_MoneyInOut.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("but_MoneyInOut.MouseOnImage")));
            this.but_MoneyInOut.Name = "but_MoneyInOut";
            this.but_MoneyInOut.Size = new System.Drawing.Size(63, 71);
            this.but_MoneyInOut.TabIndex = 5;
            this.but_MoneyInOut.Click += new System.EventHandler(this.but_MoneyInOut_Click);
            // 
            // btn_Member
            // 
            this.btn_Member.BackColor = System.Drawing.Color.Transparent;
            this.btn_Member.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Member.BackgroundImage")));
            this.btn_Member.ButtonEnabledFalseImage = null;
            this.btn_Member.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Member.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_Member.DefaultImage")));
            this.btn_Member.Location = new System.Drawing.Point(427, 8);
            this.btn_Member.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_Member.MouseLeaveImage")));
            this.btn_Member.MouseOnClickImage = ((System.Drawing.Image)(resources.GetObject("btn_Member.MouseOnClickImage")));
            this.btn_Member.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_Member.MouseOnImage")));
            this.btn_Member.Name = "btn_Member";
            this.btn_Member.Size = new System.Drawing.Size(63, 71);
            this.btn_Member.TabIndex = 4;
            this.btn_Member.Click += new System.EventHandler(this.btn_Member_Click);
            // 
            // btn_Stone
            // 
            this.btn_Stone.BackColor = System.Drawing.Color.Transparent;
            this.btn_Stone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Stone.BackgroundImage")));
            this.btn_Stone.ButtonEnabledFalseImage = null;
            this.btn_Stone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Stone.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_Stone.DefaultImage")));
            this.btn_Stone.Location = new System.Drawing.Point(358, 8);
            this.btn_Stone.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_Stone.MouseLeaveImage")));
            this.btn_Stone.MouseOnClickImage = ((System.Drawing.Image)(resources.GetObject("btn_Stone.MouseOnClickImage")));
            this.btn_Stone.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_Stone.MouseOnImage")));
            this.btn_Stone.Name = "btn_Stone";
            this.btn_Stone.Size = new System.Drawing.Size(63, 71);
            this.btn_Stone.TabIndex = 3;
            this.btn_Stone.Click += new System.EventHandler(this.btn_Stone_Click);
            // 
            // btn_Bill
            // 
            this.btn_Bill.BackColor = System.Drawing.Color.Transparent;
            this.btn_Bill.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Bill.BackgroundImage")));
            this.btn_Bill.ButtonEnabledFalseImage = null;
            this.btn_Bill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Bill.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_Bill.DefaultImage")));
            this.btn_Bill.Location = new System.Drawing.Point(289, 8);
            this.btn_Bill.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_Bill.MouseLeaveImage")));
            this.btn_Bill.MouseOnClickImage = ((System.Drawing.Image)(resources.GetObject("btn_Bill.MouseOnClickImage")));
            this.btn_Bill.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_Bill.MouseOnImage")));
            this.btn_Bill.Name = "btn_Bill";
            this.btn_Bill.Size = new System.Drawing.Size(63, 71);
            this.btn_Bill.TabIndex = 2;
            this.btn_Bill.Click += new System.EventHandler(this.btn_Bill_Click);
            // 
            // btn_Home
            // 
            this.btn_Home.BackColor = System.Drawing.Color.Transparent;
            this.btn_Home.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Home.BackgroundImage")));
            this.btn_Home.ButtonEnabledFalseImage = null;
            this.btn_Home.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Home.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_Home.DefaultImage")));
            this.btn_Home.Location = new System.Drawing.Point(220, 8);
            this.btn_Home.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_Home.MouseLeaveImage")));
            this.btn_Home.MouseOnClickImage = ((System.Drawing.Image)(resources.GetObject("btn_Home.MouseOnClickImage")));
            this.btn_Home.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_Home.MouseOnImage")));
            this.btn_Home.Name = "btn_Home";
            this.btn_Home.Size = new System.Drawing.Size(63, 71);
            this.btn_Home.TabIndex = 1;
            this.btn_Home.Click += new System.EventHandler(this.btn_Home_Click);
            // 
            // btn_Help
            // 
            this.btn_Help.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_Help.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Help.BackgroundImage")));
            this.btn_Help.ButtonEnabledFalseImage = null;
            this.btn_Help.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_Help.DefaultImage")));
            this.btn_Help.Location = new System.Drawing.Point(900, 0);
            this.btn_Help.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_Help.MouseLeaveImage")));
            this.btn_Help.MouseOnClickImage = null;
            this.btn_Help.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_Help.MouseOnImage")));
            this.btn_Help.Name = "btn_Help";
            this.btn_Help.Size = new System.Drawing.Size(28, 24);
            this.btn_Help.TabIndex = 0;
            this.btn_Help.Click += new System.EventHandler(this.btn_Help_Click);
            // 
            // btn_minsize
            // 
            this.btn_minsize.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_minsize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_minsize.BackgroundImage")));
            this.btn_minsize.ButtonEnabledFalseImage = null;
            this.btn_minsize.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_minsize.DefaultImage")));
            this.btn_minsize.Location = new System.Drawing.Point(930, 0);
            this.btn_minsize.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_minsize.MouseLeaveImage")));
            this.btn_minsize.MouseOnClickImage = null;
            this.btn_minsize.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_minsize.MouseOnImage")));
            this.btn_minsize.Name = "btn_minsize";
            this.btn_minsize.Size = new System.Drawing.Size(28, 24);
            this.btn_minsize.TabIndex = 0;
            this.btn_minsize.Click += new System.EventHandler(this.btn_minsize_Click);
            // 
            // btn_maxsize
            // 
            this.btn_maxsize.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_maxsize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_maxsize.BackgroundImage")));
            this.btn_maxsize.ButtonEnabledFalseImage = null;
            this.btn_maxsize.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_maxsize.DefaultImage")));
            this.btn_maxsize.Location = new System.Drawing.Point(960, 0);
            this.btn_maxsize.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_maxsize.MouseLeaveImage")));
            this.btn_maxsize.MouseOnClickImage = null;
            this.btn_maxsize.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_maxsize.MouseOnImage")));
            this.btn_maxsize.Name = "btn_maxsize";
            this.btn_maxsize.Size = new System.Drawing.Size(28, 24);
            this.btn_maxsize.TabIndex = 13;
            this.btn_maxsize.Click += new System.EventHandler(this.btn_maxsize_Click);
            // 
            // btn_close
            // 
            this.btn_close.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_close.BackgroundImage")));
            this.btn_close.ButtonEnabledFalseImage = null;
            this.btn_close.DefaultImage = ((System.Drawing.Image)(resources.GetObject("btn_close.DefaultImage")));
            this.btn_close.Location = new System.Drawing.Point(990, 0);
            this.btn_close.MouseLeaveImage = ((System.Drawing.Image)(resources.GetObject("btn_close.MouseLeaveImage")));
            this.btn_close.MouseOnClickImage = null;
            this.btn_close.MouseOnImage = ((System.Drawing.Image)(resources.GetObject("btn_close.MouseOnImage")));
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(37, 24);
            this.btn_close.TabIndex = 12;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1035, 768);
            this.Controls.Add(this.panel_Content);
            this.Controls.Add(this.panel_LeftMain);
            this.Controls.Add(this.panel_Top2);
            this.Controls.Add(this.panel_Right);
            this.Controls.Add(this.panel_Left);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.panel_Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "elvedex";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.panel_LeftMain.ResumeLayout(false);
            this.panel_LMain.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQQ1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel_Content.ResumeLayout(false);
            this.panel_Top2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_Lock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_NewVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_News)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_LogoLink)).EndInit();
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Panel panel_LTCorner;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Panel panel_Left;
        private System.Windows.Forms.Panel panel_Right;
        private System.Windows.Forms.Panel panel_Top2;
        private System.Windows.Forms.Panel panel_LeftMain;
        private System.Windows.Forms.Panel panel_RTCorner;
        private System.Windows.Forms.Panel panel_RBCorner;
        private System.Windows.Forms.Panel panel_LBCorner;
        private System.Windows.Forms.Panel panel_LMain;
        private System.Windows.Forms.Label label1;
        private Dalreria.ControlList.VasunPicButton btn_close;
        private System.Windows.Forms.Panel panel1;
        private Dalreria.ControlList.VasunPicButton btn_Help;
        private Dalreria.ControlList.VasunPicButton btn_minsize;
        private Dalreria.ControlList.VasunPicButton btn_maxsize;
        private Dalreria.ControlLibrary.VasunQuickButton btn_Config;
        private Dalreria.ControlLibrary.VasunQuickButton btn_Report;
        private Dalreria.ControlLibrary.VasunQuickButton but_MoneyInOut;
        private Dalreria.ControlLibrary.VasunQuickButton btn_Member;
        private Dalreria.ControlLibrary.VasunQuickButton btn_Stone;
        private Dalreria.ControlLibrary.VasunQuickButton btn_Bill;
        private Dalreria.ControlLibrary.VasunQuickButton btn_Home;
        private Dalreria.ControlLibrary.VasunQuickButton btn_Awake;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lab_SysName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lab_ShopName;
        private System.Windows.Forms.LinkLabel lab_SysOperator;
        private Dalreria.ControlLibrary.VasunQuickButton btn_Sms;
        private System.Windows.Forms.PictureBox pbQQ1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox btn_LogoLink;
        private System.Windows.Forms.Panel panel_Content;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.LinkLabel lk_HideLeft;
        private System.Windows.Forms.Label lab_Time;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.Panel panel_MivovexNet;
        private System.Windows.Forms.PictureBox btn_News;
        private System.Windows.Forms.PictureBox btn_NewVersion;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox btn_Lock;
    }
}
