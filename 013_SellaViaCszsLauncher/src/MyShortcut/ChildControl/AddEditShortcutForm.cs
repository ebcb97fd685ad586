/*
 * Adds or edits a user shortcut that is either a web address or a local program. A null mode means
 * add: the title changes, and a new user-created shortcut of the custom type is built only when OK
 * passes validation. When editing, the fields start from the given mode and changes are written
 * directly onto that same object. The browse button is enabled only while the program type is
 * selected, and UserLogin is taken from the plugin host at construction.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.GDISkin.Forms.CommForm;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    /// <summary>
    /// 添加或编辑用户自建的快捷方式（网址或程序）
    /// </summary>
    public class AddEditShortcutForm : BaseDialogForm
    {
        private TextBox nameTb = new TextBox { Location = new Point(100, 20), Width = 300 };
        /// <summary>
        /// The two type radio buttons share a container, so they are mutually exclusive; web is the
        /// default.
        /// </summary>
        private RadioButton webRb = new RadioButton { Text = "网址", AutoSize = true, Location = new Point(100, 55), Checked = true };
        private RadioButton appRb = new RadioButton { Text = "程序", AutoSize = true, Location = new Point(170, 55) };
        private TextBox urlTb = new TextBox { Location = new Point(100, 90), Width = 300 };
        private Button browseBtn = new Button { Text = "浏览", Location = new Point(410, 88), Width = 50 };

        public AddEditShortcutForm(MyShortcutMode shortcutMode)
        {
            UserLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            ShortcutMode = shortcutMode;
            titleLab.Text = shortcutMode == null ? "添加快捷方式" : "编辑快捷方式";
            Size = new Size(500, 240);
            Button okBtn = new Button { Text = "确定", Location = new Point(290, 130) };
            Button cancelBtn = new Button { Text = "取消", Location = new Point(380, 130), DialogResult = DialogResult.Cancel };
            okBtn.Click += OkBtn_Click;
            browseBtn.Click += BrowseBtn_Click;
            // Keeps browse in step whenever the type changes.
            appRb.CheckedChanged += (s, e) => browseBtn.Enabled = appRb.Checked;
            PuginPanle.Controls.AddRange(new Control[] { new Label { Text = "名称", AutoSize = true, Location = new Point(20, 23) }, nameTb,
                new Label { Text = "类型", AutoSize = true, Location = new Point(20, 57) }, webRb, appRb,
                new Label { Text = "地址", AutoSize = true, Location = new Point(20, 93) }, urlTb, browseBtn, okBtn, cancelBtn });
            if (shortcutMode != null)
            {
                nameTb.Text = shortcutMode.ShortcutName;
                // The program type is checked only for an app run type; otherwise web stays
                // checked from its initializer.
                appRb.Checked = shortcutMode.AppRunConfig.OpenRunType == RunType.app;
                urlTb.Text = shortcutMode.AppRunConfig.ShortcutUrl;
            }
            // Sets the starting state explicitly, because CheckedChanged does not fire when appRb
            // stays unchecked and browse begins enabled.
            browseBtn.Enabled = appRb.Checked;
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            SetLocationCenter();
        }

        /// <summary>
        /// 编辑后的快捷方式；添加时为新建的用户快捷方式
        /// </summary>
        public MyShortcutMode ShortcutMode { get; private set; }

        public UserLoginMode UserLogin { get; private set; }

        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            // Picking a file only fills the address box; whether it exists is checked on OK.
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "程序|*.exe|所有文件|*.*" })
            {
                if (ofd.ShowDialog() == DialogResult.OK) urlTb.Text = ofd.FileName;
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            string name = nameTb.Text.Trim(), url = urlTb.Text.Trim();
            if (name == "" || url == "")
            {
                NotifacionHelper.SellaViaMessageBox(this, "名称和地址不能为空！");
                return;
            }
            if (webRb.Checked && !url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                url = "http://" + url;
            }
            // Web addresses must form an absolute URI; program paths must name an existing file
            // when OK is pressed.
            if (webRb.Checked ? !Uri.IsWellFormedUriString(url, UriKind.Absolute) : !File.Exists(url))
            {
                NotifacionHelper.SellaViaMessageBox(this, webRb.Checked ? "网址格式不正确！" : "程序不存在！");
                return;
            }
            // The new object is created only here, so cancelling an add leaves ShortcutMode null.
            if (ShortcutMode == null)
            {
                ShortcutMode = new MyShortcutMode { IsUserCreate = true, AppTaxType = AppTaxType.用户自定义 };
            }
            ShortcutMode.ShortcutName = name;
            ShortcutMode.AppName = name;
            ShortcutMode.AppRunConfig.OpenRunType = webRb.Checked ? RunType.web : RunType.app;
            ShortcutMode.AppRunConfig.ShortcutUrl = url;
            ShortcutMode.HostName = webRb.Checked ? new Uri(url).Host : "";
            // Setting DialogResult closes the modal form with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
