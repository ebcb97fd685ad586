/*
 * Selection helpers for combo boxes whose items may be ComBoxMode objects or plain values.
 */
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;

namespace SellaVia.Common.Util.Helpers
{
    public static class ComBoxHelper
    {
        /// <summary>
        /// Selects the item whose value (or shown text) equals value.
        /// </summary>
        public static void SetComboxIndex(ComboBox comboBox, object value)
        {
            string text = value == null ? "" : value.ToString();
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                ComBoxMode mode = comboBox.Items[i] as ComBoxMode;
                // A ComBoxMode item is compared only by its Value, with null read as "". Other
                // items are compared by ToString and by their displayed text. The first match
                // wins; with no match the selection stays unchanged.
                string itemValue = mode != null ? (mode.Value == null ? "" : mode.Value.ToString()) : comboBox.Items[i].ToString();
                if (itemValue == text || (mode == null && comboBox.GetItemText(comboBox.Items[i]) == text))
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// The selected item, or null.
        /// </summary>
        public static ComBoxMode GetSelectComBoxMode(this ComboBox comboBox)
        {
            return comboBox.SelectedItem as ComBoxMode;
        }
    }
}
