/*
 * Registers a tax-control disk through the host's SysServer.RegisterSkp. The form is filled either
 * from a caller-supplied T_RegSkpxx record or from the host's connected disk plus a stored record.
 * The user picks one of two authorization modes, and mode index 1 also needs registration data,
 * fetched online or read from an XML file, plus the company fields. When a record is passed in,
 * the outcome is written back into its returncode and returnmsg, so the caller reads the result
 * from that same object after the dialog closes. On success with _isCloseApp set, the program
 * starts a new copy of itself and exits.
 */
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.Util.Helpers;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.SkpSdkApi.WebAuthApi;
using System.Xml;
using System.IO;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg
{
    public partial class SkpRegForm : UserLoginCloseForm
    {
        /// <summary>
        /// When true, a successful registration restarts the executable and ends the process
        /// instead of only closing the dialog.
        /// </summary>
        public bool _isCloseApp = false;

        /// <summary>
        /// Caller-owned record, possibly null; when present it supplies the initial field values
        /// and receives the outcome codes.
        /// </summary>
        private T_RegSkpxx _regSkpxx;


        /// <summary>
        /// Fields are loaded before the title is set, so titleExStr replaces the designer's title
        /// text.
        /// </summary>
        public SkpRegForm(T_RegSkpxx regSkpxx, bool isCloseApp,string titleExStr="税控盘注册")
        {
            this.InitializeComponent();
            this.SetLocationCenter();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            _regSkpxx = regSkpxx;
            this.LoadSkpxx();
            this.titleLab.Text = titleExStr;
            _isCloseApp = isCloseApp;
        }

        /// <summary>
        /// Also run by RefBtn. With a passed record, every field comes from it. Without one, the
        /// connected disk's identity is shown first, then a stored record looked up by the key
        /// skpbh + "_" + nsrsbh overwrites it and adds the passwords and mode.
        /// </summary>
        public void LoadSkpxx()
        {
            // Preset from configuration so the password box has a value even when no record is
            // found; a record's skpkl replaces it.
            this.skpklTb.Text = ImportInvoicePluginHost.GetSingleton().SystemConfig.DefSkpkl;
            if (_regSkpxx != null)
            {
                this.nsrmcTb.Text = _regSkpxx.nsrmc;
                this.nsrsbhTb.Text = _regSkpxx.nsrsbh;
                this.skpbhTb.Text = _regSkpxx.skpbh;

                this.skpklTb.Text = _regSkpxx.skpkl;
                this.keypwdTb.Text = _regSkpxx.keypwd;
                this.zcsjTb.Text = _regSkpxx.zcsj;
                this.qydzdhTb.Text = _regSkpxx.qydzdh;
                this.qykhhzhTb.Text = _regSkpxx.qykhhzh;
                // Changing SelectedIndex raises appRunModesComb_SelectedIndexChanged, which shows
                // or hides the registration fields; an empty zcsj selects mode 0, otherwise mode
                // 1.
                if (String.IsNullOrEmpty(_regSkpxx.zcsj))
                {
                    this.appRunModesComb.SelectedIndex = 0;
                }
                else
                {
                    this.appRunModesComb.SelectedIndex = 1;
                }
            }
            else
            {
                try
                {
                    T_RegSkpxx skpxx = ImportInvoicePluginHost.GetSingleton().ConnectSkpxx;
                    if (skpxx != null)
                    {
                        this.nsrmcTb.Text = skpxx.nsrmc;
                        this.nsrsbhTb.Text = skpxx.nsrsbh;
                        this.skpbhTb.Text = skpxx.skpbh;

                        // The stored record's zcsj only decides the mode and isn't put into
                        // zcsjTb, so selecting mode 1 here can start an online code lookup for the
                        // still-empty box.
                        skpxx = SkpRegisterBusiness.GetSkpxx(skpxx.skpbh + "_" + skpxx.nsrsbh);
                        if (skpxx != null)
                        {
                            this.nsrmcTb.Text = skpxx.nsrmc;
                            this.nsrsbhTb.Text = skpxx.nsrsbh;
                            this.skpbhTb.Text = skpxx.skpbh;
                            this.skpklTb.Text = skpxx.skpkl;
                            this.keypwdTb.Text = skpxx.keypwd;
                            if (String.IsNullOrEmpty(skpxx.zcsj))
                            {
                                this.appRunModesComb.SelectedIndex = 0;
                            }
                            else
                            {
                                this.appRunModesComb.SelectedIndex = 1;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any fields set before the failure keep their values.
                    NotifacionHelper.SellaViaMessageBox(this, "加载失败" + ex.Message);
                }
            }
        }

        /// <summary>
        /// The record is first marked as cancelled with "HYEx97", so an early return on failed
        /// validation leaves that code; only a server reply replaces it.
        /// </summary>
        private void sureBtn_Click(object sender, EventArgs e)
        {
            if (this._regSkpxx != null)
            {
                this._regSkpxx.returncode = "HYEx97";
                this._regSkpxx.returnmsg = "取消注册";
            }
            String errMsg = "";

            // A later failing check replaces errMsg, so only the last failing check is reported;
            // mode 1 adds the registration-data and company-field checks.
            if (String.IsNullOrEmpty(keypwdTb.Text))
            {
                errMsg = "税务数字证书密码必须录入";
            }
            else if (String.IsNullOrEmpty(skpklTb.Text))
            {
                errMsg = "税控盘口令必须录入";
            }

            if (this.appRunModesComb.SelectedIndex == 1)
            {
                if (String.IsNullOrEmpty(zcsjTb.Text))
                {
                    errMsg = "注册序列号数据必须录入";
                }
                if (String.IsNullOrEmpty(qykhhzhTb.Text))
                {
                    errMsg = "企业开户行账号必须录入";
                }
                else if (String.IsNullOrEmpty(qydzdhTb.Text))
                {
                    errMsg = "企业地址电话必须录入";
                }
            }
            if (!String.IsNullOrEmpty(errMsg))
            {
                NotifacionHelper.SellaViaMessageBox(this, errMsg);
                return;
            }
            // The request is built from the current boxes, including hidden ones; in mode 0 Data
            // is empty because choosing that mode clears zcsjTb.
            NewRegSkpMode newskpxx = new NewRegSkpMode();
            newskpxx.Nsrsbh = this.nsrsbhTb.Text;
            newskpxx.Skpbh = this.skpbhTb.Text;
            newskpxx.Data = this.zcsjTb.Text;
            newskpxx.Keypwd = this.keypwdTb.Text;
            newskpxx.Skpkl = this.skpklTb.Text;
            newskpxx.DataVersion = "2";
            newskpxx.Qydzdh = this.qydzdhTb.Text;
            newskpxx.Qykhhzh = this.qykhhzhTb.Text;
            newskpxx.RunType = 6;
            newskpxx.ProductCode = IskpParamConfig.GetProductCode();
            // All five SDK lockers are held for the whole registration call, so any other code
            // guarded by one of them waits until it finishes.
            lock (SkpSdkApi.SkpApi.BaseMode.FpKjConst.Kp004Locker)
            {
                lock (SkpSdkApi.SkpApi.BaseMode.FpKjConst.Kp026Locker)
                {
                    lock (SkpSdkApi.SkpApi.BaseMode.FpKjConst.Kp007Locker)
                    {
                        lock (SkpSdkApi.SkpApi.BaseMode.FpKjConst.Kp025Locker)
                        {
                            lock (SkpSdkApi.SkpApi.ApiHelper.BaseSkpHelper.apiLockHelper)
                            {
                                try
                                {
                                    ReplyRegisterSkp reply = ImportInvoicePluginHost.GetSingleton().SysServer.RegisterSkp(newskpxx);
                                    // "0" is the only success code; the configuration is saved
                                    // before either success path continues.
                                    if (reply.Returncode == "0")
                                    {
                                        ImportInvoicePluginHost.GetSingleton().SystemConfig.SaveFile();
                                        // DialogResult is set before the message and restart;
                                        // Environment.Exit ends the process, so the record is not
                                        // updated on this path.
                                        if (_isCloseApp)
                                        {
                                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                            NotifacionHelper.SellaViaMessageBox(this, "注册成功，确定后重启程序！");
                                            ProcessHelper.StartExtApp(Application.ExecutablePath);
                                            System.Environment.Exit(0);
                                        }
                                        else
                                        {
                                            // The codes are written before closing so they are in
                                            // place when the caller resumes.
                                            if (this._regSkpxx != null)
                                            {
                                                this._regSkpxx.returncode = "00000000";
                                                this._regSkpxx.returnmsg = reply.Returnmsg;
                                            }
                                            this.Close();
                                            this.DialogResult = DialogResult.OK;
                                        }
                                    }
                                    else
                                    {
                                        // The server's own code and message go into the record,
                                        // and the dialog stays open so the user can correct input
                                        // and retry.
                                        if (this._regSkpxx != null)
                                        {
                                            this._regSkpxx.returncode = reply.Returncode;
                                            this._regSkpxx.returnmsg = reply.Returnmsg;
                                        }
                                        NotifacionHelper.SellaViaMessageBox(this, "注册税控盘：" + reply.Returnmsg);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // The record keeps the "HYEx97" code set at the start of this
                                    // handler.
                                    NotifacionHelper.SellaViaMessageBox(this, "加载失败" + ex.Message);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// FormClosed then marks the record as cancelled.
        /// </summary>
        private void CancleBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void RefBtn_Click(object sender, EventArgs e)
        {
            LoadSkpxx();
        }

        /// <summary>
        /// Any close without OK, whether by Cancel or otherwise, writes the cancellation code,
        /// replacing a failure code stored from an earlier server reply.
        /// </summary>
        private void SkpRegForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_regSkpxx != null && this.DialogResult != DialogResult.OK)
            {
                this._regSkpxx.returncode = "HYEx97";
                this._regSkpxx.returnmsg = "取消注册";
            }
        }

        /// <summary>
        /// Mode 0 hides the registration and company controls and clears zcsjTb, but the company
        /// boxes keep their text. Mode 1 shows them and starts an online lookup when the
        /// registration box is blank.
        /// </summary>
        private void appRunModesComb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.appRunModesComb.SelectedIndex == 0)
            {
                this.zcsjTb.Visible = false;
                this.label3.Visible = false;
                this.zcsjTb.Text = "";
                this.qykhhzhTb.Visible = false;
                this.qydzdhTb.Visible = false;
                this.label11.Visible = false;
                this.label12.Visible = false;
                this.SelectFileBtn.Visible = false;
                this.queryRegCodeBtn.Visible = false;

            }
            else
            {
                this.zcsjTb.Visible = true;
                this.label3.Visible = true;
                this.queryRegCodeBtn.Visible = true;
                this.qykhhzhTb.Visible = true;
                this.qydzdhTb.Visible = true;
                this.label11.Visible = true;
                this.label12.Visible = true;
                this.SelectFileBtn.Visible = true;
                if (string.IsNullOrEmpty(this.zcsjTb.Text.Trim()))
                {
                    LoadRegCode();
                }
            }
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            LoadRegCode();
        }

        /// <summary>
        /// Also run by queryRegCodeBtn. The lookup sends the trimmed nsrsbh and skpbh with the
        /// product name and runs through DoActionWithOpaqueLayer, which covers PuginPanle with the
        /// message. Only a result of "SUCCESS" fills the box, and that write goes through
        /// InvokeHelper.InvokeAction; any other result shows the reply's msg.
        /// </summary>
        public void LoadRegCode()
        {
            Action loadRegCode = () =>
            {
                AuthRequestData data = new AuthRequestData();
                data.sh = this.nsrsbhTb.Text.Trim();
                data.skph = this.skpbhTb.Text.Trim();
                data.rjlx = IskpParamConfig.GetProductName();
                AuthReplyData authReply = AuthApiHelper.GetRegCode(data);
                if (authReply.result == "SUCCESS")
                {
                    Action loadRegCodeOk = () =>
                    {
                        this.zcsjTb.Text = authReply.key;
                    };
                    InvokeHelper.InvokeAction(this, loadRegCodeOk);
                }
                else
                {
                    NotifacionHelper.SellaViaMessageBox(this, "获取授权码失败：" + authReply.msg);
                }
            };
            String opaqueMsg = "在线查询获取授权码...";
            DoActionWithOpaqueLayer(this.PuginPanle, loadRegCode, opaqueMsg, false, new List<Control>());
        }

        /// <summary>
        /// If the dialog returns no existing path, nothing happens. A file is accepted only if its
        /// serialized XML contains "DESINFO", and the whole OuterXml becomes the registration data;
        /// load errors are reported with the same rejection text.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string path = FolderHelper.OpenXmlFileDiagle();
            if (File.Exists(path))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    if (doc.OuterXml.IndexOf("DESINFO") < 0)
                    {
                        NotifacionHelper.SellaViaMessageBox(this, path + "不是注册文件,请确认！");
                    }
                    else
                    {
                        this.zcsjTb.Text = doc.OuterXml;
                    }
                }
                catch (Exception ex)
                {
                    NotifacionHelper.SellaViaMessageBox(this, path + "不是注册文件,请确认！\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Shows the connected disk's identity and tax-authority details for the user to send when
        /// requesting authorization; nothing is shown when no disk is connected.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            T_RegSkpxx skpxx = ImportInvoicePluginHost.GetSingleton().ConnectSkpxx;
            if (skpxx != null)
            {
                String msgStr = "";
                msgStr = "纳税人识别号：" + skpxx.nsrsbh + "\r\n";
                msgStr += "纳税人名称：" + skpxx.nsrmc + "\r\n";
                msgStr += "税控盘编号：" + skpxx.skpbh + "\r\n";
                msgStr += "税务机关代码：" + skpxx.swjgdm + "\r\n";
                msgStr += "税务机关名称：" + skpxx.swjgmc + "\r\n";
                NotifacionHelper.SellaViaMessageBox(this, "您可以发送下面信息给我们，为您申请授权：\r\n" + msgStr);
            }
        }
    }
}
