/*
 * Dialog that edits one existing consumption transaction, chosen by setting transactionid before
 * the form is shown. Load reads the transaction and its client, fills the item, staff and
 * charge-type lists, and remembers the old money, paid and unpaid amounts. On save it builds the
 * new transaction plus a ClientInfo holding only the differences from those old amounts. It passes
 * both to UpdateTrans, sets isedit and closes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.transaction
{
    /// <summary>
    /// 修改普通消费记录 (frmTransactionAdd 的修改版)
    /// </summary>
    public class frmTransactionEdit : Form
    {
        private ComboBox cmbitem;
        private ComboBox cmb_staff;
        private DateTimePicker dttransdate;
        private TextBox txtmoney;
        private ComboBox cmbChargeType;
        private TextBox txtnomoney;
        private TextBox txtremark;
        private Button butedit;
        private Button butclose;

        public int transactionid = 0;
        public bool isedit = false;

        /// <summary>
        /// Amounts as loaded; save subtracts them so the client's totals change by the difference,
        /// not by the full new amount.
        /// </summary>
        protected decimal oldmoney = 0;
        protected decimal oldyesmoney = 0;
        protected decimal oldnomoney = 0;
        protected int clientid = 0;

        public frmTransactionEdit()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void frmTransactionEdit_Load(object sender, EventArgs e)
        {
            TransactionInfo transInfo = DatabaseProvider.GetInstance().GetTransInfo(transactionid);
            // An id with no matching transaction closes the form at once.
            if (transInfo == null)
            {
                this.Close();
                return;
            }
            ClientInfo clientInfo = DatabaseProvider.GetInstance().GetClientInfo(transInfo.ClientID);
            clientid = clientInfo.ID;
            this.Text = "修改消费记录 (会员卡号：" + clientInfo.VipCode + ")";
            cmbChargeType.Items.Add("现金消费");
            cmbChargeType.Items.Add("刷卡消费");
            // The on-account option is added only when the client is not the one with code
            // "000000000". When present it is index 2, which the rest of the form reads as
            // on-account.
            if (clientid != DatabaseProvider.GetInstance().GetClientId("000000000"))
                cmbChargeType.Items.Add("欠款(挂账)");
            ArrayList items = new ArrayList();
            foreach (DataRow row in DatabaseProvider.GetInstance().GetConsumptionItemDs("").Tables[0].Rows)
            {
                ConsumptionItemInfo info = new ConsumptionItemInfo();
                info.ConsumptionName = row["consumptionname"].ToString();
                info.Id = int.Parse(row["id"].ToString());
                items.Add(info);
            }
            cmbitem.DataSource = items;
            cmbitem.ValueMember = "id";
            cmbitem.DisplayMember = "consumptionname";
            BindStaff(cmb_staff, "请选择");

            cmbitem.SelectedValue = transInfo.Item;
            cmb_staff.SelectedValue = transInfo.StaffID;
            dttransdate.Value = transInfo.TransactionDate;
            txtmoney.Text = "￥" + transInfo.Money.ToString("0.00");
            oldmoney = transInfo.Money;
            oldyesmoney = transInfo.YesMoney;
            oldnomoney = transInfo.NoMoney;
            // Index 0 unless there is no paid amount, money differs from paid, and the on-account
            // option exists. Example: Money 100, YesMoney 0 with three options gives 2; YesMoney
            // 100 gives 0; Money 0, YesMoney 0 gives 0.
            cmbChargeType.SelectedIndex = transInfo.YesMoney > 0 || transInfo.Money == transInfo.YesMoney || cmbChargeType.Items.Count < 3 ? 0 : 2;
            // Runs after the charge type is set, so the stored unpaid amount replaces what the
            // SelectedIndexChanged handler just wrote.
            txtnomoney.Text = "￥" + transInfo.NoMoney.ToString("0.00");
            txtremark.Text = transInfo.Remark;
        }

        private void cmbChargeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On-account mirrors the money text; other types show zero. Save recomputes both
            // amounts from txtmoney, so this box is display only.
            txtnomoney.Text = cmbChargeType.SelectedIndex == 2 ? txtmoney.Text : "￥0.00";
        }

        private void butedit_Click(object sender, EventArgs e)
        {
            // StrToDecimal strips ￥ and commas, so "￥1,200.00" reads as 1200. Unparseable text
            // falls back to -1 and is rejected, like any negative amount.
            if (cmbitem.SelectedValue == null || Utils.StrToDecimal(txtmoney.Text, -1) < 0)
            {
                MessageBox.Show("请输入正确的数据！");
                return;
            }
            TransactionInfo transInfo = new TransactionInfo();
            transInfo.ID = transactionid;
            transInfo.StaffID = Utils.StrToInt(cmb_staff.SelectedValue, 0);
            transInfo.ParentID = 4;
            transInfo.Item = Utils.StrToInt(cmbitem.SelectedValue, 0);
            transInfo.Amount = 0;
            transInfo.Money = Utils.StrToDecimal(txtmoney.Text, 0);
            // Paid and unpaid are split wholly by charge type: on-account puts the full money into
            // NoMoney, any other type into YesMoney.
            transInfo.YesMoney = cmbChargeType.SelectedIndex == 2 ? 0 : transInfo.Money;
            transInfo.NoMoney = cmbChargeType.SelectedIndex == 2 ? transInfo.Money : 0;
            // A date of today keeps the current time; any other chosen date is saved at midnight.
            transInfo.TransactionDate = dttransdate.Value.Date == DateTime.Today ? DateTime.Now : dttransdate.Value.Date;
            transInfo.Remark = txtremark.Text;

            //客户的消费金额、付款金额、欠款金额的差额
            ClientInfo clientInfo = new ClientInfo();
            clientInfo.ID = clientid;
            // Example: old 100 paid 100, edited to 150 on account gives Money +50, YesMoney -100,
            // NoMoney +150.
            clientInfo.Money = transInfo.Money - oldmoney;
            clientInfo.YesMoney = transInfo.YesMoney - oldyesmoney;
            clientInfo.NoMoney = transInfo.NoMoney - oldnomoney;
            clientInfo.RecentDate = transInfo.TransactionDate;
            DatabaseProvider.GetInstance().UpdateTrans(transInfo, clientInfo);
            MessageBox.Show("修改成功！");
            isedit = true;
            this.Close();
        }

        private void butclose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmTransactionEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 27 is Esc; KeyPreview lets the form see it before the focused control.
            if (e.KeyChar == 27)
                this.Close();
        }

        private void InitializeComponent()
        {
            this.cmbitem = new ComboBox();
            this.cmb_staff = new ComboBox();
            this.dttransdate = new DateTimePicker();
            this.txtmoney = new TextBox();
            this.cmbChargeType = new ComboBox();
            this.txtnomoney = new TextBox();
            this.txtremark = new TextBox();
            this.butedit = new Button();
            this.butclose = new Button();
            this.SuspendLayout();
            foreach (ComboBox c in new ComboBox[] { cmbitem, cmb_staff, cmbChargeType })
            {
                c.DropDownStyle = ComboBoxStyle.DropDownList;
                c.Size = new Size(180, 20);
            }
            this.cmbitem.Location = new Point(100, 20);
            this.cmb_staff.Location = new Point(100, 50);
            this.dttransdate.CustomFormat = "yyyy年MM月dd日";
            this.dttransdate.Format = DateTimePickerFormat.Custom;
            this.dttransdate.Location = new Point(100, 80);
            this.dttransdate.Size = new Size(180, 21);
            this.txtmoney.Location = new Point(100, 110);
            this.txtmoney.Size = new Size(180, 21);
            this.cmbChargeType.Location = new Point(100, 140);
            this.cmbChargeType.SelectedIndexChanged += new EventHandler(this.cmbChargeType_SelectedIndexChanged);
            this.txtnomoney.Enabled = false;
            this.txtnomoney.Location = new Point(100, 170);
            this.txtnomoney.Size = new Size(180, 21);
            this.txtremark.Location = new Point(100, 200);
            this.txtremark.MaxLength = 200;
            this.txtremark.Size = new Size(180, 21);
            this.butedit.Location = new Point(70, 240);
            this.butedit.Size = new Size(75, 23);
            this.butedit.Text = "修改";
            this.butedit.Click += new EventHandler(this.butedit_Click);
            this.butclose.Location = new Point(160, 240);
            this.butclose.Size = new Size(75, 23);
            this.butclose.Text = "关闭";
            this.butclose.Click += new EventHandler(this.butclose_Click);
            // 
            // frmTransactionEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(310, 280);
            this.Controls.AddRange(new Control[] { NewLabel("消费项目：", 24, 20), this.cmbitem, NewLabel("营 业 员：", 24, 50), this.cmb_staff,
                NewLabel("消费日期：", 24, 80), this.dttransdate, NewLabel("消费金额：", 24, 110), this.txtmoney, NewLabel("付款方式：", 24, 140), this.cmbChargeType,
                NewLabel("欠款金额：", 24, 170), this.txtnomoney, NewLabel("备    注：", 24, 200), this.txtremark, this.butedit, this.butclose });
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTransactionEdit";
            this.Load += new EventHandler(this.frmTransactionEdit_Load);
            this.KeyPress += new KeyPressEventHandler(this.frmTransactionEdit_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
