/*
 * Form that only hosts a HomePagControl filling its whole client area.
 */
using System.Windows.Forms;

namespace SellaVia.XxbglgjLauncher.From
{
    public partial class HomePagFrom : Form
    {
        public HomePagFrom()
        {
            InitializeComponent();
        }
    }
}
