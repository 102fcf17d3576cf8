/*
 * Dialog that lists suppliers from the database and lets the user add, edit and delete them.
 * Loading the form fills the list. Selecting a row copies its columns into the text boxes. Save
 * and delete write through DatabaseProvider and then reload the list. Each list item keeps the
 * supplier id as a string in its Tag, which save and delete convert back to an int. The public
 * isedit flag is set after any successful save or delete, so the caller can tell whether its own
 * supplier data needs refreshing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CRM.UI;
using Dalreria.Data;
using Dalreria.Entity;
using static CRM.UI.ControlFactory;

namespace CRM.product
{
    /// <summary>
    /// 供应商管理
    /// </summary>
    public class frmProvider : frm_DialogForm
    {
        private ListView listView;
        private TextBox txtName;
        private TextBox txtAddress;
        private TextBox txtTel;
        private TextBox txtBankCard;
        private TextBox txtRemark;
        private Button btnNew;
        private Button btnSave;
        private Button btnDel;
        private Button btnExit;

        /// <summary>
        /// 是否修改了供应商
        /// </summary>
        public bool isedit = false;

        public frmProvider()
        {
            InitializeComponent();
            this.Title = "供应商管理";
        }

        /// <summary>
        /// Clears and refills the list from GetProviderDr with an empty filter. The subitem order
        /// (tel, address, bank card, remark) must match the column headers in InitializeComponent
        /// and the SubItems indexes read in listView_SelectedIndexChanged.
        /// </summary>
        private void Bind_listview()
        {
            listView.Items.Clear();
            using (IDataReader dr = DatabaseProvider.GetInstance().GetProviderDr(""))
            {
                while (dr.Read())
                {
                    ListViewItem item = new ListViewItem(dr["providername"].ToString());
                    // The id is kept as text; save and delete parse it back with Convert.ToInt32.
                    item.Tag = dr["id"].ToString();
                    item.SubItems.Add(dr["providertel"].ToString());
                    item.SubItems.Add(dr["provideraddress"].ToString());
                    item.SubItems.Add(dr["bankcard"].ToString());
                    item.SubItems.Add(dr["remark"].ToString());
                    listView.Items.Add(item);
                }
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared; returning then leaves the text
            // boxes as they were.
            if (listView.SelectedItems.Count == 0)
                return;
            ListViewItem item = listView.SelectedItems[0];
            txtName.Text = item.Text;
            txtTel.Text = item.SubItems[1].Text;
            txtAddress.Text = item.SubItems[2].Text;
            txtBankCard.Text = item.SubItems[3].Text;
            txtRemark.Text = item.SubItems[4].Text;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Clearing the selection is what makes the next save create a supplier instead of
            // updating one.
            listView.SelectedItems.Clear();
            foreach (TextBox t in new TextBox[] { txtName, txtTel, txtAddress, txtBankCard, txtRemark })
                t.Text = "";
            txtName.Focus();
        }

        /// <summary>
        /// 保存选中的供应商, 没有选中时添加
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                txtTipInfo.Text = "请填写供应商名称！";
                return;
            }
            ProviderInfo info = new ProviderInfo();
            info.ProviderName = name;
            info.ProviderTel = txtTel.Text.Trim();
            info.ProviderAddress = txtAddress.Text.Trim();
            info.BankCard = txtBankCard.Text.Trim();
            info.Remark = txtRemark.Text.Trim();
            foreach (ListViewItem item in listView.Items)
            {
                // Rejects a name already used by another row; the selected row is skipped. For
                // example, re-saving the row named "A" as "A" passes, but a new entry named "A" is
                // refused while "A" is listed.
                if (item.Text == name && !item.Selected)
                {
                    txtTipInfo.Text = "该供应商已经存在！";
                    return;
                }
            }
            // With no selection the supplier is created; otherwise the selected row's id is
            // written into info and that record is updated.
            if (listView.SelectedItems.Count == 0)
                DatabaseProvider.GetInstance().CreateProviderInfo(info);
            else
            {
                info.Id = Convert.ToInt32(listView.SelectedItems[0].Tag);
                DatabaseProvider.GetInstance().UpdateProviderInfo(info);
            }
            isedit = true;
            txtTipInfo.Text = "供应商已保存。";
            Bind_listview();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 0)
            {
                txtTipInfo.Text = "请选择要删除的供应商！";
                return;
            }
            int id = Convert.ToInt32(listView.SelectedItems[0].Tag);
            // Deletion is refused while IsSortIdInUseProvider reports the id as in use, before any
            // confirmation is asked.
            if (DatabaseProvider.GetInstance().IsSortIdInUseProvider(id))
            {
                txtTipInfo.Text = "该供应商还有商品，不能删除！";
                return;
            }
            if (MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要删除供应商【" + listView.SelectedItems[0].Text + "】吗？") == DialogResult.Yes)
            {
                DatabaseProvider.GetInstance().DeleteProviderInfo(id);
                isedit = true;
                // Clears the fields and selection before reloading, so no deleted supplier's data
                // stays in the text boxes.
                btnNew_Click(sender, e);
                Bind_listview();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the controls with the ControlFactory helpers. It hooks the selection handler and
        /// loads the list on the form's Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView = NewListView(14, 62, 572, 176, false, "供应商名称", 150, "电话", 100, "地址", 150, "银行帐号", 100, "备注", 60);
            this.txtName = NewTextBox(80, 250, 200, 100);
            this.txtTel = NewTextBox(370, 250, 200, 20);
            this.txtAddress = NewTextBox(80, 280, 490, 100);
            this.txtBankCard = NewTextBox(80, 310, 200, 20);
            this.txtRemark = NewTextBox(80, 340, 490, 200);
            this.btnNew = NewButton("新增", 180, 374, 75, new EventHandler(this.btnNew_Click));
            this.btnSave = NewButton("保存", 265, 374, 75, new EventHandler(this.btnSave_Click));
            this.btnDel = NewButton("删除", 350, 374, 75, new EventHandler(this.btnDel_Click));
            this.btnExit = NewButton("关闭", 435, 374, 75, new EventHandler(this.btnExit_Click));
            this.sysAlertPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysAlertPanel
            // 
            this.sysAlertPanel.Size = new Size(598, 24);
            // 
            // listView
            // 
            this.listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
            // 
            // frmProvider
            // 
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(600, 410);
            this.Controls.AddRange(new Control[] { this.listView, NewLabel("名    称：", 14, 250), this.txtName, NewLabel("电话：", 320, 250), this.txtTel,
                NewLabel("地    址：", 14, 280), this.txtAddress, NewLabel("银行帐号：", 14, 310), this.txtBankCard, NewLabel("备    注：", 14, 340), this.txtRemark,
                this.btnNew, this.btnSave, this.btnDel, this.btnExit });
            this.Name = "frmProvider";
            this.Load += delegate { Bind_listview(); };
            this.Controls.SetChildIndex(this.sysAlertPanel, 0);
            this.sysAlertPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
