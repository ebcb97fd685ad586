/*
 * Provides the tab content that shows three MyShortcutControl lists, one each for AppTaxType Taxs,
 * TaxAssistant and Other. Each list sits in its own panel, and the panels are separated by
 * 10-pixel spacer panels. The constructor registers each list with the plugin host's event broker.
 * SetSize then splits the width, and it runs again on every resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Launcher.MyShortcut.ChildControl;
using SellaVia.CommonPluginCore.Core;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Launcher.CommControl;

namespace SellaVia.Cszs.Launcher.MyShortcut
{
    public class MyShortcutContentControl : TabItemControl, IPluginTable
    {
        private System.ComponentModel.IContainer components = null;
        MyShortcutControl faxCtl = null;
        MyShortcutControl otherCtl = null;
        MyShortcutControl taxAssistant = null;
        private Panel otherContentPanle;
        private Panel taxAssistantContentPanle;
        private Panel faxContentPanle;
        private Panel panel1;
        private Panel panel2;

        public MyShortcutContentControl()
        {
            InitializeComponent();
            faxCtl = new MyShortcutControl(Color.FromArgb(239, 119, 94), "涉税软件", AppTaxType.Taxs);
            otherCtl = new MyShortcutControl(Color.FromArgb(71,170,236), "其他应用", AppTaxType.Other);
            taxAssistant = new MyShortcutControl(Color.FromArgb(115, 192, 71), "涉税助手", AppTaxType.TaxAssistant);

            faxContentPanle.Controls.Add(this.faxCtl);
            otherContentPanle.Controls.Add(this.otherCtl);
            taxAssistantContentPanle.Controls.Add(this.taxAssistant);

            // Each list is registered separately with the singleton host, so all three take part
            // in plugin events.
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(faxCtl);
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(otherCtl);
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(taxAssistant);

            // Applies the width split to the designer size once before the first resize event.
            SetSize();
        }
        public void SetSize()
        {
            // The two left-docked panels each get one third of the width left after the two
            // spacers. The Fill panel takes the remainder. For example, a width of 1060 gives
            // (1060-20)/3 = 346 each, leaving 348 for the other-apps panel.
            faxContentPanle.Size = new Size((this.Size.Width-panel2.Width*2) / 3, faxContentPanle.Height);
            taxAssistantContentPanle.Size = new Size((this.Size.Width-panel2.Width*2) / 3, taxAssistantContentPanle.Height);
        }
        private void MyApplicationControl_SizeChanged(object sender, EventArgs e)
        {
            SetSize();
        }
        #region
        /// <summary>
        /// Entering and leaving the tab do nothing for this content.
        /// </summary>
        public void LeaveTabNavigation()
        {
        }

        public void EnterTabNavigation(object obj)
        {
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 服务器设计生成的代码
        /// <summary>
        /// Controls are added in reverse docking order because the last-added control docks first.
        /// This puts faxContentPanle leftmost, then panel2, taxAssistantContentPanle and panel1,
        /// and otherContentPanle fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.faxContentPanle = new System.Windows.Forms.Panel();
            this.taxAssistantContentPanle = new System.Windows.Forms.Panel();
            this.otherContentPanle = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // faxContentPanle
            // 
            this.faxContentPanle.Dock = System.Windows.Forms.DockStyle.Left;
            this.faxContentPanle.Location = new System.Drawing.Point(20, 20);
            this.faxContentPanle.Name = "faxContentPanle";
            this.faxContentPanle.Size = new System.Drawing.Size(281, 640);
            this.faxContentPanle.TabIndex = 0;
            // 
            // taxAssistantContentPanle
            // 
            this.taxAssistantContentPanle.Dock = System.Windows.Forms.DockStyle.Left;
            this.taxAssistantContentPanle.Location = new System.Drawing.Point(311, 20);
            this.taxAssistantContentPanle.Name = "taxAssistantContentPanle";
            this.taxAssistantContentPanle.Size = new System.Drawing.Size(287, 640);
            this.taxAssistantContentPanle.TabIndex = 1;
            // 
            // otherContentPanle
            // 
            this.otherContentPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.otherContentPanle.Location = new System.Drawing.Point(608, 20);
            this.otherContentPanle.Name = "otherContentPanle";
            this.otherContentPanle.Size = new System.Drawing.Size(432, 640);
            this.otherContentPanle.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(598, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(10, 640);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(301, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(10, 640);
            this.panel2.TabIndex = 4;
            // 
            // MyShortcutContentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.otherContentPanle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.taxAssistantContentPanle);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.faxContentPanle);
            this.Name = "MyShortcutContentControl";
            this.Size = new System.Drawing.Size(1060, 680);
            this.SizeChanged += new System.EventHandler(this.MyApplicationControl_SizeChanged);
            this.ResumeLayout(false);

        } 
        #endregion

        
        #endregion
    }
}
