/*
 * Provides the drop-down body of a custom combo box for picking a backup date range, either by
 * month or by day. On confirm, month mode converts its year and month spinners into the two date
 * pickers, so the pickers always hold the final range. After checking that the end is not before
 * the start, it replaces the combo box's items with one summary line and closes the drop-down.
 * Callers read IsSysByDay and the public pickers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.ComboboxControl;

namespace SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl
{
    /// <summary>
    /// 备份时间范围（下拉框的下拉内容）：按月（起止年月）或按日（起止日期）；确定后写回下拉框文字
    /// </summary>
    public class SelectTimeRangeControl : UserControl
    {
        /// <summary>
        /// Combo box that hosts this panel; it receives the result text and is closed on success.
        /// </summary>
        private CustomComboBox _comboBox;
        /// <summary>
        /// Both radio buttons sit in the same container, so exactly one is checked; month mode is
        /// the default.
        /// </summary>
        private RadioButton monthRb = new RadioButton { Text = "按月", AutoSize = true, Location = new Point(10, 10), Checked = true };
        private RadioButton dayRb = new RadioButton { Text = "按日", AutoSize = true, Location = new Point(10, 45) };
        /// <summary>
        /// Years are limited to 2000–2100 and months to 1–12, so the DateTime built from them in
        /// OkBtn_Click always has a valid year and month.
        /// </summary>
        public NumericUpDown yearNud = new NumericUpDown { Location = new Point(70, 8), Width = 55, Minimum = 2000, Maximum = 2100 };
        public NumericUpDown startMonthNud = new NumericUpDown { Location = new Point(130, 8), Width = 40, Minimum = 1, Maximum = 12 };
        public NumericUpDown endyearNud = new NumericUpDown { Location = new Point(190, 8), Width = 55, Minimum = 2000, Maximum = 2100 };
        public NumericUpDown endMonthNud = new NumericUpDown { Location = new Point(250, 8), Width = 40, Minimum = 1, Maximum = 12 };
        public DateTimePicker startDateTime = new DateTimePicker { Location = new Point(70, 43), Width = 110, Format = DateTimePickerFormat.Short };
        public DateTimePicker endDateTime = new DateTimePicker { Location = new Point(190, 43), Width = 110, Format = DateTimePickerFormat.Short };

        public SelectTimeRangeControl(CustomComboBox comboBox)
        {
            _comboBox = comboBox;
            Size = new Size(320, 115);
            BackColor = Color.White;
            Button okBtn = new Button { Text = "确定", Location = new Point(225, 80) };
            okBtn.Click += OkBtn_Click;
            Controls.AddRange(new Control[] { monthRb, yearNud, startMonthNud, new Label { Text = "至", AutoSize = true, Location = new Point(173, 12) }, endyearNud, endMonthNud,
                dayRb, startDateTime, new Label { Text = "至", AutoSize = true, Location = new Point(173, 47) }, endDateTime, okBtn });
        }

        /// <summary>
        /// 是否按日备份
        /// </summary>
        public bool IsSysByDay
        {
            get { return dayRb.Checked; }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            if (!IsSysByDay)
            {
                // In month mode the range starts on the first day of the start month.
                startDateTime.Value = new DateTime((int)yearNud.Value, (int)startMonthNud.Value, 1);
                // The end becomes the last day of the end month: the first day of the next month
                // minus one day, so 2024 and 2 give 2024-03-01 minus one day, which is 2024-02-29.
                endDateTime.Value = new DateTime((int)endyearNud.Value, (int)endMonthNud.Value, 1).AddMonths(1).AddDays(-1);
            }
            // Only dates are compared, so equal start and end dates pass; in day mode the pickers
            // are used as the user set them.
            if (endDateTime.Value.Date < startDateTime.Value.Date)
            {
                SellaVia.GDISkin.Helper.NotifacionHelper.SellaViaMessageBox(this, "结束时间不能早于开始时间！");
                return;
            }
            _comboBox.Items.Clear();
            // The combo box ends up with a single item, for example "按月备份：2024-01-01至2024-02-29".
            _comboBox.Items.Add((IsSysByDay ? "按日备份：" : "按月备份：") + startDateTime.Value.ToString("yyyy-MM-dd") + "至" + endDateTime.Value.ToString("yyyy-MM-dd"));
            _comboBox.SelectedIndex = 0;
            _comboBox.HideDropDown();
        }
    }
}
