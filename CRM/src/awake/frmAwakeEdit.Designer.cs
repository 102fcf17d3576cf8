namespace CRM.awake
{
    partial class frmAwakeEdit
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblbirthday = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblmobile = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.lblvipcode = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dttime = new System.Windows.Forms.DateTimePicker();
            this.groupBoxTime = new System.Windows.Forms.GroupBox();
            this.rbtimeyear = new System.Windows.Forms.RadioButton();
            this.rbtimemonth = new System.Windows.Forms.RadioButton();
            this.rbtimeweek = new System.Windows.Forms.RadioButton();
            this.rbtime = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbnext = new System.Windows.Forms.CheckBox();
            this.rbresultyes = new System.Windows.Forms.RadioButton();
            this.rbresultno = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.txtcontent = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBoxTime2 = new System.Windows.Forms.GroupBox();
            this.rbtimeyear2 = new System.Windows.Forms.RadioButton();
            this.rbtimemonth2 = new System.Windows.Forms.RadioButton();
            this.rbtimeweek2 = new System.Windows.Forms.RadioButton();
            this.rbtime2 = new System.Windows.Forms.RadioButton();
            this.dttime2 = new System.Windows.Forms.DateTimePicker();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbCarnum = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblsafe = new System.Windows.Forms.Label();
            this.lblyearcensor = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.sysAlertPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxTime.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxTime2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new System.Drawing.Size(579, 24);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblbirthday);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblmobile);
            this.groupBox1.Controls.Add(this.lblname);
            this.groupBox1.Controls.Add(this.lblvipcode);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(557, 42);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "会员信息";
            // 
            // lblbirthday
            // 
            this.lblbirthday.AutoSize = true;
            this.lblbirthday.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblbirthday.Location = new System.Drawing.Point(477, 17);
            this.lblbirthday.Name = "lblbirthday";
            this.lblbirthday.Size = new System.Drawing.Size(11, 12);
            this.lblbirthday.TabIndex = 27;
            this.lblbirthday.Text = " ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(412, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "客户生日：";
            // 
            // lblmobile
            // 
            this.lblmobile.AutoSize = true;
            this.lblmobile.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblmobile.Location = new System.Drawing.Point(340, 17);
            this.lblmobile.Name = "lblmobile";
            this.lblmobile.Size = new System.Drawing.Size(11, 12);
            this.lblmobile.TabIndex = 9;
            this.lblmobile.Text = " ";
            // 
            // lblname
            // 
            this.lblname.AutoSize = true;
            this.lblname.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblname.Location = new System.Drawing.Point(211, 17);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(11, 12);
            this.lblname.TabIndex = 8;
            this.lblname.Text = " ";
            // 
            // lblvipcode
            // 
            this.lblvipcode.AutoSize = true;
            this.lblvipcode.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblvipcode.Location = new System.Drawing.Point(74, 17);
            this.lblvipcode.Name = "lblvipcode";
            this.lblvipcode.Size = new System.Drawing.Size(11, 12);
            this.lblvipcode.TabIndex = 7;
            this.lblvipcode.Text = " ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(274, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "手机号码：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(146, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "会员姓名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "会员卡号：";
            // 
            // dttime
            // 
            this.dttime.Location = new System.Drawing.Point(13, 16);
            this.dttime.Name = "dttime";
            this.dttime.Size = new System.Drawing.Size(110, 21);
            this.dttime.TabIndex = 4;
            // 
            // groupBoxTime
            // 
            this.groupBoxTime.Controls.Add(this.rbtimeyear);
            this.groupBoxTime.Controls.Add(this.rbtimemonth);
            this.groupBoxTime.Controls.Add(this.rbtimeweek);
            this.groupBoxTime.Controls.Add(this.rbtime);
            this.groupBoxTime.Controls.Add(this.dttime);
            this.groupBoxTime.Location = new System.Drawing.Point(12, 191);
            this.groupBoxTime.Name = "groupBoxTime";
            this.groupBoxTime.Size = new System.Drawing.Size(557, 43);
            this.groupBoxTime.TabIndex = 5;
            this.groupBoxTime.TabStop = false;
            this.groupBoxTime.Text = "提醒时间";
            // 
            // rbtimeyear
            // 
            this.rbtimeyear.AutoSize = true;
            this.rbtimeyear.Location = new System.Drawing.Point(436, 20);
            this.rbtimeyear.Name = "rbtimeyear";
            this.rbtimeyear.Size = new System.Drawing.Size(83, 16);
            this.rbtimeyear.TabIndex = 8;
            this.rbtimeyear.TabStop = true;
            this.rbtimeyear.Text = "明年的今天";
            this.rbtimeyear.UseVisualStyleBackColor = true;
            this.rbtimeyear.CheckedChanged += new System.EventHandler(this.rbtime_CheckedChanged);
            // 
            // rbtimemonth
            // 
            this.rbtimemonth.AutoSize = true;
            this.rbtimemonth.Location = new System.Drawing.Point(327, 20);
            this.rbtimemonth.Name = "rbtimemonth";
            this.rbtimemonth.Size = new System.Drawing.Size(83, 16);
            this.rbtimemonth.TabIndex = 7;
            this.rbtimemonth.TabStop = true;
            this.rbtimemonth.Text = "下月的今天";
            this.rbtimemonth.UseVisualStyleBackColor = true;
            this.rbtimemonth.CheckedChanged += new System.EventHandler(this.rbtime_CheckedChanged);
            // 
            // rbtimeweek
            // 
            this.rbtimeweek.AutoSize = true;
            this.rbtimeweek.Location = new System.Drawing.Point(224, 20);
            this.rbtimeweek.Name = "rbtimeweek";
            this.rbtimeweek.Size = new System.Drawing.Size(83, 16);
            this.rbtimeweek.TabIndex = 6;
            this.rbtimeweek.TabStop = true;
            this.rbtimeweek.Text = "下周的今天";
            this.rbtimeweek.UseVisualStyleBackColor = true;
            this.rbtimeweek.CheckedChanged += new System.EventHandler(this.rbtime_CheckedChanged);
            // 
            // rbtime
            // 
            this.rbtime.AutoSize = true;
            this.rbtime.Checked = true;
            this.rbtime.Location = new System.Drawing.Point(145, 20);
            this.rbtime.Name = "rbtime";
            this.rbtime.Size = new System.Drawing.Size(59, 16);
            this.rbtime.TabIndex = 5;
            this.rbtime.TabStop = true;
            this.rbtime.Text = "自定义";
            this.rbtime.UseVisualStyleBackColor = true;
            this.rbtime.CheckedChanged += new System.EventHandler(this.rbtime_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbnext);
            this.groupBox3.Controls.Add(this.rbresultyes);
            this.groupBox3.Controls.Add(this.rbresultno);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtcontent);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cmbType);
            this.groupBox3.Location = new System.Drawing.Point(12, 240);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(557, 149);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "提醒信息";
            // 
            // cbnext
            // 
            this.cbnext.AutoSize = true;
            this.cbnext.Location = new System.Drawing.Point(216, 123);
            this.cbnext.Name = "cbnext";
            this.cbnext.Size = new System.Drawing.Size(120, 16);
            this.cbnext.TabIndex = 16;
            this.cbnext.Text = "设置下次提醒时间";
            this.cbnext.UseVisualStyleBackColor = true;
            this.cbnext.CheckedChanged += new System.EventHandler(this.cbnext_CheckedChanged);
            // 
            // rbresultyes
            // 
            this.rbresultyes.AutoSize = true;
            this.rbresultyes.Location = new System.Drawing.Point(125, 123);
            this.rbresultyes.Name = "rbresultyes";
            this.rbresultyes.Size = new System.Drawing.Size(59, 16);
            this.rbresultyes.TabIndex = 15;
            this.rbresultyes.Text = "已联系";
            this.rbresultyes.UseVisualStyleBackColor = true;
            this.rbresultyes.CheckedChanged += new System.EventHandler(this.rbresult_CheckedChanged);
            // 
            // rbresultno
            // 
            this.rbresultno.AutoSize = true;
            this.rbresultno.Checked = true;
            this.rbresultno.Location = new System.Drawing.Point(59, 123);
            this.rbresultno.Name = "rbresultno";
            this.rbresultno.Size = new System.Drawing.Size(59, 16);
            this.rbresultno.TabIndex = 14;
            this.rbresultno.TabStop = true;
            this.rbresultno.Text = "未联系";
            this.rbresultno.UseVisualStyleBackColor = true;
            this.rbresultno.CheckedChanged += new System.EventHandler(this.rbresult_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 125);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 13;
            this.label8.Text = "结果：";
            // 
            // txtcontent
            // 
            this.txtcontent.Location = new System.Drawing.Point(60, 53);
            this.txtcontent.MaxLength = 200;
            this.txtcontent.Multiline = true;
            this.txtcontent.Name = "txtcontent";
            this.txtcontent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtcontent.Size = new System.Drawing.Size(485, 61);
            this.txtcontent.TabIndex = 12;
            this.txtcontent.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "内容：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "类型：";
            // 
            // cmbType
            // 
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(60, 20);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(102, 20);
            this.cmbType.TabIndex = 9;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(179, 444);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(128, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确定(Ctrl+Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(327, 444);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBoxTime2
            // 
            this.groupBoxTime2.Controls.Add(this.rbtimeyear2);
            this.groupBoxTime2.Controls.Add(this.rbtimemonth2);
            this.groupBoxTime2.Controls.Add(this.rbtimeweek2);
            this.groupBoxTime2.Controls.Add(this.rbtime2);
            this.groupBoxTime2.Controls.Add(this.dttime2);
            this.groupBoxTime2.Location = new System.Drawing.Point(12, 395);
            this.groupBoxTime2.Name = "groupBoxTime2";
            this.groupBoxTime2.Size = new System.Drawing.Size(557, 43);
            this.groupBoxTime2.TabIndex = 9;
            this.groupBoxTime2.TabStop = false;
            this.groupBoxTime2.Text = "下次提醒时间";
            // 
            // rbtimeyear2
            // 
            this.rbtimeyear2.AutoSize = true;
            this.rbtimeyear2.Location = new System.Drawing.Point(436, 20);
            this.rbtimeyear2.Name = "rbtimeyear2";
            this.rbtimeyear2.Size = new System.Drawing.Size(83, 16);
            this.rbtimeyear2.TabIndex = 8;
            this.rbtimeyear2.TabStop = true;
            this.rbtimeyear2.Text = "明年的今天";
            this.rbtimeyear2.UseVisualStyleBackColor = true;
            this.rbtimeyear2.CheckedChanged += new System.EventHandler(this.rbtime2_CheckedChanged);
            // 
            // rbtimemonth2
            // 
            this.rbtimemonth2.AutoSize = true;
            this.rbtimemonth2.Location = new System.Drawing.Point(327, 20);
            this.rbtimemonth2.Name = "rbtimemonth2";
            this.rbtimemonth2.Size = new System.Drawing.Size(83, 16);
            this.rbtimemonth2.TabIndex = 7;
            this.rbtimemonth2.TabStop = true;
            this.rbtimemonth2.Text = "下月的今天";
            this.rbtimemonth2.UseVisualStyleBackColor = true;
            this.rbtimemonth2.CheckedChanged += new System.EventHandler(this.rbtime2_CheckedChanged);
            // 
            // rbtimeweek2
            // 
            this.rbtimeweek2.AutoSize = true;
            this.rbtimeweek2.Location = new System.Drawing.Point(224, 20);
            this.rbtimeweek2.Name = "rbtimeweek2";
            this.rbtimeweek2.Size = new System.Drawing.Size(83, 16);
            this.rbtimeweek2.TabIndex = 6;
            this.rbtimeweek2.TabStop = true;
            this.rbtimeweek2.Text = "下周的今天";
            this.rbtimeweek2.UseVisualStyleBackColor = true;
            this.rbtimeweek2.CheckedChanged += new System.EventHandler(this.rbtime2_CheckedChanged);
            // 
            // rbtime2
            // 
            this.rbtime2.AutoSize = true;
            this.rbtime2.Checked = true;
            this.rbtime2.Location = new System.Drawing.Point(145, 20);
            this.rbtime2.Name = "rbtime2";
            this.rbtime2.Size = new System.Drawing.Size(59, 16);
            this.rbtime2.TabIndex = 5;
            this.rbtime2.TabStop = true;
            this.rbtime2.Text = "自定义";
            this.rbtime2.UseVisualStyleBackColor = true;
            this.rbtime2.CheckedChanged += new System.EventHandler(this.rbtime2_CheckedChanged);
            // 
            // dttime2
            // 
            this.dttime2.Location = new System.Drawing.Point(13, 16);
            this.dttime2.Name = "dttime2";
            this.dttime2.Size = new System.Drawing.Size(110, 21);
            this.dttime2.TabIndex = 4;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbCarnum);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.lblsafe);
            this.groupBox4.Controls.Add(this.lblyearcensor);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Location = new System.Drawing.Point(12, 106);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(557, 79);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "会员车辆信息";
            // 
            // cmbCarnum
            // 
            this.cmbCarnum.FormattingEnabled = true;
            this.cmbCarnum.Location = new System.Drawing.Point(84, 22);
            this.cmbCarnum.Name = "cmbCarnum";
            this.cmbCarnum.Size = new System.Drawing.Size(102, 20);
            this.cmbCarnum.TabIndex = 22;
            this.cmbCarnum.SelectionChangeCommitted += new System.EventHandler(this.cmbCarnum_SelectionChangeCommitted);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "车牌号码：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(192, 54);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 16;
            this.label11.Text = "保险到期：";
            // 
            // lblsafe
            // 
            this.lblsafe.AutoSize = true;
            this.lblsafe.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblsafe.Location = new System.Drawing.Point(263, 54);
            this.lblsafe.Name = "lblsafe";
            this.lblsafe.Size = new System.Drawing.Size(11, 12);
            this.lblsafe.TabIndex = 15;
            this.lblsafe.Text = " ";
            // 
            // lblyearcensor
            // 
            this.lblyearcensor.AutoSize = true;
            this.lblyearcensor.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblyearcensor.Location = new System.Drawing.Point(84, 54);
            this.lblyearcensor.Name = "lblyearcensor";
            this.lblyearcensor.Size = new System.Drawing.Size(11, 12);
            this.lblyearcensor.TabIndex = 13;
            this.lblyearcensor.Text = " ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "年检到期：";
            // 
            // frmAwakeEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 489);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBoxTime2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxTime);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAwakeEdit";
            this.Text = "修改提醒信息";
            this.Load += new System.EventHandler(this.frmAwakeEdit_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAwakeEdit_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmAwakeEdit_KeyPress);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBoxTime, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.groupBoxTime2, 0);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.sysAlertPanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxTime.ResumeLayout(false);
            this.groupBoxTime.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxTime2.ResumeLayout(false);
            this.groupBoxTime2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public int awakeid = 0;
        public bool isedit = false;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dttime;
        private System.Windows.Forms.GroupBox groupBoxTime;
        private System.Windows.Forms.RadioButton rbtime;
        private System.Windows.Forms.RadioButton rbtimeyear;
        private System.Windows.Forms.RadioButton rbtimemonth;
        private System.Windows.Forms.RadioButton rbtimeweek;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtcontent;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton rbresultyes;
        private System.Windows.Forms.RadioButton rbresultno;
        private System.Windows.Forms.Label lblvipcode;
        private System.Windows.Forms.Label lblmobile;
        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupBoxTime2;
        private System.Windows.Forms.RadioButton rbtimeyear2;
        private System.Windows.Forms.RadioButton rbtimemonth2;
        private System.Windows.Forms.RadioButton rbtimeweek2;
        private System.Windows.Forms.RadioButton rbtime2;
        private System.Windows.Forms.DateTimePicker dttime2;
        private System.Windows.Forms.CheckBox cbnext;
        private System.Windows.Forms.Label lblbirthday;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cmbCarnum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblsafe;
        private System.Windows.Forms.Label lblyearcensor;
        private System.Windows.Forms.Label label9;
       
    }

}
