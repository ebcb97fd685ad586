/*
 * A settings dialog that splits configuration panels (ISetGroup controls) into named groups listed
 * in a left-hand toolbox, while the content panel on the right holds one group's panels at a time.
 * Every panel edits the same ImportInvoiceConfigMode taken from the plugin host. The constructor
 * builds the groups, shows the first, wires toolbox selection and loads each panel's values.
 * Toolbox clicks swap or highlight panels, and scrolling the content panel moves the highlight.
 * Saving validates every panel before any is saved, writes the file, stops the "kp" process,
 * optionally updates the link, then relaunches the executable and exits.
 */
namespace SellaVia.ImportInvoiceLauncher.UserConfig
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SellaVia.Common.Util.Helpers;
    using SellaVia.CommonApp.CommonApp;
    using SellaVia.GDISkin.Controls.LinePanleControl;
    using SellaVia.GDISkin.Controls.NavigationControl;
    using SellaVia.GDISkin.Forms.GdiForm;
    using SellaVia.GDISkin.Helper;
    using SellaVia.ImportInvoiceLauncher.Bll;
    using SellaVia.ImportInvoiceLauncher.Config;
    using SellaVia.ImportInvoiceLauncher.UserConfig.ChildControl;
    using SellaVia.SkpSdkApi.SkpApi.BaseMode;
    using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
    
    
    /// <summary>
    /// UserConfigForm 的摘要说明
    /// </summary>
    public class UserConfigForm : BaseForm, IMessageFilter
    {
        /// <summary>
        /// One shared config object handed to every panel, so whatever the panels save lands in the
        /// object that SaveFile writes.
        /// </summary>
        private ImportInvoiceConfigMode _systemConfig;
        private Label tetleLab;
        private Panel panel2;
        private Panel actionPanel;
        private BevelLine bevelLine2;
        private BevelLine bevelLine1;
        private Panel contentPanle;
        private Panel toolPanel;
        private System.Windows.Forms.Button CancleBtn;
        private System.Windows.Forms.Button sureBtn;
        private System.Windows.Forms.Label label1;
        
        /// <summary>
        /// 配置界面组合
        /// </summary>
        private List<UserSetGroupMode> _userSetGroups = new List<UserSetGroupMode>();
        
        /// <summary>
        /// 当前呈现的组
        /// </summary>
        private UserSetGroupMode currentGroupMode = null;
        
        /// <summary>
        /// When true, a successful save also calls ImportInvoicePluginHost.UpdateKpLnk before the
        /// restart.
        /// </summary>
        private bool _isUpdateLink;
        
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Order matters here: the config must be fetched before the panels are built around it,
        /// and every panel must exist before LoadConfig fills them.
        /// </summary>
        public UserConfigForm(string tipMsg,bool isUpdaeLink)
        {
            this.InitializeComponent();
            this._isUpdateLink = isUpdaeLink;
            this.SetLocationCenter();
            this._systemConfig = ImportInvoicePluginHost.GetSingleton().SystemConfig;
            // Replaces the resource icon set in InitializeComponent with the icon of the running
            // executable.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            if (!string.IsNullOrEmpty(tipMsg))
            {
                tetleLab.Text += "---" + tipMsg; 
            }

            // The filter is registered on the application's message loop, so it affects every
            // window on this thread until FormClosing removes it.
            Application.AddMessageFilter(this);
            //创建分组下的控件  基本系统参数组
            UserSetGroupMode commonSetGroupMode = new UserSetGroupMode();
            commonSetGroupMode.GroupName = "基本系统参数";
            commonSetGroupMode.SetGroups.Add(new BasicSetingControl(_systemConfig));  
            commonSetGroupMode.SetGroups.Add(new KpPathSetingControl(_systemConfig));  //开票路径设置
            //添加到集合中
            _userSetGroups.Add(commonSetGroupMode);
            //加载基本组
            this.LoadGroupControl(commonSetGroupMode);

            // This group is only added to the list; its panels enter the content panel when the
            // user picks it.
            UserSetGroupMode dzfpPushGroupMode = new UserSetGroupMode();
            dzfpPushGroupMode.GroupName = "电子发票推送";
            dzfpPushGroupMode.SetGroups.Add(new PushDzfpControl(_systemConfig));  //电子发票推送系统
            _userSetGroups.Add(dzfpPushGroupMode);
            
            //创建分组下的控件  打印机参数参数组
            UserSetGroupMode printSetGroupMode = new UserSetGroupMode();
            printSetGroupMode.GroupName = "打印机参数";
            printSetGroupMode.SetGroups.Add(new PrintSetingControl(_systemConfig));  //打印机参数设置
            //添加到集合中
            _userSetGroups.Add(printSetGroupMode);
            
            //加载菜单
            SetingToolBoxControl group = new SetingToolBoxControl(_userSetGroups);

            // The group handler matches a toolbox group to a UserSetGroupMode by comparing
            // Showtext with GroupName, so group names act as keys and should stay unique.
            toolPanel.Controls.Add(group);

                       
            // Highlights the last panel of the first group without scrolling. The first group
            // needs at least one panel (index Count - 1), and every ISetGroup must also be a
            // Control for the cast.
            this.SetScrollControlIntoView((Control)_userSetGroups[0].SetGroups[_userSetGroups[0].SetGroups.Count - 1],false);

            //选择某项
            group.SelectItemHandler += new EventHandler(ToolBoxControl1_SelectItemHandler);
            //选择组
            group.SelectGroupHandler += new EventHandler(ToolBoxControl1_SelectGroupHandler);

            //加载配置数据
            foreach (UserSetGroupMode group1 in this._userSetGroups)
            {
                // LoadConfig runs for all panels in all groups, including groups whose panels are
                // not yet on screen, so values are ready whenever a group is shown.
                foreach (ISetGroup item in group1.SetGroups)
                {
                    item.LoadConfig();
                }
            }
        }
        
        /// <summary>
        /// 将所选控件滚动到显性区域
        /// </summary>
        /// <param name="selectCtl"></param>
        public void SetScrollControlIntoView(Control selectCtl,bool scrollControlIntoView = true)
        {
            // Scrolling happens only when the control is a child of contentPanle; otherwise the
            // scroll step is skipped and the highlight still runs.
            if (scrollControlIntoView)
            {
                //  先滚动到目的区域
                foreach (Control item in contentPanle.Controls)
                {
                    if (item == selectCtl)
                    {
                        //  先滚动到目的区域
                        contentPanle.ScrollControlIntoView(selectCtl);
                    }
                }
            }

           
            //将组选中
            ISetGroup selectGroup = (ISetGroup)selectCtl;
            // The target is marked selected first, and then every other ISetGroup child of the
            // content panel is unselected; panels of groups not currently loaded are left as they
            // are.
            selectGroup.SetGrouper.SetSelectGroup();
            foreach (Control item in this.contentPanle.Controls)
            {
                if (!(item is ISetGroup))
                {
                    continue;
                }
                ISetGroup items = (ISetGroup)item;
                //不是当前操作组，取消选中
                if (item != selectGroup)
                {
                    items.SetGrouper.SetUnSelectGroup();
                }
            }
            
           
        }
        
        public void LoadGroupControl(UserSetGroupMode group)
        {
            // Reloading the current group is skipped, which keeps its scroll position and avoids
            // rebuilding the child list.
            if (group == currentGroupMode)
            {
                return;
            }
            currentGroupMode = group;
            //情况选中组
            this.contentPanle.Controls.Clear();
            //加载相应的组
            foreach (Control item in group.SetGroups)
            {
                this.contentPanle.Controls.Add(item);
            }
        }
        
        /// <summary>
        /// 选择组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolBoxControl1_SelectGroupHandler(object sender, EventArgs e)
        {
            // Every group whose GroupName equals the clicked Showtext is loaded in turn, so with
            // duplicate names the last match is the one left shown.
            ToolboxGroup selectItemGroup = (ToolboxGroup)sender;
            foreach (UserSetGroupMode item in this._userSetGroups)
            {
                if (item.GroupName == selectItemGroup.Showtext)
                {
                    this.LoadGroupControl(item);
                }
            }
        }
        
        /// <summary>
        /// 选择某项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolBoxControl1_SelectItemHandler(object sender, EventArgs e)
        {
            // The item's Tag must hold its owning UserSetGroupMode, and a panel whose Name equals
            // the item's Showtext must exist in that group, because controls[0] is read without a
            // check.
            ToolboxItem selectItem = (ToolboxItem)sender;
            //判断状态
            if (selectItem.IsSelect)
            {
                UserSetGroupMode selectGroup = (UserSetGroupMode)selectItem.Tag;
                this.LoadGroupControl(selectGroup);
                Control[] controls = this.contentPanle.Controls.Find(selectItem.Showtext, false);
                this.SetScrollControlIntoView(controls[0]);
            }
            // The panel is repainted even when the item was deselected, so highlight changes show
            // at once.
            this.contentPanle.Refresh();
        }

        private void sureBtn_Click(object sender, EventArgs e)
        {
            // The hand-issue flag is cleared before waiting on the locks and restored only when
            // validation fails; after a successful save the process exits with it still false.
            bool canHandKp = FpKjConst.IsCanHandKp;
            FpKjConst.IsCanHandKp = false;
            // The five locks are always taken in this fixed order, so any other code that holds
            // several of them must use the same order to avoid deadlock.
            lock (FpKjConst.Kp004Locker)
            {
                lock (FpKjConst.Kp026Locker)
                {
                    lock (FpKjConst.Kp007Locker)
                    {   
                         lock (FpKjConst.Kp025Locker)
                        {
                            lock (BaseSkpHelper.apiLockHelper)
                            {
                                this.sureBtn.Enabled = false;
                            
                                string errorResult = string.Empty;
                                //校验
                                foreach (UserSetGroupMode groupMode in _userSetGroups)
                                {
                                    foreach (ISetGroup set in groupMode.SetGroups)
                                    {
                                        // All panels are validated before any is saved. The first
                                        // failure shows its message, re-enables the button,
                                        // restores the flag and returns with nothing written.
                                        if (!set.CheckSaveConfig(ref errorResult))
                                        {
                                            NotifacionHelper.SellaViaMessageBox(this, errorResult);
                                            this.sureBtn.Enabled = true;
                                            FpKjConst.IsCanHandKp = canHandKp;
                                            return;
                                        }
                                    }
                                }
                            
                                //数据存储
                                foreach (UserSetGroupMode groupMode in _userSetGroups)
                                {
                                    foreach (ISetGroup set in groupMode.SetGroups)
                                    {
                                        set.SaveConfig();
                                    }
                                }
                            
                                // The config is written to disk before the "kp" process is stopped
                                // and the app restarts, so the new instance reads the saved
                                // values.
                                _systemConfig.SaveFile();             
                                ProcessHelper.StopProcess("kp");
                            
                                if (_isUpdateLink)
                                {
                                    ImportInvoicePluginHost.UpdateKpLnk();
                                }
                            
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                this.Close();
                            
                                // A fresh instance is started and then Environment.Exit ends this
                                // process while the locks are still held; nothing after this line
                                // runs.
                                ProcessHelper.StartExtApp(Application.ExecutablePath);
                                Environment.Exit(0);
                            }
                        }
                    }
                }
            }
           
        }
        
        private void UserConfigForm_Load(object sender, EventArgs e)
        {

        }
        
        private void CancleBtn_Click(object sender, EventArgs e)
        {
            // DialogResult is set only after Close has been requested.
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        
        private void UserConfigForm_Shown(object sender, EventArgs e)
        {
        }

        #region  鼠标滚轮控制
        public bool PreFilterMessage(ref Message m)
        {
            // 0x020A is the Win32 WM_MOUSEWHEEL message; returning true discards it, so the wheel
            // does nothing in any window on this message loop while the filter is registered.
            if (m.Msg == 0x020A)
            {
                return true;
            }

            return false;
        }

        #endregion

        private void UserConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, including Cancel and the save path. It removes the wheel
            // filter and calls CloseGroup on every panel of every group, not only the panels on
            // screen.
            Application.RemoveMessageFilter(this);
            //配置界面关闭，释放掉资源文件
            foreach (UserSetGroupMode groupMode in _userSetGroups)
            {
                foreach (ISetGroup set in groupMode.SetGroups)
                {
                    set.CloseGroup();
                }
            }
        }

        private void contentPanle_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }

            //滚动内容
            //选择到对应的菜单组
            foreach (Control con in contentPanle.Controls)
            {
                // The first child whose vertical span covers the new scroll value is picked; for
                // example, a panel at Y=100 with Height=200 matches NewValue=150. Each child's Tag
                // must be its ToolboxItem.
                if (con.Location.Y <= e.NewValue && con.Location.Y + con.Height >= e.NewValue)
                {
                    ToolboxItem userControl = (ToolboxItem)con.Tag;
                    // An item that is already selected ends the handler, so scrolling inside one
                    // panel does not re-run the highlight.
                    if (userControl.IsSelect)
                    {
                        return;
                    }
                    //改变选择状态
                    userControl.IsSelect = true;
                    
                    this.SetScrollControlIntoView(con,false);
                    break;
                }
            }
        }
        
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the form reaches only the controls that are still its children, so panels
            // of groups not currently loaded are released here only through CloseGroup in
            // FormClosing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


       
        #region Windows 窗体设计器生成的代码
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserConfigForm));
            this.tetleLab = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.contentPanle = new System.Windows.Forms.Panel();
            this.bevelLine2 = new SellaVia.GDISkin.Controls.LinePanleControl.BevelLine();
            this.toolPanel = new System.Windows.Forms.Panel();
            this.actionPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.sureBtn = new System.Windows.Forms.Button();
            this.CancleBtn = new System.Windows.Forms.Button();
            this.bevelLine1 = new SellaVia.GDISkin.Controls.LinePanleControl.BevelLine();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.panel2.SuspendLayout();
            this.actionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.panel2);
            this.PuginPanle.Controls.Add(this.actionPanel);
            this.PuginPanle.Size = new System.Drawing.Size(814, 581);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(678, 0);
            this.toolPanle.Size = new System.Drawing.Size(21, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(814, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(699, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.tetleLab);
            this.leftToolPanle.Size = new System.Drawing.Size(678, 46);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(814, 627);
            // 
            // tetleLab
            // 
            this.tetleLab.AutoSize = true;
            this.tetleLab.BackColor = System.Drawing.Color.Transparent;
            this.tetleLab.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tetleLab.ForeColor = System.Drawing.Color.White;
            this.tetleLab.Location = new System.Drawing.Point(12, 18);
            this.tetleLab.Name = "tetleLab";
            this.tetleLab.Size = new System.Drawing.Size(72, 16);
            this.tetleLab.TabIndex = 0;
            this.tetleLab.Text = "设置中心";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.contentPanle);
            this.panel2.Controls.Add(this.bevelLine2);
            this.panel2.Controls.Add(this.toolPanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(812, 517);
            this.panel2.TabIndex = 1;
            // 
            // contentPanle
            // 
            this.contentPanle.AutoScroll = true;
            this.contentPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanle.Location = new System.Drawing.Point(154, 0);
            this.contentPanle.Name = "contentPanle";
            this.contentPanle.Padding = new System.Windows.Forms.Padding(10);
            this.contentPanle.Size = new System.Drawing.Size(658, 517);
            this.contentPanle.TabIndex = 6;
            this.contentPanle.Scroll += new System.Windows.Forms.ScrollEventHandler(this.contentPanle_Scroll);
            // 
            // bevelLine2
            // 
            this.bevelLine2.Angle = 0;
            this.bevelLine2.Dock = System.Windows.Forms.DockStyle.Left;
            this.bevelLine2.Location = new System.Drawing.Point(152, 0);
            this.bevelLine2.Name = "bevelLine2";
            this.bevelLine2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.bevelLine2.Size = new System.Drawing.Size(2, 517);
            this.bevelLine2.TabIndex = 2;
            // 
            // toolPanel
            // 
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolPanel.Location = new System.Drawing.Point(0, 0);
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.Size = new System.Drawing.Size(152, 517);
            this.toolPanel.TabIndex = 1;
            // 
            // actionPanel
            // 
            this.actionPanel.Controls.Add(this.label1);
            this.actionPanel.Controls.Add(this.sureBtn);
            this.actionPanel.Controls.Add(this.CancleBtn);
            this.actionPanel.Controls.Add(this.bevelLine1);
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.actionPanel.Location = new System.Drawing.Point(0, 517);
            this.actionPanel.Name = "actionPanel";
            this.actionPanel.Size = new System.Drawing.Size(812, 62);
            this.actionPanel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(3, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(535, 32);
            this.label1.TabIndex = 16;
            this.label1.Text = "警告！!\r\n正在开票时，请不要进行修改设置！！修改完设置后，程序将进行重启";
            // 
            // sureBtn
            // 
            this.sureBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.sureBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sureBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.sureBtn.ForeColor = System.Drawing.Color.White;
            this.sureBtn.Location = new System.Drawing.Point(614, 26);
            this.sureBtn.Name = "sureBtn";
            this.sureBtn.Size = new System.Drawing.Size(74, 25);
            this.sureBtn.TabIndex = 14;
            this.sureBtn.Text = "保存";
            this.sureBtn.UseVisualStyleBackColor = false;
            this.sureBtn.Click += new System.EventHandler(this.sureBtn_Click);
            // 
            // CancleBtn
            // 
            this.CancleBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.CancleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancleBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.CancleBtn.ForeColor = System.Drawing.Color.White;
            this.CancleBtn.Location = new System.Drawing.Point(712, 26);
            this.CancleBtn.Name = "CancleBtn";
            this.CancleBtn.Size = new System.Drawing.Size(74, 25);
            this.CancleBtn.TabIndex = 15;
            this.CancleBtn.Text = "取消";
            this.CancleBtn.UseVisualStyleBackColor = false;
            this.CancleBtn.Click += new System.EventHandler(this.CancleBtn_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bevelLine1.Location = new System.Drawing.Point(0, 0);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(812, 2);
            this.bevelLine1.TabIndex = 2;
            // 
            // UserConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 627);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "财税助手设置中心";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserConfigForm_FormClosing);
            this.Load += new System.EventHandler(this.UserConfigForm_Load);
            this.Shown += new System.EventHandler(this.UserConfigForm_Shown);
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.actionPanel.ResumeLayout(false);
            this.actionPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion




    }
}
