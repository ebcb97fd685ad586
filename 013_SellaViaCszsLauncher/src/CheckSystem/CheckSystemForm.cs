/*
 * Runs three system check pages in the background through the business object and fills the form
 * as each page reports back. Each finish event adds that page's ItemControl to PuginPanle and
 * builds its ListView with LoadCheck, which also lists problems in the caption label and takes
 * points off the score. The shared counters CheckNumCount, ticks and FenShu carry state between
 * events. When CheckNumCount reaches zero the form shows the total time and final score. Meanwhile
 * timer1 moves the progress bar forward in stages keyed to how many pages are still pending.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Cszs.Business.CheckSystem;
using SellaVia.Cszs.Mode.CheckSystem;
using SellaVia.Cszs.Resource;
using SellaVia.CommonApp.CommonControl;
using System.Runtime.InteropServices;
using SellaVia.GDISkin.Helper;
using SellaVia.GDISkin.Controls.LoadingControl;
using SellaVia.GDISkin.Controls.ToolControl;
using SellaVia.GDISkin.Controls.ProgressControl;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Launcher.Properties;

namespace SellaVia.Cszs.Launcher.CheckSystem
{
    public partial class CheckSystemForm : UserLoginCloseForm
    {
        #region 特效

        /// <summary>
        /// AnimateWindow is imported from user32, and the AW_ constants below are its flag values.
        /// </summary>
        [DllImport("user32")]

        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
        private const int AW_SLIDE = 0x00040000;
        private const int AW_ACTIVATE = 0x00020000;
        private const int AW_BLEND = 0x00080000;
        private const int AW_HIDE = 0x00010000;
        private const int AW_CENTER = 0x00000010;
        private const int AW_HOR_POSITIVE = 0x00000001;
        private const int AW_VER_POSITIVE = 0x00000004;
        private const int AW_HOR_NEGATIVE = 0x00000002;
        private const int AW_VER_NEGATIVE = 0x00000008;
        #endregion

        /// <summary>
        /// 体检业务
        /// </summary>
        private CheckSystemBussiness _checkSystemBussiness = new CheckSystemBussiness();

        #region 展示面板

        /// <summary>
        /// 硬件检测
        /// </summary>
        private ItemControl _driverCheck;

        /// <summary>
        /// 开票环境
        /// </summary>
        private ItemControl _kpCheck;

        /// <summary>
        /// 主机检测
        /// </summary>
        private ItemControl _hostCheck;

        #endregion

        /// <summary>
        /// Sum of the Timespan ticks reported by each finished page; it feeds both the elapsed-time
        /// label and the time penalty.
        /// </summary>
        public long ticks = 0;

        /// <summary>
        /// Starts at 3, one for each check page, and drops by one for each page that reports back;
        /// zero means every page is done.
        /// </summary>
        public int CheckNumCount = 3;
        public int QuestionNumCount = 0;
        public int WarnmCount = 0;
        /// <summary>
        /// Score starts at 100. LoadCheck takes off 8 per question and 16 per warning, so one
        /// question and two warnings give 100 - 8 - 32 = 60.
        /// </summary>
        private int _fenShu = 100;
        /// <summary>
        /// 分数
        /// </summary>
        public int FenShu
        {
            get { return _fenShu; }
            set { _fenShu = value; }
        }

        /// <summary>
        /// Running number for caption lines, shared across all pages so numbering continues from
        /// one page to the next.
        /// </summary>
        private int index = 1;

        public CheckSystemForm()
        {
            base.SkinFolder = "Style1" ; 

            // Controls only exist after InitializeComponent, so every control setting below must
            // come after it.
            InitializeComponent();
            CheckPrintHelper.GetCheckWaitTaskForm();

           
            _driverCheck = new ItemControl("设备检测",Resources.设备检测);
            _hostCheck = new ItemControl("主机检测", Resources.电脑环境);
            _kpCheck = new ItemControl("开票环境检测", Resources.开票环境);


            #region 循环控件

            // These values override the designer's circle settings, for example radius 19/20
            // becomes 49/50 and 24 spokes become 170.
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = Color.FromArgb(115, 192, 71);
            this.loadingCircle.InnerCircleRadius = 49;
            this.loadingCircle.NumberSpoke = 170;
            this.loadingCircle.OuterCircleRadius = 50;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.SpokeThickness = 2;
            
            #endregion

            SetLocationCenter();

            #region 异步检测

            // The handler is attached before StartCheck so that a page finishing early still
            // reaches the form.
            _checkSystemBussiness.CheckSystemFinishEventHandler += CheckSystemBussiness_CheckSystemFinishEventHandler;
            _checkSystemBussiness.StartCheck();

            #endregion

            #region 界面初始化

            // Replaces the designer's placeholder time text "1分1秒" until real results arrive.
            ysLab.Text =  "-" ;
            wtLab.Text = "-";
            qxlab.Text = "-";

            #endregion


            // The bar animates from the start; timer1_Tick and the finish handler stop it later.
            this.progressBarEx.StartAnimation();
            timer1.Enabled = true;

            this.progressBarEx.ValueChanged += ProgressBarEx_ValueChanged;
        }

        private void ProgressBarEx_ValueChanged(object sender, EventArgs e)
        {

        }

        #region 事件

        private void CheckSystemBussiness_CheckSystemFinishEventHandler(object sender, CheckSystemBussiness.CheckSystemFinishEventArgs e)
        {
            // Events that arrive after the form is gone are dropped, because the action would
            // touch disposed controls.
            if (this.IsDisposed)
            {
                return;
            }
            Action action = () =>
            {
                //操作UI控件
                #region 布局

                if (e.CheckPageMode.CheckPage == CheckPage.开票环境)
                {
                    // Only the invoicing-environment page turns on scrolling and stops the loading
                    // circle.
                    this.PuginPanle.AutoScroll = true;
                    this.PuginPanle.Controls.Add(this._kpCheck);
                    this._kpCheck.Height = LoadCheck(this._kpCheck.listView, e.CheckPageMode.GroupModes);
                    ticks += e.Timespan.Ticks;
                    loadingCircle.Active = false;

                    // A page type not matched by these branches leaves the counter unchanged, so
                    // completion would not be reached.
                    this.CheckNumCount--;


                }
                else if (e.CheckPageMode.CheckPage == CheckPage.硬件检测)
                {
                    this.PuginPanle.Controls.Add(this._driverCheck);
                    this._driverCheck.Height = LoadCheck(this._driverCheck.listView, e.CheckPageMode.GroupModes);
                    ticks += e.Timespan.Ticks;
                    this.CheckNumCount--;

                }
                else if (e.CheckPageMode.CheckPage == CheckPage.主机环境)
                {
                    this.PuginPanle.Controls.Add(this._hostCheck);
                    this._hostCheck.Height = LoadCheck(this._hostCheck.listView, e.CheckPageMode.GroupModes);
                    ticks += e.Timespan.Ticks;
                    this.CheckNumCount--;

                }
                if (this.CheckNumCount == 0)
                {
                    progressBarEx.StopAnimation();
                    // Set here as well because timer1 may already have stopped short of 100 while
                    // one page was still pending.
                    this.progressBarEx.Value = 100;
                    // An empty caption at this point means no page listed any question or warning.
                    if (string.IsNullOrEmpty(this.doaTransparentLabel.Caption))//没有任何异常
                    {
                        this.doaTransparentLabel.Caption = "恭喜！本次体检未发现异常情况！";
                    }


                    fenLable.Visible = true;
                    fenShuLab.Visible = true;
                    animateImageControl1.Stop();
                    this.animateImageControl1.SetGifImange(null);
                    this.animateImageControl1.Invalidate();

                    // Wipes whatever the stopped GIF left painted, using the form's back colour.
                    this.animateImageControl1.CreateGraphics().Clear(this.BackColor);

                    TimeSpan timespan = new TimeSpan(this.ticks);
                    // TimeSpan.Minutes is only the 0–59 minute part. For 75 s this gives "1分15秒",
                    // and for 42 s it gives "42秒".
                    this.ysLab.Text = (timespan.Minutes == 0 ? "" : timespan.Minutes + "分") + timespan.Seconds + "秒";
                }

                #endregion

                TimeSpan timespan1 = new TimeSpan(this.ticks);
                // Two points come off per whole second past five of the summed time, once all pages
                // are in. Convert.ToInt32 rounds, so 8.4 s gives an offset of 3 and a 6 point drop,
                // while 5.4 s gives 0.
                int offset = Convert.ToInt32(timespan1.TotalSeconds - 5);
                if (offset > 0 && this.CheckNumCount == 0)
                {
                    FenShu -= offset * 2;
                }



                // The score text is refreshed after every event, so it changes as each page's
                // deductions come in.
                fenShuLab.Text = FenShu.ToString();

            };

            InvokeHelper.InvokeAction(this, action);
        }

        /// <summary>
        /// 添加分组
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="checkListModes"></param>
        public int LoadCheck(ListView listView, List<CheckGroupMode> checkListModes)
        {
            // Height starts at 69 and adds 25 per group and 18 per item. Two groups with 3 and 2
            // items give 69 + 50 + 90 = 209.
            int height = 69;
            listView.Scrollable = false;
            #region 开始绘制

            listView.BeginUpdate();
            foreach (var checkGroupMode in checkListModes)
            {
                height += 25;
                QuestionNumCount += checkGroupMode.Question.Count;
                WarnmCount += checkGroupMode.WarnList.Count;
                FenShu -= checkGroupMode.Question.Count * 8;
                FenShu -= checkGroupMode.WarnList.Count * 16;
                foreach (var checkResult in checkGroupMode.Question)
                {

                    // The first entry uses index as it stands, and later entries increment it
                    // first. Three entries are therefore numbered 1, 2 and 3.
                    if (string.IsNullOrEmpty(doaTransparentLabel.Caption))
                    {
                        doaTransparentLabel.Caption = index.ToString() + "." + checkResult;
                    }
                    else
                    {
                        index++;
                        doaTransparentLabel.Caption = doaTransparentLabel.Caption + "\r\n" + index.ToString() + "." + checkResult;
                    }
                }
                foreach (var checkResult in checkGroupMode.WarnList)
                {


                    if (string.IsNullOrEmpty(doaTransparentLabel.Caption))
                    {
                        doaTransparentLabel.Caption = index.ToString() + "." + checkResult;
                    }
                    else
                    {
                        index++;
                        doaTransparentLabel.Caption = doaTransparentLabel.Caption + "\r\n" + index.ToString() + "." + checkResult;
                    }
                }

                // Counts add up across pages, because the counters are fields and are never reset
                // here.
                wtLab.Text = QuestionNumCount == 0 ? "-" : QuestionNumCount + "个";
                qxlab.Text = WarnmCount == 0 ? "-" : WarnmCount + "个";
                fenShuLab.Text = FenShu.ToString();
                ListViewGroup group = new ListViewGroup();
                group.Header = checkGroupMode.GroupName;


                for (int i = 0; i < checkGroupMode.CheckListModes.Count; i++)
                {
                    height += 18;
                    ListViewItem item = new ListViewItem();
                    

                    // The numeric value of CheckResultLevel picks the image from the ListView's
                    // image list, so the enum order and image order must match.
                    item.ImageIndex = (int)checkGroupMode.CheckListModes[i].CheckResultLevel;
                    item.Text = checkGroupMode.CheckListModes[i].CheckMoudleName;
                    item.SubItems.Add(checkGroupMode.CheckListModes[i].CheckResult);
                    group.Items.Add(item);
                    // Each item goes into both the group and the ListView's Items, which is needed
                    // for it to show under that group header.
                    listView.Items.Add(item);
                }
                listView.Groups.Add(group);

            }
            listView.EndUpdate();



            #endregion
            return height;
        }

        #endregion

        private void CheckSystemForm_Load(object sender, EventArgs e)
        {
            // The circle is only activated once the form loads.
            loadingCircle.Active = true;
        } 

        #region 动画展示

        private void CheckSystemForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }


        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Once all pages are done, the bar is pinned at 100 and the timer stops for good.
            if (this.CheckNumCount == 0)
            {
                this.progressBarEx.Value = 100;
                progressBarEx.StopAnimation();
                timer1.Enabled = false;
            }
            else
            {
                // With one page left, the bar jumps to 60 if it is lower. Past 90 the timer is
                // disabled, but the increment below still runs once, so it stops at 92.
                if (this.CheckNumCount == 1)
                {
                    if (progressBarEx.Value < 60)
                    {
                        progressBarEx.Value = 60;
                    }
                    else if (progressBarEx.Value > 90)
                    {
                        timer1.Enabled = false;
                    }

                }
                else if (this.CheckNumCount == 2)
                {
                    // With two pages left, the bar climbs to 31 and then holds there.
                    if (progressBarEx.Value > 30)
                    {
                        return;
                    }
                }
                // With three pages left, no stage check applies, so the bar climbs one step per
                // tick up to 100.
                if (progressBarEx.Value < 100) this.progressBarEx.Value = this.progressBarEx.Value + 1;
            }

        }

    }
}
