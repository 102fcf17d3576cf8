/*
 * Shows a report of members' multi-use cards in a list view, filtered by the member card number in
 * the text box and ordered by the last clicked column. Loading the form, clicking search and
 * clicking a sortable column header all re-query through BingDateNumberCard, which reads the
 * shared order fragment. Leaving the card-number box normalises and checks the typed number before
 * focus moves on to search. The send-message link gathers the mobile numbers currently listed and
 * passes them to the message dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;

using CRM.UI;
using CRM.SMS;

namespace CRM.reporting
{
    /// <summary>
    /// 次卡报表
    /// </summary>
    public class frmnumbercar : Form
    {
        private System.Windows.Forms.TextBox txtvipcode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button butsearch;
        private System.Windows.Forms.ListView lv_transexport;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Button butexit;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.LinkLabel linksenmsg;
        /// <summary>
        /// Remembers the last sort: minus the column index after an ascending sort, plus the index
        /// after a descending one, 0 before any header click.
        /// </summary>
        protected int oby = 0;
        /// <summary>
        /// SQL ordering fragment passed to GetNumberCardRxport; it stays empty until a sortable
        /// header is clicked.
        /// </summary>
        protected string order = string.Empty;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public frmnumbercar()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it overrides any position the designer code might
            // have set.
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void frmnumbercar_Load(object sender, System.EventArgs e)
        {
            // The first fill runs with whatever is in the card box (empty at load) and no
            // ordering.
            BingDateNumberCard();
        }
        /// <summary>
        /// 绑定次卡报表数据
        /// </summary>
        public void BingDateNumberCard()
        {
            // Clearing first makes each search or re-sort replace the rows instead of appending to
            // them.
            lv_transexport.Items.Clear();
            IDataReader dr = DatabaseProvider.GetInstance().GetNumberCardRxport(this.txtvipcode.Text, order);
            while (dr.Read())
            {
                string timesscardname = "";
                // Runs one extra lookup per row to get the card item's display name; when no item
                // is found the column stays blank.
                TimesCardItemInfo tm = DatabaseProvider.GetInstance().GetTimesCardItemInfo(int.Parse(dr["tnumbercarditem"].ToString()));
                if (tm != null)
                {
                    timesscardname = tm.TimesCardName;
                }
                ListViewItem item = new ListViewItem();
                item.SubItems.Clear();
                // Sub-items are added in the same order as the headers in InitializeComponent, so
                // index 3 here is the mobile column that Control_Click reads.
                item.SubItems[0].Text = dr["vipcode"].ToString();
                // The row's tid is kept in Tag; it is not displayed.
                item.Tag = dr["tid"].ToString();
                item.SubItems.Add(dr["name"].ToString());
                item.SubItems.Add(dr["carlicence"].ToString());
                item.SubItems.Add(dr["mobile"].ToString());
                item.SubItems.Add(timesscardname);
                item.SubItems.Add(dr["tcount"].ToString());
                item.SubItems.Add(dr["tovercount"].ToString());

                string endday = string.Empty;
                // An end date that Utils.GetDate maps to its 1900-01-01 fallback leaves both the
                // days-left and end-date cells blank.
                if (Utils.GetDate(dr["enddate"].ToString(), "1900-01-01") == "1900-01-01")
                {
                    endday = "";
                }
                else
                {
                    // Today is rebuilt from its short date string so the time of day is dropped:
                    // an end date three days away gives 3天, yesterday gives -1天.
                    TimeSpan span = Convert.ToDateTime(dr["enddate"].ToString()) - Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    endday = span.Days.ToString() + "天";
                }
                item.SubItems.Add(endday);
                string shipping = string.Empty;
                if (Utils.GetDate(dr["enddate"].ToString(), "1900-01-01") == "1900-01-01")
                {
                    shipping = "";
                }
                else
                {
                    shipping = Convert.ToDateTime(dr["enddate"]).ToString("yyyy年MM月dd日");
                }
                item.SubItems.Add(shipping);
                item.SubItems.Add(dr["tcreatedate"].ToString());

                this.lv_transexport.Items.Add(item);
            }
            // The reader is closed only after every row has been read.
            dr.Close();
        }


        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control ctrl = (Control)sender;
            // Enter in the card box moves focus to the search button, which raises Control_Leave
            // and runs the card-number checks.
            if (e.KeyChar == '\r')
            {
                if (ctrl.Name == "txtvipcode")
                {
                    this.butsearch.Focus();
                }
            }
        }

        private void Control_Leave(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            if (ctrl.Name == "txtvipcode")
            {
                if (this.txtvipcode.Text.Length > 0)
                {
                    // A number starting with a half- or full-width semicolon or question mark is
                    // stripped of those marks and left-padded with "1" up to 8 characters, e.g.
                    // ";12345?" becomes "11112345".
                    if (this.txtvipcode.Text.StartsWith(";") || this.txtvipcode.Text.StartsWith("；") || this.txtvipcode.Text.StartsWith("?") || this.txtvipcode.Text.StartsWith("？"))
                    {
                        this.txtvipcode.Text = this.txtvipcode.Text.Replace(";", "").Replace("?", "").Replace("；", "").Replace("？", "");
                        int txtcodelength = this.txtvipcode.Text.Length;
                        if (txtcodelength < 8)
                        {
                            int cardoflength = 8 - txtcodelength;
                            string cardcode = string.Empty;
                            for (int i = 0; i < cardoflength; i++)
                            {
                                cardcode += "1";
                            }
                            this.txtvipcode.Text = cardcode + this.txtvipcode.Text;
                        }
                    }
                    // Strips the same marks from input that did not start with one of them.
                    this.txtvipcode.Text = this.txtvipcode.Text.Replace(";", "").Replace("?", "").Replace("；", "").Replace("？", "");
                    // The number is accepted only if it passes Utils.isNumber and has at least 6
                    // characters; the box's MaxLength of 9 caps the other end.
                    if (Utils.isNumber(this.txtvipcode.Text) && this.txtvipcode.Text.Length >= 6)
                    {
                        this.txtvipcode.Text = Utils.SBCCaseToNumberic(this.txtvipcode.Text);
                        // Focus goes to search only when the card number exists; otherwise the
                        // user is told and focus returns to the box, so the search button is not
                        // reached until the number is fixed or cleared.
                        if (DatabaseProvider.GetInstance().ExistsMemberCardId(this.txtvipcode.Text))//客户是存在的
                        {
                            this.butsearch.Focus();
                        }
                        else
                        {
                            MessageBox.Show("该会员卡不存在！");
                            this.txtvipcode.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show("请输入正确的卡号！");
                        this.txtvipcode.Focus();
                    }
                }

            }
        }

        private void butsearch_Click(object sender, System.EventArgs e)
        {
            BingDateNumberCard();
        }

        private void butexit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void frmnumbercar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is Escape; KeyPreview is on, so the form sees the key before the focused control.
            if (e.KeyChar == 27)//退出
            {
                this.Close();
            }
        }

        private void lv_transexport_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The first click on a sortable column sorts ascending, the next click on the same
            // column sorts descending, and it keeps alternating. Clicking a different sortable
            // column always starts ascending again.
            if (e.Column == 5)
            {
                if (oby != -5)
                {
                    order = "order by t.count asc";
                    oby = -5;
                }
                else
                {
                    order = "order by t.count desc";
                    oby = 5;
                }
            }
            if (e.Column == 6)
            {
                if (oby != -6)
                {
                    order = "order by t.overcount asc";
                    oby = -6;
                }
                else
                {
                    order = "order by t.overcount desc";
                    oby = 6;
                }
            }
            if (e.Column == 7)
            {
                if (oby != -7)
                {
                    order = "order by enddate asc";
                    oby = -7;
                }
                else
                {
                    order = "order by enddate desc";
                    oby = 7;
                }
            }
            // The days-left column (7) and the end-date column (8) both sort on enddate, but each
            // keeps its own toggle state.
            if (e.Column == 8)
            {
                if (oby != -8)
                {
                    order = "order by enddate asc";
                    oby = -8;
                }
                else
                {
                    order = "order by enddate desc";
                    oby = 8;
                }
            }
            // Clicks on the other columns still reload the list, keeping the previous ordering.
            BingDateNumberCard();
        }

        private void Control_Click(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            if (ctrl.Name == "linksenmsg")
            {
                // Without the customer-retention permission for the logged-in admin, no numbers
                // are collected and the dialog is not opened.
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.顾客留存, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                }
                else
                {
                    string mobileCollect = string.Empty;
                    for (int i = 0; i < this.lv_transexport.Items.Count; i++)
                    {
                        // Only rows currently in the list are used, so the numbers follow the last
                        // search.
                        string mobile = this.lv_transexport.Items[i].SubItems[3].Text.Trim();
                        if (!string.IsNullOrEmpty(mobile))
                        {
                            //匹配手机号
                            if (Regex.IsMatch(mobile, @"^1\d{10}$", RegexOptions.IgnoreCase))
                            {
                                // Numbers matching 1 followed by 10 digits are joined with a
                                // trailing comma, e.g. two matches give "a,b,"; if nothing
                                // matches, an empty string is passed.
                                mobileCollect = mobileCollect + mobile + ",";
                            }
                        }
                    }
                    frmSendmsg send = frmSendmsg.Instance;
                    send.MobileCollect = mobileCollect;
                    send.ShowDialog();
                }
            }
        }

        private void frmnumbercar_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit Dispose, not during
            // finalisation.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The headers are added as 1–7, 10, 9, 8, so the list columns read days left, end date,
        /// purchase date, matching the sub-item order in BingDateNumberCard and the indices used by
        /// lv_transexport_ColumnClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtvipcode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.butsearch = new System.Windows.Forms.Button();
            this.lv_transexport = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.butexit = new System.Windows.Forms.Button();
            this.linksenmsg = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            //
            // txtvipcode
            //
            this.txtvipcode.Location = new System.Drawing.Point(86, 7);
            this.txtvipcode.MaxLength = 9;
            this.txtvipcode.Name = "txtvipcode";
            this.txtvipcode.Size = new System.Drawing.Size(100, 21);
            this.txtvipcode.TabIndex = 23;
            this.txtvipcode.Leave += new System.EventHandler(this.Control_Leave);
            this.txtvipcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 22;
            this.label3.Text = "会员卡号：";
            //
            // butsearch
            //
            this.butsearch.Location = new System.Drawing.Point(209, 6);
            this.butsearch.Name = "butsearch";
            this.butsearch.Size = new System.Drawing.Size(75, 23);
            this.butsearch.TabIndex = 24;
            this.butsearch.Text = "查询";
            this.butsearch.UseVisualStyleBackColor = true;
            this.butsearch.Click += new System.EventHandler(this.butsearch_Click);
            //
            // lv_transexport
            //
            this.lv_transexport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_transexport.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader10,
            this.columnHeader9,
            this.columnHeader8});
            this.lv_transexport.FullRowSelect = true;
            this.lv_transexport.GridLines = true;
            this.lv_transexport.Location = new System.Drawing.Point(8, 35);
            this.lv_transexport.Name = "lv_transexport";
            this.lv_transexport.Size = new System.Drawing.Size(803, 315);
            this.lv_transexport.TabIndex = 25;
            this.lv_transexport.UseCompatibleStateImageBehavior = false;
            this.lv_transexport.View = System.Windows.Forms.View.Details;
            this.lv_transexport.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lv_transexport_ColumnClick);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "会员卡号";
            this.columnHeader1.Width = 70;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "姓名";
            this.columnHeader2.Width = 70;
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "车牌号";
            this.columnHeader3.Width = 80;
            //
            // columnHeader4
            //
            this.columnHeader4.Text = "手机号码";
            this.columnHeader4.Width = 80;
            //
            // columnHeader5
            //
            this.columnHeader5.Text = "次卡项目";
            this.columnHeader5.Width = 80;
            //
            // columnHeader6
            //
            this.columnHeader6.Text = "总次数";
            //
            // columnHeader7
            //
            this.columnHeader7.Text = "剩余次数";
            //
            // columnHeader10
            //
            this.columnHeader10.Text = "剩余天数";
            //
            // columnHeader9
            //
            this.columnHeader9.Text = "截止日期";
            this.columnHeader9.Width = 100;
            //
            // columnHeader8
            //
            this.columnHeader8.Text = "购买日期";
            this.columnHeader8.Width = 140;
            //
            // butexit
            //
            this.butexit.Location = new System.Drawing.Point(372, 356);
            this.butexit.Name = "butexit";
            this.butexit.Size = new System.Drawing.Size(75, 23);
            this.butexit.TabIndex = 26;
            this.butexit.Text = "关闭";
            this.butexit.UseVisualStyleBackColor = true;
            this.butexit.Click += new System.EventHandler(this.butexit_Click);
            //
            // linksenmsg
            //
            this.linksenmsg.AutoSize = true;
            this.linksenmsg.Location = new System.Drawing.Point(693, 11);
            this.linksenmsg.Name = "linksenmsg";
            this.linksenmsg.Size = new System.Drawing.Size(113, 12);
            this.linksenmsg.TabIndex = 27;
            this.linksenmsg.TabStop = true;
            this.linksenmsg.Text = "给这些客户发送信息";
            this.linksenmsg.Click += new System.EventHandler(this.Control_Click);
            //
            // frmnumbercar
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 383);
            this.Controls.Add(this.linksenmsg);
            this.Controls.Add(this.butexit);
            this.Controls.Add(this.lv_transexport);
            this.Controls.Add(this.butsearch);
            this.Controls.Add(this.txtvipcode);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmnumbercar";
            this.ShowInTaskbar = false;
            this.Text = "次卡报表";
            this.Load += new System.EventHandler(this.frmnumbercar_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmnumbercar_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmnumbercar_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
