/*
 * Quick-add dialog that creates a member from only a card number, name, phone and plate. On load
 * it proposes a new card number and the configured default plate. On Add it normalises the input
 * and validates it against the database, then inserts the member and, when the plate has two or
 * more characters, a car linked by card number. iseidt tells the caller whether a member was
 * added; Exit closes without writing anything.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.member
{
    /// <summary>
    /// 快速添加客户: 卡号、姓名、电话、车牌
    /// </summary>
    public class frm_MemberQuicklyAdd : frm_DialogForm
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtCardId;
        private TextBox txtName;
        private TextBox txtPhone;
        private TextBox txtCarNum;
        private Button btnAdd;
        private Button btnExit;

        /// <summary>
        /// 是否添加了客户
        /// </summary>
        public bool iseidt = false;

        public frm_MemberQuicklyAdd()
        {
            InitializeComponent();
            this.Title = "快速添加客户";
        }

        private void frm_MemberQuicklyAdd_Load(object sender, EventArgs e)
        {
            // Prefills both boxes from the database; the plate takes the first element of the
            // DefaultCarNum config value.
            txtCardId.Text = DatabaseProvider.GetInstance().GetNewVipcode();
            txtCarNum.Text = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.DefaultCarNum.ToString())[0];
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Everything up to and including the last ';' is dropped, so a value like "X;12345"
            // becomes "12345".
            string cardid = Regex.Replace(Utils.ToDBC(txtCardId.Text.Trim()), ".*[\\;]", "");
            string carnum = Utils.ToDBC(txtCarNum.Text.Trim());
            // The card id must be non-empty, pass Utils.isNumber, have at most 10 characters and
            // not equal "000000000".
            if (cardid.Length == 0 || !Utils.isNumber(cardid) || cardid.Length > 10 || cardid == "000000000")
            {
                txtTipInfo.Text = "请输入十位数字以下的纯数字会员卡号！";
                return;
            }
            if (DatabaseProvider.GetInstance().ExistsMemberCardId(cardid))
            {
                txtTipInfo.Text = "会员卡号被占用，请重新填写！";
                return;
            }
            if (txtName.Text.Trim().Length == 0)
            {
                txtTipInfo.Text = "请填写客户姓名！";
                return;
            }
            // Plates shorter than two characters count as no plate: they skip this uniqueness
            // check and no car row is written.
            if (carnum.Length > 1 && DatabaseProvider.GetInstance().ExistsCarsCarNum(carnum))
            {
                txtTipInfo.Text = "车牌号码已经存在！";
                return;
            }
            MemberInfo member = new MemberInfo();
            member.CardId = cardid;
            member.Name = txtName.Text.Trim();
            member.TelNum = txtPhone.Text.Trim();
            // The default category is the first row under parent id 2, which is the same list
            // frm_MemberView offers in its category box.
            member.SortId = Utils.StrToInt(DatabaseProvider.GetInstance().GetSortByParentId(2).Rows[0]["id"], 0);
            member.State = "可用";
            member.Sex = "男";
            member.ShortName = "";
            member.Address = "";
            member.QQ = "";
            member.Email = "";
            member.Remark = "";
            member.Pwd = "";
            member.AddTime = DateTime.Now;
            member.BrithTime = Convert.ToDateTime("1900-01-01");
            member.Discount = 1;
            // The member is inserted before the car, and the car row refers to it by the same card
            // id.
            DatabaseProvider.GetInstance().CreateMember(member);
            if (carnum.Length > 1)
            {
                CarsInfo car = new CarsInfo();
                car.CardId = cardid;
                car.CarNum = carnum;
                car.CarBrand = "";
                car.CarColor = "";
                car.CarModel = "";
                car.CompanyName = "";
                car.State = "可用";
                car.AgentId = -1;
                car.AgentTime = Convert.ToDateTime("1900-01-01");
                car.YearCheckDate = Convert.ToDateTime("1900-01-01");
                car.BuyCarDate = Convert.ToDateTime("1900-01-01");
                car.AddTime = DateTime.Now;
                DatabaseProvider.GetInstance().CreateCars(car);
            }
            // Set only after the inserts have run; the caller reads it after the dialog closes.
            iseidt = true;
            MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "添加客户成功！");
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = NewLabel("会员卡号：", 30, 66);
            this.txtCardId = NewTextBox(110, 66, 170, 10);
            this.label2 = NewLabel("客户姓名：", 30, 96);
            this.txtName = NewTextBox(110, 96, 170, 20);
            this.label3 = NewLabel("联系电话：", 30, 126);
            this.txtPhone = NewTextBox(110, 126, 170, 20);
            this.label4 = NewLabel("车牌号码：", 30, 156);
            this.txtCarNum = NewTextBox(110, 156, 170, 20);
            this.btnAdd = new Button();
            this.btnExit = new Button();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(318, 24);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(80, 196);
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(170, 196);
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.Text = "退出";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // frm_MemberQuicklyAdd
            // 
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(320, 236);
            this.Controls.AddRange(new Control[] { this.label1, this.txtCardId, this.label2, this.txtName, this.label3, this.txtPhone, this.label4, this.txtCarNum, this.btnAdd, this.btnExit });
            this.Name = "frm_MemberQuicklyAdd";
            this.Load += new EventHandler(this.frm_MemberQuicklyAdd_Load);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
