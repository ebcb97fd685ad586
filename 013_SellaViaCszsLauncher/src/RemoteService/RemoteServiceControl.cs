/*
 * Exposes the remote-service page as a tab plugin whose display control is created once and then
 * reused. On a query click, QueryData gets service info inside an opaque wait layer. A disk login
 * fetches fresh data and caches it to a config file; other logins reread that cache. UI changes go
 * through InvokeHelper.InvokeAction, filling the hotline labels and the number list. Depending on
 * the reply, the user either picks a number and confirms, or LoadQQServer opens the first number
 * at once. LoadQQServer shows the chat page in a newly built embedded browser or starts IE.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.RemoteService;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Launcher.Properties;
using SellaVia.Cszs.Launcher.RemoteService.ChildControl;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.CommonApp;
using SellaVia.CommonPluginCore.Core;
using SellaVia.GDISkin.Enum;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.RemoteService
{
    /// <summary>
    /// 远程服务
    /// </summary>
    [PluginInfo("远程服务", PluginType.Normal, "1.0.0.0", "zhangsan", false, 5, true)]
    public class ReCommendedApplicationPlugin : TablePlugin
    {
        public ReCommendedApplicationPlugin()
        {
            IsCanDispose = true;
        }

        /// <summary>
        /// Creates the control only on the first call and returns that same instance afterwards.
        /// </summary>
        public override IPluginTable LoadDisplayControl()
        {
            if (DisplayControl == null)
            {
                DisplayControl = new RemoteServiceControl();
            }
            return DisplayControl;
        }
    }
    public partial class RemoteServiceControl : TabItemControl, IPluginTable
    {
        private Panel toolPanle;
        /// <summary>
        /// Set by QueryData and read again by helperBtn_Click; it stays null when the request path
        /// fails or no cached file exists.
        /// </summary>
        private SeverTelInfoReplyWarper _severTelInfoReply = null;
        private string selectQq = "";

        /// <summary>
        /// Created by LoadQQServer; each call removes and disposes the previous instance before
        /// adding a new one.
        /// </summary>
        private WebBrowser webBrowser = null;
        /// <summary>
        /// Copied from IeOpenCB only when a button is clicked, so toggling the box takes effect on
        /// the next click.
        /// </summary>
        bool isLoadQqbyIe = false;
        #region 代码生成
        private PictureBox pictureBox1;
        private Label label1;
        private Label workTimeLab;
        private Label hotLab;
        private Label selectQQLab;
        private ComboBox QqComb;
        private Button helperBtn;
        private Button queryBtn;
        private CheckBox IeOpenCB;
        private CheckBox nmCk;
        #endregion

        public RemoteServiceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清除Ui的历史数据
        /// </summary>
        public void ClearUiValue()
        {
            // Resets what a previous query left behind; the browser is only hidden here, not
            // removed, and the next LoadQQServer replaces it.
            workTimeLab.Text = "";
            hotLab.Text = "";
            QqComb.DataSource = null;
            helperBtn.Visible = false;
            if (webBrowser != null) webBrowser.Visible = false;
            selectQQLab.Visible = false;
            QqComb.Visible = false;
            nmCk.Visible = false;
            IeOpenCB.Visible = false;
        }

        /// <summary>
        /// 查询信息
        /// </summary>
        public virtual void QueryData()
        {
            // The login is read once, before the query runs, so all branches below use this
            // snapshot.
            UserLoginMode userLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            string error = "";

            Action query = () =>
            {
                try
                {
                    // Only this login type sends a fresh request, using the three identifiers from
                    // RegSkpxx. A successful reply is decoded and saved to LastRemotServiceConfig
                    // so other login types can reuse it. Its msg becomes the error text, which is
                    // shown only if the reply turns out unusable.
                    if (userLogin.LoginType == LoginTypeEnum.Nsrdlfs)
                    {
                        var severTelInfo = new DoGetServerInfo(userLogin.RegSkpxx.swjgdm, userLogin.RegSkpxx.nsrsbh, userLogin.RegSkpxx.skpbh);
                        var serTel = severTelInfo.SendRequest();
                        if (serTel.result)
                        {
                            _severTelInfoReply = serTel as SeverTelInfoReplyWarper;
                            _severTelInfoReply.DecodeData();
                            _severTelInfoReply.SaveFile(CszsParamConfig.LastRemotServiceConfig);
                            error = _severTelInfoReply.msg;
                        }
                        else
                        {
                            error = "查询服务信息失败：" + serTel.msg;
                        }
                    }
                    else
                    {
                        // Without a fresh request, the last cached reply is reused if one exists.
                        // The insert-disk message is shown only when that cache is missing or
                        // unusable.
                        _severTelInfoReply = SeverTelInfoReplyWarper.LoadFile(CszsParamConfig.LastRemotServiceConfig);
                        if (_severTelInfoReply != null)
                        {
                            _severTelInfoReply.DecodeData();
                        }
                        error = "请先插入税控盘后再使用...";
                    }
                    Action action = () =>
                    {
                        // A reply counts as usable only when it exists, reports success and has
                        // data; anything else clears the page and shows the error text.
                        if (_severTelInfoReply != null && _severTelInfoReply.result && _severTelInfoReply.data != null)
                        {
                            // An empty qymc means the region has no hotline, so the labels are
                            // blanked and no number handling happens.
                            if (string.IsNullOrEmpty(_severTelInfoReply.data.qymc))
                            {
                                workTimeLab.Text = "";
                                hotLab.Text = "";
                                ShowMessage("该地区暂未开通热线服务请耐心等待");
                            }
                            else
                            {
                                workTimeLab.Text = _severTelInfoReply.data.qymc + "上线时间：" + _severTelInfoReply.data.gzsjsm;
                                hotLab.Text = _severTelInfoReply.data.qymc + "服务热线：" + _severTelInfoReply.data.fwdh;
                                string qqNumber = "";
                                string qqFilePath = "";
                                // Only the returned flag is used here; the number and path written
                                // through the ref arguments are ignored.
                                bool isInstallQQ = RemoteServiceBusiness.IsInstallQQ(ref qqNumber, ref qqFilePath);
                                // With qqlx "1" and no local client, the hidden anonymous box is
                                // checked, and nmCk_CheckedChanged then also checks IeOpenCB. In
                                // every branch the IE option becomes visible.
                                if (_severTelInfoReply.data.qqlx == "1" && isInstallQQ)
                                {
                                    nmCk.Visible = false;
                                    IeOpenCB.Visible = true;
                                }
                                else if (_severTelInfoReply.data.qqlx == "1" && !isInstallQQ)
                                {
                                    nmCk.Visible = false;
                                    nmCk.Checked = true;
                                    IeOpenCB.Visible = true;
                                }
                                else
                                {
                                    nmCk.Checked = false;
                                    nmCk.Visible = false;
                                    IeOpenCB.Visible = true;
                                }
                                if (string.IsNullOrEmpty(_severTelInfoReply.data.qq))
                                {
                                    selectQQLab.Visible = false;
                                    QqComb.Visible = false;
                                    helperBtn.Enabled = false;
                                }
                                else
                                {
                                    // A comma list such as "111,222" gives two entries, which
                                    // ListHelper.GetRandomList reorders before binding; whichever
                                    // entry ends up first is preselected.
                                    List<string> nmbs = _severTelInfoReply.data.qq.Split(',').ToList();
                                    nmbs = ListHelper.GetRandomList(nmbs);
                                    QqComb.DataSource = nmbs;
                                    QqComb.SelectedIndex = 0;
                                    selectQq = QqComb.SelectedItem.ToString();
                                    // Example: qqlx "2" with "111,222" shows the picker and the
                                    // confirm button, while qqlx "2" with "111", or any qqlx "1",
                                    // opens the preselected number immediately.
                                    if (_severTelInfoReply.data.qqlx == "2" && nmbs.Count != 1)
                                    {
                                        selectQQLab.Visible = true;
                                        QqComb.Visible = true;
                                        helperBtn.Visible = true;
                                        helperBtn.Enabled = true;
                                    }
                                    else
                                    {
                                        //嵌入服务,服务号，启动第一个号码
                                        LoadQQServer(_severTelInfoReply);
                                    }
                                }
                            }
                        }
                        else
                        {
                            QqComb.DataSource = null;
                            workTimeLab.Text = "";
                            hotLab.Text = "";
                            helperBtn.Visible = false;
                            selectQQLab.Visible = false;
                            QqComb.Visible = false;
                            ShowMessage(error);
                        }
                    };
                    InvokeHelper.InvokeAction(this, action);
                }
                catch (Exception ex)
                {
                    // Failures are only logged; the user sees no message for them.
                    StartFormPluginHost.GetSingleton().Logger.Warn("获取远程服务异常：" + ex.ToString());
                }
            };

            // The query runs behind an opaque layer over toolPanle that shows the wait text.
            DoActionWithOpaqueLayer(toolPanle, query, "正在查询,请等待......", true, new List<Control>(), true);
        }

        /// <summary>
        /// 展示提示信息
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMessage(string msg)
        {
            // ShowCszsToast takes the control by ref, so a local copy is passed instead of the
            // field.
            Control c = toolPanle;
            NotifacionHelper.ShowCszsToast(ref c, msg, Color.White);
        }

        /// <summary>
        /// 加载QQ服务号
        /// </summary>
        /// <param name="kpNetSet"></param>
        public void LoadQQServer(SeverTelInfoReplyWarper kpNetSet)
        {
            // Errors while removing or disposing the old browser are swallowed so a fresh one can
            // always be created.
            if (webBrowser != null)
            {
                try
                {
                    toolPanle.Controls.Remove(webBrowser);
                    webBrowser.Dispose();
                }
                catch (Exception)
                {
                }
            }
            webBrowser = new WebBrowser();
            webBrowser.DocumentCompleted += webBrowser1_DocumentCompleted;
            webBrowser.Visible = false;
            // Re-read from the combo so the confirm button uses whatever the user currently has
            // selected.
            selectQq = QqComb.SelectedItem.ToString();
            webBrowser.Dock = DockStyle.Fill;
            toolPanle.Controls.Add(webBrowser);
            // An empty number returns here, leaving the new browser added but hidden.
            if (string.IsNullOrEmpty(selectQq))
            {
                return;
            }
            // The aty value is "1" for anonymous chat and "0" otherwise. qqlx "2" switches to a
            // different URL form that has no anonymous flag; the number is escaped in both.
            string b = "0";
            if (nmCk.Checked)
            {
                b = "1";
            }
            string url = string.Format("http://crm2.qq.com/page/portalpage/wpa.php?uin={0}&aty={1}&a=0&curl=&ty=1", Uri.EscapeDataString(selectQq), b);
            if (kpNetSet.data.qqlx == "2")
            {
                url = string.Format("http://wpa.qq.com/msgrd?v=3&uin={0}&site=qq&menu=yes", Uri.EscapeDataString(selectQq));
            }
            // In IE mode the URL is opened in a separate IEXPLORE.EXE process and the embedded
            // browser stays hidden.
            if (isLoadQqbyIe)
            {
                System.Diagnostics.Process.Start("IEXPLORE.EXE", url);
            }
            else
            {
                webBrowser.Visible = true;
                webBrowser.Navigate(new Uri(url));
            } 
            
        }

        private void helperBtn_Click(object sender, EventArgs e)
        {
            isLoadQqbyIe = IeOpenCB.Checked;
            LoadQQServer(_severTelInfoReply);
        }

        private void queryBtn_Click(object sender, EventArgs e)
        {
            isLoadQqbyIe = IeOpenCB.Checked;
            QueryData();
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser b = sender as WebBrowser;
            // Each completed document gets the error hook, so script errors on the chat page are
            // marked handled instead of raising the browser's error dialog.
            b.Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
        }

        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }


        private void nmCk_CheckedChanged(object sender, EventArgs e)
        {
            // Checking anonymous forces the IE option on; unchecking it leaves IeOpenCB as it is.
            if (nmCk.Checked)
            {
                IeOpenCB.Checked = true;
            }
        }

        #region commd接口实现
        public void LeaveTabNavigation()
        {
        }
        public void EnterTabNavigation(object obj)
        {
            // Entering the tab only clears the page; new data appears after the query button is
            // pressed.
            Action action = () =>
            {
                ClearUiValue();
            };
            InvokeHelper.InvokeAction(this, action);

        }
        #endregion
    }
}
