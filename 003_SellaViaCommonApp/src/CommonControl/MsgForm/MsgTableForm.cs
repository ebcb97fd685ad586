/*
 * Extends the message-driven form with a tool panel of tab buttons, each of which opens a
 * subsystem. AddToolBtn creates a TabGlassButton, places it to the right of the controls already
 * in toolPanle and stores two delegates and a tag on it. ToolBtn_Click later reads these back from
 * the clicked button. Because position and tab order come from the panel's current control count,
 * buttons appear left to right in the order they are added.
 */
using SellaVia.GDISkin.Controls.ButtonControl;
using SellaVia.GDISkin.Forms.GdiForm;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace SellaVia.CommonApp.CommonControl.MsgForm
{
    /// <summary>
    /// 接受消息调用带TOOLBAR工具栏的Winform窗体基类
    /// </summary>

    public class MsgTableForm : MsgMainForm
    {

        /// <summary>
        /// 起始
        /// </summary>
        private int _toolBtnStartX = 15;

        /// <summary>
        /// 构建-消息调用WINFORM窗体
        /// </summary>
        public MsgTableForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 构建-消息调用WINFORM窗体
        /// </summary>
        public MsgTableForm(string runCmd)
            : base(runCmd)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 添加按钮，用来进入子系统
        /// </summary>
        public TabGlassButton AddToolBtn(Bitmap bmp, string toolControlName, string toolText, Func<object> funcTag, object tag, Action<object> enterToControl, bool isEnable)
        {
            //检测是否已经存在
            if (toolPanle.Controls.ContainsKey(toolControlName))
            {
                // A name already present in toolPanle yields null and adds nothing, so callers
                // must check the result before using it.
                return null;
            }

       
            var btn = new TabGlassButton();

            btn.BackColor = System.Drawing.Color.Transparent;
             
            btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
             
             
               btn.Bitmap = bmp;
               
             
               btn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
               btn.Enabled = isEnable;
                // Enabled buttons get white text; disabled ones get gray (102, 102, 102).
                if (isEnable)
               {
                btn.ForeColor = System.Drawing.Color.White;
               }
               else
              {
                 btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
              }
                btn.Size = new System.Drawing.Size(70, 76);
               // Tab order follows insertion order as count + 1, so the first button gets 1.
               btn.TabIndex = this.toolPanle.Controls.Count + 1;
               // Each button is 70 px wide and goes after the controls already present. With two
               // controls in the panel, the new one lands at x = 15 + 70 × 2 = 155, y = 14. The
               // count includes every control in toolPanle, not only buttons.
               btn.Location = new System.Drawing.Point(_toolBtnStartX + btn.Size.Width * this.toolPanle.Controls.Count, 14);
               btn.Name = toolControlName;
               btn.Text = toolText;
               btn.GetDisplayControl = funcTag;
               btn.EnterToControl = enterToControl;
               btn.Tag = tag;
               btn.Click += ToolBtn_Click;
                this.toolPanle.Controls.Add(btn);

            return btn;
        }
        /// <summary>
        /// The clicked button carries its own delegates, so one handler serves all tool buttons.
        /// GetDisplayControl is invoked and its result cast to Control, then EnterToControl
        /// receives the button's Tag. Both delegates must be set, and GetDisplayControl must return
        /// a Control or null.
        /// </summary>
        private void ToolBtn_Click(object sender, EventArgs e)
        {
            var tab = (TabGlassButton)sender;

            var control = (Control)tab.GetDisplayControl();
            tab.EnterToControl(tab.Tag);
        }


        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.topFormPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolPanle
            // 
            this.toolPanle.Size = new System.Drawing.Size(289, 92);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(566, 92);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(451, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(115, 92);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Size = new System.Drawing.Size(162, 92);
            // 
            // PuginPanle
            // 
            this.PuginPanle.Location = new System.Drawing.Point(0, 92);
            this.PuginPanle.Size = new System.Drawing.Size(566, 213);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(566, 305);
            // 
            // BaseTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 307);
            this.Location = new System.Drawing.Point(100, 100);
            this.Name = "BaseTableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BaseTableForm";
            this.topFormPanle.ResumeLayout(false);
            this.BackgroundPanle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Glass button that stores the GetDisplayControl and EnterToControl callbacks that AddToolBtn
    /// assigns and ToolBtn_Click invokes.
    /// </summary>
    public class TabGlassButton: GlassButton
    {
        private System.ComponentModel.IContainer components = null;
        public TabGlassButton()
        {
            this.InitializeComponent();
        }
        public Func<object> GetDisplayControl = null;
        public Action<object> EnterToControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
