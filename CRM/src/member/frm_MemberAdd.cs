/*
 * Adds a new customer, with an optional car, a top-up and reminder records, through one reusable
 * dialog. Load fills the combo boxes from lookup data and the database, adds a runtime checkbox
 * that unlocks the top-up fields, and blanks the reminder date pickers. Leaving a text box
 * normalises its text, and the card-number box also strips non-digits, fills an empty value with a
 * new code and checks for duplicates. On confirm, AddMember runs Verify, then writes the member,
 * the car, the top-up with its ledger entry and the reminders, in that order. frm_Reset then
 * clears the fields so another customer can be entered without reopening the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using Dalreria.Config;
using Dalreria.Entity;
using Dalreria.Common;
using Dalreria.Utility;
using Dalreria.Data;
using CRM.UI;
using CRM.car;
using Dalreria.ControlList;
using System.Text.RegularExpressions;
using CRM.fullmoney;

namespace CRM.member
{
    public partial class frm_MemberAdd : frm_DialogForm
    {
        /// <summary>
        /// Card number to preselect; Load copies it into the card-number box before anything else
        /// runs.
        /// </summary>
        public String cardid = "";
        /// <summary>
        /// Runtime "top-up info" checkbox created in Load; frm_Reset checks it for null because it
        /// only exists after Load.
        /// </summary>
        CheckBox cb;
        /// <summary>
        /// Set to true both by the exit button and by FormClosed, so it ends up true however the
        /// dialog is closed.
        /// </summary>
        public bool isedit = false;
        /// <summary>
        /// Password taken from the password dialog; it stays empty unless that dialog returned OK,
        /// and it is written to MemberInfo.Pwd.
        /// </summary>
        public string strpwd="";
        /// <summary>
        /// Builds the designer controls first, then sets the base dialog's Title.
        /// </summary>
        public frm_MemberAdd()//添加
        {
            InitializeComponent();
            Title = "添加客户";
        }
        #region 加载

        /// <summary>
        /// Fills the lookups, then disables the top-up and reminder inputs until their checkboxes
        /// are ticked. The matching CheckedChanged handlers turn them back on.
        /// </summary>
        private void frm_MemberAdd_Load(object sender, EventArgs e)
        {
            txtMemberCardId.Text = cardid;
            bind_database();
            Bind_carbrand();
            Bind_MemberSort();
            Bind_Agent();
            txtPayMent.Enabled = false;
            txtPayVlue.Enabled = false;
            txtPayRemark.Enabled = false;
            cmbPayType.Enabled = false;
            checkBox1.Enabled = false;
            dtpBrithTime.Enabled = false;
            dtpAgentTime.Enabled = false;
            cmbAgent.Enabled = false;
            dtpYearCheckDate.Enabled = false;
            // Takes the first entry of the DefaultCarNum config value as the car-number prefix;
            // frm_Reset restores the same value after each save.
            txtCarNum.Text = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.DefaultCarNum.ToString())[0];
            //动态生成checkbox
            cb = new CheckBox();
            cb.Name = "cb";
            cb.Text = "充值信息";
            // A negative Y places the checkbox on the groupBox3 caption line, so it acts as that
            // group's header toggle.
            cb.Location = new System.Drawing.Point(10,-4);
            groupBox3.Controls.Add(cb);
            cb.CheckedChanged += new EventHandler(cb_CheckedChanged);
            // A single-space custom format makes a disabled picker show blank text. Its Value
            // still holds a date, so AddMember tests the reminder checkboxes, not the picker, when
            // deciding which date to save.
            dtpBrithTime.CustomFormat = " ";
            dtpBrithTime.Format = DateTimePickerFormat.Custom;
            dtpAgentTime.CustomFormat = " ";
            dtpAgentTime.Format = DateTimePickerFormat.Custom;
            dtpYearCheckDate.CustomFormat = " ";
            dtpYearCheckDate.Format = DateTimePickerFormat.Custom;

        }

        /// <summary>
        /// Builds three fixed lists (sex, top-up favour types and car colours). Only the favour
        /// list reads from the database.
        /// </summary>
        private void bind_database()
        {
            cmbSex.Items.Clear();
            List<BaseDataInfo> cblist = new List<BaseDataInfo>();
            BaseDataInfo item = new BaseDataInfo();
            item.Text = "男";
            item.Value = 0;
            cblist.Add(item);
            item = new BaseDataInfo();
            item.Text = "女";
            item.Value = 1;
            cblist.Add(item);
            // Items are cleared before binding, because a ComboBox cannot take a DataSource while
            // it still has manual items.
            cmbSex.DataSource = cblist;
            cmbSex.ValueMember = "value";
            cmbSex.DisplayMember = "text";
            cmbSex.DropDownStyle = ComboBoxStyle.DropDownList;
            //支付类型
            cmbPayType.Items.Clear();
            // Index 0 is always the "no favour" entry with id 0;
            // cmbPayType_SelectionChangeCommitted matches its display text and skips the favour
            // lookup, and frm_Reset selects index 0.
            List<FavourInfo> cblist2 = new List<FavourInfo>();
            FavourInfo mitem = new FavourInfo();
            mitem.FavourName = "充值无优惠";
            mitem.Id = 0;
            cblist2.Add(mitem);
            
            // Rows from the reader are appended after the "no favour" entry in reader order; each
            // row's id must parse as an int, or the loop throws.
            IDataReader dr = DatabaseProvider.GetInstance().GetFavourDr("充值优惠");
            while (dr.Read())
            {
                mitem = new FavourInfo();
                mitem.FavourName = dr["favourname"].ToString();
                mitem.Id = int.Parse(dr["id"].ToString());
                cblist2.Add(mitem);
            }
            // The reader is closed before binding, so the connection is not held while the form is
            // open.
            dr.Close();
            cmbPayType.DataSource = cblist2;
            cmbPayType.ValueMember = "id";
            cmbPayType.DisplayMember = "favourname";
            cmbPayType.DropDownStyle = ComboBoxStyle.DropDownList;
            //添加车颜色
            cmbCarColor.Items.Clear();
            // Colour values run from 0 to 10, with 0 as the "please choose" placeholder. AddMember
            // stores the colour's display text, not this value.
            List<BaseDataInfo> cblist1 = new List<BaseDataInfo>();
            BaseDataInfo item1 = new BaseDataInfo();
            item1.Text = "请选择";
            item1.Value = 0;
            cblist1.Add(item1);
            item1 = new BaseDataInfo();
            item1.Text = "银色";
            item1.Value = 1;
            cblist1.Add(item1);
            item1 = new BaseDataInfo();
            item1.Text = "白色/珍珠色";
            item1.Value = 2;
            cblist1.Add(item1);
            item1 = new BaseDataInfo();
            item1.Text = "灰色";
            item1.Value = 3;
            cblist1.Add(item1);
            item1 = new BaseDataInfo();
            item1.Text = "蓝色";
            item1.Value = 4;
            cblist1.Add(item1);
            item1 = new BaseDataInfo();
            item1.Text = "黑色";
            item1.Value = 5;
            cblist1.Add(item1);
            item1 = new BaseDataInfo();
            item1.Text = "红色";
            item1.Value = 6;
            cblist1.Add(item1);
            item1 = new BaseDataInfo();
            item1.Text = "褐色";
            item1.Value = 7;
            cblist1.Add(item1);
            item1 = new BaseDataInfo();
            item1.Text = "绿色";
            item1.Value = 8;
            cblist1.Add(item1);
            item1 = new BaseDataInfo();
            item1.Text = "黄色/金色";
            item1.Value = 9;
            cblist1.Add(item1);

            item1 = new BaseDataInfo();
            item1.Text = "其他";
            item1.Value = 10;
            cblist1.Add(item1);
            cmbCarColor.DataSource = cblist1;
            cmbCarColor.ValueMember = "value";
            cmbCarColor.DisplayMember = "text";
            cmbCarColor.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 绑定会员分类
        /// </summary>
        private void Bind_MemberSort()
        {
            // Rows from GetSortByParentId(2) become the member types; AddMember reads
            // SelectedValue as the sort id and falls back to 0.
            DataTable dt = DatabaseProvider.GetInstance().GetSortByParentId(2);
            cmbSortId.DataSource = dt;
            cmbSortId.ValueMember = "id";
            cmbSortId.DisplayMember = "sortname";
            cmbSortId.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 绑定汽车品牌
        /// </summary>
        private void Bind_carbrand()
        {

            DataSet dscarbrand = DatabaseProvider.GetInstance().GetCarBrandDs();
            // A blank row with id 0 is inserted at the top so that no brand is selected by
            // default; frm_Reset relies on index 0 being this row.
            DataRow dr = dscarbrand.Tables[0].NewRow();
            dr["brandname"] = "";
            dr["id"] = 0;
            dscarbrand.Tables[0].Rows.InsertAt(dr, 0);
            cmbBrandcar.DataSource = dscarbrand.Tables[0];
            cmbBrandcar.ValueMember = "id";
            cmbBrandcar.DisplayMember = "brandname";
            // DropDown lets the user type a brand not in the list; AddMember saves
            // cmbBrandcar.Text, so a typed name is stored as is.
            cmbBrandcar.DropDownStyle = ComboBoxStyle.DropDown;
        }
        /// <summary>
        /// 绑定保险公司
        /// </summary>
        private void Bind_Agent()
        {
            // Same pattern as the brand list: a blank row with id 0 comes first, but DropDownList
            // limits the choice to known insurers.
            DataSet dscompany = DatabaseProvider.GetInstance().GetInsurerDs();
            DataRow dr = dscompany.Tables[0].NewRow();
            dr["insurername"] = "";
            dr["id"] = 0;
            dscompany.Tables[0].Rows.InsertAt(dr, 0);
            cmbAgent.DataSource = dscompany.Tables[0];
            cmbAgent.ValueMember = "id";
            cmbAgent.DisplayMember = "insurername";
            cmbAgent.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        #endregion

        #region 事件
        #region checkbox
        /// <summary>
        /// Enables or disables every top-up input together. Verify and AddMember treat
        /// txtPayMent.Enabled as the signal that a top-up is to be validated and saved, so these
        /// controls must stay in step.
        /// </summary>
        void cb_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ss = (CheckBox)sender;
            if (ss.Checked)
            {
                txtPayMent.Enabled = true;
                txtPayVlue.Enabled = true;
                txtPayRemark.Enabled = true;
                cmbPayType.Enabled = true;
                checkBox1.Enabled = true;
            }
            else
            {
                txtPayMent.Enabled = false;
                txtPayVlue.Enabled = false;
                txtPayRemark.Enabled = false;
                cmbPayType.Enabled = false;
                checkBox1.Enabled = false;                
            }
        }
        #endregion

        #region 退出
        /// <summary>
        /// Sets isedit before closing; FormClosed sets it again.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            isedit = true;
            this.Close();
        }
        #endregion

        #region 添加会员
        /// <summary>
        /// Both the button and Ctrl+Enter (through PerformClick) go through AddMember.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddMember();
        }
        /// <summary>
        /// Runs the special card-number check, then Verify. After that it saves the member, then
        /// the car, top-up and reminders, and finally resets the form. If CreateMember returns 0 or
        /// less, nothing further is written and no message is shown.
        /// </summary>
        private void AddMember()
        {
            // Rejects this one exact literal before any other check; it is compared without
            // trimming.
            if (txtMemberCardId.Text == "000000000")//会员卡号滤除
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "不能使用该字符串作为会员卡号！");
                txtMemberCardId.Focus();
                return;
            }
            if (Verify())
            {
                // 创建会员对象
                MemberInfo clientinfo = new MemberInfo();
                clientinfo.CardId = txtMemberCardId.Text.Trim();
                // Sex is stored as the displayed text, not the bound value.
                clientinfo.Sex = cmbSex.Text;
                clientinfo.SortId = Utils.StrToInt(cmbSortId.SelectedValue, 0);
                clientinfo.Name = txtName.Text.Trim();
                clientinfo.AddTime = dtpAddTime.Value;
                clientinfo.TelNum = txtPhone.Text.Trim();
                clientinfo.Address = txtAddress.Text.Trim();
                clientinfo.Remark = txtRemark.Text.Trim();
                clientinfo.QQ = txtQQ.Text.Trim();
                clientinfo.HaveBrithAwake = chbBrithAwake.Checked;
                clientinfo.State = "可用";
                clientinfo.ShortName = "";
                clientinfo.OwedMoney = 0;
                clientinfo.Mark = 0;
                clientinfo.Email = txtEmail.Text.Trim();
                clientinfo.Pwd = strpwd;
                if (chbBrithAwake.Checked)
                {
                    clientinfo.BrithTime = dtpBrithTime.Value;
                }
                else
                {
                    // 1900-01-01 is the stored value for "no birthday reminder"; the car's
                    // insurance and yearly-check dates use the same value when unticked.
                    clientinfo.BrithTime = Convert.ToDateTime("1900-01-01");
                }
                clientinfo.Value = 0;
                // Safe to convert because Verify has already passed txtDiscount through
                // Utils.IsDoublePlus.
                clientinfo.Discount = Convert.ToDecimal(txtDiscount.Text);
                // 插入会员信息
                int mid = DatabaseProvider.GetInstance().CreateMember(clientinfo);
                // mid is the new member's id; the top-up record uses it as ClientId, while the car
                // and reminders are linked by card number.
                if (mid > 0)
                {
                    // A car row is written only when a car number is present. Leaving the
                    // car-number box empty also disables groupBox2 (see txt_Leave).
                    if (txtCarNum.Text.Length >= 1)
                    {
                        // 创建汽车对象
                        CarsInfo carinfo = new CarsInfo();
                        carinfo.CardId = txtMemberCardId.Text.Trim();
                        carinfo.CarNum = txtCarNum.Text.Trim();
                        carinfo.CarBrand = cmbBrandcar.Text;
                        carinfo.CarColor = cmbCarColor.Text;
                        carinfo.CarModel = txtCarModel.Text.Trim();
                        carinfo.ConsumeMoney = 0;
                        carinfo.Consumetimes = 0;
                        carinfo.DriverName = txtDriverName.Text.Trim();
                        carinfo.PhoneNum = txtDriverPhone.Text.Trim();
                        carinfo.RunKilo = Utils.StrToInt(txtRunKilo.Text.Trim(), 0);
                        // The car reuses the member's remark text; it has no remark box of its
                        // own.
                        carinfo.Remark = txtRemark.Text.Trim();
                        carinfo.CarFrameNum = txtCarFrameNum.Text.Trim();
                        carinfo.EngNum = txtEngNum.Text.Trim();
                        carinfo.BuyCarDate = dtpBuyCarDate.Value;
                        carinfo.HaveAgentAwake = chbAgentAwake.Checked;
                        carinfo.HaveYearCheck = chbYearCheck.Checked;
                        carinfo.CompanyName = "";
                        carinfo.State = "可用";
                        if (chbAgentAwake.Checked)
                        {
                            carinfo.AgentTime = dtpAgentTime.Value;
                            carinfo.AgentId = Convert.ToInt32(cmbAgent.SelectedValue);
                        }
                        else
                        {
                            carinfo.AgentTime = Convert.ToDateTime("1900-01-01");
                            // AgentId -1 marks "no insurer" when the insurance reminder is off;
                            // when it is on, the selected insurer id is used, which may be the
                            // blank row's 0.
                            carinfo.AgentId = -1;
                        }
                        if (chbYearCheck.Checked)
                        {
                            carinfo.YearCheckDate = dtpYearCheckDate.Value;
                        }
                        else
                        {
                            carinfo.YearCheckDate = Convert.ToDateTime("1900-01-01");
                        }
                        carinfo.AddTime = DateTime.Now;
                        //车牌号码：允许为空字符串
                        DatabaseProvider.GetInstance().CreateCars(carinfo);
                    }
                    //添加充值选项
                    if (txtPayMent.Enabled == true)
                    {
                        // BeforeMoney is the amount actually paid, and Money is the balance after
                        // any favour. Example: pay 1000 with a favour that gives 1100 stores 1000
                        // and 1100.
                        FullMoneyInfo fullmoney = new FullMoneyInfo();
                        fullmoney.ClientId = mid;
                        fullmoney.BeforeMoney = Convert.ToDecimal(txtPayMent.Text.Trim());
                        fullmoney.Money = Convert.ToDecimal(txtPayVlue.Text.Trim());
                        fullmoney.FavourType = cmbPayType.Text;
                        // The returned id links the ledger entry (ObjectId) and the printed
                        // voucher to this top-up.
                        int fullid = DatabaseProvider.GetInstance().CreateFullMoney(fullmoney);
                        //往来记帐
                        MoneyInOutInfo moneyinout = new MoneyInOutInfo();
                        moneyinout.InOut = "收入";
                        moneyinout.SortId = 36;
                        // The ledger records the cash received (the payment before any favour),
                        // not the credited balance.
                        moneyinout.Money = fullmoney.BeforeMoney;
                        moneyinout.Remark = "会员【" + txtMemberCardId.Text + "】充值收入，收入：" + fullmoney.BeforeMoney + "元";
                        moneyinout.Adminid = Program.adminInfo.Id;
                        moneyinout.ObjectId = fullid.ToString();
                        moneyinout.AddTime = System.DateTime.Now;
                        DatabaseProvider.GetInstance().CreateMoneyInOut(moneyinout);
                        //打印充值凭条
                        if (checkBox1.Checked)
                        {
                            frmFullMoneyPrint show = new frmFullMoneyPrint();
                            show.CardId = txtMemberCardId.Text.Trim();
                            show.FullMoneyId = fullid;
                            show.ShowDialog();
                        }
                    }
                    // Reminders are written after the car and top-up and keyed by the trimmed card
                    // number; the return value is not used here.
                    EditAwake(txtMemberCardId.Text.Trim(), txtCarNum.Text.Trim());
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "添加会员成功！");
                    frm_Reset();
                    
                }
            }
        }
        /// <summary>
        /// 创建提醒记录
        /// </summary>
        /// <param name="vipcode"></param>
        private bool EditAwake(string vipcode, string carnum)
        {
            // Writes up to three reminders (birthday, yearly check, insurance) and returns true if
            // any of them was created or updated.
            bool tag = false;
            AwakeInfo awakeinfo;
            if (chbBrithAwake.Checked)
            {
                awakeinfo = new AwakeInfo();
                awakeinfo.VipCode = vipcode;
                awakeinfo.CarNum = carnum;
                awakeinfo.Type = "生日提醒";
                // Compares "MM-dd" strings; zero padding makes string order match calendar order.
                // Example: birthday 05-20 and today 03-10 gives "05-20" >= "03-10", so the
                // reminder falls on this year's 05-20. If today is 06-01, it falls on next year's
                // 05-20.
                if (dtpBrithTime.Value.ToString("MM-dd").CompareTo(System.DateTime.Now.ToString("MM-dd")) >= 0)
                {
                    // AddYears moves the birth date to the target year; a 02-29 birthday becomes
                    // 02-28 in a non-leap year.
                    awakeinfo.AwakeTime = dtpBrithTime.Value.Date.AddYears(System.DateTime.Now.Year - dtpBrithTime.Value.Year);
                }
                else
                {
                    awakeinfo.AwakeTime = dtpBrithTime.Value.Date.AddYears(System.DateTime.Now.AddYears(1).Year - dtpBrithTime.Value.Year);
                }
                awakeinfo.Content = "客户生日，记得发短信祝福！";
                awakeinfo.Result = "未联系";
                // The birthday reminder is kept as one record per card: an existing id of 1 or
                // more is updated, otherwise a new record is created.
                awakeinfo.AwakeId = DatabaseProvider.GetInstance().IsExistAwakeBirthday(vipcode);
                if (awakeinfo.AwakeId >= 1)
                {
                    DatabaseProvider.GetInstance().UpdateAwakeBirthday(awakeinfo);
                }
                else
                {
                    DatabaseProvider.GetInstance().CreateAwakeInfo(awakeinfo);
                }
                tag = true;
            }
            if (chbYearCheck.Checked)
            {
                // Only dates today or later are written; a yearly-check date in the past is
                // skipped silently, as is one already stored for this card with the same type and
                // date.
                if (dtpYearCheckDate.Value.ToString("yyyy-MM-dd").CompareTo(System.DateTime.Now.ToString("yyyy-MM-dd")) >= 0)
                {
                    if (!DatabaseProvider.GetInstance().IsExistAwakeInfo(vipcode, "年检提醒",dtpYearCheckDate.Value))
                    {
                        awakeinfo = new AwakeInfo();
                        awakeinfo.VipCode = vipcode;
                        awakeinfo.CarNum = carnum;
                        awakeinfo.Type = "年检提醒";
                        awakeinfo.AwakeTime = dtpYearCheckDate.Value;
                        awakeinfo.Content = "客户年检到期";
                        awakeinfo.Result = "未联系";
                        DatabaseProvider.GetInstance().CreateAwakeInfo(awakeinfo);
                        tag = true;
                    }
                }
            }
            if (chbAgentAwake.Checked)
            {
                // Same rules as the yearly check: future or current dates only, and no duplicate
                // for the same card, type and date.
                if (dtpAgentTime.Value.ToString("yyyy-MM-dd").CompareTo(System.DateTime.Now.ToString("yyyy-MM-dd")) >= 0)
                {
                    if (!DatabaseProvider.GetInstance().IsExistAwakeInfo(vipcode, "保险提醒", dtpAgentTime.Value))
                    {
                        awakeinfo = new AwakeInfo();
                        awakeinfo.VipCode = vipcode;
                        awakeinfo.CarNum = carnum;
                        awakeinfo.Type = "保险提醒";
                        awakeinfo.AwakeTime = dtpAgentTime.Value;
                        awakeinfo.Content = "客户保险到期";
                        awakeinfo.Result = "未联系";
                        DatabaseProvider.GetInstance().CreateAwakeInfo(awakeinfo);
                        tag = true;
                    }
                }
            }
            return tag;
        }
        /// <summary>
        /// 检测填写信息是否合法
        /// </summary>
        /// <returns></returns>
        private bool Verify()
        {
            #region 会员信息
            if (String.IsNullOrEmpty(txtMemberCardId.Text))
            {
                txtTipInfo.Text = "请填写会员卡号！";
                return false;
            }
            if (txtMemberCardId.Text.Length == 0)
            {
                txtTipInfo.Text = "请输入纯数字会员卡号！";
                return false;
            }
            // The limit of 10 matches the check in txt_Leave, which strips non-digits first.
            if (txtMemberCardId.Text.Length > 10)
            {
                txtTipInfo.Text = "请输入十位数字以下的纯数字会员卡号！";
                return false;
            }
            // Checked again here, because txt_Leave only checks when the box loses focus and the
            // record may have been taken since.
            if (DatabaseProvider.GetInstance().ExistsMemberCardId(txtMemberCardId.Text))//判断会员卡号是否重复
            {
                txtTipInfo.Text = "会员卡号被占用，请重新填写！";
                return false;
            }
            if (!Utils.IsDoublePlus(txtDiscount.Text))
            {
                txtTipInfo.Text = "请填写正确的折扣率！";
                return false;
            }
            #endregion

            #region 汽车信息
            // Duplicate car numbers are rejected against existing car records.
            if (DatabaseProvider.GetInstance().ExistsCarsCarNum(txtCarNum.Text))//判断车牌号码是否重复
            {
                txtTipInfo.Text = "车牌号码已经存在！";
                return false;
            }
            #endregion
            // Payment is validated only when the top-up fields are enabled, matching the condition
            // AddMember uses to save the top-up.
            if (txtPayMent.Enabled == true)
            {
                //充值验证
                if (!Utils.IsDoublePlus(txtPayMent.Text.Trim()))
                {
                    txtTipInfo.Text = "请输入正确的实际付款金额！";
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 车牌号码处理
        /// <summary>
        /// 按钮打开地区简称窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCarNum_Click(object sender, EventArgs e)
        {
            // Replaces the whole car number with the region prefix chosen in the province dialog;
            // any text already typed is lost.
            CRM.car.frmProvince frmCarProvince = new frmProvince();
            if (frmCarProvince.ShowDialog() == DialogResult.OK)
            {
                txtCarNum.Text = frmCarProvince.province;
            }
        }
        #endregion

        #region 车品品牌
        /// <summary>
        /// The brand dialog is modal; when it returns a non-empty name, the list is reloaded so the
        /// new brand appears.
        /// </summary>
        private void btnAddCarBrand_Click(object sender, EventArgs e)
        {
            frmCarBrand formcarband = new frmCarBrand();
            formcarband.ShowDialog();
            
            if (formcarband.strCarBrand.Length >= 1)
            {
                Bind_carbrand();
                // Set after rebinding, because re-setting DataSource resets the selection.
                cmbBrandcar.Text = formcarband.strCarBrand;
            }
        }
        #endregion 车品品牌

        #region 保险提醒设置
        /// <summary>
        /// Ticking the box shows a real date and unlocks the insurer list; unticking it blanks the
        /// picker again with the single-space custom format.
        /// </summary>
        private void chbAgentAwake_CheckedChanged(object sender, EventArgs e)
        {
            if (chbAgentAwake.Checked)
            {
                dtpAgentTime.Enabled = true;
                cmbAgent.Enabled = true;
                dtpAgentTime.CustomFormat = " ";
                dtpAgentTime.Format = DateTimePickerFormat.Long;
            }
            else
            {
                dtpAgentTime.Enabled = false;
                cmbAgent.Enabled = false;
                dtpAgentTime.CustomFormat = " ";
                dtpAgentTime.Format = DateTimePickerFormat.Custom;
            }
        }
        #endregion
        #region 年检提醒设置
        private void chbYearCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (chbYearCheck.Checked)
            {
                dtpYearCheckDate.Enabled = true;
                dtpYearCheckDate.CustomFormat = " ";
                dtpYearCheckDate.Format = DateTimePickerFormat.Long;
            }
            else
            {
                dtpYearCheckDate.Enabled = false;
                dtpYearCheckDate.CustomFormat = " ";
                dtpYearCheckDate.Format = DateTimePickerFormat.Custom;
            }
        }
        #endregion
        #region 生日提醒设置
        private void chbBrithAwake_CheckedChanged(object sender, EventArgs e)
        {
            if (chbBrithAwake.Checked)
            {
                dtpBrithTime.Enabled = true;
                dtpBrithTime.CustomFormat = " ";
                dtpBrithTime.Format = DateTimePickerFormat.Long;
            }
            else
            {
                dtpBrithTime.Enabled = false;
                dtpBrithTime.CustomFormat = " ";
                dtpBrithTime.Format = DateTimePickerFormat.Custom;
            }
        }
        #endregion

        #region 快捷键
        private void frm_MemberAdd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape, so the key closes the form.
            if (e.KeyChar == 27)
            {
                Close();
            }
        }
        #endregion

        #region 失去焦点
        /// <summary>
        /// Shared Leave handler: trims every box and passes it through Utils.ToDBC, then runs extra
        /// steps for the card-number, payment and car-number boxes.
        /// </summary>
        private void txt_Leave(object sender, EventArgs e)
        {
            Control ss = (Control)sender;
            ss.Text = Utils.ToDBC(ss.Text.Trim());
            if (ss.Name == "txtMemberCardId")
            {
                if (txtMemberCardId.Text.Length > 0)
                {
                    // Removes every non-digit character, so "A12-34" becomes "1234".
                    txtMemberCardId.Text = System.Text.RegularExpressions.Regex.Replace(txtMemberCardId.Text, @"\D", "");
                    if (txtMemberCardId.Text.Length == 0)
                    {
                        txtTipInfo.Text = "请输入纯数字会员卡号！";
                        return;
                    }
                    if (txtMemberCardId.Text.Length > 10)
                    {
                        txtTipInfo.Text = "请输入十位数字以下的纯数字会员卡号！";
                        return;
                    }
                    if (DatabaseProvider.GetInstance().ExistsMemberCardId(txtMemberCardId.Text))//判断会员卡号是否重复
                    {
                        txtTipInfo.Text = "该会卡号已经被使用！";
                        // The add button stays disabled until a later Leave on this box finds a
                        // card number that is free.
                        btnAdd.Enabled = false;
                        return;
                    }
                    btnAdd.Enabled = true;
                }
                else
                {
                    // An empty card box is filled with a new code from GetNewVipcode; this code
                    // skips the duplicate check.
                    txtMemberCardId.Text = DatabaseProvider.GetInstance().GetNewVipcode();
                }
            }
            if (ss.Name == "txtPayMent")
            {
                // Copies the plain payment into the balance. Leaving this box after choosing a
                // favour overwrites the computed balance, so the favour type must be chosen again.
                txtPayVlue.Text = txtPayMent.Text;
            }
            if (ss.Name == "txtCarNum")
            {
                // An empty car number disables the whole car-details group; AddMember also skips
                // the car record in that case.
                if (txtCarNum.Text.Length == 0)
                    groupBox2.Enabled = false;
                else
                    groupBox2.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// 实际金额应变优惠金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPayType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A non-numeric payment leaves the balance unchanged and only shows a tip.
            if (!Utils.IsDoublePlus(txtPayMent.Text))
            {
                txtTipInfo.Text = "请填写正确的充值金额！";
                return;
            }
            // Matches the first list entry by its display text, not by id 0.
            if (cmbPayType.Text == "充值无优惠")
            {
                txtPayVlue.Text = txtPayMent.Text;
            }
            else
            {
                FavourInfo fvinfo = DatabaseProvider.GetInstance().GetFavourInfo(cmbPayType.Text);
                if (fvinfo != null)
                {
                    // The favour is applied once per full IReal step. Example: pay 1000, IReal
                    // 300, Favour 40 gives rn = floor(3.33) = 3 and cn = 120, so the balance is
                    // 1120.
                    decimal rn = Math.Floor(Convert.ToDecimal(txtPayMent.Text) / fvinfo.IReal);
                    decimal cn = rn * fvinfo.Favour;
                    txtPayVlue.Text = (Convert.ToDecimal(txtPayMent.Text) + cn).ToString();
                }
            }
        }
               
        private void frm_MemberAdd_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter confirms the form, matching the add button's caption.
            if (e.Control && e.KeyCode == Keys.Return)
            {
                btnAdd.PerformClick();
            }
        }

        /// <summary>
        /// On Enter in the card box, the text is normalised, everything up to and including the
        /// last ';' is dropped, the remaining non-digits are removed, and focus moves to the type
        /// box. Example: "xy;123;4567" becomes "4567".
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control ss = (Control)sender;
            if (e.KeyChar == '\r')
            {
                if (ss.Name == "txtMemberCardId")
                {
                    ss.Text = Utils.ToDBC(ss.Text.Trim());
                    txtMemberCardId.Text = System.Text.RegularExpressions.Regex.Replace(txtMemberCardId.Text, ".*[\\;]", "");
                    txtMemberCardId.Text = System.Text.RegularExpressions.Regex.Replace(txtMemberCardId.Text, @"\D", "");
                    cmbSortId.Focus();
                }
            }
        }

        /// <summary>
        /// Clears the entry fields so the next customer can be added; it runs only after a
        /// successful save.
        /// </summary>
        private void frm_Reset()
        {
            txtMemberCardId.Text = "";
            cmbSortId.SelectedIndex = 0;
            // The car number goes back to the configured default prefix rather than empty, so
            // groupBox2 is not disabled by the reset.
            txtCarNum.Text = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.DefaultCarNum.ToString())[0];
            txtName.Text = "";
            cmbSex.SelectedIndex = 0;
            txtPhone.Text = "";
            txtAddress.Text = "";
            txtQQ.Text = "";
            txtEmail.Text = "";
            txtDiscount.Text = "1.00";
            txtRemark.Text = "";
            cmbBrandcar.SelectedIndex = 0;
            txtCarModel.Text = "";
            cmbCarColor.SelectedIndex = 0;
            txtDriverName.Text = "";
            txtDriverPhone.Text = "";
            txtRunKilo.Text = "";
            txtCarFrameNum.Text = "";
            txtEngNum.Text = "";
            // Buy date returns to 1900-01-01, the same value used elsewhere for "no date".
            dtpBuyCarDate.Value = Convert.ToDateTime("1900-01-01");
            txtPayMent.Enabled = false;
            txtPayVlue.Enabled = false;
            txtPayRemark.Enabled = false;
            cmbPayType.Enabled = false;
            checkBox1.Enabled = false;
            dtpBrithTime.Enabled = false;
            dtpAgentTime.Enabled = false;
            cmbAgent.Enabled = false;
            dtpYearCheckDate.Enabled = false;
            dtpBrithTime.CustomFormat = " ";
            dtpBrithTime.Format = DateTimePickerFormat.Custom;
            dtpAgentTime.CustomFormat = " ";
            dtpAgentTime.Format = DateTimePickerFormat.Custom;
            dtpYearCheckDate.CustomFormat = " ";
            dtpYearCheckDate.Format = DateTimePickerFormat.Custom;
            // Unticking cb fires cb_CheckedChanged, which disables the top-up controls again,
            // matching the lines above.
            if (cb != null)
                cb.Checked = false;
            txtPayMent.Text = "";
            // Returns to the "no favour" entry, which bind_database always puts at index 0.
            cmbPayType.SelectedIndex = 0;
            txtPayVlue.Text = "";         
            txtPayRemark.Text = "";
            checkBox1.Checked = false;
            txtTipInfo.Text = "";
        }

        /// <summary>
        /// Fires on every close, including Escape and the exit button, so isedit is always true
        /// once the form is gone.
        /// </summary>
        private void frm_MemberAdd_FormClosed(object sender, FormClosedEventArgs e)
        {
            isedit = true;
        }
        #endregion

        //# 设置密码
        private void btnSetPwd_Click(object sender, EventArgs e)
        {
            // The password is kept only if the dialog returns OK; cancelling leaves any earlier
            // value in place.
            frm_MemberPwdCreate frms = new frm_MemberPwdCreate();
            if (frms.ShowDialog() == DialogResult.OK)
            {
                strpwd = frms.strpwd;
            }
        }
    }
}
