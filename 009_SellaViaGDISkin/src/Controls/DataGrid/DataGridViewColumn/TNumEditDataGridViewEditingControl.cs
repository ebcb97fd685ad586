/*
 * Hosts a numeric text box as a DataGridView editing control. The grid sets the grid reference,
 * the row index and the style, then calls PrepareEditingControlForEdit, and reads the edited value
 * back as plain Text. Digit or single-character separator keystrokes, and text changes while
 * focused, pass through NotifyDataGridViewOfValueChange. The shared valueChanged flag there lets
 * only the first change mark the cell dirty. Clearing EditingControlValueChanged arms the
 * notification again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TestGrideDemo.DataGridViewEditingControl;

namespace SellaVia.GDISkin.Controls.DataGrid.DataGridViewColumn {
    class TNumEditDataGridViewEditingControl :TNumEditBox,IDataGridViewEditingControl {
        public TNumEditDataGridViewEditingControl() {
            // Keeps Tab from stopping on the hosted box, since the grid moves between cells
            // itself.
            this.TabStop = false;
        }

        #region IDataGridViewEditingControl Members

        /// <summary>
        /// Must be assigned before styling or notifying, because both dereference it without a null
        /// check.
        /// </summary>
        System.Windows.Forms.DataGridView dataGridView;
        public virtual System.Windows.Forms.DataGridView EditingControlDataGridView {
            get {
                return this.dataGridView;
            }
            set {
                dataGridView = value;
            }
        }

        public virtual object EditingControlFormattedValue {
            get {
                return this.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set {
                // The cast throws InvalidCastException for any non-string value.
                this.Text = (string)value;
            }
        }

        int rowIndex;
        public virtual int EditingControlRowIndex {
            get {
                return this.rowIndex;
            }
            set {
                this.rowIndex = value;
            }
        }

        bool valueChanged;
        public virtual bool EditingControlValueChanged {
            get {
                return this.valueChanged;
            }
            set {
                valueChanged = value;
            }
        }

        public virtual Cursor EditingPanelCursor {
            get {
                return System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// False means the grid keeps the control's position and size as the value changes.
        /// </summary>
        public virtual bool RepositionEditingControlOnValueChange {
            get {
                return false;
            }
        }

        public virtual void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle) {
            this.Font = dataGridViewCellStyle.Font;
            // With an alpha of 128, for example, the colour is rebuilt with alpha 255 and the same
            // RGB. The editing panel is painted with it too, so the area around the box matches.
            if (dataGridViewCellStyle.BackColor.A < 255) {
                // The DataGridViewCell's color is transparent. DataGridView's EditingControl does not support
                // transparant back color, 
                Color opaqueColor = Color.FromArgb(255, dataGridViewCellStyle.BackColor);
                this.BackColor = opaqueColor;
                dataGridView.EditingPanel.BackColor = opaqueColor;
            } else {
                this.BackColor = dataGridViewCellStyle.BackColor;
            }
            this.ForeColor = dataGridViewCellStyle.ForeColor;
        }

        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) {
            // Let the editing control handle the keys listed.
            switch (keyData & Keys.KeyCode) {
                // The mask drops modifiers, so Shift+Left still stays with the box for selection.
                // Other keys go to the box only when the grid does not want them.
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Delete:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
            // The context is ignored, and the unparsed Text is returned for every context.
            return this.Text;

        }

        public virtual void PrepareEditingControlForEdit(bool selectAll) {
            if (selectAll) {
                this.SelectAll();
            } else {
                // Without select-all, the caret is placed after the last character.
                this.SelectionStart = this.Text.Length;
            }
        }

        #endregion

        /// <summary>
        /// 数据输入发生改变
        /// </summary>
        private void NotifyDataGridViewOfValueChange() {
            // Later changes skip the call to NotifyCurrentCellDirty until the flag is cleared.
            if (!this.valueChanged) {
                valueChanged = true; ;
                this.dataGridView.NotifyCurrentCellDirty(true);
            }
        }

        // Listen for changes caused by user interaction.
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e) {
            base.OnKeyPress(e);

            // This local hides the field and only decides whether to notify.
            bool valueChanged = false;
            if (char.IsDigit(e.KeyChar)) {
                valueChanged = true;
            } else {
                // allow decimal separator, group separator, and negative sign keystrokes 
                System.Globalization.NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                string decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
                string groupSeparator = numberFormatInfo.NumberGroupSeparator;
                string negativeSign = numberFormatInfo.NegativeSign;

                // Separators longer than one character are skipped because a single KeyChar cannot
                // match them. Under en-US, '.', ',' and '-' qualify.
                if (!String.IsNullOrEmpty(decimalSeparator) && decimalSeparator.Length == 1) {
                    valueChanged = decimalSeparator[0] == e.KeyChar;
                }
                if (!valueChanged && !String.IsNullOrEmpty(groupSeparator) && groupSeparator.Length == 1) {
                    valueChanged = groupSeparator[0] == e.KeyChar;
                }
                if (!valueChanged && !String.IsNullOrEmpty(negativeSign) && negativeSign.Length == 1) {
                    valueChanged = negativeSign[0] == e.KeyChar;
                }
            }

            if (valueChanged) {
                this.NotifyDataGridViewOfValueChange();
            }
        }

        protected override void OnTextChanged(System.EventArgs e) {
            base.OnTextChanged(e);

            // The focus test keeps text set from code, such as through the formatted-value setter,
            // from marking the cell dirty. It also catches edits like Backspace that the keypress
            // check does not count.
            if (this.Focused) {
                this.NotifyDataGridViewOfValueChange();
            }
        }
    }
}
