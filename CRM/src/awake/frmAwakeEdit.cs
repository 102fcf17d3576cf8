/*
 * Edits one stored reminder record. On load it fetches the record by awakeid, fills the member and
 * vehicle labels from related lookups, and loads the record's time, type, content and contact
 * result into the controls. The radio buttons and the check box enable or disable the time pickers
 * and the follow-up section as the user changes them. On confirm the record is saved from the
 * controls; if a follow-up is requested, a second write either updates the same record again or
 * creates a new one.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;

using Dalreria.Entity;
using Dalreria.Data;
using Dalreria.Common;
using CRM.UI;

namespace CRM.awake
{
    public partial class frmAwakeEdit : CRM.UI.frm_DialogForm
    {
        /// <summary>
        /// Set in Load and changed in place by btnOk_Click, so confirming relies on Load having
        /// found a record.
        /// </summary>
        Dalreria.Entity.AwakeInfo info = null;

        public frmAwakeEdit()
        {
            InitializeComponent();

            Title = "修改提醒";
        }

        private void frmAwakeEdit_Load(object sender, EventArgs e)
        {
            cmbType.Items.Clear();
            cmbType.Items.Add("欠款提醒");
            cmbType.Items.Add("生日提醒");
            cmbType.Items.Add("保险提醒");
            cmbType.Items.Add("年检提醒");
            cmbType.Items.Add("保养提醒");
            cmbType.Items.Add("次卡提醒");
            cmbType.Items.Add("服务提醒");
            cmbType.Items.Add("其他提醒");
           
            // The items are added before the style becomes DropDownList, so setting cmbType.Text
            // later picks an entry by its text.
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;

            info = DatabaseProvider.GetInstance().GetAwakeInfo(awakeid);
            // With no record for awakeid, the form closes at once with isedit set and nothing
            // filled in.
            if (info == null)
            {
                isedit = true;
                this.Close();
                return;
            }

           

            Dalreria.Entity.MemberInfo memberinfo = DatabaseProvider.GetInstance().GetMemberInfo(info.VipCode);
            // If the member is missing, loading stops after the message, leaving the labels, time,
            // type and content unfilled.
            if (memberinfo == null)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "本条提醒信息所属会员已经不存在，请删除！");
                return;
            }

            lblvipcode.Text = memberinfo.CardId;
            lblname.Text = memberinfo.Name;
            lblmobile.Text = memberinfo.TelNum;
            lblbirthday.Text = Utils.GetDate(memberinfo.BrithTime.ToString(), "");

            // The car list must be bound before Text is set, so that the saved plate number can
            // select its entry; the expiry dates are then looked up by whatever text the combo
            // shows.
            Bind_cars(memberinfo.CardId);
            cmbCarnum.Text = info.CarNum;
            Dalreria.Entity.CarsInfo carinfo = DatabaseProvider.GetInstance().GetCarsInfo(cmbCarnum.Text);
            if (carinfo != null)
            {
                lblyearcensor.Text = Utils.GetDate(carinfo.YearCheckDate.ToString(), "");
                lblsafe.Text = Utils.GetDate(carinfo.AgentTime.ToString(), "");
            }
            else lblyearcensor.Text = lblsafe.Text = "";

            
            dttime.Value = info.AwakeTime;
            cmbType.Text = info.Type;
            txtcontent.Text = info.Content;

            // Any stored result other than the contacted value is shown as not contacted.
            if (info.Result == "已联系")
                rbresultyes.Checked = true;
            else
                rbresultno.Checked = true;

            cbnext.Enabled = rbresultyes.Checked;

            groupBoxTime2.Enabled = cbnext.Enabled;

        }

        //绑定车牌号码
        private void Bind_cars(string cardid)
        {
            // Each row becomes a CarsInfo with only CarNum and Id filled.
            ArrayList myit = new ArrayList();

            using(IDataReader dr = DatabaseProvider.GetInstance().GetCarsDr(cardid))
            {
                while (dr.Read())
                {
                    CarsInfo info = new CarsInfo();
                    info.CarNum = dr["carnum"].ToString();
                    info.Id = int.Parse(dr["id"].ToString());
                    myit.Add(info);
                }
                dr.Close();
            }

            // A member with no cars leaves the combo unbound and editable, so the saved plate can
            // still appear as plain text.
            if (myit.Count > 0)
            {
                this.cmbCarnum.DataSource = myit;
                this.cmbCarnum.ValueMember = "id";
                this.cmbCarnum.DisplayMember = "carnum";
                this.cmbCarnum.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        private void cmbCarnum_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Dalreria.Entity.CarsInfo carinfo = DatabaseProvider.GetInstance().GetCarsInfo(cmbCarnum.Text);
            if (carinfo != null)
            {
                lblyearcensor.Text = Utils.GetDate(carinfo.YearCheckDate.ToString(), "");
                lblsafe.Text = Utils.GetDate(carinfo.AgentTime.ToString(), "");
            }
            else lblyearcensor.Text = lblsafe.Text = "";
        }

        private void rbtime_CheckedChanged(object sender, EventArgs e)
        {
            dttime.Enabled = rbtime.Checked;
        }

        /// <summary>
        /// The next-time group is usable only when contacted is chosen and the follow-up box is
        /// ticked. Switching radio buttons raises this handler for both buttons, so only the final
        /// state counts.
        /// </summary>
        private void rbresult_CheckedChanged(object sender, EventArgs e)
        {
            cbnext.Enabled = rbresultyes.Checked;
            groupBoxTime2.Enabled = rbresultyes.Checked && cbnext.Checked;

            // A contacted birthday reminder always gets a follow-up, preset to the same day next
            // year.
            if (rbresultyes.Checked && cmbType.Text == "生日提醒")
            {
                cbnext.Enabled = true;
                cbnext.Checked = true;
                groupBoxTime2.Enabled = true;
                rbtimeyear2.Checked = true;
            }
        }

        private void cbnext_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxTime2.Enabled = cbnext.Checked;
        }

        private void rbtime2_CheckedChanged(object sender, EventArgs e)
        {
            dttime2.Enabled = rbtime2.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtcontent.Text.Trim().Length <= 0)
            {
                this.txtTipInfo.Text = "请填写提醒内容！";
                return;
            }
            info.CarNum = cmbCarnum.Text;
            info.Type = cmbType.Text;
            info.Content = txtcontent.Text.Trim();

            // The preset options count from the moment of confirming, not from the picker. For
            // example, choosing next month on January 31 gives the last day of February, because
            // AddMonths clamps to the month's length.
            if (rbtimeweek.Checked) info.AwakeTime = DateTime.Now.AddDays(7);
            else if (rbtimemonth.Checked) info.AwakeTime = DateTime.Now.AddMonths(1);
            else if (rbtimeyear.Checked) info.AwakeTime = DateTime.Now.AddYears(1);
            else info.AwakeTime = dttime.Value;

            info.Result = rbresultno.Checked ? "未联系" : "已联系";

            Dalreria.Data.DatabaseProvider.GetInstance().UpdateAwakeInfo(info);

            // cbnext is enabled only while contacted is chosen, so a follow-up is never written
            // for an uncontacted record.
            if (cbnext.Enabled && cbnext.Checked)
            {
                // The same object is reused for the follow-up, so its result is reset after the
                // first write.
                info.Result = "未联系";
                if (rbtimeweek2.Checked) info.AwakeTime = DateTime.Now.AddDays(7);
                else if (rbtimemonth2.Checked) info.AwakeTime = DateTime.Now.AddMonths(1);
                else if (rbtimeyear2.Checked) info.AwakeTime = DateTime.Now.AddYears(1);
                else info.AwakeTime = dttime2.Value;

                // A birthday reminder is moved forward by rewriting the record just saved. Other
                // types add a new record and keep the contacted one as it stands.
                if (info.Type == "生日提醒")
                    Dalreria.Data.DatabaseProvider.GetInstance().UpdateAwakeInfo(info);
                else
                    Dalreria.Data.DatabaseProvider.GetInstance().CreateAwakeInfo(info);
            }

            MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "修改提醒成功！");

            isedit = true;
            this.Close();
        }


        /// <summary>
        /// Shared Leave handler: it trims the text and passes it through Utils.ToDBC.
        /// </summary>
        private void txt_Leave(object sender, EventArgs e)
        {
            Control ctr = (Control)sender;
            ctr.Text = Utils.ToDBC(ctr.Text.Trim());
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmAwakeEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)//esc键值
            {
                this.Close();
            }
        }
        private void frmAwakeEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control == true) && (e.KeyCode == Keys.Enter))//ctrl+Enter
            {
                // PerformClick runs the same content check and save as a mouse click.
                this.btnOk.PerformClick();
            }
        }
    }
}
