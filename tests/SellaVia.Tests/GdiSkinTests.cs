/*
 * Checks three pieces of the GDI skin. GrideViewHelper builds grid columns from pipe-separated
 * lists. A Cszs notification opens a visible NotificationHost form. ConfigPicBoxBtn draws a
 * highlighted half, which the test reads back from a bitmap's pixels.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SellaVia.GDISkin.CommonCtl;
using SellaVia.GDISkin.Controls.DataGrid.DataGridViewColumn;
using SellaVia.GDISkin.Controls.NotificationControl;
using SellaVia.GDISkin.Helper;
using Xunit;

namespace SellaVia.Tests
{
    public class GdiSkinTests
    {
        [Fact]
        public void GridColumnsComeFromNamesFieldsAndWidths_WithTheEditColumnLast()
        {
            using (var grid = new DataGridView())
            {
                // The three strings hold header texts, field names and widths by position, so this
                // gives column mc 80 wide and column je 60 wide.
                GrideViewHelper.CreateColumn(grid, new List<string> { "名称|金额", "mc|je", "80|60" });
                Assert.Equal(new[] { "mc", "je" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName));
                // The column can be looked up by "je", so each column is named by its field.
                Assert.Equal(60, grid.Columns["je"].Width);

                GrideViewHelper.CreateWithEditColumn(grid, "名称", "mc", "");
                // Only two columns remain, mc and _edit, so CreateWithEditColumn replaces the
                // earlier columns instead of adding to them.
                Assert.Equal(2, grid.Columns.Count);
                Assert.IsType<DataGridViewActionButtonColumn>(grid.Columns["_edit"]);
                Assert.Equal("编辑", grid.Columns["_edit"].HeaderText);
            }
        }

        [Fact]
        public void CszsNotificationShowsATitledPopUp()
        {
            Notification.ShowCszsNotification("新消息", "服务费即将到期");
            // Pumping messages lets the pop-up show before OpenForms is read; Single fails if more
            // than one NotificationHost is open.
            Application.DoEvents();
            var shown = Application.OpenForms.Cast<Form>().OfType<NotificationHost>().Single();
            Assert.True(shown.Visible);
            shown.Close();
        }

        [Fact]
        public void ConfigPicBoxBtnHighlightsTheButtonTheMouseIsOn()
        {
            using (var btn = new ConfigPicBoxBtn("编辑", "删除") { Size = new Size(70, 24), BackColor = Color.Black })
            using (var bmp = new Bitmap(70, 24))
            {
                // Both flags are set: the mouse is on the control, and on its left button.
                btn.IsMoveIn = true;
                btn.IsMoveInleft = true;
                btn.DrawToBitmap(bmp, new Rectangle(0, 0, 70, 24));
                // Captions are drawn anti-aliased on black: the blue one (50,156,255) leaves pixels of its hue, white and grey none.
                var bluePixels = Enumerable.Range(0, 70).SelectMany(x => Enumerable.Range(0, 24).Select(y => new { x, c = bmp.GetPixel(x, y) }))
                    .Where(p => p.c.B - p.c.R > 60).ToList();
                // On the left button the left caption turns white and only the right one stays blue.
                Assert.NotEmpty(bluePixels);
                // The 70-pixel-wide control splits near its middle, so every blue pixel must lie
                // at x 36 or beyond, on the right caption.
                Assert.All(bluePixels, p => Assert.True(p.x >= 36));
            }
        }
    }
}
