/*
 * A settings group for printer options. LoadConfig copies the values from the shared
 * ImportInvoiceConfigMode into the controls, and SaveConfig writes the edited values back into the
 * same object. Validation always passes, and the close and rollback hooks do nothing.
 */
using SellaVia.CommonApp.CommonApp;
using SellaVia.GDISkin.Controls.PanelControl;
using SellaVia.ImportInvoiceLauncher.Config;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SellaVia.ImportInvoiceLauncher.UserConfig.ChildControl
{
    /// <summary>
    /// 打印机参数设置
    /// </summary>
    public class PrintSetingControl : SetItemBaseControl, ISetGroup
    {
        /// <summary>
        /// The shared config object; SaveConfig changes it in place, and what persists it is up to
        /// the caller.
        /// </summary>
        private ImportInvoiceConfigMode _systemConfig;
        private SetGroup _setGrouper;
        private Grouper grouper = new Grouper { Dock = DockStyle.Fill, BackgroundColor = Color.White, BorderColor = Color.Silver, Padding = new Padding(20) };
        private ComboBox dzfpPrintComb = new ComboBox { Location = new Point(160, 35), Width = 260 };
        private ComboBox dzfpxpPrintComb = new ComboBox { Location = new Point(160, 65), Width = 260 };
        private ComboBox printModeComb = new ComboBox { Location = new Point(160, 95), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
        private NumericUpDown countNud = new NumericUpDown { Location = new Point(160, 125), Minimum = 0, Maximum = 20 };
        private CheckBox notSumatraCk = new CheckBox { Text = "不使用SumatraPDF打印", AutoSize = true, Location = new Point(25, 155) };

        public PrintSetingControl(ImportInvoiceConfigMode systemConfig)
        {
            this.Name = "打印机参数";
            grouper.GroupTitle = this.Name;
            // The three items give index 0, 1 or 2, and that index is stored directly as
            // FzfpPrintMode.
            printModeComb.Items.AddRange(new object[] { "默认", "Svg格式", "Jpeg格式" });
            // Both printer boxes list the installed printers, but they stay editable, so a name
            // that is not installed can still be typed and saved.
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                dzfpPrintComb.Items.Add(printer);
                dzfpxpPrintComb.Items.Add(printer);
            }
            grouper.Controls.AddRange(new Control[] { new Label { Text = "电子发票打印机", AutoSize = true, Location = new Point(25, 38) }, dzfpPrintComb,
                new Label { Text = "小票打印机", AutoSize = true, Location = new Point(25, 68) }, dzfpxpPrintComb,
                new Label { Text = "电子发票打印模式", AutoSize = true, Location = new Point(25, 98) }, printModeComb,
                new Label { Text = "连续打印数量", AutoSize = true, Location = new Point(25, 128) }, countNud, notSumatraCk });
            setContentPanle.Controls.Add(grouper);
            // Sized to fit the group box and its five rows.
            setContentPanle.Size = new Size(504, 190);
            this.Dock = DockStyle.Top;
            _systemConfig = systemConfig;
        }

        public SetGroup SetGrouper
        {
            // Lazily wraps the group box once and returns the same SetGroup afterwards.
            get { return _setGrouper ?? (_setGrouper = new SetGroup(grouper)); }
        }

        public bool CheckSaveConfig(ref string error)
        {
            // No printer setting is checked before saving.
            return true;
        }

        public void LoadConfig()
        {
            dzfpPrintComb.Text = _systemConfig.DzfpPrintName;
            dzfpxpPrintComb.Text = _systemConfig.DzfpxpPrintName;
            // Clamped to 0..2 so a stored mode outside the item range cannot make SelectedIndex
            // throw.
            printModeComb.SelectedIndex = Math.Max(0, Math.Min(2, _systemConfig.FzfpPrintMode));
            // Clamped to the NumericUpDown's 0..20 range, because assigning a Value outside
            // Minimum and Maximum throws.
            countNud.Value = Math.Max(0, Math.Min(20, _systemConfig.ContinuationPrintetCount));
            notSumatraCk.Checked = _systemConfig.NotSumatraPDFPrint;
        }

        public void CloseGroup()
        {
        }

        public void SaveConfig()
        {
            _systemConfig.DzfpPrintName = dzfpPrintComb.Text.Trim();
            _systemConfig.DzfpxpPrintName = dzfpxpPrintComb.Text.Trim();
            // After LoadConfig this index is 0, 1 or 2; if the box was never loaded it can be -1.
            _systemConfig.FzfpPrintMode = printModeComb.SelectedIndex;
            _systemConfig.ContinuationPrintetCount = Convert.ToInt32(countNud.Value);
            _systemConfig.NotSumatraPDFPrint = notSumatraCk.Checked;
        }

        public void LoadKpSetRollBuck()
        {
        }
    }
}
