/*
 * Lists the current user's download tasks in a read-only grid that refreshes every second, hiding
 * entries marked IsTempDown. The constructor builds the columns, adds a folder button, loads the
 * data once and then starts the timer. Each LoadData call copies DownFiles while holding
 * SystemDownManagerMode.LockHelper, rebinds the grid and puts the selection back on the same row
 * index. The button opens the selected file's folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.GDISkin.Forms.CommForm;
using SellaVia.NetSocket.Util.DownMode;

namespace SellaVia.Cszs.Launcher.SystemDown
{
    /// <summary>
    /// 下载中心：当前用户的下载任务与进度
    /// </summary>
    public class SystemDownForm : BaseDialogForm
    {
        private DataGridView dataGridView = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = Color.White };
        /// <summary>
        /// This is the Windows Forms timer, so Tick and the LoadData it calls run on the UI thread.
        /// </summary>
        private Timer refreshTimer = new Timer { Interval = 1000 };

        public SystemDownForm()
        {
            titleLab.Text = "下载中心";
            Size = new Size(760, 460);
            // Each entry is "property|header|width". For example, "DownPrecent|进度(%)|70" gives a
            // 70-pixel column bound to DownPrecent.
            string[] cols = { "BusinessDesc|业务|160", "SaveFileName|文件|200", "DownPrecent|进度(%)|70", "TipMsg|状态|150", "StartDownTime|开始时间|130" };
            foreach (var c in cols.Select(p => p.Split('|')))
                dataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = c[0], HeaderText = c[1], Width = int.Parse(c[2]) });
            Button openBtn = new Button { Text = "打开文件夹", Width = 90, Location = new Point(10, 6) };
            openBtn.Click += OpenBtn_Click;
            Panel botPanel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            botPanel.Controls.Add(openBtn);
            // The Fill grid is added before the Bottom panel. Docking works in reverse add order,
            // so the panel takes its strip first and the grid fills the rest.
            PuginPanle.Controls.Add(dataGridView);
            PuginPanle.Controls.Add(botPanel);
            refreshTimer.Tick += (s, e) => LoadData();
            // Loading once here means the grid is not empty during the first second before the
            // timer fires.
            LoadData();
            refreshTimer.Start();
            SetLocationCenter();
        }

        public void LoadData()
        {
            var user = StartFormPluginHost.GetSingleton().SkpLogin;
            // With no logged-in user, the grid keeps whatever it last showed.
            if (user == null) return;
            lock (SystemDownManagerMode.LockHelper)
            {
                // ToList copies the filtered entries while the lock is held, so the grid binds to
                // its own list. It does not enumerate DownFiles itself.
                var files = user.SystemDownManager.DownFiles.Where(p => !p.IsTempDown).ToList();
                // The index is read before rebinding because setting DataSource resets the current
                // row. If row 3 was selected and 5 rows come back, row 3 is selected again. If
                // only 2 come back, the grid keeps its default selection.
                int index = dataGridView.CurrentRow == null ? -1 : dataGridView.CurrentRow.Index;
                dataGridView.DataSource = files;
                if (index >= 0 && index < files.Count) dataGridView.CurrentCell = dataGridView.Rows[index].Cells[0];
            }
        }

        private void OpenBtn_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentRow == null) return;
            var down = (SingleFileDownMode)dataGridView.CurrentRow.DataBoundItem;
            // The file is selected in its folder if it exists. Otherwise the folder is opened. If
            // neither exists, nothing happens.
            if (File.Exists(down.SaveFilePath)) ProcessHelper.OpenFolderAndSelectFile(down.SaveFilePath, false);
            else if (Directory.Exists(down.SaveFileDir)) ProcessHelper.OpenFolderAndSelectFile(down.SaveFileDir, true);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is only disposed on an explicit Dispose, which stops its ticks.
            if (disposing) refreshTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
