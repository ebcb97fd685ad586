/*
 * A modal picker listing the common printer presets for one invoice type code. The constructor
 * keeps only entries whose Fplxdm equals the given code and binds them to a read-only single-row
 * grid. Double-clicking a data row or pressing OK sets SelectPrinterParameter and closes the
 * dialog with OK. Cancel or Esc closes it with Cancel and leaves the property null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.GDISkin.Forms.CommForm;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting
{
    /// <summary>
    /// 常用打印机参数：从该发票类型的预设中选一条（边距、打印机型号）
    /// </summary>
    public class CommPrinterParameterForm : BaseDialogForm
    {
        private DataGridView dataGridView = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = Color.White, MultiSelect = false };

        public CommPrinterParameterForm(string fplxdm, List<CommonPrinterParameterMode> commonPrinterParameters)
        {
            titleLab.Text = "常用打印机参数";
            Size = new Size(620, 400);
            // Each entry is "property|header|width", bound by name to CommonPrinterParameterMode
            // properties.
            string[] cols = { "Manufacturer|厂商|120", "PrinterType|型号|150", "TopMargin|上边距|80", "LeftMargin|左边距|80", "dbjl|打印距离|80" };
            foreach (var c in cols.Select(p => p.Split('|')))
                dataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = c[0], HeaderText = c[1], Width = int.Parse(c[2]) });
            // FindAll builds a new list of exact Fplxdm matches. With no matches, the grid is
            // simply empty.
            dataGridView.DataSource = commonPrinterParameters.FindAll(p => p.Fplxdm == fplxdm);
            // RowIndex is -1 when the header is double-clicked, so that case is ignored.
            dataGridView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) SelectRow(); };
            Button okBtn = new Button { Text = "确定", Location = new Point(420, 6) };
            Button cancelBtn = new Button { Text = "取消", Location = new Point(510, 6), DialogResult = DialogResult.Cancel };
            okBtn.Click += (s, e) => SelectRow();
            Panel botPanel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            botPanel.Controls.AddRange(new Control[] { okBtn, cancelBtn });
            PuginPanle.Controls.Add(dataGridView);
            PuginPanle.Controls.Add(botPanel);
            // Esc triggers the cancel button, whose DialogResult closes the dialog with Cancel.
            CancelButton = cancelBtn;
            SetLocationCenter();
        }

        /// <summary>
        /// 选中的参数
        /// </summary>
        public CommonPrinterParameterMode SelectPrinterParameter { get; private set; }

        private void SelectRow()
        {
            // With no current row (an empty list), OK does nothing and the dialog stays open.
            if (dataGridView.CurrentRow == null) return;
            SelectPrinterParameter = (CommonPrinterParameterMode)dataGridView.CurrentRow.DataBoundItem;
            // Setting DialogResult on a modal form closes it, so the caller reads
            // SelectPrinterParameter after ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }
    }
}
