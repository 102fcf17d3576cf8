/*
 * Builds a sales report form whose tabs each show totals and four ranked lists for one date range:
 * today, the current month, the current quarter, the current year, or a range picked by the user.
 * Selecting a tab (and loading the form) runs tabControl1_SelectedIndexChanged, which computes the
 * range, stores it in startdate/enddate, asks DatabaseProvider for count and money totals, derives
 * an average per client from the label text, and calls the four BingData_ methods to fill that
 * tab's ListViews. The custom-range tab can also be refreshed by butrep_Click. The key handlers
 * close the form on Escape and move focus between the two pickers and the report button.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Dalreria.Data;
using Dalreria.Entity;

namespace CRM.reporting
{
    public partial class frmreporting : System.Windows.Forms.Form
    {
        /// <summary>
        /// Start and end of the range last queried, passed as strings to every DatabaseProvider
        /// call; each refresh overwrites both, so they always match the tab filled most recently.
        /// </summary>
        protected string startdate = "";
        protected string enddate = "";

        /// <summary>
        /// The today-to-tomorrow range set here is replaced when Load fills the selected tab.
        /// </summary>
        public frmreporting()
        {
            startdate = DateTime.Now.ToString("yyyy-MM-dd");
            // The end is the day after the start, formatted with the current culture's short date
            // pattern, while the start uses the fixed yyyy-MM-dd pattern.
            enddate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")).AddDays(1).ToShortDateString();

            InitializeComponent();

            this.StartPosition = FormStartPosition.CenterParent;


            // The pickers display a custom year-month-day pattern; later code reads their Text
            // back through DateTime.Parse, so this format must stay parseable.
            dtpstatr.Format = DateTimePickerFormat.Custom;
            dtpstatr.CustomFormat = "yyyy年MM月dd日";
            dtpend.Format = DateTimePickerFormat.Custom;
            dtpend.CustomFormat = "yyyy年MM月dd日";
        }

        /// <summary>
        /// Fills the tab that is selected when the form opens by reusing the tab-change handler.
        /// </summary>
        private void frmreporting_Load(object sender, EventArgs e)
        {            
            tabControl1_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Branches on the selected tab index: 1 month, 2 quarter, 3 year, 4 custom range, and any
        /// other index (including 0) today. Each branch follows the same order: set the range, fill
        /// the four total labels, compute the average from them, then fill the four lists.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                // Month range runs from the 1st of this month to the 1st of next month.
                startdate = DateTime.Now.ToString("yyyy-MM-01");
                enddate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01")).AddMonths(1).ToShortDateString();

                lbl_lm_transcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthCount(startdate, enddate).ToString();
                lbl_lm_clientcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthClientCount(startdate, enddate).ToString();
                lbl_lm_money.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthMoney(startdate, enddate).ToString();
                lbl_lm_nomoney.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthNoMoney(startdate, enddate).ToString();
                decimal avgmoney = 0;
                // The average divides the money label by the client-count label, both parsed back
                // from their text; a count shown as "0" gives 0.00 and avoids a division by zero.
                // Example: money 1500 and 4 clients give 375.00.
                if (lbl_lm_clientcount.Text == "0")
                    avgmoney = 0;
                else
                    avgmoney = decimal.Parse(lbl_lm_money.Text) / decimal.Parse(lbl_lm_clientcount.Text);
                lbl_lm_avg.Text = avgmoney.ToString("0.00");

                BingData_Client(this.lv_lm_client, startdate, enddate);
                BingData_Item(this.lv_lm_item, startdate, enddate);
                BingData_ClientSource(this.lv_lm_source, startdate, enddate);
                BingData_ClientGroup(this.lv_lm_group, startdate, enddate);
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                // (Month - 1) % 3 is how far the current month sits into its quarter. Example for
                // August: (8 - 1) % 3 = 1, so the start moves back one month to July 1 and the end
                // moves forward 3 - 1 = 2 months to October 1.
                startdate = DateTime.Now.AddMonths(0 - ((DateTime.Now.Month - 1) % 3)).ToString("yyyy-MM-01");
                enddate = DateTime.Parse(DateTime.Now.AddMonths(3 - ((DateTime.Now.Month - 1) % 3)).ToString("yyyy-MM-01")).ToShortDateString();

                lbl_q_transcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthCount(startdate, enddate).ToString();
                lbl_q_clientcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthClientCount(startdate, enddate).ToString();
                lbl_q_money.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthMoney(startdate, enddate).ToString();
                lbl_q_nomoney.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthNoMoney(startdate, enddate).ToString();
                decimal avgmoney = 0;
                if (lbl_q_clientcount.Text == "0")
                    avgmoney = 0;
                else
                    avgmoney = decimal.Parse(lbl_q_money.Text) / decimal.Parse(lbl_q_clientcount.Text);
                lbl_q_avg.Text = avgmoney.ToString("0.00");

                BingData_Client(this.lv_q_client, startdate, enddate);
                BingData_Item(this.lv_q_item, startdate, enddate);
                BingData_ClientSource(this.lv_q_source, startdate, enddate);
                BingData_ClientGroup(this.lv_q_group, startdate, enddate);
            }
            else if (tabControl1.SelectedIndex == 3)
            {
                // Year range runs from January 1 of this year to January 1 of next year.
                startdate = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).ToShortDateString();
                enddate = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).AddYears(1).ToShortDateString();

                lbl_y_transcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthCount(startdate, enddate).ToString();
                lbl_y_clientcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthClientCount(startdate, enddate).ToString();
                lbl_y_money.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthMoney(startdate, enddate).ToString();
                lbl_y_nomoney.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthNoMoney(startdate, enddate).ToString();
                decimal avgmoney = 0;
                if (lbl_y_clientcount.Text == "0")
                    avgmoney = 0;
                else
                    avgmoney = decimal.Parse(lbl_y_money.Text) / decimal.Parse(lbl_y_clientcount.Text);
                lbl_y_avg.Text = avgmoney.ToString("0.00");

                BingData_Client(this.lv_y_client, startdate, enddate);
                BingData_Item(this.lv_y_item, startdate, enddate);
                BingData_ClientSource(this.lv_y_source, startdate, enddate);
                BingData_ClientGroup(this.lv_y_group, startdate, enddate);
            }
            else if (tabControl1.SelectedIndex == 4)
            {
                // Both pickers are reset to today whenever this tab is selected, so a range picked
                // earlier is replaced by a one-day range.
                dtpstatr.Value = DateTime.Today;
                dtpend.Value = DateTime.Today;

                startdate = DateTime.Parse(dtpstatr.Text).ToShortDateString();
                // The end is one day past the picked end date, so the upper bound is the start of
                // the following day.
                enddate = DateTime.Parse(dtpend.Text).AddDays(1).ToShortDateString();
                
                lbl_r_transcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthCount(startdate, enddate).ToString();
                lbl_r_clientcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthClientCount(startdate, enddate).ToString();
                lbl_r_money.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthMoney(startdate, enddate).ToString();
                lbl_r_nomoney.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthNoMoney(startdate, enddate).ToString();
                decimal avgmoney = 0;
                if (lbl_r_clientcount.Text == "0")
                    avgmoney = 0;
                else
                    avgmoney = decimal.Parse(lbl_r_money.Text) / decimal.Parse(lbl_r_clientcount.Text);
                lbl_r_avg.Text = avgmoney.ToString("0.00");

                BingData_Client(this.lv_r_client, startdate, enddate);
                BingData_Item(this.lv_r_item, startdate, enddate);
                BingData_ClientSource(this.lv_r_source, startdate, enddate);
                BingData_ClientGroup(this.lv_r_group, startdate, enddate);
            }
            else
            {
                // Default branch covers today only, ending at the start of tomorrow.
                startdate = DateTime.Now.ToString("yyyy-MM-dd");
                enddate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")).AddDays(1).ToShortDateString();

                lbl_m_transcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthCount(startdate, enddate).ToString();
                lbl_m_clientcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthClientCount(startdate, enddate).ToString();
                lbl_m_money.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthMoney(startdate, enddate).ToString();
                lbl_m_nomoney.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthNoMoney(startdate, enddate).ToString();
                decimal avgmoney = 0;
                if (lbl_m_clientcount.Text == "0")
                    avgmoney = 0;
                else
                    avgmoney = decimal.Parse(lbl_m_money.Text) / decimal.Parse(lbl_m_clientcount.Text);
                lbl_m_avg.Text = avgmoney.ToString("0.00");

                BingData_Client(this.lv_m_client, startdate, enddate);
                BingData_Item(this.lv_m_item, startdate, enddate);
                BingData_ClientSource(this.lv_m_source, startdate, enddate);
                BingData_ClientGroup(this.lv_m_group, startdate, enddate);
            }
        }

        /// <summary>
        /// Fills the top-client list: for each row of GetTop10Client it makes one more
        /// GetClientInfo call for that client, then writes VIP code, name, the summoney column with
        /// a currency sign and two decimals, and car licence. The client id is kept in Tag. The
        /// list is cleared first, so each call replaces the earlier rows.
        /// </summary>
        public void BingData_Client(ListView listview,string sd,string ed)
        {
            listview.Items.Clear();
            IDataReader reader = DatabaseProvider.GetInstance().GetTop10Client(sd, ed);
            while (reader.Read())
            {
                ListViewItem item = new ListViewItem();
                item.Tag = reader["clientid"].ToString();
                item.SubItems.Clear();
                // clientid must parse as an int; a non-numeric value throws FormatException before
                // the row is added.
                ClientInfo info = DatabaseProvider.GetInstance().GetClientInfo(int.Parse(reader["clientid"].ToString()));
                item.SubItems[0].Text = info.VipCode;
                item.SubItems.Add(info.Name);
                item.SubItems.Add("￥" + Convert.ToDecimal(reader["summoney"].ToString()).ToString("0.00"));
                item.SubItems.Add(info.CarLicence);
                listview.Items.Add(item);
            }
            reader.Close();
        }

        /// <summary>
        /// Fills the top-item list with a display name and the summed money. The name comes from a
        /// different lookup depending on parentid; the raw item id is kept in Tag.
        /// </summary>
        public void BingData_Item(ListView listview, string sd, string ed)
        {
            listview.Items.Clear();
            IDataReader reader = DatabaseProvider.GetInstance().GetTop10Item(sd, ed);
            while (reader.Read())
            {
                ListViewItem item = new ListViewItem();
                item.Tag = reader["item"].ToString();
                item.SubItems.Clear();
                string itemname = "";
                // A parentid of 4 takes the name from the consumption item table, 5 from the
                // times-card table, any other positive value from GetBaseDataText keyed by
                // parentid and item. Zero or negative goes to the product lookup.
                if (int.Parse(reader["parentid"].ToString()) > 0)
                {
                    if (int.Parse(reader["parentid"].ToString()) == 4)
                    {
                        ConsumptionItemInfo cinfo = DatabaseProvider.GetInstance().GetConsumptionItemInfo(int.Parse(reader["item"].ToString()));
                        // When the consumption or times-card record is not found, the name stays
                        // empty and the row is still added.
                        if(cinfo!=null)
                            itemname = cinfo.ConsumptionName;
                    }
                    else if (int.Parse(reader["parentid"].ToString()) == 5)
                    {
                        TimesCardItemInfo tinfo = DatabaseProvider.GetInstance().GetTimesCardItemInfo(int.Parse(reader["item"].ToString()));
                        if(tinfo!=null)
                            itemname = tinfo.TimesCardName;
                    }
                    else
                    {
                        itemname = DatabaseProvider.GetInstance().GetBaseDataText(
                            int.Parse(reader["parentid"].ToString()), int.Parse(reader["item"].ToString()));
                    }
                }
                else
                {
                    // Product names get a fixed suffix so they can be told apart from the other
                    // kinds of items.
                    itemname = DatabaseProvider.GetInstance().KC_GetProductFields("name", int.Parse(reader["item"].ToString())) + "(库存)";
                }
                item.SubItems[0].Text = itemname;
                item.SubItems.Add("￥" + Convert.ToDecimal(reader["summoney"].ToString()).ToString("0.00"));
                listview.Items.Add(item);
            }
            reader.Close();
        }

        /// <summary>
        /// Fills the client-source list with source name, the countsource column and the moneys
        /// column. A source id of 0 or less keeps the fixed fallback label instead of a lookup.
        /// </summary>
        public void BingData_ClientSource(ListView listview, string sd, string ed)
        {
            listview.Items.Clear();
            IDataReader reader = DatabaseProvider.GetInstance().GetTop10ClientSource(sd, ed);
            while (reader.Read())
            {
                ListViewItem item = new ListViewItem();
                item.Tag = reader["clientsource"].ToString();
                item.SubItems.Clear();
                string itemname = "无来源客户";
                if (int.Parse(reader["clientsource"].ToString()) > 0)
                {
                    // Source names are read from base data group 1, keyed by the source id.
                    itemname = DatabaseProvider.GetInstance().GetBaseDataText(1, int.Parse(reader["clientsource"].ToString()));
                }
                item.SubItems[0].Text = itemname;
                item.SubItems.Add(reader["countsource"].ToString());
                item.SubItems.Add("￥" + Convert.ToDecimal(reader["moneys"].ToString()).ToString("0.00"));
                listview.Items.Add(item);
            }
            reader.Close();
        }

        /// <summary>
        /// Fills the client-group list with group name and summed money; a group id of 0 or less
        /// keeps the fixed fallback label, and other ids are looked up in base data group 3.
        /// </summary>
        public void BingData_ClientGroup(ListView listview, string sd, string ed)
        {
            listview.Items.Clear();
            IDataReader reader = DatabaseProvider.GetInstance().GetTop10ClientGroup(sd, ed);
            while (reader.Read())
            {
                ListViewItem item = new ListViewItem();
                item.Tag = reader["clientgroup"].ToString();
                item.SubItems.Clear();
                string itemname = "无群组客户";
                if (int.Parse(reader["clientgroup"].ToString()) > 0)
                {
                    itemname = DatabaseProvider.GetInstance().GetBaseDataText(3, int.Parse(reader["clientgroup"].ToString()));
                }
                item.SubItems[0].Text = itemname;
                item.SubItems.Add("￥" + Convert.ToDecimal(reader["summoney"].ToString()).ToString("0.00"));
                listview.Items.Add(item);
            }
            reader.Close();
        }

        /// <summary>
        /// Character code 27 is Escape; pressing it closes the form.
        /// </summary>
        private void frmreporting_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Refreshes the custom-range tab from the two pickers, using the same steps as tab 4 but
        /// without resetting the pickers.
        /// </summary>
        private void butrep_Click(object sender, EventArgs e)
        {
            // The start minus the end in whole days must be 0 or less. Example: start on the 3rd
            // and end on the 5th gives -2, and the same day gives 0; both pass. Otherwise a
            // warning box is shown and nothing is queried.
            if (((DateTime.Parse(dtpstatr.Text) - DateTime.Parse(dtpend.Text)).Days <= 0))
            {
                startdate = DateTime.Parse(dtpstatr.Text).ToShortDateString();
                enddate = DateTime.Parse(dtpend.Text).AddDays(1).ToShortDateString();
                lbl_r_transcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthCount(startdate, enddate).ToString();
                lbl_r_clientcount.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthClientCount(startdate, enddate).ToString();
                lbl_r_money.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthMoney(startdate, enddate).ToString();
                lbl_r_nomoney.Text = Dalreria.Data.DatabaseProvider.GetInstance().GetMonthNoMoney(startdate, enddate).ToString();
                decimal avgmoney = 0;
                if (lbl_r_clientcount.Text == "0")
                    avgmoney = 0;
                else
                    avgmoney = decimal.Parse(lbl_r_money.Text) / decimal.Parse(lbl_r_clientcount.Text);
                lbl_r_avg.Text = avgmoney.ToString("0.00");

                BingData_Client(this.lv_r_client, startdate, enddate);
                BingData_Item(this.lv_r_item, startdate, enddate);
                BingData_ClientSource(this.lv_r_source, startdate, enddate);
                BingData_ClientGroup(this.lv_r_group, startdate, enddate);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("开始日期必须小于或等于结束日期！");
            }
        }

        /// <summary>
        /// Enter (code 13) moves focus from the start picker to the end picker, then to the report
        /// button. Controls are matched by their Name string, so renaming a control in the designer
        /// stops the move.
        /// </summary>
        private void Control_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            System.Windows.Forms.Control ctr = (System.Windows.Forms.Control)sender;
            if (e.KeyChar == (char)13)
            {
                if (ctr.Name == "dtpstatr")
                {
                    dtpend.Focus();
                }
                if (ctr.Name == "dtpend")
                {
                    butrep.Focus();
                }
            }
        }

        /// <summary>
        /// When focus leaves the end picker and it is earlier than the start, the same warning as
        /// butrep_Click is shown and focus returns to the end picker.
        /// </summary>
        private void Control_Leave(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control ctr = (System.Windows.Forms.Control)sender;

            if (ctr.Name == "dtpend")
            {
                if (((DateTime.Parse(dtpstatr.Text) - DateTime.Parse(dtpend.Text)).Days > 0))
                {
                    System.Windows.Forms.MessageBox.Show("开始日期必须小于或等于结束日期！");
                    dtpend.Focus();
                }
            }
        }
    }
}
