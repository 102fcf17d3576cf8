/*
 * Shows one member, chosen by mid, together with an editable list of that member's cars. Loading
 * fills the category list, then the member fields, then the car list. That order must hold,
 * because the car list is fetched by the card id that Bind_Member stores. Selecting a car copies
 * its row into the edit boxes. Save Car updates the selected car, or inserts a new one when
 * nothing is selected, and New Car clears the selection to reach that case. Every successful save
 * or delete sets isedit so the caller can refresh.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;

namespace CRM.member
{
    /// <summary>
    /// 查看、修改客户及其车辆
    /// </summary>
    public class frm_MemberView : frm_DialogForm
    {
        private GroupBox gbMember;
        private GroupBox gbCars;
        private TextBox txtCardId;
        private TextBox txtName;
        private ComboBox cmbSex;
        private ComboBox cmbSortId;
        private TextBox txtPhone;
        private TextBox txtAddress;
        private TextBox txtQQ;
        private TextBox txtEmail;
        private TextBox txtDiscount;
        private TextBox txtRemark;
        private Label lblAccount;
        private ListView lvCars;
        private TextBox txtCarNum;
        private TextBox txtCarBrand;
        private TextBox txtCarModel;
        private TextBox txtCarColor;
        private TextBox txtDriverName;
        private TextBox txtDriverPhone;
        private TextBox txtRunKilo;
        private Button btnSaveMember;
        private Button btnNewCar;
        private Button btnSaveCar;
        private Button btnDelCar;
        private Button btnExit;

        /// <summary>
        /// 客户id
        /// </summary>
        public int mid = 0;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string cardid = "";
        /// <summary>
        /// 打开时选中的车牌
        /// </summary>
        public string carnum = "";
        /// <summary>
        /// 是否修改了客户信息
        /// </summary>
        public bool isedit = false;

        /// <summary>
        /// Last record read by Bind_Member. btnSaveMember_Click edits this object in place and
        /// writes it back, and it does nothing while the object is null.
        /// </summary>
        private MemberInfo member;

        public frm_MemberView()
        {
            InitializeComponent();
            this.Title = "客户信息";
        }

        private void frm_MemberView_Load(object sender, EventArgs e)
        {
            // The category source is bound before Bind_Member, so that setting SelectedValue to
            // the member's SortId can find its item.
            cmbSortId.DataSource = DatabaseProvider.GetInstance().GetSortByParentId(2);
            cmbSortId.ValueMember = "id";
            cmbSortId.DisplayMember = "sortname";
            Bind_Member();
            Bind_Cars();
        }

        private void Bind_Member()
        {
            // mid must be set before the form loads. If no member is found, all fields stay empty
            // and cardid keeps the caller's value.
            member = DatabaseProvider.GetInstance().GetMemberInfo(mid);
            if (member == null)
                return;
            cardid = member.CardId;
            txtCardId.Text = member.CardId;
            txtName.Text = member.Name;
            cmbSex.Text = member.Sex;
            cmbSortId.SelectedValue = member.SortId;
            txtPhone.Text = member.TelNum;
            txtAddress.Text = member.Address;
            txtQQ.Text = member.QQ;
            txtEmail.Text = member.Email;
            // Shown with two decimals, so 0.9 appears as 0.90 and 1 as 1.00.
            txtDiscount.Text = member.Discount.ToString("0.00");
            txtRemark.Text = member.Remark;
            lblAccount.Text = string.Format("卡状态：{0}    卡余额：{1:0.00}    积分：{2}    欠款：{3:0.00}    消费：{4}次 {5:0.00}元",
                member.State, member.Value, member.Mark, member.OwedMoney, member.ConsumeTime, member.ConsumePrice);
        }

        private void Bind_Cars()
        {
            lvCars.Items.Clear();
            // Cars are looked up by card id, not by mid. Each row's id goes into Tag as a string,
            // and save and delete convert it back to int.
            using (IDataReader dr = DatabaseProvider.GetInstance().GetCarsDr(cardid))
            {
                while (dr.Read())
                {
                    ListViewItem item = new ListViewItem(dr["carnum"].ToString());
                    item.Tag = dr["id"].ToString();
                    item.SubItems.Add(dr["carbrand"].ToString());
                    item.SubItems.Add(dr["carmodel"].ToString());
                    item.SubItems.Add(dr["carcolor"].ToString());
                    item.SubItems.Add(dr["drivername"].ToString());
                    item.SubItems.Add(dr["phonenum"].ToString());
                    item.SubItems.Add(dr["runkilo"].ToString());
                    lvCars.Items.Add(item);
                    // Picks the car named by carnum, which the caller sets or btnSaveCar_Click
                    // updates.
                    if (item.Text == carnum)
                        item.Selected = true;
                }
            }
            // Falls back to the first car when nothing matched. Selecting it raises
            // lvCars_SelectedIndexChanged, which fills the edit boxes. With no cars nothing is
            // selected and the boxes keep their text.
            if (lvCars.SelectedItems.Count == 0 && lvCars.Items.Count > 0)
                lvCars.Items[0].Selected = true;
        }

        private void lvCars_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection also raises this event and lands here, leaving the boxes
            // untouched.
            if (lvCars.SelectedItems.Count == 0)
                return;
            ListViewItem item = lvCars.SelectedItems[0];
            txtCarNum.Text = item.Text;
            // Sub-item indexes 1 to 6 follow the order in which Bind_Cars adds the columns, so
            // adding a column means updating both places.
            txtCarBrand.Text = item.SubItems[1].Text;
            txtCarModel.Text = item.SubItems[2].Text;
            txtCarColor.Text = item.SubItems[3].Text;
            txtDriverName.Text = item.SubItems[4].Text;
            txtDriverPhone.Text = item.SubItems[5].Text;
            txtRunKilo.Text = item.SubItems[6].Text;
        }

        private void btnSaveMember_Click(object sender, EventArgs e)
        {
            if (member == null)
                return;
            if (txtName.Text.Trim().Length == 0)
            {
                txtTipInfo.Text = "请填写客户姓名！";
                return;
            }
            // The discount must pass Utils.IsDoublePlus before the Convert.ToDecimal call below.
            if (!Utils.IsDoublePlus(txtDiscount.Text))
            {
                txtTipInfo.Text = "请填写正确的折扣率！";
                return;
            }
            member.Name = txtName.Text.Trim();
            member.Sex = cmbSex.Text;
            member.SortId = Utils.StrToInt(cmbSortId.SelectedValue, 0);
            member.TelNum = txtPhone.Text.Trim();
            member.Address = txtAddress.Text.Trim();
            member.QQ = txtQQ.Text.Trim();
            member.Email = txtEmail.Text.Trim();
            member.Discount = Convert.ToDecimal(Utils.ToDBC(txtDiscount.Text));
            member.Remark = txtRemark.Text.Trim();
            DatabaseProvider.GetInstance().UpdateMember(member);
            isedit = true;
            // Rereads the member so the account line and the formatted discount show what was
            // saved.
            Bind_Member();
            txtTipInfo.Text = "客户信息已保存。";
        }

        private void btnNewCar_Click(object sender, EventArgs e)
        {
            // Clearing the selection is what makes the next Save Car insert a car rather than
            // update one.
            lvCars.SelectedItems.Clear();
            foreach (TextBox t in new TextBox[] { txtCarNum, txtCarBrand, txtCarModel, txtCarColor, txtDriverName, txtDriverPhone, txtRunKilo })
                t.Text = "";
            txtCarNum.Focus();
        }

        /// <summary>
        /// 保存选中的车辆, 没有选中时添加新车辆
        /// </summary>
        private void btnSaveCar_Click(object sender, EventArgs e)
        {
            string num = Utils.ToDBC(txtCarNum.Text.Trim());
            // Same two-character minimum for plates that the quick-add form uses.
            if (num.Length < 2)
            {
                txtTipInfo.Text = "请填写车牌号码！";
                return;
            }
            CarsInfo car = null;
            if (lvCars.SelectedItems.Count > 0)
                car = DatabaseProvider.GetInstance().GetCarsInfo(Convert.ToInt32(lvCars.SelectedItems[0].Tag));
            // The duplicate lookup is skipped only when editing a car whose plate is unchanged.
            // Editing "A1" and keeping "A1" saves, but renaming it to a plate another car already
            // has is refused.
            if ((car == null || car.CarNum != num) && DatabaseProvider.GetInstance().ExistsCarsCarNum(num))
            {
                txtTipInfo.Text = "车牌号码已经存在！";
                return;
            }
            bool isNew = car == null;
            if (isNew)
            {
                // New cars take the member's cardid, and the fields this form does not show get
                // fixed defaults.
                car = new CarsInfo();
                car.CardId = cardid;
                car.CompanyName = "";
                car.CarFrameNum = "";
                car.EngNum = "";
                car.Remark = "";
                car.State = "可用";
                car.AgentId = -1;
                car.AgentTime = Convert.ToDateTime("1900-01-01");
                car.YearCheckDate = Convert.ToDateTime("1900-01-01");
                car.BuyCarDate = Convert.ToDateTime("1900-01-01");
                car.AddTime = DateTime.Now;
            }
            car.CarNum = num;
            car.CarBrand = txtCarBrand.Text.Trim();
            car.CarModel = txtCarModel.Text.Trim();
            car.CarColor = txtCarColor.Text.Trim();
            car.DriverName = txtDriverName.Text.Trim();
            car.PhoneNum = txtDriverPhone.Text.Trim();
            car.RunKilo = Utils.StrToInt(txtRunKilo.Text, 0);
            if (isNew)
                DatabaseProvider.GetInstance().CreateCars(car);
            else
                DatabaseProvider.GetInstance().UpdateCars(car);
            // Remembering the plate lets Bind_Cars reselect the saved car, including one that was
            // just inserted.
            carnum = num;
            isedit = true;
            Bind_Cars();
            txtTipInfo.Text = "车辆信息已保存。";
        }

        private void btnDelCar_Click(object sender, EventArgs e)
        {
            if (lvCars.SelectedItems.Count == 0)
            {
                txtTipInfo.Text = "请选择要删除的车辆！";
                return;
            }
            // Deletes only after the user answers Yes; the row's Tag gives the car id.
            if (MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要删除车辆【" + lvCars.SelectedItems[0].Text + "】吗？") == DialogResult.Yes)
            {
                DatabaseProvider.GetInstance().DeleteCars(Convert.ToInt32(lvCars.SelectedItems[0].Tag));
                isedit = true;
                // After the reload, the first remaining car is selected if carnum matches no
                // remaining plate.
                Bind_Cars();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frm_MemberView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key character 27 is Escape, which closes the form.
            if (e.KeyChar == 27)
                this.Close();
        }

        /// <summary>
        /// Builds both group boxes with ControlFactory. The column order given to lvCars must match
        /// the sub-items that Bind_Cars adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMember = new GroupBox();
            this.gbCars = new GroupBox();
            this.lvCars = ControlFactory.NewListView(14, 20, 668, 120, false, "车牌号码", 90, "品牌", 90, "型号", 90, "颜色", 70, "司机", 80, "司机电话", 100, "行驶里程", 80);
            this.cmbSex = new ComboBox();
            this.cmbSortId = new ComboBox();
            this.lblAccount = new Label();
            this.sysAlertPanel.SuspendLayout();
            this.gbMember.SuspendLayout();
            this.gbCars.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(718, 24);
            // 
            // gbMember
            // 
            this.gbMember.Location = new Point(12, 58);
            this.gbMember.Size = new Size(696, 170);
            this.gbMember.Text = "会员信息";
            this.txtCardId = ControlFactory.NewTextBox(84, 20, 130, 20);
            this.txtCardId.ReadOnly = true;
            this.txtName = ControlFactory.NewTextBox(310, 20, 130, 20);
            this.cmbSex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSex.Items.AddRange(new object[] { "男", "女" });
            this.cmbSex.Location = new Point(536, 20);
            this.cmbSex.Size = new Size(130, 20);
            this.cmbSortId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSortId.Location = new Point(84, 50);
            this.cmbSortId.Size = new Size(130, 20);
            this.txtPhone = ControlFactory.NewTextBox(310, 50, 130, 20);
            this.txtDiscount = ControlFactory.NewTextBox(536, 50, 130, 8);
            this.txtQQ = ControlFactory.NewTextBox(84, 80, 130, 20);
            this.txtEmail = ControlFactory.NewTextBox(310, 80, 130, 100);
            this.txtAddress = ControlFactory.NewTextBox(536, 80, 130, 100);
            this.txtRemark = ControlFactory.NewTextBox(84, 110, 582, 200);
            this.lblAccount.AutoSize = true;
            this.lblAccount.ForeColor = Color.Navy;
            this.lblAccount.Location = new Point(14, 144);
            this.gbMember.Controls.AddRange(new Control[] {
                ControlFactory.NewLabel("会员卡号：", 14, 20), this.txtCardId, ControlFactory.NewLabel("客户姓名：", 240, 20), this.txtName,
                ControlFactory.NewLabel("性别：", 466, 20), this.cmbSex, ControlFactory.NewLabel("会员分类：", 14, 50), this.cmbSortId,
                ControlFactory.NewLabel("联系电话：", 240, 50), this.txtPhone, ControlFactory.NewLabel("折扣率：", 466, 50), this.txtDiscount,
                ControlFactory.NewLabel("QQ：", 14, 80), this.txtQQ, ControlFactory.NewLabel("Email：", 240, 80), this.txtEmail,
                ControlFactory.NewLabel("地址：", 466, 80), this.txtAddress, ControlFactory.NewLabel("备注：", 14, 110), this.txtRemark, this.lblAccount });
            // 
            // gbCars
            // 
            this.gbCars.Location = new Point(12, 236);
            this.gbCars.Size = new Size(696, 250);
            this.gbCars.Text = "车辆信息";
            this.lvCars.SelectedIndexChanged += new EventHandler(this.lvCars_SelectedIndexChanged);
            this.gbCars.Controls.Add(this.lvCars);
            this.txtCarNum = ControlFactory.NewTextBox(84, 150, 130, 20);
            this.txtCarBrand = ControlFactory.NewTextBox(310, 150, 130, 20);
            this.txtCarModel = ControlFactory.NewTextBox(536, 150, 130, 20);
            this.txtCarColor = ControlFactory.NewTextBox(84, 180, 130, 20);
            this.txtDriverName = ControlFactory.NewTextBox(310, 180, 130, 20);
            this.txtDriverPhone = ControlFactory.NewTextBox(536, 180, 130, 20);
            this.txtRunKilo = ControlFactory.NewTextBox(84, 210, 130, 10);
            this.btnNewCar = ControlFactory.NewButton("新增车辆", 400, 210, 85, new EventHandler(this.btnNewCar_Click));
            this.btnSaveCar = ControlFactory.NewButton("保存车辆", 490, 210, 85, new EventHandler(this.btnSaveCar_Click));
            this.btnDelCar = ControlFactory.NewButton("删除车辆", 580, 210, 85, new EventHandler(this.btnDelCar_Click));
            this.gbCars.Controls.AddRange(new Control[] {
                ControlFactory.NewLabel("车牌号码：", 14, 150), this.txtCarNum, ControlFactory.NewLabel("品牌：", 240, 150), this.txtCarBrand,
                ControlFactory.NewLabel("型号：", 466, 150), this.txtCarModel, ControlFactory.NewLabel("颜色：", 14, 180), this.txtCarColor,
                ControlFactory.NewLabel("司机：", 240, 180), this.txtDriverName, ControlFactory.NewLabel("司机电话：", 466, 180), this.txtDriverPhone,
                ControlFactory.NewLabel("行驶里程：", 14, 210), this.txtRunKilo, this.btnNewCar, this.btnSaveCar, this.btnDelCar });
            // 
            // frm_MemberView
            // 
            this.btnSaveMember = ControlFactory.NewButton("保存客户信息", 250, 498, 85, new EventHandler(this.btnSaveMember_Click));
            this.btnExit = ControlFactory.NewButton("关闭", 380, 498, 85, new EventHandler(this.btnExit_Click));
            this.ClientSize = new Size(720, 536);
            this.Controls.Add(this.btnSaveMember);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.gbMember);
            this.Controls.Add(this.gbCars);
            this.Name = "frm_MemberView";
            this.Load += new EventHandler(this.frm_MemberView_Load);
            this.KeyPress += new KeyPressEventHandler(this.frm_MemberView_KeyPress);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.gbMember.ResumeLayout(false);
            this.gbMember.PerformLayout();
            this.gbCars.ResumeLayout(false);
            this.gbCars.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
