/*
 * Keeps the list of times card items in sync with the database and lets the user add, edit and
 * delete them, plus switch one config flag that controls whether times cards may go negative.
 * LvBing fills lvcard from DatabaseProvider, and it runs again after each save or delete. A
 * double-click on a row copies that row into the three text boxes and puts the row id in
 * txtcard.Tag. butcard_Click then updates that item, or creates a new one when the Tag is null or
 * 0. oldcard and txtcard.Tag are the shared edit state: the Leave check reads them, and a
 * successful save clears them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Dalreria.Entity;
using CRM.UI;
using Dalreria.Data;
using Dalreria.Common;

namespace CRM.items
{
    /// <summary>
    /// panel_TimesCardItem 的摘要说明。
    /// </summary>
    public class panel_TimesCardItem : System.Windows.Forms.UserControl
    {

        private System.Windows.Forms.Label label22;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public panel_TimesCardItem()
        {
            // 该调用是 Windows.Forms 设计器所必需的。
            InitializeComponent();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtcount;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtcardmoney;
        private System.Windows.Forms.Button butcard;
        private System.Windows.Forms.Button butdelcard;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtcard;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.ListView lvcard;

        #region 窗体事件

       /// <summary>
       /// Fills the list first and then loads the checkbox from the same config key that
       /// checkBox1_Click writes.
       /// </summary>
       private void panel_TimesCardItem_Load(object sender, System.EventArgs e)
        {
            //次卡项目初始化绑定
            LvBing();
            //绑定次卡设置
            checkBox1.Checked = DatabaseProvider.GetInstance().GetConfigInUse(ConfigShortName.timescardNegative.ToString());
        }

        #endregion

        #region 界面方法

        /// <summary>
        /// 初始化绑定listview
        /// </summary>
        private void LvBing()
        {
            // The list is cleared first because this method runs again after every save and
            // delete, and the old rows would otherwise stay.
            lvcard.Items.Clear();
            IDataReader dr = DatabaseProvider.GetInstance().GetTimesCardItemDr();
            while (dr.Read())
            {
                ListViewItem lvi = new ListViewItem();
                lvi.SubItems.Clear();
                lvi.SubItems[0].Text = dr["timescardname"].ToString();
                // The id is kept in the Tag as a string; lvcard_DoubleClick converts it back and
                // moves it into txtcard.Tag, which is what sends the save down the update path.
                lvi.Tag = dr["id"].ToString();
                string count = dr["count"].ToString();
                // A stored count of 0 is shown as an empty cell. A double-click then loads an
                // empty txtcount, and butcard_Click turns that back into "0" before saving.
                if (count == "0")
                {
                    lvi.SubItems.Add("");
                }
                else
                {
                    lvi.SubItems.Add(count);
                }
                string money = dr["timescardmoney"].ToString();
                // Money is shown with the ￥ sign and two decimals, so a stored "12.5" becomes
                // "￥12.50". The 0 passed to StrToDecimal is the fallback value.
                lvi.SubItems.Add("￥" + Utils.StrToDecimal(money, 0).ToString("0.00"));
                lvcard.Items.Add(lvi);
            }
        }

      /// <summary>
      /// Holds the name loaded by the last double-click, so the duplicate-name check in
      /// txtcard_Leave does not flag the item that is being edited.
      /// </summary>
      private string oldcard = string.Empty;
        /// <summary>
        /// 次卡项目保存事件－－文本输入框
        /// </summary>
        private void butcard_Click(object sender, System.EventArgs e)
        {
            //防止异常
            if (string.IsNullOrEmpty(txtcard.Text.Trim()))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请填写次卡名称！");
                return;
            }
            //防止为空
                if(string.IsNullOrEmpty(txtcount.Text.Trim()))
                {
                    // An empty count is replaced by "0" before int.Parse runs below.
                    txtcount.Text="0";
                }
            #region 做判断是新增还是修改
            // A null or 0 Tag means a new item; a nonzero Tag is the id set by lvcard_DoubleClick.
            if (Utils.StrToInt(txtcard.Tag, 0) == 0)
            {
                //新增
                TimesCardItemInfo info = new TimesCardItemInfo();
                info.TimesCardName = txtcard.Text;
                info.TimesCardMoney = Utils.StrToDecimal(txtcardmoney.Text, 0);
                info.Count = int.Parse(txtcount.Text);
                info.IsDel = 1;
                DatabaseProvider.GetInstance().CreateTimesCardItemInfo(info);
                MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "添加成功！");
                // Set to true after every create, update and delete in this control, and never
                // reset here.
                isedit = true;
                LvBing();
            }
            else
            {
                //修改
                TimesCardItemInfo info = new TimesCardItemInfo();
                info.Id = Utils.StrToInt(txtcard.Tag, 0);
                info.TimesCardName = txtcard.Text;
                info.TimesCardMoney = Utils.StrToDecimal(txtcardmoney.Text, 0);
                info.Count = int.Parse(txtcount.Text);
                info.IsDel = 1;
                DatabaseProvider.GetInstance().UpdateTimesCardItemInfo(info);
                MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "修改成功！");
                isedit = true;
                 LvBing();
                // Clearing the Tag means the next save creates an item instead of updating this
                // one again.
                txtcard.Tag=null;
            }
            #endregion

             // Resets the inputs and oldcard so the form is ready for a new entry, with focus back
             // on the name box.
             txtcard.Text="";
             txtcardmoney.Text="";
             txtcount.Text="";
             oldcard = string.Empty;
             txtcard.Focus();
        }

        /// <summary>
        /// Public flag, set to true whenever this control changes the item table.
        /// </summary>
        public bool isedit = false; //标识是否修改
       
        /// <summary>
        /// 次卡项目删除事件
        /// </summary>
        private void butdelcard_Click(object sender, System.EventArgs e)
        {
            // Deletion needs exactly one selected row.
            if (this.lvcard.SelectedItems.Count != 1)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请选择需要删除的信息！");
                return;
            }
            // The item is deleted by its name, the first column, and not by the id kept in the row
            // Tag.
            string timescardnamestr = lvcard.SelectedItems[0].Text.ToString();

            //当次卡项目在使用时，给予提示，不能删除
            if (DatabaseProvider.GetInstance().DeleteTimesCardItemInfo(timescardnamestr) == 0)
            {
                // A return value of 0 is taken to mean the item is in use. The list and the inputs
                // are left as they are.
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "该数据正在使用，不能进行删除！");
                return;
            }
            MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "删除成功！");
            isedit = true;
            LvBing();
        
           txtcard.Text="";
            txtcardmoney.Text="";
            txtcount.Text="";
            
            // Clearing the Tag keeps a later save from taking the update path with the id of the
            // deleted row.
            txtcard.Tag = null;

            
        }
        /// <summary>
        /// 次卡设置
        /// </summary>
        //是否允许次卡为负数的保存方法
        private void checkBox1_Click(object sender, System.EventArgs e)
        {
            // The flag is written as soon as the box is clicked; there is no separate save step.
            DatabaseProvider.GetInstance().UpdateConfigInUse(ConfigShortName.timescardNegative.ToString(), checkBox1.Checked);
            MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "设置成功！");
        }
        #endregion

        #region 验证输入
        /// <summary>
        /// /文本输入回车后面移一个控件焦点事件
        /// </summary>
        private void txtcard_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            // One handler serves txtcard, txtcount and txtcardmoney, and picks the box by its
            // Name. The Enter key (char 13) moves focus from name to count to money to the save
            // button. The sender stays the same after Focus, so only one branch matches.
            Control ctrl = (Control)sender;
            if (e.KeyChar == (char)13)
            {
                if (ctrl.Name == "txtcard")
                {
                    txtcount.Focus();
                }
                if (ctrl.Name == "txtcount")
                {
                    txtcardmoney.Focus();
                }
                if (ctrl.Name == "txtcardmoney")
                {
                    butcard.Focus();
                }
            }
        }

        /// <summary>
        /// /文本输入失去焦点验证事件
        /// </summary>
        private void txtcard_Leave(object sender, System.EventArgs e)
        {
            // Shared Leave handler for the three inputs; it normalises or checks whichever box
            // lost focus.
            Control ctrl = (Control)sender;

            if (ctrl.Name == "txtcard")
            {
                // Full-width characters are converted to half-width first, so the lookup by name
                // uses the same text that will be saved.
                if (txtcard.Text.Length > 0)
                {
                    //半角 
                    txtcard.Text = Utils.ToDBC(txtcard.Text);

                    //验证输入的项目是否已经存在
                    TimesCardItemInfo info = DatabaseProvider.GetInstance().GetTimesCardItemInfo(txtcard.Text);

                    // With no Tag this is a new item, so any existing item with the same name
                    // counts as a duplicate. The message returns focus to the box but does not
                    // block saving.
                    if (txtcard.Tag == null)
                    {
                        if (info != null)
                        {
                            MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "该次卡项目已存在！");
                            txtcard.Focus();
                        }
                    }
                    else    //如果 是修改的则需先判断这个信息
                    {
                        // When editing, the check is skipped while the name still equals the one
                        // loaded by the double-click.
                        if (txtcard.Text != oldcard)        //验证时去掉原来已经存在的信息
                        {
                            if (info != null)
                            {
                                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "该次卡项目已存在！");
                                txtcard.Focus();
                            }
                        }
                    }
                }
            }

            // Money is converted to half-width and checked as a number, then shown as "￥" with two
            // decimals, so "8" becomes "￥8.00"; an empty box becomes "￥0.00".
            if (ctrl.Name == "txtcardmoney")
            {
                if (!string.IsNullOrEmpty(txtcardmoney.Text))
                {
                    if (Utils.isSBC(txtcardmoney.Text))
                        txtcardmoney.Text = Utils.ToDBC(txtcardmoney.Text);
                    if (!Utils.IsDouble(txtcardmoney.Text))
                    {
                        MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "请输入正确的货币类型数据！");
                        txtcardmoney.Focus();
                    }
                    else
                    {
                        txtcardmoney.Text = "￥" + Convert.ToDecimal(Utils.ToDBC(txtcardmoney.Text)).ToString("0.00");
                    }
                }
                else
                {
                    txtcardmoney.Text = "￥0.00";
                }
            }

            // Count must be numeric; digits pass through SBCCaseToNumberic, and an empty box
            // becomes "0".
            if (ctrl.Name == "txtcount")
            {
                if (!string.IsNullOrEmpty(txtcount.Text))
                {
                    if (!Utils.isNumber(txtcount.Text))
                    {
                        MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "请输入数字！");
                        txtcount.Focus();
                    }
                    else
                        txtcount.Text = Utils.SBCCaseToNumberic(txtcount.Text);
                }
                else
                    txtcount.Text = "0";
            }

        }


        /// <summary>
        /// 会员次卡金额文本楚触发事件――取消显示￥符号
        /// </summary>
        private void txtcardmoney_Enter(object sender, System.EventArgs e)
        {
            // The ￥ sign and commas are removed so the user edits a plain number; "￥8.00" becomes
            // "8.00". Decimal keeps its scale, so "￥0.00" gives "0.00" and the box is emptied, but
            // a plain "0" gives "0" and stays.
            Control ctrl = (Control)sender;
            if (ctrl.Name == "txtcardmoney")
            {
                string s = txtcardmoney.Text.Replace("￥","").Replace(",", "").ToString();
                if (Utils.IsDouble(s))
                {
                    if (Convert.ToDecimal(s).ToString() == "0.00")
                    {
                        txtcardmoney.Text = string.Empty; //如果为零.00，则触发时显示为空
                    }
                    else
                    {
                        txtcardmoney.Text = Convert.ToDecimal(s).ToString();
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// Copies the selected row into the inputs: the count cell is blank when the count is 0,
        /// and the money cell still carries ￥ until txtcardmoney_Enter removes it.
        /// </summary>
        private void lvcard_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.lvcard.SelectedItems.Count < 1)
            {
                return;
            }
            // The id goes into txtcard.Tag, so the next save updates this item; oldcard keeps the
            // current name for the duplicate check.
            txtcard.Tag =Convert.ToInt16(this.lvcard.SelectedItems[0].Tag.ToString());
            txtcard.Text = this.lvcard.SelectedItems[0].Text.ToString();
            txtcount.Text = this.lvcard.SelectedItems[0].SubItems[1].Text.ToString();
            txtcardmoney.Text = this.lvcard.SelectedItems[0].SubItems[2].Text.ToString();
            oldcard = txtcard.Text;
            this.txtcard.Focus();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, and base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer layout. The three text boxes share the KeyPress and Leave handlers, and only
        /// the money box has an Enter handler. Their MaxLength values are 20, 4 and 8. The columns
        /// are added in the order name, count, money, which matches the SubItems indexes used in
        /// LvBing and lvcard_DoubleClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtcount = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtcardmoney = new System.Windows.Forms.TextBox();
            this.butcard = new System.Windows.Forms.Button();
            this.butdelcard = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.txtcard = new System.Windows.Forms.TextBox();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.lvcard = new System.Windows.Forms.ListView();
            this.groupBox1.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(16, 100);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(245, 12);
            this.label22.TabIndex = 3;
            this.label22.Text = "注意：已经在使用的次卡项目信息无法删除。";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Location = new System.Drawing.Point(3, 123);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(276, 43);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "次卡设置";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(72, 19);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(132, 16);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "次卡是否可以为负数";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(16, 74);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(245, 12);
            this.label23.TabIndex = 2;
            this.label23.Text = "删除：选择某次卡项目名称，点击删除按钮。";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(16, 48);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(221, 12);
            this.label24.TabIndex = 1;
            this.label24.Text = "修改：双击某个次卡项目名称进行修改。";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(16, 22);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(209, 12);
            this.label25.TabIndex = 0;
            this.label25.Text = "新增：输入次卡项目名称点保存按钮。";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "金额";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "次卡项目";
            this.columnHeader5.Width = 75;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label34);
            this.groupBox9.Controls.Add(this.label28);
            this.groupBox9.Controls.Add(this.txtcount);
            this.groupBox9.Controls.Add(this.label27);
            this.groupBox9.Controls.Add(this.txtcardmoney);
            this.groupBox9.Controls.Add(this.butcard);
            this.groupBox9.Controls.Add(this.butdelcard);
            this.groupBox9.Controls.Add(this.label21);
            this.groupBox9.Controls.Add(this.txtcard);
            this.groupBox9.Location = new System.Drawing.Point(3, 3);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(276, 113);
            this.groupBox9.TabIndex = 25;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "操作：";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Brown;
            this.label34.Location = new System.Drawing.Point(243, 24);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(11, 12);
            this.label34.TabIndex = 119;
            this.label34.Text = "*";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(36, 48);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(41, 12);
            this.label28.TabIndex = 20;
            this.label28.Text = "次数：";
            // 
            // txtcount
            // 
            this.txtcount.Location = new System.Drawing.Point(83, 45);
            this.txtcount.MaxLength = 4;
            this.txtcount.Name = "txtcount";
            this.txtcount.Size = new System.Drawing.Size(48, 21);
            this.txtcount.TabIndex = 14;
            this.txtcount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcard_KeyPress);
            this.txtcount.Leave += new System.EventHandler(this.txtcard_Leave);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(137, 48);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 18;
            this.label27.Text = "金额：";
            // 
            // txtcardmoney
            // 
            this.txtcardmoney.Location = new System.Drawing.Point(184, 45);
            this.txtcardmoney.MaxLength = 8;
            this.txtcardmoney.Name = "txtcardmoney";
            this.txtcardmoney.Size = new System.Drawing.Size(55, 21);
            this.txtcardmoney.TabIndex = 15;
            this.txtcardmoney.Enter += new System.EventHandler(this.txtcardmoney_Enter);
            this.txtcardmoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcard_KeyPress);
            this.txtcardmoney.Leave += new System.EventHandler(this.txtcard_Leave);
            // 
            // butcard
            // 
            this.butcard.Location = new System.Drawing.Point(56, 77);
            this.butcard.Name = "butcard";
            this.butcard.Size = new System.Drawing.Size(75, 23);
            this.butcard.TabIndex = 16;
            this.butcard.Text = "保存";
            this.butcard.UseVisualStyleBackColor = true;
            this.butcard.Click += new System.EventHandler(this.butcard_Click);
            // 
            // butdelcard
            // 
            this.butdelcard.Location = new System.Drawing.Point(164, 77);
            this.butdelcard.Name = "butdelcard";
            this.butdelcard.Size = new System.Drawing.Size(75, 23);
            this.butdelcard.TabIndex = 17;
            this.butdelcard.Text = "删除";
            this.butdelcard.UseVisualStyleBackColor = true;
            this.butdelcard.Click += new System.EventHandler(this.butdelcard_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 24);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 4;
            this.label21.Text = "项目名称：";
            // 
            // txtcard
            // 
            this.txtcard.Location = new System.Drawing.Point(83, 18);
            this.txtcard.MaxLength = 20;
            this.txtcard.Name = "txtcard";
            this.txtcard.Size = new System.Drawing.Size(156, 21);
            this.txtcard.TabIndex = 13;
            this.txtcard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcard_KeyPress);
            this.txtcard.Leave += new System.EventHandler(this.txtcard_Leave);
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "次数";
            this.columnHeader8.Width = 40;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label22);
            this.groupBox10.Controls.Add(this.label23);
            this.groupBox10.Controls.Add(this.label24);
            this.groupBox10.Controls.Add(this.label25);
            this.groupBox10.Location = new System.Drawing.Point(3, 172);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(276, 126);
            this.groupBox10.TabIndex = 24;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "备注：";
            // 
            // lvcard
            // 
            this.lvcard.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader8,
            this.columnHeader7});
            this.lvcard.FullRowSelect = true;
            this.lvcard.GridLines = true;
            this.lvcard.Location = new System.Drawing.Point(296, 3);
            this.lvcard.Name = "lvcard";
            this.lvcard.Size = new System.Drawing.Size(179, 295);
            this.lvcard.TabIndex = 26;
            this.lvcard.UseCompatibleStateImageBehavior = false;
            this.lvcard.View = System.Windows.Forms.View.Details;
            this.lvcard.DoubleClick += new System.EventHandler(this.lvcard_DoubleClick);
            // 
            // panel_TimesCardItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.lvcard);
            this.Name = "panel_TimesCardItem";
            this.Size = new System.Drawing.Size(478, 303);
            this.Load += new System.EventHandler(this.panel_TimesCardItem_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
