/*
 * A Windows Forms dialog that records purchase transactions for one client, whose id must be put
 * in clientid before the form loads. Load fills the payment-type, staff and item lists and reads
 * the client's discount, card number, car licence and mobile. Picking or searching an item fills
 * the unit price and the discounted amount. The Leave handler rewrites the money boxes as "￥x.xx"
 * text and keeps the debt box in step with the payment type. The add button validates the input,
 * builds a TransactionInfo (creating a consumption item when a new name was typed), saves it
 * through DatabaseProvider and reports any deduction from the client's balance. It then logs the
 * entry in the list view and clears the inputs for the next one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;

namespace CRM.transaction
{
    public class frmTransactionAdd : Form
    {
        private Button butadd;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtmoney;
        private Label label5;
        private Button butclose;
        private Label label6;
        private TextBox txtnomoney;
        private ComboBox cmbitem;
        private Label label10;
        private TextBox txtremark;
        private DateTimePicker dttransdate;
        private Label label9;
        private TextBox txtadditem;
        private Label label11;
        private ComboBox cmb_staff;
        private Label label12;
        private TextBox txtRealMoney;
        private Label label13;
        private TextBox txtSearchItem;
        private Button butsearchpro;
        private Label label14;
        private Label label15;
        private Label label17;
        private ListView lv_trans;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader8;
        private ComboBox cmbChargeType;
        private ColumnHeader columnHeader4;
        private ToolTip toolTip1;
        private IContainer components;
        private PictureBox pictureBox2;
        /// <summary>
        /// Client the transactions belong to. Load closes the form when this is zero or negative,
        /// and butadd_Click compares it with MainForm.SanHu_Clientid to decide whether car licence
        /// and mobile are saved.
        /// </summary>
        public int clientid;
        /// <summary>
        /// Set to true after every successful add; it is not read inside this form.
        /// </summary>
        public bool isedit;
        protected string vipcode;
        /// <summary>
        /// carlicence and mobile are filled from ClientInfo in Load and passed to CreateTrans for
        /// every client except MainForm.SanHu_Clientid; vipcode is only stored.
        /// </summary>
        protected string carlicence;
        protected string mobile;
        protected DateTime dt;
        /// <summary>
        /// Multiplier applied to the unit price to get the charged amount. It starts at 1 (no
        /// discount) and is replaced by the client's DisCount in Load.
        /// </summary>
        protected double discount;

        /// <summary>
        /// Field defaults are set before InitializeComponent creates the controls; the date picker
        /// format can only be set afterwards, once dttransdate exists.
        /// </summary>
        public frmTransactionAdd()
        {
            this.components = null;
            this.clientid = 0;
            this.isedit = false;
            this.vipcode = "";
            this.carlicence = "";
            this.mobile = "";
            this.discount = 1;
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            this.dttransdate.Format = DateTimePickerFormat.Custom;
            // butadd_Click converts dttransdate.Text back with Convert.ToDateTime, so changing
            // this display format also changes what that conversion receives.
            this.dttransdate.CustomFormat = "yyyy年MM月dd日";
        }

        /// <summary>
        /// Disposes the components container, which owns toolTip1, only on explicit disposal, then
        /// lets the base Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Most inputs share txtvipcode_KeyPress for Enter-key navigation and
        /// txtyesmoney_Leave for formatting on leave, and the money boxes also use Control_Enter.
        /// KeyPreview is on so frmTransactionAdd_KeyPress sees Esc whichever control has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTransactionAdd));
            this.butadd = new Button();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txtmoney = new TextBox();
            this.label5 = new Label();
            this.butclose = new Button();
            this.label6 = new Label();
            this.txtnomoney = new TextBox();
            this.cmbitem = new ComboBox();
            this.label10 = new Label();
            this.txtremark = new TextBox();
            this.dttransdate = new DateTimePicker();
            this.label9 = new Label();
            this.txtadditem = new TextBox();
            this.label11 = new Label();
            this.cmb_staff = new ComboBox();
            this.label12 = new Label();
            this.txtRealMoney = new TextBox();
            this.label13 = new Label();
            this.txtSearchItem = new TextBox();
            this.butsearchpro = new Button();
            this.label14 = new Label();
            this.label15 = new Label();
            this.label17 = new Label();
            this.lv_trans = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.cmbChargeType = new ComboBox();
            this.toolTip1 = new ToolTip(this.components);
            this.pictureBox2 = new PictureBox();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            this.SuspendLayout();
            // 
            // butadd
            // 
            this.butadd.Location = new Point(364, 137);
            this.butadd.Name = "butadd";
            this.butadd.Size = new Size(75, 23);
            this.butadd.TabIndex = 15;
            this.butadd.Text = "添加";
            this.butadd.UseVisualStyleBackColor = true;
            this.butadd.Click += new EventHandler(this.butadd_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(192, 78);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "消费日期：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(188, 16);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "选择项目：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(188, 47);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "折后金额：";
            // 
            // txtmoney
            // 
            this.txtmoney.Location = new Point(256, 43);
            this.txtmoney.MaxLength = 8;
            this.txtmoney.Name = "txtmoney";
            this.txtmoney.Size = new Size(100, 21);
            this.txtmoney.TabIndex = 10;
            this.txtmoney.Enter += new EventHandler(this.Control_Enter);
            this.txtmoney.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.txtmoney.Leave += new EventHandler(this.txtyesmoney_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(373, 47);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "付款方式：";
            // 
            // butclose
            // 
            this.butclose.Location = new Point(463, 137);
            this.butclose.Name = "butclose";
            this.butclose.Size = new Size(75, 23);
            this.butclose.TabIndex = 16;
            this.butclose.Text = "关闭";
            this.butclose.UseVisualStyleBackColor = true;
            this.butclose.Click += new EventHandler(this.butclose_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 78);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "欠款金额：";
            // 
            // txtnomoney
            // 
            this.txtnomoney.Location = new Point(71, 73);
            this.txtnomoney.MaxLength = 8;
            this.txtnomoney.Name = "txtnomoney";
            this.txtnomoney.Size = new Size(100, 21);
            this.txtnomoney.TabIndex = 12;
            this.txtnomoney.Enter += new EventHandler(this.Control_Enter);
            this.txtnomoney.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            // 
            // cmbitem
            // 
            this.cmbitem.FormattingEnabled = true;
            this.cmbitem.Location = new Point(255, 12);
            this.cmbitem.Name = "cmbitem";
            this.cmbitem.Size = new Size(100, 20);
            this.cmbitem.TabIndex = 7;
            this.cmbitem.SelectionChangeCommitted += new EventHandler(this.cmbitem_SelectionChangeCommitted);
            this.cmbitem.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(30, 107);
            this.label10.Name = "label10";
            this.label10.Size = new Size(41, 12);
            this.label10.TabIndex = 21;
            this.label10.Text = "备注：";
            // 
            // txtremark
            // 
            this.txtremark.Location = new Point(71, 104);
            this.txtremark.MaxLength = 200;
            this.txtremark.Name = "txtremark";
            this.txtremark.Size = new Size(457, 21);
            this.txtremark.TabIndex = 14;
            this.txtremark.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.txtremark.Leave += new EventHandler(this.txtyesmoney_Leave);
            // 
            // dttransdate
            // 
            this.dttransdate.Location = new Point(256, 73);
            this.dttransdate.Name = "dttransdate";
            this.dttransdate.Size = new Size(110, 21);
            this.dttransdate.TabIndex = 13;
            this.dttransdate.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(373, 15);
            this.label9.Name = "label9";
            this.label9.Size = new Size(65, 12);
            this.label9.TabIndex = 22;
            this.label9.Text = "或新项目：";
            // 
            // txtadditem
            // 
            this.txtadditem.Location = new Point(437, 12);
            this.txtadditem.MaxLength = 20;
            this.txtadditem.Name = "txtadditem";
            this.txtadditem.Size = new Size(100, 21);
            this.txtadditem.TabIndex = 8;
            this.txtadditem.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.txtadditem.Leave += new EventHandler(this.txtyesmoney_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(29, 140);
            this.label11.Name = "label11";
            this.label11.Size = new Size(41, 12);
            this.label11.TabIndex = 23;
            this.label11.Text = "员工：";
            // 
            // cmb_staff
            // 
            this.cmb_staff.FormattingEnabled = true;
            this.cmb_staff.Location = new Point(71, 137);
            this.cmb_staff.Name = "cmb_staff";
            this.cmb_staff.Size = new Size(108, 20);
            this.cmb_staff.TabIndex = 15;
            this.cmb_staff.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(29, 46);
            this.label12.Name = "label12";
            this.label12.Size = new Size(41, 12);
            this.label12.TabIndex = 24;
            this.label12.Text = "单价：";
            // 
            // txtRealMoney
            // 
            this.txtRealMoney.Location = new Point(71, 43);
            this.txtRealMoney.MaxLength = 8;
            this.txtRealMoney.Name = "txtRealMoney";
            this.txtRealMoney.Size = new Size(100, 21);
            this.txtRealMoney.TabIndex = 9;
            this.txtRealMoney.Enter += new EventHandler(this.Control_Enter);
            this.txtRealMoney.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.txtRealMoney.Leave += new EventHandler(this.txtyesmoney_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(5, 16);
            this.label13.Name = "label13";
            this.label13.Size = new Size(65, 12);
            this.label13.TabIndex = 25;
            this.label13.Text = "项目检索：";
            // 
            // txtSearchItem
            // 
            this.txtSearchItem.Location = new Point(71, 12);
            this.txtSearchItem.Name = "txtSearchItem";
            this.txtSearchItem.Size = new Size(67, 21);
            this.txtSearchItem.TabIndex = 5;
            this.txtSearchItem.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.txtSearchItem.Leave += new EventHandler(this.txtyesmoney_Leave);
            // 
            // butsearchpro
            // 
            this.butsearchpro.Location = new Point(144, 11);
            this.butsearchpro.Name = "butsearchpro";
            this.butsearchpro.Size = new Size(40, 23);
            this.butsearchpro.TabIndex = 6;
            this.butsearchpro.Text = "检索";
            this.butsearchpro.UseVisualStyleBackColor = true;
            this.butsearchpro.Click += new EventHandler(this.butsearchpro_Click);
            this.butsearchpro.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            this.butsearchpro.Leave += new EventHandler(this.txtyesmoney_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = Color.Brown;
            this.label14.Location = new Point(173, 47);
            this.label14.Name = "label14";
            this.label14.Size = new Size(11, 12);
            this.label14.TabIndex = 121;
            this.label14.Text = "*";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = Color.Brown;
            this.label15.Location = new Point(356, 47);
            this.label15.Name = "label15";
            this.label15.Size = new Size(11, 12);
            this.label15.TabIndex = 122;
            this.label15.Text = "*";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = Color.Brown;
            this.label17.Location = new Point(355, 15);
            this.label17.Name = "label17";
            this.label17.Size = new Size(11, 12);
            this.label17.TabIndex = 124;
            this.label17.Text = "*";
            // 
            // lv_trans
            // 
            this.lv_trans.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader6,
                this.columnHeader4,
                this.columnHeader8});
            this.lv_trans.FullRowSelect = true;
            this.lv_trans.GridLines = true;
            this.lv_trans.Location = new Point(6, 166);
            this.lv_trans.Name = "lv_trans";
            this.lv_trans.Size = new Size(542, 158);
            this.lv_trans.TabIndex = 125;
            this.lv_trans.UseCompatibleStateImageBehavior = false;
            this.lv_trans.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "消费项目";
            this.columnHeader1.Width = 100;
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
            // columnHeader4
            // 
            this.columnHeader4.Text = "员工";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "备注";
            this.columnHeader8.Width = 190;
            // 
            // cmbChargeType
            // 
            this.cmbChargeType.FormattingEnabled = true;
            this.cmbChargeType.Location = new Point(437, 43);
            this.cmbChargeType.Name = "cmbChargeType";
            this.cmbChargeType.Size = new Size(101, 20);
            this.cmbChargeType.TabIndex = 11;
            this.cmbChargeType.SelectedIndexChanged += new EventHandler(this.cmbChargeType_SelectedIndexChanged);
            this.cmbChargeType.KeyPress += new KeyPressEventHandler(this.txtvipcode_KeyPress);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "提示";
            // 
            // pictureBox2
            // 
            this.pictureBox2.ErrorImage = (Image)resources.GetObject("pictureBox2.ErrorImage");
            this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.InitialImage = (Image)resources.GetObject("pictureBox2.InitialImage");
            this.pictureBox2.Location = new Point(534, 107);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(14, 14);
            this.pictureBox2.TabIndex = 138;
            this.pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox2, "最多填写200个字的备注。如果是散户消费，\r\n您可以将此次消费的散户的车牌和手机号码\r\n记录在备注里，以便统计。");
            // 
            // frmTransactionAdd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(554, 331);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.cmbChargeType);
            this.Controls.Add(this.lv_trans);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.butsearchpro);
            this.Controls.Add(this.txtSearchItem);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtRealMoney);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cmb_staff);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtadditem);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dttransdate);
            this.Controls.Add(this.txtremark);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbitem);
            this.Controls.Add(this.txtnomoney);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.butclose);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtmoney);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.butadd);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTransactionAdd";
            this.ShowInTaskbar = false;
            this.Text = "添加消费记录 (会员卡号：88008888)";
            this.FormClosing += new FormClosingEventHandler(this.frmTransactionAdd_FormClosing);
            this.Load += new EventHandler(this.frmTransactionAdd_Load);
            this.Enter += new EventHandler(this.Control_Enter);
            this.KeyPress += new KeyPressEventHandler(this.frmTransactionAdd_KeyPress);
            ((ISupportInitialize)this.pictureBox2).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Nothing is saved unless isVerify passes. The record's item is either a typed new name
        /// (looked up or created) or the combo selection. Paid and owed amounts follow the payment
        /// type, and after saving, the entry is logged and the form is reset by ResetForm.
        /// </summary>
        private void butadd_Click(object sender, EventArgs e)
        {
            if (this.isVerify())
            {
                TransactionInfo model = new TransactionInfo();
                // The staff list's first entry is the "请选择" placeholder with ID 0, so leaving no
                // staff selected stores 0.
                model.StaffID = Convert.ToInt16(this.cmb_staff.SelectedValue);
                // ParentID is fixed at 4, the same value given as ServiceTypeId to items created
                // below.
                model.ParentID = 4;
                // A typed new item name takes priority over whatever is selected in cmbitem.
                if (this.txtadditem.Text != "")
                {
                    // The item is looked up by name first, so typing an existing name reuses its
                    // Id instead of creating a duplicate.
                    ConsumptionItemInfo consumptionItemInfo = DatabaseProvider.GetInstance().GetConsumptionItemInfo(this.txtadditem.Text);
                    if (consumptionItemInfo != null)
                    {
                        model.Item = consumptionItemInfo.Id;
                    }
                    else
                    {
                        ConsumptionItemInfo model2 = new ConsumptionItemInfo();
                        model2.ConsumptionName = this.txtadditem.Text;
                        // The new item's stored price comes from txtmoney, the discounted amount,
                        // not from the unit price in txtRealMoney.
                        model2.ConsumptionMoney = Utils.StrToDecimal(this.txtmoney.Text, 0M);
                        model2.ServiceTypeId = 4;
                        model2.IsDel = 1;
                        DatabaseProvider.GetInstance().CreateConsumptionItemInfo(model2);
                        // The item is read back by name to learn its generated Id, because the
                        // return value of CreateConsumptionItemInfo is not used. If it still
                        // cannot be found, the record gets item 0.
                        ConsumptionItemInfo consumptionItemInfo2 = DatabaseProvider.GetInstance().GetConsumptionItemInfo(this.txtadditem.Text);
                        if (consumptionItemInfo2 != null)
                        {
                            model.Item = consumptionItemInfo2.Id;
                        }
                        else
                        {
                            model.Item = 0;
                        }
                    }
                }
                else
                {
                    // isVerify rejects index 0 together with an empty new name, so on this path
                    // the placeholder (Id 0) is not selected.
                    model.Item = int.Parse(this.cmbitem.SelectedValue.ToString());
                }
                model.Amount = 0;
                // After the Leave handler runs, txtmoney holds text like "￥80.00", so the currency
                // sign is removed before parsing.
                if (Convert.ToDecimal(this.txtmoney.Text.Replace("￥", "").ToString()).ToString() == "0")
                {
                    model.Money = 0M;
                }
                else
                {
                    model.Money = Convert.ToDecimal(this.txtmoney.Text.Replace("￥", "").ToString());
                }
                // Index 2 is "欠款(挂账)" (credit), which Load adds only for clients other than the
                // "000000000" one. Under credit nothing is paid now; otherwise the whole
                // discounted amount counts as paid.
                if (this.cmbChargeType.SelectedIndex == 2)
                {
                    model.YesMoney = 0M;
                }
                else
                {
                    model.YesMoney = model.Money;
                }
                // txtnomoney is disabled in Load and is written only by code: it equals txtmoney
                // under credit and "￥0.00" otherwise.
                model.NoMoney = Convert.ToDecimal(this.txtnomoney.Text.Replace("￥", ""));
                // When the picked date is today, the current time is stored so the time of day is
                // kept. Other days go through Utils.GetDate with "1900-01-01" as the fallback.
                if (Convert.ToDateTime(this.dttransdate.Text).ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd"))
                {
                    model.TransactionDate = DateTime.Now;
                }
                else
                {
                    model.TransactionDate = Convert.ToDateTime(Utils.GetDate(this.dttransdate.Text, "1900-01-01"));
                }
                model.Remark = this.txtremark.Text.ToString();
                model.ClientID = this.clientid;
                // The balance is read before CreateTrans, so the branches below compare against
                // the balance before this purchase; the messages re-read it afterwards to show the
                // new balance.
                decimal fullMoney = DatabaseProvider.GetInstance().GetMemberFullMoney(model.ClientID);
                // Records for MainForm.SanHu_Clientid are saved with empty car licence and mobile
                // and get a plain confirmation.
                if (this.clientid == MainForm.SanHu_Clientid)
                {
                    DatabaseProvider.GetInstance().CreateTrans(model, "", "");
                    MessageBox.Show("添加成功！");
                }
                else
                {
                    DatabaseProvider.GetInstance().CreateTrans(model, this.carlicence, this.mobile);
                    // Example with 80 charged and paid: a balance of 100 gives the full-deduction
                    // message with the re-read balance. A balance of 50 takes the next branch,
                    // which reports 50 deducted and 30 still to collect. A balance under 1, or a
                    // credit sale, gets a plain confirmation.
                    if (fullMoney >= model.Money && model.YesMoney > 0M)
                    {
                        MessageBox.Show("添加成功！本次 " + model.Money.ToString("0.00") + " 元消费额已从客户存款中扣除，客户存款余额为 " + DatabaseProvider.GetInstance().GetMemberFullMoney(model.ClientID).ToString("0.00") + " 元！", "提示", MessageBoxButtons.OK);
                    }
                    else
                        if (fullMoney >= 1M && fullMoney < model.Money && model.YesMoney > 0M)
                        {
                            MessageBox.Show("操作成功！已从存款中扣除 " + fullMoney.ToString("0.00") + " 元消费额，请加收 " + (model.Money - fullMoney).ToString("0.00") + " 元消费额。客户存款余额为" + DatabaseProvider.GetInstance().GetMemberFullMoney(model.ClientID).ToString("0.00") + "元，请提醒充值！", "提示", MessageBoxButtons.OK);
                        }
                        else
                        {
                            MessageBox.Show("添加成功！");
                        }
                }
                // ResetForm reads the current field values to build the list row before clearing
                // them, so it must run before any input is changed.
                this.isedit = true;
                this.ResetForm();
            }
            else
            {
                MessageBox.Show("请输入正确的数据！");
            }
        }

        /// <summary>
        /// Loads every consumption item (empty filter) behind a "请选择" placeholder with Id 0 at
        /// index 0. Code elsewhere relies on index 0 meaning "no item chosen". DropDownList stops
        /// the user from typing free text into the combo.
        /// </summary>
        private void Bind_BaseData(ComboBox cb)
        {
            ArrayList list = new ArrayList();
            DataSet consumptionItemDs = DatabaseProvider.GetInstance().GetConsumptionItemDs("");
            DataTable table = consumptionItemDs.Tables[0];
            ConsumptionItemInfo info = new ConsumptionItemInfo();
            info.ConsumptionName = "请选择";
            info.Id = 0;
            list.Add(info);
            foreach (DataRow row in table.Rows)
            {
                info = new ConsumptionItemInfo();
                info.ConsumptionName = row["consumptionname"].ToString();
                info.Id = int.Parse(row["id"].ToString());
                list.Add(info);
            }
            cb.DataSource = list;
            cb.ValueMember = "id";
            cb.DisplayMember = "consumptionname";
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Fills the staff combo with a "请选择" placeholder (ID 0) followed by every row from
        /// GetStaffList. The reader is closed once all rows are read, before binding.
        /// </summary>
        private void Bind_Staff()
        {
            ArrayList list = new ArrayList();
            StaffInfo info = new StaffInfo();
            info.ID = 0;
            info.Name = "请选择";
            list.Add(info);
            IDataReader reader = DatabaseProvider.GetInstance().GetStaffList();
            while (reader.Read())
            {
                info = new StaffInfo();
                info.ID = int.Parse(reader["id"].ToString());
                info.Name = reader["Name"].ToString();
                list.Add(info);
            }
            reader.Close();
            this.cmb_staff.DataSource = list;
            this.cmb_staff.ValueMember = "ID";
            this.cmb_staff.DisplayMember = "Name";
            this.cmb_staff.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void butclose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Rebinds cmbitem with only the items matching txtSearchItem, again behind the
        /// placeholder. If anything matched, the first match is selected. SelectionChangeCommitted
        /// is then called by hand, because setting SelectedIndex from code does not raise that
        /// event, and this fills in the prices. With no match, focus returns to the search box.
        /// </summary>
        private void butsearchpro_Click(object sender, EventArgs e)
        {
            DataTable table;
            ArrayList list = new ArrayList();
            DataSet consumptionItemDs = DatabaseProvider.GetInstance().GetConsumptionItemDs(this.txtSearchItem.Text);
            table = consumptionItemDs.Tables[0];
            ConsumptionItemInfo info = new ConsumptionItemInfo();
            info.ConsumptionName = "请选择";
            info.Id = 0;
            list.Add(info);
            foreach (DataRow row in table.Rows)
            {
                info = new ConsumptionItemInfo();
                info.ConsumptionName = row["consumptionname"].ToString();
                info.Id = int.Parse(row["id"].ToString());
                list.Add(info);
            }
            this.cmbitem.DataSource = list;
            this.cmbitem.ValueMember = "id";
            this.cmbitem.DisplayMember = "consumptionname";
            this.cmbitem.DropDownStyle = ComboBoxStyle.DropDownList;
            if (list.Count != 1)
            {
                this.cmbitem.SelectedIndex = 1;
                this.cmbitem.Focus();
                this.cmbitem_SelectionChangeCommitted(sender, e);
            }
            else
            {
                this.txtSearchItem.Focus();
            }
        }

        /// <summary>
        /// Also runs when code sets SelectedIndex (Load, ResetForm, the item handler). Under credit
        /// (index 2) the debt mirrors the discounted amount; otherwise it is reset to "￥0.00".
        /// </summary>
        private void cmbChargeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbChargeType.SelectedIndex == 2)
            {
                this.txtnomoney.Text = this.txtmoney.Text;
            }
            else
            {
                this.txtnomoney.Text = "￥0.00";
            }
        }

        /// <summary>
        /// An index below 1 (placeholder or nothing) enables the new-name box. A real item disables
        /// it and loads the item's price by display name. Example: price 120 with discount 0.9 sets
        /// txtRealMoney to "120" and txtmoney to "￥108.00".
        /// </summary>
        private void cmbitem_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.cmbitem.SelectedIndex < 1)
            {
                this.txtadditem.Enabled = true;
            }
            else
            {
                this.txtadditem.Enabled = false;
                string consumptionName = this.cmbitem.Text;
                ConsumptionItemInfo consumptionItemInfo = DatabaseProvider.GetInstance().GetConsumptionItemInfo(consumptionName);
                decimal num = 0M;
                if (consumptionItemInfo != null)
                {
                    num = consumptionItemInfo.ConsumptionMoney;
                }
                // A missing item or a zero price clears both money boxes so the user must type the
                // price.
                if (num == 0M)
                {
                    this.txtRealMoney.Text = "";
                    this.txtmoney.Text = "";
                    this.cmbChargeType.SelectedIndex = 0;
                }
                else
                {
                    this.txtRealMoney.Text = num.ToString();
                    this.txtmoney.Text = "￥" + ((Convert.ToDecimal(this.discount) * Utils.StrToDecimal(this.txtRealMoney.Text, 0M))).ToString("0.00");
                    this.cmbChargeType.SelectedIndex = 0;
                    this.txtnomoney.Text = "0.00";
                }
            }
        }

        /// <summary>
        /// When a money box gains focus, the currency sign and thousands separators are stripped so
        /// the user edits a bare number, for example "￥1,200.00" becomes "1200.00". A zero value
        /// becomes empty. It is also wired to the form's Enter, where the sender's name matches
        /// neither box and nothing changes.
        /// </summary>
        private void Control_Enter(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            if (control.Name == "txtRealMoney")
            {
                string str = this.txtRealMoney.Text.Replace("￥", "").Replace(",", "").ToString();
                if (Utils.IsDouble(str))
                {
                    if (Convert.ToDecimal(str).ToString() == "0.00")
                    {
                        this.txtRealMoney.Text = string.Empty;
                    }
                    else
                    {
                        this.txtRealMoney.Text = Convert.ToDecimal(str).ToString();
                    }
                }
            }
            if (control.Name == "txtmoney")
            {
                string str2 = this.txtmoney.Text.Replace("￥", "").Replace(",", "").ToString();
                if (Utils.IsDouble(str2))
                {
                    if (Convert.ToDecimal(str2).ToString() == "0.00")
                    {
                        this.txtmoney.Text = string.Empty;
                    }
                    else
                    {
                        this.txtmoney.Text = Convert.ToDecimal(str2).ToString();
                    }
                }
            }
        }

        private void frmTransactionAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Character 0x1B is Esc; KeyPreview makes this close the form from any focused control.
        /// </summary>
        private void frmTransactionAdd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\x001b')
            {
                base.Close();
            }
        }

        /// <summary>
        /// With no valid clientid the form closes at once. Otherwise the lists are filled, client
        /// details are loaded before any price is computed, and the inputs get their starting
        /// values.
        /// </summary>
        private void frmTransactionAdd_Load(object sender, EventArgs e)
        {
            IDataProvider instance = DatabaseProvider.GetInstance();
            if (this.clientid <= 0)
            {
                base.Close();
            }
            else
            {
                this.cmbChargeType.Items.Clear();
                this.cmbChargeType.Items.Add("现金消费");
                this.cmbChargeType.Items.Add("刷卡消费");
                // The credit option is added only for clients other than the one with card
                // "000000000", so index 2 exists only for them.
                if (this.clientid != DatabaseProvider.GetInstance().GetClientId("000000000"))
                {
                    this.cmbChargeType.Items.Add("欠款(挂账)");
                }
                this.cmbChargeType.DropDownStyle = ComboBoxStyle.DropDownList;
                this.txtnomoney.Enabled = false;
                this.Bind_Staff();
                this.Bind_BaseData(this.cmbitem);
                ClientInfo clientInfo = instance.GetClientInfo(this.clientid);
                this.discount = clientInfo.DisCount;
                this.Text = "添加消费记录 (会员卡号：" + clientInfo.VipCode + ")";
                this.vipcode = clientInfo.VipCode;
                this.carlicence = clientInfo.CarLicence;
                this.mobile = clientInfo.Mobile;
                this.cmbitem.Focus();
                this.dttransdate.Value = DateTime.Today;
                this.txtRealMoney.Text = "￥0.00";
                this.txtmoney.Text = "￥0.00";
                this.txtnomoney.Text = "￥0.00";
                // Setting the payment type last fires cmbChargeType_SelectedIndexChanged, which
                // writes txtnomoney again from txtmoney's starting value.
                this.cmbChargeType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Passes when an item is selected or a new name is typed and both amount boxes are
        /// non-empty. Emptiness is the only check on the amounts. The Leave handler puts "￥0.00"
        /// back into an emptied txtmoney, so a zero amount still passes.
        /// </summary>
        public bool isVerify()
        {
            bool flag = true;
            if ((this.cmbitem.SelectedIndex == 0) && string.IsNullOrEmpty(this.txtadditem.Text))
            {
                flag = false;
            }
            if (string.IsNullOrEmpty(this.txtmoney.Text))
            {
                flag = false;
            }
            if (string.IsNullOrEmpty(this.txtnomoney.Text))
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Appends a row whose cells follow the list columns: item, amount, paid, debt, staff,
        /// remark. It then returns every input to its starting value and focuses the item combo for
        /// the next entry.
        /// </summary>
        protected void ResetForm()
        {
            ListViewItem item = new ListViewItem();
            item.SubItems.Clear();
            if (!string.IsNullOrEmpty(this.txtadditem.Text))
            {
                item.SubItems[0].Text = this.txtadditem.Text;
            }
            else
            {
                item.SubItems[0].Text = this.cmbitem.Text.ToString();
            }
            item.SubItems.Add(this.txtmoney.Text);
            // Under credit the paid cell shows "￥0.00", matching YesMoney being 0 in the saved
            // record.
            if (this.cmbChargeType.SelectedIndex == 2)
            {
                item.SubItems.Add("￥0.00");
            }
            else
            {
                item.SubItems.Add(this.txtmoney.Text);
            }
            item.SubItems.Add(this.txtnomoney.Text);
            // The staff placeholder at index 0 is shown as an empty cell.
            if (this.cmb_staff.SelectedIndex == 0)
            {
                item.SubItems.Add("");
            }
            else
            {
                item.SubItems.Add(this.cmb_staff.Text);
            }
            item.SubItems.Add(this.txtremark.Text);
            this.lv_trans.Items.Add(item);
            this.txtRealMoney.Text = "￥0.00";
            this.txtmoney.Text = "￥0.00";
            this.txtnomoney.Text = "￥0.00";
            this.cmbChargeType.SelectedIndex = 0;
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so
            // txtadditem keeps the Enabled state left by the last user selection.
            this.cmbitem.SelectedIndex = 0;
            this.txtadditem.Text = "";
            this.txtremark.Text = "";
            this.cmb_staff.SelectedIndex = 0;
            this.cmbitem.Focus();
        }

        /// <summary>
        /// Pressing Enter moves focus along a fixed order: search box, search button, item combo
        /// (or the new-name box when the placeholder is selected), unit price, amount, payment
        /// type, date, remark, staff, add button. The sender is identified by its Name, so renaming
        /// a control removes it from this chain.
        /// </summary>
        private void txtvipcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control control = (Control)sender;
            if (e.KeyChar == '\r')
            {
                if (control.Name == "txtSearchItem")
                {
                    this.butsearchpro.Focus();
                }
                if (control.Name == "butsearchpro")
                {
                    this.cmbitem.Focus();
                }
                if (control.Name == "cmbitem")
                {
                    if (this.cmbitem.SelectedIndex == 0)
                    {
                        this.txtadditem.Focus();
                    }
                    else
                    {
                        this.txtRealMoney.Focus();
                    }
                }
                if (control.Name == "txtadditem")
                {
                    this.txtRealMoney.Focus();
                }
                if (control.Name == "txtRealMoney")
                {
                    this.txtmoney.Focus();
                }
                if (control.Name == "txtmoney")
                {
                    this.cmbChargeType.Focus();
                }
                if (control.Name == "cmbChargeType")
                {
                    this.dttransdate.Focus();
                }
                if (control.Name == "dttransdate")
                {
                    this.txtremark.Focus();
                }
                if (control.Name == "txtremark")
                {
                    this.cmb_staff.Focus();
                }
                if (control.Name == "cmb_staff")
                {
                    this.butadd.Focus();
                }
            }
        }

        /// <summary>
        /// When the close button has focus, the form closes without any formatting or message
        /// boxes, so invalid input cannot block closing. Otherwise the left control's text is
        /// passed through Utils.ToDBC and, for the money boxes, reformatted.
        /// </summary>
        private void txtyesmoney_Leave(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            if (this.butclose.Focused)
            {
                this.Close();
            }
            else
            {
                if (control.Name == "txtSearchItem" && !string.IsNullOrEmpty(this.txtSearchItem.Text))
                {
                    this.txtSearchItem.Text = Utils.ToDBC(this.txtSearchItem.Text);
                }
                // A valid unit price is rewritten as "￥x.xx", and the charged amount is recomputed
                // as discount × price, for example 0.8 × 150 gives "￥120.00". The debt box follows
                // the payment type. An empty box becomes "￥0.00".
                if (control.Name == "txtRealMoney")
                {
                    if (this.txtRealMoney.Text.Length > 0)
                    {
                        this.txtRealMoney.Text = Utils.ToDBC(this.txtRealMoney.Text);
                        if (Utils.IsDouble(this.txtRealMoney.Text))
                        {
                            this.txtRealMoney.Text = "￥" + Convert.ToDecimal(Utils.ToDBC(this.txtRealMoney.Text)).ToString("0.00");
                            // For a positive price this only triggers when discount is above 1,
                            // which would make the charged amount exceed the price.
                            if ((Convert.ToDecimal(this.discount) * Utils.StrToDecimal(this.txtRealMoney.Text, 0M)) > Utils.StrToDecimal(this.txtRealMoney.Text, 0M))
                            {
                                MessageBox.Show("折后价格不能大于实际价格！");
                                this.txtRealMoney.Focus();
                            }
                            else
                            {
                                this.txtmoney.Text = "￥" + ((Convert.ToDecimal(this.discount) * Utils.StrToDecimal(this.txtRealMoney.Text, 0M))).ToString("0.00");
                                if (this.cmbChargeType.SelectedIndex == 2)
                                {
                                    this.txtnomoney.Text = "￥" + Utils.StrToDecimal(this.txtmoney.Text, 0M).ToString("0.00");
                                }
                                else
                                {
                                    this.txtnomoney.Text = "￥0.00";
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("请输入正确的数据！");
                            this.txtmoney.Focus();
                        }
                    }
                    else
                    {
                        this.txtRealMoney.Text = "￥0.00";
                    }
                }
                // Lets the user override the discounted amount as long as it is not above the unit
                // price. The amount is then reformatted and the debt box re-synced with the
                // payment type.
                if (control.Name == "txtmoney")
                {
                    if (this.txtmoney.Text.Length > 0)
                    {
                        this.txtmoney.Text = Utils.ToDBC(this.txtmoney.Text);
                        if (Utils.IsDouble(this.txtmoney.Text))
                        {
                            if (Utils.StrToDecimal(this.txtmoney.Text, 0M) > Utils.StrToDecimal(this.txtRealMoney.Text, 0M))
                            {
                                MessageBox.Show("折后价格不能大于实际价格！");
                                this.txtmoney.Focus();
                            }
                            else
                            {
                                this.txtmoney.Text = "￥" + Convert.ToDecimal(Utils.ToDBC(this.txtmoney.Text)).ToString("0.00");
                                if (this.cmbChargeType.SelectedIndex == 2)
                                {
                                    this.txtnomoney.Text = "￥" + Utils.StrToDecimal(this.txtmoney.Text, 0M).ToString("0.00");
                                }
                                else
                                {
                                    this.txtnomoney.Text = "￥0.00";
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("请输入正确的数据！");
                            this.txtmoney.Focus();
                        }
                    }
                    else
                    {
                        // An emptied amount box is restored to "￥0.00", which keeps isVerify's
                        // emptiness check satisfied.
                        this.txtmoney.Text = "￥0.00";
                    }
                }
                if (control.Name == "txtadditem" && !string.IsNullOrEmpty(this.txtadditem.Text))
                {
                    this.txtadditem.Text = Utils.ToDBC(this.txtadditem.Text);
                }
                // The remark and the new item name are only passed through Utils.ToDBC; no other
                // checks are made.
                if ((control.Name == "txtremark") && (this.txtremark.Text.Length > 0))
                {
                    this.txtremark.Text = Utils.ToDBC(this.txtremark.Text);
                }
            }
        }
    }
}
