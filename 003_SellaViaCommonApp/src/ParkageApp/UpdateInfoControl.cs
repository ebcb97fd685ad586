/*
 * Edits one app's publish info against a PublishFileVs. SetToControl remembers the model and fills
 * the fields; GetFromControl copies the version and both descriptions into whichever model it is
 * given, which need not be the remembered one.
 */
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;

namespace SellaVia.CommonApp.ParkageApp
{
    /// <summary>
    /// 一个应用的发布信息：版本号、发布说明、修复说明和文件数
    /// </summary>
    public class UpdateInfoControl : UserControl
    {
        private readonly TextBox _versionTb = new TextBox { Name = "versionTb", Location = new Point(90, 10), Width = 160 };
        private readonly Label _fileLab = new Label { Location = new Point(270, 13), AutoSize = true };
        private readonly TextBox _publishDesTb = new TextBox { Name = "publishDesTb", Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(90, 40), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
        private readonly TextBox _bugFixDesTb = new TextBox { Name = "bugFixDesTb", Multiline = true, ScrollBars = ScrollBars.Vertical, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
        private PublishFileVs _vs;

        public UpdateInfoControl()
        {
            Size = new Size(600, 260);
            // The description boxes are anchored left, top and right, so they widen with the
            // control from these starting sizes.
            _publishDesTb.Size = new Size(500, 100);
            _bugFixDesTb.Size = new Size(500, 100);
            _bugFixDesTb.Location = new Point(90, 150);
            Controls.Add(new Label { Text = "版本号：", Location = new Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = "发布说明：", Location = new Point(10, 43), AutoSize = true });
            Controls.Add(new Label { Text = "修复说明：", Location = new Point(10, 153), AutoSize = true });
            Controls.AddRange(new Control[] { _versionTb, _fileLab, _publishDesTb, _bugFixDesTb });
            // The version goes into the model as it is typed: 压缩发布 checks the model's version before GetFromControl runs.
            _versionTb.TextChanged += (s, e) => { if (_vs != null) _vs.AppVesion = _versionTb.Text.Trim(); };
        }

        public void SetToControl(PublishFileVs vs)
        {
            _vs = vs;
            // Assigning Text raises TextChanged, and since _vs is already set, the model's
            // AppVesion is rewritten with the trimmed text.
            _versionTb.Text = vs.AppVesion;
            _publishDesTb.Text = vs.PublishDes;
            _bugFixDesTb.Text = vs.BugFixDes;
            // The file count is read once here and is not refreshed if the list changes later.
            _fileLab.Text = "文件数：" + vs.UpdateFileList.Count;
        }

        public void GetFromControl(PublishFileVs vs)
        {
            // Stores the trimmed version, the same value the TextChanged handler writes.
            vs.AppVesion = _versionTb.Text.Trim();
            vs.PublishDes = _publishDesTb.Text;
            vs.BugFixDes = _bugFixDesTb.Text;
        }
    }
}
