/*
 * Builds the standard controls for forms laid out in code, each placed at the given coordinates
 * with a fixed height. It also fills provider and staff combo boxes from the database. The Bind
 * methods read each row into an entity and put an optional placeholder entry first. The resulting
 * list is bound through DataSource with value and display members.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Data;
using Dalreria.Entity;

namespace CRM.UI
{
    /// <summary>
    /// 代码布局的窗体共用的控件与下拉数据
    /// </summary>
    public static class ControlFactory
    {
        /// <summary>
        /// 自动大小的标签，文字与 y 处的输入框对齐
        /// </summary>
        public static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            // Moved down 4 pixels so a label at the same y as a 21-pixel-high text box lines up
            // with the box's text.
            label.Location = new Point(x, y + 4);
            label.Text = text;
            return label;
        }

        public static TextBox NewTextBox(int x, int y, int width, int maxLength)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new Point(x, y);
            textBox.MaxLength = maxLength;
            textBox.Size = new Size(width, 21);
            return textBox;
        }

        /// <summary>
        /// 只能选择的下拉框
        /// </summary>
        public static ComboBox NewComboBox(int x, int y, int width)
        {
            ComboBox comboBox = new ComboBox();
            // DropDownList blocks typing, so only listed items can be chosen.
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Location = new Point(x, y);
            comboBox.Size = new Size(width, 20);
            return comboBox;
        }

        public static Button NewButton(string text, int x, int y, int width, EventHandler click)
        {
            Button button = new Button();
            button.Location = new Point(x, y);
            button.Size = new Size(width, 23);
            button.Text = text;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// 整行选择的详细列表；columns 依次是列名与列宽
        /// </summary>
        public static ListView NewListView(int x, int y, int width, int height, bool multiSelect, params object[] columns)
        {
            ListView listView = new ListView();
            // Columns come in pairs of title and width, so the array length must be even and each
            // width must be a boxed int.
            for (int i = 0; i < columns.Length; i += 2)
                listView.Columns.Add((string)columns[i], (int)columns[i + 1]);
            listView.FullRowSelect = true;
            listView.GridLines = true;
            // Keeps the selected rows highlighted after focus moves to another control.
            listView.HideSelection = false;
            listView.Location = new Point(x, y);
            listView.MultiSelect = multiSelect;
            listView.Size = new Size(width, height);
            listView.View = View.Details;
            return listView;
        }

        /// <summary>
        /// 供应商下拉框：首项“无”，其后是所有供应商
        /// </summary>
        public static void BindProviders(ComboBox cmbProvider)
        {
            ArrayList providers = new ArrayList();
            // Placeholder listed first; no Id is assigned to it here.
            ProviderInfo none = new ProviderInfo();
            none.ProviderName = "无";
            providers.Add(none);
            using (IDataReader dr = DatabaseProvider.GetInstance().GetProviderDr(""))
            {
                while (dr.Read())
                {
                    ProviderInfo p = new ProviderInfo();
                    p.Id = Convert.ToInt32(dr["id"]);
                    p.ProviderName = dr["providername"].ToString();
                    providers.Add(p);
                }
            }
            // ValueMember makes SelectedValue return the chosen provider's Id, including for the
            // placeholder.
            cmbProvider.DataSource = providers;
            cmbProvider.ValueMember = "id";
            cmbProvider.DisplayMember = "providername";
        }

        /// <summary>
        /// 员工下拉框；noneText 不为 null 时首项是它 (ID 0)
        /// </summary>
        public static void BindStaff(ComboBox cmbStaff, string noneText)
        {
            ArrayList staff = new ArrayList();
            // A null noneText omits the placeholder. An empty string still adds an entry with a
            // blank name.
            if (noneText != null)
            {
                StaffInfo none = new StaffInfo();
                none.Name = noneText;
                staff.Add(none);
            }
            using (IDataReader dr = DatabaseProvider.GetInstance().GetStaffList())
            {
                while (dr.Read())
                {
                    StaffInfo s = new StaffInfo();
                    s.ID = Convert.ToInt32(dr["id"]);
                    s.Name = dr["name"].ToString();
                    staff.Add(s);
                }
            }
            // SelectedValue therefore returns the chosen staff member's ID.
            cmbStaff.DataSource = staff;
            cmbStaff.ValueMember = "ID";
            cmbStaff.DisplayMember = "Name";
        }
    }
}
