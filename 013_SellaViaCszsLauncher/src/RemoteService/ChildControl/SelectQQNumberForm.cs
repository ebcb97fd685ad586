/*
 * A modal picker that binds the given list of service numbers to a drop-down, preselects the first
 * entry, and on confirm stores the trimmed choice in SelectQqNumber and closes with OK; cancel
 * closes with Cancel and leaves SelectQqNumber empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.Cszs.Launcher.Properties;
using SellaVia.GDISkin.Enum;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.RemoteService.ChildControl
{
    public partial class SelectQQNumberForm : BaseForm
    {
        private ComboBox QqComb;

        public string SelectQqNumber = "";

        public SelectQQNumberForm(List<string> qqs)
        {
            InitializeComponent();
            QqComb.DataSource = qqs;
            // An empty list makes this index assignment throw, so callers need to pass at least
            // one number.
            QqComb.SelectedIndex = 0;
            SetLocationCenter();
        }


        private void DonotPustBtn_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Cancel;
        }

        private void pushBtn_Click(object sender, EventArgs e)
        {
            SelectQqNumber = QqComb.SelectedItem.ToString().Trim();

            Close();
            DialogResult = DialogResult.OK;
        }
    }
}
