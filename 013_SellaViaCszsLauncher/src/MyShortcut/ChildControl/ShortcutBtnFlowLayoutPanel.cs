/*
 * Fills its parent with a flow layout of shortcut buttons built from MyShortcutMode entries,
 * sharing one size, font and colour set. AddAppButton builds a composite AppButtonControl whose
 * left and right labels depend on the shortcut's flags. AddButton builds a plain OfficeButton and
 * AddEditBtn builds the add-shortcut OfficeButton. Colours and size are copied from the fields
 * when each button is made, so SetDefColor and any size change must come before buttons are added.
 * The panel lays children out in collection order, so FixButtonLocation moves the add-shortcut
 * button to the end after other buttons are added. ClearAppButton empties the panel for a rebuild.
 */
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Resource;
using SellaVia.GDISkin.Controls.ButtonControl;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.MyShortcut.ChildControl
{
    /// <summary>
    /// 快捷方式显示
    /// </summary>
    public class ShortcutBtnFlowLayoutPanel : FlowLayoutPanel
    {
        /// <summary>
        /// Read only when a button is created, so changing these later does not resize buttons
        /// already added.
        /// </summary>
        public int ButtonSizeX = 80;
        public int ButtonSizeY = 85;

        /// <summary>
        /// One Font instance is handed to every button this panel creates.
        /// </summary>
        Font font = new Font("宋体", 12.5f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
        #region 按钮颜色设置
        /// <summary>
        /// 按下时的颜色
        /// </summary>
        public Color PressedBeginColor = Color.FromArgb(115, 192, 71);
        /// <summary>
        /// 按下时的颜色
        /// </summary>
        public Color PressedEndColor = Color.FromArgb(115, 192, 71);
        /// <summary>
        /// 按下时的颜色
        /// </summary>
        public Color PressBorderColor = Color.FromArgb(115, 192, 71);
        /// <summary>
        /// 按下时的颜色
        /// </summary>
        public Color SelectedBorderColor = Color.FromArgb(115, 192, 71);
        /// <summary>
        /// 渐变颜色
        /// </summary>
        Color[] btnColors = null;
        #endregion

        #region 窗体设计器生成代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components is created in InitializeComponent, so it is normally non-null here.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        public ShortcutBtnFlowLayoutPanel()
        {
            InitializeComponent();
            // Fill docking makes the panel take the whole client area of its parent.
            this.Dock = DockStyle.Fill;
            // All seven stops are the same colour, so the gradient stays flat until SetDefColor
            // replaces this array.
            btnColors = new Color[] { Color.FromArgb(242, 249, 238)
                ,Color.FromArgb(242, 249, 238)
                ,Color.FromArgb(242, 249, 238)
                ,Color.FromArgb(242, 249, 238)
                ,Color.FromArgb(242, 249, 238)
                ,Color.FromArgb(242, 249, 238)
                ,Color.FromArgb(242, 249, 238)};
            // DoubleBuffered is protected on Control, so it is switched on through reflection to
            // reduce flicker when many buttons repaint.
            this.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this, true, null);
        }
        #region 初始化
        /// <summary>
        /// 增加一个按钮
        /// </summary>
        /// <param name="myShortcut"></param>
        /// <returns></returns>
        public AppButtonControl AddAppButton(MyShortcutMode myShortcut)
        {
            // The three images are fetched by key for the normal, right-selected and left-selected
            // looks.
            AppButtonControl appButton = new AppButtonControl(CszsResourceHelper.GetSysMyShortcutConfig("NoSelect"),
                CszsResourceHelper.GetSysMyShortcutConfig("SelectRight"),
                CszsResourceHelper.GetSysMyShortcutConfig("SelectLeft"));
            // Labels by flag: user-created gives 配置/移除, otherwise a non-template gives 配置/下载, and
            // a system template gives 配置 with an empty right label.
            if (myShortcut.IsUserCreate)
            {
                appButton.SetLeftBtnName("配置");
                appButton.SetRightBtnName("移除");
            }
            else
            {
                if (!myShortcut.IsSystemTemplate)
                {
                    appButton.SetLeftBtnName("配置");
                    appButton.SetRightBtnName("下载");
                }
                else
                {
                    appButton.SetLeftBtnName("配置");
                    appButton.SetRightBtnName("");
                }
            }
            // The shortcut goes into Tag on the control, its main button and its config button, so
            // a handler on any of them can get the shortcut back.
            appButton.Tag = myShortcut;
            appButton.Name = myShortcut.ShortcutName;
            appButton.ShortcutBtn.Name = myShortcut.ShortcutName;
            appButton.Size = new Size(ButtonSizeX, ButtonSizeY);
            appButton.ShortcutBtn.Text = myShortcut.ShortcutName;
            appButton.ShortcutBtn.Tag = myShortcut;
            appButton.ShortcutBtn.Image = myShortcut.AppIcon;
            appButton.ShortcutBtn.Font = font;
            // These values come from the fields as they are now, so a later SetDefColor does not
            // change this button.
            appButton.ShortcutBtn.InterpolationColors = btnColors;
            appButton.ShortcutBtn.PressedBeginColor = PressedBeginColor;
            appButton.ShortcutBtn.PressedEndColor = PressedEndColor;
            appButton.ShortcutBtn.SelectedBorderColor = SelectedBorderColor;
            appButton.ShortcutBtn.PressedEndColor = PressedEndColor;
            // Whether the config button is shown follows IsCanConfig, separately from the left
            // label set above.
            appButton.IsNeedShowConfigBtn = myShortcut.IsCanConfig;
            this.Controls.Add(appButton);
            appButton.ConfigBtn.Tag = myShortcut;
            return appButton;
        }

        /// <summary>
        /// No shortcut is put in Tag, which is how FixButtonLocation tells this button apart from
        /// buttons added by AddButton.
        /// </summary>
        public OfficeButton AddEditBtn()
        {
            OfficeButton tableBtn = new OfficeButton();
            tableBtn.Image = CszsResourceHelper.GetSysMyShortcutConfig("添加快捷方式");
            tableBtn.Text = "快捷方式";
            // Equal to the number of children present, for example 5 when five buttons exist, so
            // it tabs after them.
            tableBtn.TabIndex = this.Controls.Count;
            tableBtn.Size = new Size(ButtonSizeX, ButtonSizeY);
            tableBtn.Font = font;
            tableBtn.InterpolationColors = btnColors;
            tableBtn.PressedBeginColor = PressedBeginColor;
            tableBtn.PressedEndColor = PressedEndColor;
            tableBtn.SelectedBorderColor = SelectedBorderColor;
            tableBtn.PressedEndColor = PressedEndColor;
            this.Controls.Add(tableBtn);
            return tableBtn;
        }
        /// <summary>
        /// 修正按钮位置，“添加快捷方式”放末尾
        /// </summary>
        public void FixButtonLocation()
        {
            // Remove then Add moves a control to the end, and the panel lays out in collection
            // order. Only the add-shortcut button moves; buttons from AddButton carry their
            // shortcut in Tag and keep their place. Count is unchanged, so the loop ends.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Control item = this.Controls[i];
                // For example [A, Add, B]: at i=1 Add moves to give [A, B, Add], and at i=2 it is
                // met again and moved in place, so the order holds.
                if (item is OfficeButton && !(item.Tag is MyShortcutMode))
                {
                    this.Controls.Remove(item);
                    this.Controls.Add(item);
                }
            }
        }
        #endregion

        /// <summary>
        /// Only the fields change, so call this before adding buttons, because buttons already
        /// added keep the colours they were given.
        /// </summary>
        public void SetDefColor()
        {
            PressedBeginColor = Color.FromArgb(254, 226, 135);
            PressBorderColor = Color.FromArgb(194, 118, 43);
            SelectedBorderColor = Color.FromArgb(248, 212, 39);
            PressedEndColor = Color.FromArgb(251, 214, 120);
            // Seven stops fading from a deeper to a paler yellow form the button gradient.
            btnColors = new Color[] { Color.FromArgb(255, 226, 119),
                Color.FromArgb(255, 227, 124),
                Color.FromArgb(255, 229, 133),
                Color.FromArgb(255, 238, 164),
                Color.FromArgb(255, 244, 192),
                Color.FromArgb(255, 250, 214),
                Color.FromArgb(255, 252, 224) };
        }
        /// <summary>
        /// Name comes from AppName but the text from ShortcutName, and the caller supplies the tab
        /// order.
        /// </summary>
        public OfficeButton AddButton(MyShortcutMode mode, int index)
        {
            OfficeButton button = new OfficeButton();
            button.Font = font;
            button.Name = mode.AppName;
            button.Size = new System.Drawing.Size(ButtonSizeX, ButtonSizeY);
            button.TabIndex = index;
            button.Text = mode.ShortcutName;
            // A MyShortcutMode in Tag keeps this button in place when FixButtonLocation runs.
            button.Tag = mode;
            button.Image = mode.AppIcon;
            this.Controls.Add(button);
            button.InterpolationColors = btnColors;
            button.PressedBeginColor = PressedBeginColor;
            button.PressedEndColor = PressedEndColor;
            button.SelectedBorderColor = SelectedBorderColor;
            button.PressedEndColor = PressedEndColor;
            return button;
        }
        /// <summary>
        /// 除掉所有
        /// </summary>
        public void ClearAppButton()
        {
            // Removes every child, including the add-shortcut button, and this call does not
            // dispose the removed controls.
            this.Controls.Clear();
        }
    }
}
