using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.UI
{
    /// <summary>
    /// 代码布局的窗体共用的控件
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
    }
}
