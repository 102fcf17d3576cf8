namespace CRM.reporting
{
    partial class frmreporting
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

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.lbl_m_nomoney = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbl_m_money = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lv_m_source = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader41 = new System.Windows.Forms.ColumnHeader();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lv_m_group = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lv_m_item = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lv_m_client = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_m_avg = new System.Windows.Forms.Label();
            this.lbl_m_clientcount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_m_transcount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lv_lm_source = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader42 = new System.Windows.Forms.ColumnHeader();
            this.lbl_lm_nomoney = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lbl_lm_money = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lv_lm_group = new System.Windows.Forms.ListView();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.lv_lm_item = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.lv_lm_client = new System.Windows.Forms.ListView();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader38 = new System.Windows.Forms.ColumnHeader();
            this.label13 = new System.Windows.Forms.Label();
            this.lbl_lm_avg = new System.Windows.Forms.Label();
            this.lbl_lm_clientcount = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lbl_lm_transcount = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label27 = new System.Windows.Forms.Label();
            this.lbl_q_nomoney = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.lv_q_source = new System.Windows.Forms.ListView();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader43 = new System.Windows.Forms.ColumnHeader();
            this.label29 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lbl_q_money = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.lv_q_group = new System.Windows.Forms.ListView();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.lv_q_item = new System.Windows.Forms.ListView();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.lv_q_client = new System.Windows.Forms.ListView();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader39 = new System.Windows.Forms.ColumnHeader();
            this.label26 = new System.Windows.Forms.Label();
            this.lbl_q_avg = new System.Windows.Forms.Label();
            this.lbl_q_clientcount = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lbl_q_transcount = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label39 = new System.Windows.Forms.Label();
            this.lbl_y_nomoney = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.lv_y_source = new System.Windows.Forms.ListView();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader44 = new System.Windows.Forms.ColumnHeader();
            this.label41 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lbl_y_money = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.lv_y_group = new System.Windows.Forms.ListView();
            this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
            this.label43 = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.lv_y_item = new System.Windows.Forms.ListView();
            this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.lv_y_client = new System.Windows.Forms.ListView();
            this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader40 = new System.Windows.Forms.ColumnHeader();
            this.label38 = new System.Windows.Forms.Label();
            this.lbl_y_avg = new System.Windows.Forms.Label();
            this.lbl_y_clientcount = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.lbl_y_transcount = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.butrep = new System.Windows.Forms.Button();
            this.dtpend = new System.Windows.Forms.DateTimePicker();
            this.label33 = new System.Windows.Forms.Label();
            this.dtpstatr = new System.Windows.Forms.DateTimePicker();
            this.label32 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_r_nomoney = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_r_money = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lv_r_source = new System.Windows.Forms.ListView();
            this.columnHeader45 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader46 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader47 = new System.Windows.Forms.ColumnHeader();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.lv_r_group = new System.Windows.Forms.ListView();
            this.columnHeader48 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader49 = new System.Windows.Forms.ColumnHeader();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.lv_r_item = new System.Windows.Forms.ListView();
            this.columnHeader50 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader51 = new System.Windows.Forms.ColumnHeader();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.lv_r_client = new System.Windows.Forms.ListView();
            this.columnHeader52 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader53 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader54 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader55 = new System.Windows.Forms.ColumnHeader();
            this.label18 = new System.Windows.Forms.Label();
            this.lbl_r_avg = new System.Windows.Forms.Label();
            this.lbl_r_clientcount = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lbl_r_transcount = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(2, 4);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(528, 488);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.lbl_m_nomoney);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.lbl_m_money);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.lbl_m_avg);
            this.tabPage1.Controls.Add(this.lbl_m_clientcount);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.lbl_m_transcount);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(520, 463);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "当日报表";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(301, 28);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(89, 12);
            this.label15.TabIndex = 39;
            this.label15.Text = "元欠款未收回。";
            // 
            // lbl_m_nomoney
            // 
            this.lbl_m_nomoney.AutoSize = true;
            this.lbl_m_nomoney.ForeColor = System.Drawing.Color.Red;
            this.lbl_m_nomoney.Location = new System.Drawing.Point(238, 28);
            this.lbl_m_nomoney.Name = "lbl_m_nomoney";
            this.lbl_m_nomoney.Size = new System.Drawing.Size(23, 12);
            this.lbl_m_nomoney.TabIndex = 38;
            this.lbl_m_nomoney.Text = "200";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(116, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(113, 12);
            this.label10.TabIndex = 37;
            this.label10.Text = "元营业额，其中还有";
            // 
            // lbl_m_money
            // 
            this.lbl_m_money.AutoSize = true;
            this.lbl_m_money.ForeColor = System.Drawing.Color.Red;
            this.lbl_m_money.Location = new System.Drawing.Point(63, 28);
            this.lbl_m_money.Name = "lbl_m_money";
            this.lbl_m_money.Size = new System.Drawing.Size(23, 12);
            this.lbl_m_money.TabIndex = 36;
            this.lbl_m_money.Text = "200";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(6, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 35;
            this.label12.Text = "一共产生";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lv_m_source);
            this.groupBox4.Location = new System.Drawing.Point(14, 240);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(230, 175);
            this.groupBox4.TabIndex = 34;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "客户最多的十个客户类型";
            // 
            // lv_m_source
            // 
            this.lv_m_source.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_m_source.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader41});
            this.lv_m_source.FullRowSelect = true;
            this.lv_m_source.GridLines = true;
            this.lv_m_source.Location = new System.Drawing.Point(5, 19);
            this.lv_m_source.Name = "lv_m_source";
            this.lv_m_source.Size = new System.Drawing.Size(220, 150);
            this.lv_m_source.TabIndex = 1;
            this.lv_m_source.UseCompatibleStateImageBehavior = false;
            this.lv_m_source.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "客户类型";
            this.columnHeader7.Width = 90;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "客户数量";
            // 
            // columnHeader41
            // 
            this.columnHeader41.Text = "营业额";
            this.columnHeader41.Width = 65;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(290, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 12);
            this.label5.TabIndex = 27;
            this.label5.Text = "位，每位客户平均消费";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lv_m_group);
            this.groupBox5.Location = new System.Drawing.Point(276, 240);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(230, 175);
            this.groupBox5.TabIndex = 32;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "消费最高的十个客户类型";
            // 
            // lv_m_group
            // 
            this.lv_m_group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_m_group.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader11});
            this.lv_m_group.FullRowSelect = true;
            this.lv_m_group.GridLines = true;
            this.lv_m_group.Location = new System.Drawing.Point(5, 19);
            this.lv_m_group.Name = "lv_m_group";
            this.lv_m_group.Size = new System.Drawing.Size(220, 150);
            this.lv_m_group.TabIndex = 1;
            this.lv_m_group.UseCompatibleStateImageBehavior = false;
            this.lv_m_group.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "客户类型";
            this.columnHeader10.Width = 105;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "消费总额";
            this.columnHeader11.Width = 105;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lv_m_item);
            this.groupBox3.Location = new System.Drawing.Point(276, 50);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(230, 175);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "营业额最高的十项业务";
            // 
            // lv_m_item
            // 
            this.lv_m_item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_m_item.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5});
            this.lv_m_item.FullRowSelect = true;
            this.lv_m_item.GridLines = true;
            this.lv_m_item.Location = new System.Drawing.Point(5, 19);
            this.lv_m_item.Name = "lv_m_item";
            this.lv_m_item.Size = new System.Drawing.Size(220, 150);
            this.lv_m_item.TabIndex = 1;
            this.lv_m_item.UseCompatibleStateImageBehavior = false;
            this.lv_m_item.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "业务名";
            this.columnHeader4.Width = 105;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "营业额";
            this.columnHeader5.Width = 105;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lv_m_client);
            this.groupBox2.Location = new System.Drawing.Point(14, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(230, 175);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "消费最高的十位客户";
            // 
            // lv_m_client
            // 
            this.lv_m_client.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_m_client.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader37});
            this.lv_m_client.FullRowSelect = true;
            this.lv_m_client.GridLines = true;
            this.lv_m_client.Location = new System.Drawing.Point(5, 19);
            this.lv_m_client.Name = "lv_m_client";
            this.lv_m_client.Size = new System.Drawing.Size(220, 150);
            this.lv_m_client.TabIndex = 0;
            this.lv_m_client.UseCompatibleStateImageBehavior = false;
            this.lv_m_client.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "卡号";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "姓名";
            this.columnHeader2.Width = 50;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "消费额";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader37
            // 
            this.columnHeader37.Text = "车牌号码";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(465, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 29;
            this.label7.Text = "元。";
            // 
            // lbl_m_avg
            // 
            this.lbl_m_avg.AutoSize = true;
            this.lbl_m_avg.ForeColor = System.Drawing.Color.Red;
            this.lbl_m_avg.Location = new System.Drawing.Point(421, 8);
            this.lbl_m_avg.Name = "lbl_m_avg";
            this.lbl_m_avg.Size = new System.Drawing.Size(23, 12);
            this.lbl_m_avg.TabIndex = 28;
            this.lbl_m_avg.Text = "200";
            // 
            // lbl_m_clientcount
            // 
            this.lbl_m_clientcount.AutoSize = true;
            this.lbl_m_clientcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_m_clientcount.Location = new System.Drawing.Point(261, 8);
            this.lbl_m_clientcount.Name = "lbl_m_clientcount";
            this.lbl_m_clientcount.Size = new System.Drawing.Size(23, 12);
            this.lbl_m_clientcount.TabIndex = 26;
            this.lbl_m_clientcount.Text = "200";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(82, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(173, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "次消费记录，进店消费客户共有";
            // 
            // lbl_m_transcount
            // 
            this.lbl_m_transcount.AutoSize = true;
            this.lbl_m_transcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_m_transcount.Location = new System.Drawing.Point(53, 8);
            this.lbl_m_transcount.Name = "lbl_m_transcount";
            this.lbl_m_transcount.Size = new System.Drawing.Size(23, 12);
            this.lbl_m_transcount.TabIndex = 24;
            this.lbl_m_transcount.Text = "200";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "今天有";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.lbl_lm_nomoney);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.lbl_lm_money);
            this.tabPage2.Controls.Add(this.groupBox7);
            this.tabPage2.Controls.Add(this.label19);
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox9);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.lbl_lm_avg);
            this.tabPage2.Controls.Add(this.lbl_lm_clientcount);
            this.tabPage2.Controls.Add(this.label22);
            this.tabPage2.Controls.Add(this.lbl_lm_transcount);
            this.tabPage2.Controls.Add(this.label24);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(520, 463);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "本月报表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(301, 28);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(89, 12);
            this.label14.TabIndex = 12;
            this.label14.Text = "元欠款未收回。";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.lv_lm_source);
            this.groupBox6.Location = new System.Drawing.Point(14, 240);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(230, 175);
            this.groupBox6.TabIndex = 34;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "客户最多的十个客户类型";
            // 
            // lv_lm_source
            // 
            this.lv_lm_source.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_lm_source.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader9,
            this.columnHeader42});
            this.lv_lm_source.FullRowSelect = true;
            this.lv_lm_source.GridLines = true;
            this.lv_lm_source.Location = new System.Drawing.Point(5, 19);
            this.lv_lm_source.Name = "lv_lm_source";
            this.lv_lm_source.Size = new System.Drawing.Size(220, 150);
            this.lv_lm_source.TabIndex = 1;
            this.lv_lm_source.UseCompatibleStateImageBehavior = false;
            this.lv_lm_source.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "客户类型";
            this.columnHeader6.Width = 90;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "客户数量";
            // 
            // columnHeader42
            // 
            this.columnHeader42.Text = "营业额";
            this.columnHeader42.Width = 65;
            // 
            // lbl_lm_nomoney
            // 
            this.lbl_lm_nomoney.AutoSize = true;
            this.lbl_lm_nomoney.ForeColor = System.Drawing.Color.Red;
            this.lbl_lm_nomoney.Location = new System.Drawing.Point(241, 28);
            this.lbl_lm_nomoney.Name = "lbl_lm_nomoney";
            this.lbl_lm_nomoney.Size = new System.Drawing.Size(23, 12);
            this.lbl_lm_nomoney.TabIndex = 8;
            this.lbl_lm_nomoney.Text = "200";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(290, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(125, 12);
            this.label8.TabIndex = 27;
            this.label8.Text = "位，每位客户平均消费";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(119, 28);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(113, 12);
            this.label17.TabIndex = 7;
            this.label17.Text = "元营业额，其中还有";
            // 
            // lbl_lm_money
            // 
            this.lbl_lm_money.AutoSize = true;
            this.lbl_lm_money.ForeColor = System.Drawing.Color.Red;
            this.lbl_lm_money.Location = new System.Drawing.Point(63, 28);
            this.lbl_lm_money.Name = "lbl_lm_money";
            this.lbl_lm_money.Size = new System.Drawing.Size(23, 12);
            this.lbl_lm_money.TabIndex = 6;
            this.lbl_lm_money.Text = "200";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lv_lm_group);
            this.groupBox7.Location = new System.Drawing.Point(276, 240);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(230, 175);
            this.groupBox7.TabIndex = 32;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "消费最高的十个客户类型";
            // 
            // lv_lm_group
            // 
            this.lv_lm_group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_lm_group.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader12,
            this.columnHeader13});
            this.lv_lm_group.FullRowSelect = true;
            this.lv_lm_group.GridLines = true;
            this.lv_lm_group.Location = new System.Drawing.Point(5, 19);
            this.lv_lm_group.Name = "lv_lm_group";
            this.lv_lm_group.Size = new System.Drawing.Size(220, 150);
            this.lv_lm_group.TabIndex = 1;
            this.lv_lm_group.UseCompatibleStateImageBehavior = false;
            this.lv_lm_group.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "客户类型";
            this.columnHeader12.Width = 105;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "消费总额";
            this.columnHeader13.Width = 105;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Location = new System.Drawing.Point(6, 28);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 5;
            this.label19.Text = "一共产生";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.lv_lm_item);
            this.groupBox8.Location = new System.Drawing.Point(276, 50);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(230, 175);
            this.groupBox8.TabIndex = 33;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "营业额最高的十项业务";
            // 
            // lv_lm_item
            // 
            this.lv_lm_item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_lm_item.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader15});
            this.lv_lm_item.FullRowSelect = true;
            this.lv_lm_item.GridLines = true;
            this.lv_lm_item.Location = new System.Drawing.Point(5, 19);
            this.lv_lm_item.Name = "lv_lm_item";
            this.lv_lm_item.Size = new System.Drawing.Size(220, 150);
            this.lv_lm_item.TabIndex = 1;
            this.lv_lm_item.UseCompatibleStateImageBehavior = false;
            this.lv_lm_item.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "业务名";
            this.columnHeader14.Width = 105;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "营业额";
            this.columnHeader15.Width = 105;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.lv_lm_client);
            this.groupBox9.Location = new System.Drawing.Point(14, 50);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(230, 175);
            this.groupBox9.TabIndex = 31;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "消费最高的十位客户";
            // 
            // lv_lm_client
            // 
            this.lv_lm_client.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_lm_client.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader38});
            this.lv_lm_client.FullRowSelect = true;
            this.lv_lm_client.GridLines = true;
            this.lv_lm_client.Location = new System.Drawing.Point(5, 19);
            this.lv_lm_client.Name = "lv_lm_client";
            this.lv_lm_client.Size = new System.Drawing.Size(220, 150);
            this.lv_lm_client.TabIndex = 0;
            this.lv_lm_client.UseCompatibleStateImageBehavior = false;
            this.lv_lm_client.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "卡号";
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "姓名";
            this.columnHeader17.Width = 50;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "消费额";
            this.columnHeader18.Width = 50;
            // 
            // columnHeader38
            // 
            this.columnHeader38.Text = "车牌号码";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(476, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 29;
            this.label13.Text = "元。";
            // 
            // lbl_lm_avg
            // 
            this.lbl_lm_avg.AutoSize = true;
            this.lbl_lm_avg.ForeColor = System.Drawing.Color.Red;
            this.lbl_lm_avg.Location = new System.Drawing.Point(421, 8);
            this.lbl_lm_avg.Name = "lbl_lm_avg";
            this.lbl_lm_avg.Size = new System.Drawing.Size(23, 12);
            this.lbl_lm_avg.TabIndex = 28;
            this.lbl_lm_avg.Text = "200";
            // 
            // lbl_lm_clientcount
            // 
            this.lbl_lm_clientcount.AutoSize = true;
            this.lbl_lm_clientcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_lm_clientcount.Location = new System.Drawing.Point(261, 8);
            this.lbl_lm_clientcount.Name = "lbl_lm_clientcount";
            this.lbl_lm_clientcount.Size = new System.Drawing.Size(23, 12);
            this.lbl_lm_clientcount.TabIndex = 26;
            this.lbl_lm_clientcount.Text = "200";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(82, 8);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(173, 12);
            this.label22.TabIndex = 25;
            this.label22.Text = "次消费记录，进店消费客户共有";
            // 
            // lbl_lm_transcount
            // 
            this.lbl_lm_transcount.AutoSize = true;
            this.lbl_lm_transcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_lm_transcount.Location = new System.Drawing.Point(53, 8);
            this.lbl_lm_transcount.Name = "lbl_lm_transcount";
            this.lbl_lm_transcount.Size = new System.Drawing.Size(23, 12);
            this.lbl_lm_transcount.TabIndex = 24;
            this.lbl_lm_transcount.Text = "200";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 8);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(41, 12);
            this.label24.TabIndex = 23;
            this.label24.Text = "本月有";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label27);
            this.tabPage3.Controls.Add(this.lbl_q_nomoney);
            this.tabPage3.Controls.Add(this.groupBox11);
            this.tabPage3.Controls.Add(this.label29);
            this.tabPage3.Controls.Add(this.label25);
            this.tabPage3.Controls.Add(this.lbl_q_money);
            this.tabPage3.Controls.Add(this.groupBox12);
            this.tabPage3.Controls.Add(this.label31);
            this.tabPage3.Controls.Add(this.groupBox13);
            this.tabPage3.Controls.Add(this.groupBox14);
            this.tabPage3.Controls.Add(this.label26);
            this.tabPage3.Controls.Add(this.lbl_q_avg);
            this.tabPage3.Controls.Add(this.lbl_q_clientcount);
            this.tabPage3.Controls.Add(this.label34);
            this.tabPage3.Controls.Add(this.lbl_q_transcount);
            this.tabPage3.Controls.Add(this.label36);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(520, 463);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "季度报表";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label27.Location = new System.Drawing.Point(306, 27);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(89, 12);
            this.label27.TabIndex = 12;
            this.label27.Text = "元欠款未收回。";
            // 
            // lbl_q_nomoney
            // 
            this.lbl_q_nomoney.AutoSize = true;
            this.lbl_q_nomoney.ForeColor = System.Drawing.Color.Red;
            this.lbl_q_nomoney.Location = new System.Drawing.Point(244, 27);
            this.lbl_q_nomoney.Name = "lbl_q_nomoney";
            this.lbl_q_nomoney.Size = new System.Drawing.Size(23, 12);
            this.lbl_q_nomoney.TabIndex = 8;
            this.lbl_q_nomoney.Text = "200";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.lv_q_source);
            this.groupBox11.Location = new System.Drawing.Point(14, 240);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(230, 175);
            this.groupBox11.TabIndex = 34;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "客户最多的十个客户类型";
            // 
            // lv_q_source
            // 
            this.lv_q_source.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_q_source.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader19,
            this.columnHeader20,
            this.columnHeader43});
            this.lv_q_source.FullRowSelect = true;
            this.lv_q_source.GridLines = true;
            this.lv_q_source.Location = new System.Drawing.Point(5, 19);
            this.lv_q_source.Name = "lv_q_source";
            this.lv_q_source.Size = new System.Drawing.Size(220, 150);
            this.lv_q_source.TabIndex = 1;
            this.lv_q_source.UseCompatibleStateImageBehavior = false;
            this.lv_q_source.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "客户类型";
            this.columnHeader19.Width = 90;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "客户数量";
            // 
            // columnHeader43
            // 
            this.columnHeader43.Text = "营业额";
            this.columnHeader43.Width = 65;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label29.Location = new System.Drawing.Point(127, 27);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(113, 12);
            this.label29.TabIndex = 7;
            this.label29.Text = "元营业额，其中还有";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(301, 8);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(125, 12);
            this.label25.TabIndex = 27;
            this.label25.Text = "位，每位客户平均消费";
            // 
            // lbl_q_money
            // 
            this.lbl_q_money.AutoSize = true;
            this.lbl_q_money.ForeColor = System.Drawing.Color.Red;
            this.lbl_q_money.Location = new System.Drawing.Point(65, 27);
            this.lbl_q_money.Name = "lbl_q_money";
            this.lbl_q_money.Size = new System.Drawing.Size(23, 12);
            this.lbl_q_money.TabIndex = 6;
            this.lbl_q_money.Text = "200";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.lv_q_group);
            this.groupBox12.Location = new System.Drawing.Point(276, 240);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(230, 175);
            this.groupBox12.TabIndex = 32;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "消费最高的十个客户类型";
            // 
            // lv_q_group
            // 
            this.lv_q_group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_q_group.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader21,
            this.columnHeader22});
            this.lv_q_group.FullRowSelect = true;
            this.lv_q_group.GridLines = true;
            this.lv_q_group.Location = new System.Drawing.Point(5, 19);
            this.lv_q_group.Name = "lv_q_group";
            this.lv_q_group.Size = new System.Drawing.Size(220, 150);
            this.lv_q_group.TabIndex = 1;
            this.lv_q_group.UseCompatibleStateImageBehavior = false;
            this.lv_q_group.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "客户类型";
            this.columnHeader21.Width = 105;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "消费总额";
            this.columnHeader22.Width = 105;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label31.Location = new System.Drawing.Point(5, 27);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(53, 12);
            this.label31.TabIndex = 5;
            this.label31.Text = "一共产生";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.lv_q_item);
            this.groupBox13.Location = new System.Drawing.Point(276, 50);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(230, 175);
            this.groupBox13.TabIndex = 33;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "营业额最高的十项业务";
            // 
            // lv_q_item
            // 
            this.lv_q_item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_q_item.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader23,
            this.columnHeader24});
            this.lv_q_item.FullRowSelect = true;
            this.lv_q_item.GridLines = true;
            this.lv_q_item.Location = new System.Drawing.Point(5, 19);
            this.lv_q_item.Name = "lv_q_item";
            this.lv_q_item.Size = new System.Drawing.Size(220, 150);
            this.lv_q_item.TabIndex = 1;
            this.lv_q_item.UseCompatibleStateImageBehavior = false;
            this.lv_q_item.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "业务名";
            this.columnHeader23.Width = 105;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "营业额";
            this.columnHeader24.Width = 105;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.lv_q_client);
            this.groupBox14.Location = new System.Drawing.Point(14, 50);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(230, 175);
            this.groupBox14.TabIndex = 31;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "消费最高的十位客户";
            // 
            // lv_q_client
            // 
            this.lv_q_client.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_q_client.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader25,
            this.columnHeader26,
            this.columnHeader27,
            this.columnHeader39});
            this.lv_q_client.FullRowSelect = true;
            this.lv_q_client.GridLines = true;
            this.lv_q_client.Location = new System.Drawing.Point(5, 19);
            this.lv_q_client.Name = "lv_q_client";
            this.lv_q_client.Size = new System.Drawing.Size(220, 150);
            this.lv_q_client.TabIndex = 0;
            this.lv_q_client.UseCompatibleStateImageBehavior = false;
            this.lv_q_client.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "卡号";
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = "姓名";
            this.columnHeader26.Width = 50;
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "消费额";
            this.columnHeader27.Width = 50;
            // 
            // columnHeader39
            // 
            this.columnHeader39.Text = "车牌号码";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(481, 8);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(29, 12);
            this.label26.TabIndex = 29;
            this.label26.Text = "元。";
            // 
            // lbl_q_avg
            // 
            this.lbl_q_avg.AutoSize = true;
            this.lbl_q_avg.ForeColor = System.Drawing.Color.Red;
            this.lbl_q_avg.Location = new System.Drawing.Point(432, 8);
            this.lbl_q_avg.Name = "lbl_q_avg";
            this.lbl_q_avg.Size = new System.Drawing.Size(23, 12);
            this.lbl_q_avg.TabIndex = 28;
            this.lbl_q_avg.Text = "200";
            // 
            // lbl_q_clientcount
            // 
            this.lbl_q_clientcount.AutoSize = true;
            this.lbl_q_clientcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_q_clientcount.Location = new System.Drawing.Point(271, 8);
            this.lbl_q_clientcount.Name = "lbl_q_clientcount";
            this.lbl_q_clientcount.Size = new System.Drawing.Size(23, 12);
            this.lbl_q_clientcount.TabIndex = 26;
            this.lbl_q_clientcount.Text = "200";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(92, 8);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(173, 12);
            this.label34.TabIndex = 25;
            this.label34.Text = "次消费记录，进店消费客户共有";
            // 
            // lbl_q_transcount
            // 
            this.lbl_q_transcount.AutoSize = true;
            this.lbl_q_transcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_q_transcount.Location = new System.Drawing.Point(63, 8);
            this.lbl_q_transcount.Name = "lbl_q_transcount";
            this.lbl_q_transcount.Size = new System.Drawing.Size(23, 12);
            this.lbl_q_transcount.TabIndex = 24;
            this.lbl_q_transcount.Text = "200";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 8);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(53, 12);
            this.label36.TabIndex = 23;
            this.label36.Text = "本季度有";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label39);
            this.tabPage4.Controls.Add(this.lbl_y_nomoney);
            this.tabPage4.Controls.Add(this.groupBox16);
            this.tabPage4.Controls.Add(this.label41);
            this.tabPage4.Controls.Add(this.label37);
            this.tabPage4.Controls.Add(this.lbl_y_money);
            this.tabPage4.Controls.Add(this.groupBox17);
            this.tabPage4.Controls.Add(this.label43);
            this.tabPage4.Controls.Add(this.groupBox18);
            this.tabPage4.Controls.Add(this.groupBox19);
            this.tabPage4.Controls.Add(this.label38);
            this.tabPage4.Controls.Add(this.lbl_y_avg);
            this.tabPage4.Controls.Add(this.lbl_y_clientcount);
            this.tabPage4.Controls.Add(this.label46);
            this.tabPage4.Controls.Add(this.lbl_y_transcount);
            this.tabPage4.Controls.Add(this.label48);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(520, 463);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "年度报表";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label39.Location = new System.Drawing.Point(320, 27);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(89, 12);
            this.label39.TabIndex = 12;
            this.label39.Text = "元欠款未收回。";
            // 
            // lbl_y_nomoney
            // 
            this.lbl_y_nomoney.AutoSize = true;
            this.lbl_y_nomoney.ForeColor = System.Drawing.Color.Red;
            this.lbl_y_nomoney.Location = new System.Drawing.Point(250, 27);
            this.lbl_y_nomoney.Name = "lbl_y_nomoney";
            this.lbl_y_nomoney.Size = new System.Drawing.Size(23, 12);
            this.lbl_y_nomoney.TabIndex = 8;
            this.lbl_y_nomoney.Text = "200";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.lv_y_source);
            this.groupBox16.Location = new System.Drawing.Point(14, 240);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(230, 175);
            this.groupBox16.TabIndex = 34;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "客户最多的十个客户类型";
            // 
            // lv_y_source
            // 
            this.lv_y_source.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_y_source.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader28,
            this.columnHeader29,
            this.columnHeader44});
            this.lv_y_source.FullRowSelect = true;
            this.lv_y_source.GridLines = true;
            this.lv_y_source.Location = new System.Drawing.Point(5, 19);
            this.lv_y_source.Name = "lv_y_source";
            this.lv_y_source.Size = new System.Drawing.Size(220, 150);
            this.lv_y_source.TabIndex = 1;
            this.lv_y_source.UseCompatibleStateImageBehavior = false;
            this.lv_y_source.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader28
            // 
            this.columnHeader28.Text = "客户类型";
            this.columnHeader28.Width = 90;
            // 
            // columnHeader29
            // 
            this.columnHeader29.Text = "客户数量";
            // 
            // columnHeader44
            // 
            this.columnHeader44.Text = "营业额";
            this.columnHeader44.Width = 65;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label41.Location = new System.Drawing.Point(133, 27);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(113, 12);
            this.label41.TabIndex = 7;
            this.label41.Text = "元营业额，其中还有";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(301, 8);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(125, 12);
            this.label37.TabIndex = 27;
            this.label37.Text = "位，每位客户平均消费";
            // 
            // lbl_y_money
            // 
            this.lbl_y_money.AutoSize = true;
            this.lbl_y_money.ForeColor = System.Drawing.Color.Red;
            this.lbl_y_money.Location = new System.Drawing.Point(65, 27);
            this.lbl_y_money.Name = "lbl_y_money";
            this.lbl_y_money.Size = new System.Drawing.Size(23, 12);
            this.lbl_y_money.TabIndex = 6;
            this.lbl_y_money.Text = "200";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.lv_y_group);
            this.groupBox17.Location = new System.Drawing.Point(276, 240);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(230, 175);
            this.groupBox17.TabIndex = 32;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "消费最高的十个客户类型";
            // 
            // lv_y_group
            // 
            this.lv_y_group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_y_group.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader30,
            this.columnHeader31});
            this.lv_y_group.FullRowSelect = true;
            this.lv_y_group.GridLines = true;
            this.lv_y_group.Location = new System.Drawing.Point(5, 19);
            this.lv_y_group.Name = "lv_y_group";
            this.lv_y_group.Size = new System.Drawing.Size(220, 150);
            this.lv_y_group.TabIndex = 1;
            this.lv_y_group.UseCompatibleStateImageBehavior = false;
            this.lv_y_group.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader30
            // 
            this.columnHeader30.Text = "客户类型";
            this.columnHeader30.Width = 105;
            // 
            // columnHeader31
            // 
            this.columnHeader31.Text = "消费总额";
            this.columnHeader31.Width = 105;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label43.Location = new System.Drawing.Point(5, 27);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(53, 12);
            this.label43.TabIndex = 5;
            this.label43.Text = "一共产生";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.lv_y_item);
            this.groupBox18.Location = new System.Drawing.Point(276, 50);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(230, 175);
            this.groupBox18.TabIndex = 33;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "营业额最高的十项业务";
            // 
            // lv_y_item
            // 
            this.lv_y_item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_y_item.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader32,
            this.columnHeader33});
            this.lv_y_item.FullRowSelect = true;
            this.lv_y_item.GridLines = true;
            this.lv_y_item.Location = new System.Drawing.Point(5, 19);
            this.lv_y_item.Name = "lv_y_item";
            this.lv_y_item.Size = new System.Drawing.Size(220, 150);
            this.lv_y_item.TabIndex = 1;
            this.lv_y_item.UseCompatibleStateImageBehavior = false;
            this.lv_y_item.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader32
            // 
            this.columnHeader32.Text = "业务名";
            this.columnHeader32.Width = 105;
            // 
            // columnHeader33
            // 
            this.columnHeader33.Text = "营业额";
            this.columnHeader33.Width = 105;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.lv_y_client);
            this.groupBox19.Location = new System.Drawing.Point(14, 50);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(230, 175);
            this.groupBox19.TabIndex = 31;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "消费最高的十位客户";
            // 
            // lv_y_client
            // 
            this.lv_y_client.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_y_client.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader34,
            this.columnHeader35,
            this.columnHeader36,
            this.columnHeader40});
            this.lv_y_client.FullRowSelect = true;
            this.lv_y_client.GridLines = true;
            this.lv_y_client.Location = new System.Drawing.Point(5, 19);
            this.lv_y_client.Name = "lv_y_client";
            this.lv_y_client.Size = new System.Drawing.Size(220, 150);
            this.lv_y_client.TabIndex = 0;
            this.lv_y_client.UseCompatibleStateImageBehavior = false;
            this.lv_y_client.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader34
            // 
            this.columnHeader34.Text = "卡号";
            // 
            // columnHeader35
            // 
            this.columnHeader35.Text = "姓名";
            this.columnHeader35.Width = 50;
            // 
            // columnHeader36
            // 
            this.columnHeader36.Text = "消费额";
            this.columnHeader36.Width = 50;
            // 
            // columnHeader40
            // 
            this.columnHeader40.Text = "车牌号码";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(480, 8);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(29, 12);
            this.label38.TabIndex = 29;
            this.label38.Text = "元。";
            // 
            // lbl_y_avg
            // 
            this.lbl_y_avg.AutoSize = true;
            this.lbl_y_avg.ForeColor = System.Drawing.Color.Red;
            this.lbl_y_avg.Location = new System.Drawing.Point(432, 8);
            this.lbl_y_avg.Name = "lbl_y_avg";
            this.lbl_y_avg.Size = new System.Drawing.Size(23, 12);
            this.lbl_y_avg.TabIndex = 28;
            this.lbl_y_avg.Text = "200";
            // 
            // lbl_y_clientcount
            // 
            this.lbl_y_clientcount.AutoSize = true;
            this.lbl_y_clientcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_y_clientcount.Location = new System.Drawing.Point(271, 8);
            this.lbl_y_clientcount.Name = "lbl_y_clientcount";
            this.lbl_y_clientcount.Size = new System.Drawing.Size(23, 12);
            this.lbl_y_clientcount.TabIndex = 26;
            this.lbl_y_clientcount.Text = "200";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(92, 8);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(173, 12);
            this.label46.TabIndex = 25;
            this.label46.Text = "次消费记录，进店消费客户共有";
            // 
            // lbl_y_transcount
            // 
            this.lbl_y_transcount.AutoSize = true;
            this.lbl_y_transcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_y_transcount.Location = new System.Drawing.Point(63, 8);
            this.lbl_y_transcount.Name = "lbl_y_transcount";
            this.lbl_y_transcount.Size = new System.Drawing.Size(23, 12);
            this.lbl_y_transcount.TabIndex = 24;
            this.lbl_y_transcount.Text = "200";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(6, 8);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(53, 12);
            this.label48.TabIndex = 23;
            this.label48.Text = "本年度有";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.butrep);
            this.tabPage5.Controls.Add(this.dtpend);
            this.tabPage5.Controls.Add(this.label33);
            this.tabPage5.Controls.Add(this.dtpstatr);
            this.tabPage5.Controls.Add(this.label32);
            this.tabPage5.Controls.Add(this.label2);
            this.tabPage5.Controls.Add(this.lbl_r_nomoney);
            this.tabPage5.Controls.Add(this.label6);
            this.tabPage5.Controls.Add(this.lbl_r_money);
            this.tabPage5.Controls.Add(this.label11);
            this.tabPage5.Controls.Add(this.groupBox1);
            this.tabPage5.Controls.Add(this.label16);
            this.tabPage5.Controls.Add(this.groupBox10);
            this.tabPage5.Controls.Add(this.groupBox15);
            this.tabPage5.Controls.Add(this.groupBox20);
            this.tabPage5.Controls.Add(this.label18);
            this.tabPage5.Controls.Add(this.lbl_r_avg);
            this.tabPage5.Controls.Add(this.lbl_r_clientcount);
            this.tabPage5.Controls.Add(this.label23);
            this.tabPage5.Controls.Add(this.lbl_r_transcount);
            this.tabPage5.Controls.Add(this.label30);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(520, 463);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "统计报表";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // butrep
            // 
            this.butrep.Location = new System.Drawing.Point(391, 14);
            this.butrep.Name = "butrep";
            this.butrep.Size = new System.Drawing.Size(75, 23);
            this.butrep.TabIndex = 60;
            this.butrep.Text = "统计";
            this.butrep.UseVisualStyleBackColor = true;
            this.butrep.Click += new System.EventHandler(this.butrep_Click);
            // 
            // dtpend
            // 
            this.dtpend.Location = new System.Drawing.Point(264, 14);
            this.dtpend.Name = "dtpend";
            this.dtpend.Size = new System.Drawing.Size(109, 21);
            this.dtpend.TabIndex = 59;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(201, 18);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(65, 12);
            this.label33.TabIndex = 58;
            this.label33.Text = "结束日期：";
            // 
            // dtpstatr
            // 
            this.dtpstatr.Location = new System.Drawing.Point(81, 14);
            this.dtpstatr.Name = "dtpstatr";
            this.dtpstatr.Size = new System.Drawing.Size(109, 21);
            this.dtpstatr.TabIndex = 57;
            this.dtpstatr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.dtpstatr.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(19, 18);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(65, 12);
            this.label32.TabIndex = 56;
            this.label32.Text = "开始日期：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(324, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 55;
            this.label2.Text = "元欠款未收回。";
            // 
            // lbl_r_nomoney
            // 
            this.lbl_r_nomoney.AutoSize = true;
            this.lbl_r_nomoney.ForeColor = System.Drawing.Color.Red;
            this.lbl_r_nomoney.Location = new System.Drawing.Point(243, 67);
            this.lbl_r_nomoney.Name = "lbl_r_nomoney";
            this.lbl_r_nomoney.Size = new System.Drawing.Size(11, 12);
            this.lbl_r_nomoney.TabIndex = 54;
            this.lbl_r_nomoney.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(121, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 53;
            this.label6.Text = "元营业额，其中还有";
            // 
            // lbl_r_money
            // 
            this.lbl_r_money.AutoSize = true;
            this.lbl_r_money.ForeColor = System.Drawing.Color.Red;
            this.lbl_r_money.Location = new System.Drawing.Point(65, 67);
            this.lbl_r_money.Name = "lbl_r_money";
            this.lbl_r_money.Size = new System.Drawing.Size(11, 12);
            this.lbl_r_money.TabIndex = 52;
            this.lbl_r_money.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(8, 67);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 51;
            this.label11.Text = "一共产生";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lv_r_source);
            this.groupBox1.Location = new System.Drawing.Point(16, 279);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(230, 175);
            this.groupBox1.TabIndex = 50;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "客户最多的十个客户类型";
            // 
            // lv_r_source
            // 
            this.lv_r_source.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_r_source.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader45,
            this.columnHeader46,
            this.columnHeader47});
            this.lv_r_source.FullRowSelect = true;
            this.lv_r_source.GridLines = true;
            this.lv_r_source.Location = new System.Drawing.Point(5, 19);
            this.lv_r_source.Name = "lv_r_source";
            this.lv_r_source.Size = new System.Drawing.Size(220, 150);
            this.lv_r_source.TabIndex = 1;
            this.lv_r_source.UseCompatibleStateImageBehavior = false;
            this.lv_r_source.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader45
            // 
            this.columnHeader45.Text = "客户类型";
            this.columnHeader45.Width = 90;
            // 
            // columnHeader46
            // 
            this.columnHeader46.Text = "客户数量";
            // 
            // columnHeader47
            // 
            this.columnHeader47.Text = "营业额";
            this.columnHeader47.Width = 65;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(292, 47);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(125, 12);
            this.label16.TabIndex = 44;
            this.label16.Text = "位，每位客户平均消费";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.lv_r_group);
            this.groupBox10.Location = new System.Drawing.Point(278, 279);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(230, 175);
            this.groupBox10.TabIndex = 48;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "消费最高的十个客户类型";
            // 
            // lv_r_group
            // 
            this.lv_r_group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_r_group.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader48,
            this.columnHeader49});
            this.lv_r_group.FullRowSelect = true;
            this.lv_r_group.GridLines = true;
            this.lv_r_group.Location = new System.Drawing.Point(5, 19);
            this.lv_r_group.Name = "lv_r_group";
            this.lv_r_group.Size = new System.Drawing.Size(220, 150);
            this.lv_r_group.TabIndex = 1;
            this.lv_r_group.UseCompatibleStateImageBehavior = false;
            this.lv_r_group.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader48
            // 
            this.columnHeader48.Text = "客户类型";
            this.columnHeader48.Width = 105;
            // 
            // columnHeader49
            // 
            this.columnHeader49.Text = "消费总额";
            this.columnHeader49.Width = 105;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.lv_r_item);
            this.groupBox15.Location = new System.Drawing.Point(278, 89);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(230, 175);
            this.groupBox15.TabIndex = 49;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "营业额最高的十项业务";
            // 
            // lv_r_item
            // 
            this.lv_r_item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_r_item.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader50,
            this.columnHeader51});
            this.lv_r_item.FullRowSelect = true;
            this.lv_r_item.GridLines = true;
            this.lv_r_item.Location = new System.Drawing.Point(5, 19);
            this.lv_r_item.Name = "lv_r_item";
            this.lv_r_item.Size = new System.Drawing.Size(220, 150);
            this.lv_r_item.TabIndex = 1;
            this.lv_r_item.UseCompatibleStateImageBehavior = false;
            this.lv_r_item.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader50
            // 
            this.columnHeader50.Text = "业务名";
            this.columnHeader50.Width = 105;
            // 
            // columnHeader51
            // 
            this.columnHeader51.Text = "营业额";
            this.columnHeader51.Width = 105;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.lv_r_client);
            this.groupBox20.Location = new System.Drawing.Point(16, 89);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(230, 175);
            this.groupBox20.TabIndex = 47;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "消费最高的十位客户";
            // 
            // lv_r_client
            // 
            this.lv_r_client.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_r_client.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader52,
            this.columnHeader53,
            this.columnHeader54,
            this.columnHeader55});
            this.lv_r_client.FullRowSelect = true;
            this.lv_r_client.GridLines = true;
            this.lv_r_client.Location = new System.Drawing.Point(5, 19);
            this.lv_r_client.Name = "lv_r_client";
            this.lv_r_client.Size = new System.Drawing.Size(220, 150);
            this.lv_r_client.TabIndex = 0;
            this.lv_r_client.UseCompatibleStateImageBehavior = false;
            this.lv_r_client.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader52
            // 
            this.columnHeader52.Text = "卡号";
            // 
            // columnHeader53
            // 
            this.columnHeader53.Text = "姓名";
            this.columnHeader53.Width = 50;
            // 
            // columnHeader54
            // 
            this.columnHeader54.Text = "消费额";
            this.columnHeader54.Width = 50;
            // 
            // columnHeader55
            // 
            this.columnHeader55.Text = "车牌号码";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(473, 47);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(29, 12);
            this.label18.TabIndex = 46;
            this.label18.Text = "元。";
            // 
            // lbl_r_avg
            // 
            this.lbl_r_avg.AutoSize = true;
            this.lbl_r_avg.ForeColor = System.Drawing.Color.Red;
            this.lbl_r_avg.Location = new System.Drawing.Point(423, 47);
            this.lbl_r_avg.Name = "lbl_r_avg";
            this.lbl_r_avg.Size = new System.Drawing.Size(11, 12);
            this.lbl_r_avg.TabIndex = 45;
            this.lbl_r_avg.Text = "0";
            // 
            // lbl_r_clientcount
            // 
            this.lbl_r_clientcount.AutoSize = true;
            this.lbl_r_clientcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_r_clientcount.Location = new System.Drawing.Point(263, 47);
            this.lbl_r_clientcount.Name = "lbl_r_clientcount";
            this.lbl_r_clientcount.Size = new System.Drawing.Size(11, 12);
            this.lbl_r_clientcount.TabIndex = 43;
            this.lbl_r_clientcount.Text = "0";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(84, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(173, 12);
            this.label23.TabIndex = 42;
            this.label23.Text = "次消费记录，进店消费客户共有";
            // 
            // lbl_r_transcount
            // 
            this.lbl_r_transcount.AutoSize = true;
            this.lbl_r_transcount.ForeColor = System.Drawing.Color.Red;
            this.lbl_r_transcount.Location = new System.Drawing.Point(55, 47);
            this.lbl_r_transcount.Name = "lbl_r_transcount";
            this.lbl_r_transcount.Size = new System.Drawing.Size(11, 12);
            this.lbl_r_transcount.TabIndex = 41;
            this.lbl_r_transcount.Text = "0";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 47);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(29, 12);
            this.label30.TabIndex = 40;
            this.label30.Text = "共有";
            // 
            // frmreporting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(535, 495);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmreporting";
            this.ShowInTaskbar = false;
            this.Text = "查看报表";
            this.Load += new System.EventHandler(this.frmreporting_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmreporting_KeyPress);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        public System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ListView lv_m_source;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ListView lv_m_group;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListView lv_m_item;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lv_m_client;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbl_m_avg;
        private System.Windows.Forms.Label lbl_m_clientcount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbl_m_transcount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ListView lv_lm_source;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ListView lv_lm_group;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ListView lv_lm_item;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.ListView lv_lm_client;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lbl_lm_nomoney;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lbl_lm_money;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lbl_lm_avg;
        private System.Windows.Forms.Label lbl_lm_clientcount;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lbl_lm_transcount;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.ListView lv_q_source;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.ListView lv_q_group;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.ListView lv_q_item;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ColumnHeader columnHeader24;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.ListView lv_q_client;
        private System.Windows.Forms.ColumnHeader columnHeader25;
        private System.Windows.Forms.ColumnHeader columnHeader26;
        private System.Windows.Forms.ColumnHeader columnHeader27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lbl_q_nomoney;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lbl_q_money;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lbl_q_avg;
        private System.Windows.Forms.Label lbl_q_clientcount;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lbl_q_transcount;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.ListView lv_y_source;
        private System.Windows.Forms.ColumnHeader columnHeader28;
        private System.Windows.Forms.ColumnHeader columnHeader29;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.ListView lv_y_group;
        private System.Windows.Forms.ColumnHeader columnHeader30;
        private System.Windows.Forms.ColumnHeader columnHeader31;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.ListView lv_y_item;
        private System.Windows.Forms.ColumnHeader columnHeader32;
        private System.Windows.Forms.ColumnHeader columnHeader33;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.ListView lv_y_client;
        private System.Windows.Forms.ColumnHeader columnHeader34;
        private System.Windows.Forms.ColumnHeader columnHeader35;
        private System.Windows.Forms.ColumnHeader columnHeader36;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lbl_y_nomoney;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label lbl_y_money;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lbl_y_avg;
        private System.Windows.Forms.Label lbl_y_clientcount;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label lbl_y_transcount;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lbl_m_nomoney;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbl_m_money;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ColumnHeader columnHeader37;
        private System.Windows.Forms.ColumnHeader columnHeader38;
        private System.Windows.Forms.ColumnHeader columnHeader39;
        private System.Windows.Forms.ColumnHeader columnHeader40;
        private System.Windows.Forms.ColumnHeader columnHeader41;
        private System.Windows.Forms.ColumnHeader columnHeader42;
        private System.Windows.Forms.ColumnHeader columnHeader43;
        private System.Windows.Forms.ColumnHeader columnHeader44;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_r_nomoney;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_r_money;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lv_r_source;
        private System.Windows.Forms.ColumnHeader columnHeader45;
        private System.Windows.Forms.ColumnHeader columnHeader46;
        private System.Windows.Forms.ColumnHeader columnHeader47;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.ListView lv_r_group;
        private System.Windows.Forms.ColumnHeader columnHeader48;
        private System.Windows.Forms.ColumnHeader columnHeader49;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.ListView lv_r_item;
        private System.Windows.Forms.ColumnHeader columnHeader50;
        private System.Windows.Forms.ColumnHeader columnHeader51;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.ListView lv_r_client;
        private System.Windows.Forms.ColumnHeader columnHeader52;
        private System.Windows.Forms.ColumnHeader columnHeader53;
        private System.Windows.Forms.ColumnHeader columnHeader54;
        private System.Windows.Forms.ColumnHeader columnHeader55;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lbl_r_avg;
        private System.Windows.Forms.Label lbl_r_clientcount;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lbl_r_transcount;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker dtpend;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DateTimePicker dtpstatr;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button butrep;
    }
}
