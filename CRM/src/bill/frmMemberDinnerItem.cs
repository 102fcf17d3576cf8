/*
 * A WinForms dialog that lists a member card's package entries with checkboxes and copies the
 * ticked ones into a bill ListView passed in by the caller. On Load it fills its list from a
 * database reader for cardid and ticks rows whose id appears in memberitemidList. OK needs at
 * least one ticked row and then closes with DialogResult.OK. InsertDinnerIntoBillItem works from
 * the ticked rows and skips any already listed in memberitemidList. Set cardid and
 * memberitemidList before the form loads, because Bind_listview reads both there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Data;
using Dalreria.Entity;
using System.ComponentModel;
using System.Data;
using Dalreria.Utility;
using Toocar.Toolkit;
namespace CRM.bill
{
    public class frmMemberDinnerItem : frm_DialogForm
    {
        private ListView ListView1;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private Button btnCancel;
        private Button btnOk;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader11;
        protected override void Dispose(bool disposing)
        {
            if (disposing && !(this.components == null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.ListView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            this.sysAlertPanel.Size = new System.Drawing.Size(605, 24);
            this.ListView1.CheckBoxes = true;
            this.ListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader7, this.columnHeader8, this.columnHeader9, this.columnHeader10, this.columnHeader3, this.columnHeader5, this.columnHeader4, this.columnHeader6, this.columnHeader11 });
            this.ListView1.FullRowSelect = true;
            this.ListView1.GridLines = true;
            this.ListView1.Location = new System.Drawing.Point(12, 56);
            this.ListView1.Name = "ListView1";
            this.ListView1.Size = new System.Drawing.Size(583, 263);
            this.ListView1.TabIndex = 6;
            this.ListView1.UseCompatibleStateImageBehavior = false;
            this.ListView1.View = System.Windows.Forms.View.Details;
            this.columnHeader1.Text = "编号";
            this.columnHeader2.Text = "商品编号";
            this.columnHeader2.Width = 70;
            this.columnHeader7.Text = "套餐商品、项目";
            this.columnHeader7.Width = 100;
            this.columnHeader8.Text = "优惠方式";
            this.columnHeader8.Width = 80;
            this.columnHeader9.Text = "剩余次数";
            this.columnHeader10.Text = "折扣";
            this.columnHeader10.Width = 50;
            this.columnHeader3.Text = "结束时间";
            this.columnHeader3.Width = 140;
            this.columnHeader5.Text = "商品售价";
            this.columnHeader4.Text = "提成方式";
            this.columnHeader4.Width = 100;
            this.columnHeader6.Text = "使用限制";
            this.columnHeader6.Width = 100;
            this.btnCancel.Location = new System.Drawing.Point(327, 334);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOk.Location = new System.Drawing.Point(190, 334);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 30);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.columnHeader11.Text = "分类";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(607, 390);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ListView1);
            this.Name = "frmMemberDinnerItem";
            this.Text = "frmMemberDinnerItem";
            this.Load += new System.EventHandler(this.frmMemberDinnerItem_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMemberDinnerItem_KeyPress);
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.Controls.SetChildIndex(this.ListView1, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.sysAlertPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        private IContainer components = null;
        public string cardid = "";
        /// <summary>
        /// Ids wrapped in square brackets, such as "[3][7]", matched by substring Contains. With
        /// that value, row id 3 starts ticked and InsertDinnerIntoBillItem later skips it.
        /// </summary>
        public string memberitemidList = "";
        public frmMemberDinnerItem()
        {
            this.InitializeComponent();
            this.Title = "从会员套餐中选择消费";
        }
        private void frmMemberDinnerItem_Load(object sender, EventArgs e)
        {
            this.Bind_listview();
        }
        private void Bind_listview()
        {
            this.ListView1.Items.Clear();
            // Each reader row is one package entry for the card. The product details for each row
            // come from a separate lookup.
            IDataReader dr = Dalreria.Data.DatabaseProvider.GetInstance().GetMemberDinnerItemDr(this.cardid);
            while (dr.Read())
            {
                ListViewItem temp_row_LVI = new ListViewItem();
                temp_row_LVI.SubItems.Clear();
                ProductInfo _product = Dalreria.Data.DatabaseProvider.GetInstance().GetProductInfo(dr["productid"].ToString());
                // Rows whose product lookup returns null are dropped, so the list can show fewer
                // rows than the reader returned.
                if (_product != null)
                {
                    temp_row_LVI.SubItems[0].Text = dr["id"].ToString();
                    temp_row_LVI.SubItems.Add(_product.ProductId);
                    temp_row_LVI.SubItems.Add(_product.ProductName);
                    temp_row_LVI.SubItems.Add(dr["dinnertype"].ToString());
                    temp_row_LVI.SubItems.Add(dr["lasttime"].ToString());
                    temp_row_LVI.SubItems.Add(dr["discount"].ToString());
                    temp_row_LVI.SubItems.Add(dr["endtime"].ToString());
                    temp_row_LVI.SubItems.Add(_product.SalePrice.ToString("0.00"));
                    temp_row_LVI.SubItems.Add(_product.BrokerageType);
                    // Only "计次" rows carry a usage limit, and a timelimit of 0 means no limit. For
                    // example, timelimittype "月" with timelimit 2 gives "每月限使用2次". A timelimit
                    // that is not an integer makes int.Parse throw.
                    if (dr["dinnertype"].ToString() != "计次")
                        temp_row_LVI.SubItems.Add("无限制");
                    else
                    {
                        if (int.Parse(dr["timelimit"].ToString()) == 0)
                            temp_row_LVI.SubItems.Add("无限制");
                        else
                            temp_row_LVI.SubItems.Add("每" + dr["timelimittype"].ToString() + "限使用" + dr["timelimit"].ToString()
                           + "次");
                    }
                    temp_row_LVI.SubItems.Add(_product.IsItem?"项目":"商品");
                    // The hidden values go in tags: dinnerid on the item, dinnersaleid on column
                    // 0, and the brokerage number on column 8. InsertDinnerIntoBillItem reads the
                    // column 8 tag back.
                    temp_row_LVI.Tag = dr["dinnerid"].ToString();
                    temp_row_LVI.SubItems[0].Tag = dr["dinnersaleid"].ToString();
                    temp_row_LVI.SubItems[8].Tag = _product.BrokerageNum.ToString();
                    if (this.memberitemidList.Contains("[" + dr["id"].ToString() + "]"))
                    {
                        temp_row_LVI.Checked = true;
                    }
                    this.ListView1.Items.Add(temp_row_LVI);
                }

            }
            // The reader is closed only after the loop finishes, so an exception inside the loop
            // leaves it open.
            dr.Close();
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // With nothing ticked, a tip is shown and the dialog stays open.
            if (this.ListView1.CheckedItems.Count == 0)
            {
                this.txtTipInfo.Text = "请勾选要添加的套餐项目！";
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Builds one bill row per newly ticked entry. The columns are name, price, discount,
        /// quantity "1", brokerage type, brokerage number, "0", "√" and category. The product id,
        /// the discount type and the source row id go into tags.
        /// </summary>
        public void InsertDinnerIntoBillItem(ListView listview)
        {

            foreach (ListViewItem row_lvi1 in this.ListView1.CheckedItems)
            {
                // Entries already in memberitemidList are skipped, so rows that started ticked are
                // not added to the bill twice.
                if (!this.memberitemidList.Contains("[" + row_lvi1.SubItems[0].Text + "]"))
                {
                    ListViewItem temp_row_LVI = new ListViewItem();
                    temp_row_LVI.SubItems.Clear();
                    temp_row_LVI.SubItems[0].Text = row_lvi1.SubItems[2].Text;
                    // The price is used only for "折扣" rows. A 折扣 row selling at 30.00 gives
                    // "30.00", and every other type gives "0".
                    temp_row_LVI.SubItems.Add(row_lvi1.SubItems[3].Text == "折扣" ? row_lvi1.SubItems[7].Text : "0");
                    temp_row_LVI.SubItems.Add(row_lvi1.SubItems[5].Text);
                    temp_row_LVI.SubItems.Add("1");
                    temp_row_LVI.SubItems.Add(row_lvi1.SubItems[8].Text);
                    temp_row_LVI.SubItems.Add(row_lvi1.SubItems[8].Tag.ToString());
                    temp_row_LVI.SubItems.Add("0");
                    temp_row_LVI.SubItems.Add("√");
                    temp_row_LVI.SubItems.Add(row_lvi1.SubItems[10].Text);
                    temp_row_LVI.SubItems[0].Tag = row_lvi1.SubItems[1].Text;
                    temp_row_LVI.SubItems[2].Tag = row_lvi1.SubItems[3].Text;
                    temp_row_LVI.SubItems[4].Tag = "";
                    temp_row_LVI.SubItems[5].Tag = "";
                    // The source row id is kept on column 7 of the new bill row.
                    temp_row_LVI.SubItems[7].Tag = row_lvi1.SubItems[0].Text;
                    listview.Items.Add(temp_row_LVI);
                }
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void frmMemberDinnerItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape, so pressing Escape closes the dialog the same way Cancel
            // does.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }
    }
}
