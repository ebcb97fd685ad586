/*
 * Points a system shortcut at a program on this machine. The path box starts from the shortcut's
 * current URL. Browse limits the file picker to the allowed file names, or to any .exe when none
 * are given. OK writes the path into the shortcut's run config only if the file exists and, when
 * names were given, its file name matches one of them, ignoring case.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.GDISkin.Forms.CommForm;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    /// <summary>
    /// 为系统快捷方式指定本机已安装的程序（只接受 SearchFiles 中列出的文件名）
    /// </summary>
    public class SelectAppForm : BaseDialogForm
    {
        private MyShortcutMode _shortcutMode;
        /// <summary>
        /// An empty array means any program is accepted; the array must not be null, because its
        /// Length is read in the constructor.
        /// </summary>
        private string[] _searchFiles;
        private TextBox pathTb = new TextBox { Location = new Point(20, 55), Width = 360 };

        public SelectAppForm(MyShortcutMode shortcutMode, string[] searchFiles)
        {
            _shortcutMode = shortcutMode;
            _searchFiles = searchFiles;
            titleLab.Text = "配置应用：" + shortcutMode.ShortcutName;
            Size = new Size(480, 200);
            Button browseBtn = new Button { Text = "浏览", Location = new Point(390, 53), Width = 50 };
            Button okBtn = new Button { Text = "确定", Location = new Point(280, 95) };
            Button cancelBtn = new Button { Text = "取消", Location = new Point(370, 95), DialogResult = DialogResult.Cancel };
            browseBtn.Click += BrowseBtn_Click;
            okBtn.Click += OkBtn_Click;
            // For the names a.exe and b.exe the tip reads "请选择应用程序（a.exe、b.exe）：".
            string tip = searchFiles.Length == 0 ? "请选择应用程序：" : "请选择应用程序（" + string.Join("、", searchFiles) + "）：";
            PuginPanle.Controls.AddRange(new Control[] { new Label { Text = tip, AutoSize = true, Location = new Point(20, 25) }, pathTb, browseBtn, okBtn, cancelBtn });
            pathTb.Text = shortcutMode.AppRunConfig.ShortcutUrl;
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            SetLocationCenter();
        }

        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            // The names are joined with ";" into one filter pattern, such as "程序|a.exe;b.exe", so
            // only those files are listed.
            string filter = _searchFiles.Length == 0 ? "程序|*.exe" : "程序|" + string.Join(";", _searchFiles);
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = filter })
            {
                if (ofd.ShowDialog() == DialogResult.OK) pathTb.Text = ofd.FileName;
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            string path = pathTb.Text.Trim();
            // Only the file name is compared, and each allowed entry is trimmed, so "C:\X\A.EXE"
            // matches "a.exe ".
            if (!File.Exists(path) || (_searchFiles.Length > 0 && !_searchFiles.Any(p => string.Equals(p.Trim(), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase))))
            {
                NotifacionHelper.SellaViaMessageBox(this, "请选择正确的应用程序！");
                return;
            }
            // Changes the passed shortcut object itself, so the caller sees the new path.
            _shortcutMode.AppRunConfig.ShortcutUrl = path;
            DialogResult = DialogResult.OK;
        }
    }
}
