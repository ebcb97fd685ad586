/*
 * Shows and edits the network settings of the invoicing software, read from a settings file.
 * LoadSeting reads a WscbHttpMode from the given file and fills the SSL mode list. It then loads
 * the site list from an Excel sheet and selects the current site from the login's site code.
 * Finally it fills the ip:port list, either from the matched site's URLs or from the file's own ip
 * and port. The loaded wscbHttpMode is the shared state: GetContrlSet copies the controls back
 * into it, and SaveConfig writes it to the constructor's path. When the file is missing, the panel
 * is disabled and saving does nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SellaVia.CommonApp.CommonApp;
using SellaVia.SkpSdkApi.kp;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.SkpSdkApi.Config;
using SellaVia.Common.Util.Mode;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting
{
    public partial class KpNetSetControl : SetItemBaseControl, ISetGroup
    {
        /// <summary>
        /// 系统设置文件
        /// </summary>
        private string _kpSysteminiFilePath;
        private SetGroup _setGrouper = null;
        private WscbHttpMode wscbHttpMode = null;
        /// <summary>
        /// The settings load during construction, so an exception thrown by LoadSeting, such as a
        /// missing address file, escapes from the constructor.
        /// </summary>
        public KpNetSetControl(string kpSysteminiFilePath)
        {
            InitializeComponent();
            _kpSysteminiFilePath = kpSysteminiFilePath;
            this.Name = "网络参数";
            this.Dock = System.Windows.Forms.DockStyle.Top;
            LoadKpRunSeting();
        }


        #region ISetGroup 成员

        public void CloseGroup()
        {
        }

        #endregion


        /// <summary>
        /// 加载开票软件设置
        /// </summary>
        public void LoadKpRunSeting()
        {
            LoadSeting(_kpSysteminiFilePath);
        }

        /// <summary>
        /// 加载开票软件默认设置
        /// </summary>
        public void LoadKpSetRollBuck()
        {
            // This loads the backup file into the controls, but SaveConfig still writes to
            // _kpSysteminiFilePath, so saving after a rollback overwrites the running settings.
            LoadSeting(CszsParamConfig.KpSysteminiBuckFilePath);
        }

        public void LoadSeting(string systemFile)
        {
            if (File.Exists(systemFile))
            {
                wscbHttpMode=KpSystemBusiness.LoadKpNetSetConfig(systemFile);
                // A null result is replaced by a default instance, so the code below never
                // dereferences null.
                if (wscbHttpMode == null) wscbHttpMode=new WscbHttpMode();

                List<ComBoxMode> sslTypes = UserConfigBusiness.GetSslTypes();
                bool isHav = false;
                foreach (ComBoxMode item in sslTypes)
                {
                    if (item.Value.ToString() == wscbHttpMode.UseSSL)
                    {
                        isHav = true; break;
                    }

                }
                // When the file's UseSSL value is not among the known options, it is appended with
                // the same name and value, so it can still be selected. For example, an unknown
                // "2" becomes an extra entry shown as "2".
                if (!isHav)
                {
                    sslTypes.Add(new ComBoxMode(wscbHttpMode.UseSSL, wscbHttpMode.UseSSL));
                }
                sslComb.DataSource = sslTypes;
                sslComb.DisplayMember = "Name";
                sslComb.ValueMember = "Value";
                // Index 0 is selected first as the fallback, before SetComboxIndex looks for the
                // file's value.
                sslComb.SelectedIndex = 0;
                ComBoxHelper.SetComboxIndex(sslComb, wscbHttpMode.UseSSL);



                //抄报地址文件不存在
                if (!File.Exists(CszsParamConfig.KpCbdzFilePath))
                {
                    // The address sheet is required, and a missing file aborts the whole load.
                    throw new Exception("加载文件异常"+CszsParamConfig.KpCbdzFilePath+"\r\n升级版开票软件抄报地址");
                }

                //加载excle中的数据
                DataTable kpCbdzSite = ExcleHelper.ExcelToDataTable(CszsParamConfig.KpCbdzFilePath, "升级版开票软件抄报地址",true);
                if (kpCbdzSite == null)
                {
                    throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
                }
                //文件中抄报站点
                List<KpNetSetMode> kpCbdzs = KpNetSetHelper.LoadKpCbdz(kpCbdzSite);
                List<ComBoxMode> siteTypes = new List<ComBoxMode>();
                // The "-1" entry sits at index 0, so it is what SetSiteComb falls back to when no
                // site matches.
                siteTypes.Add(new ComBoxMode("未知地区", "-1"));
                foreach (KpNetSetMode item in kpCbdzs)
                {
                    siteTypes.Add(new ComBoxMode(item.SiteName, item.SiteCode));
                }
                this.siteComb.DataSource = siteTypes;
                this.siteComb.DisplayMember = "Name";
                this.siteComb.ValueMember = "Value";
                siteComb.SelectedIndex = 0;

                //设置当前抄报站点  根据开票软件中的站点代码定位
                this.SetSiteComb(siteComb, StartFormPluginHost.GetSingleton().SkpLogin.GetSiteCode());

                string tiShi = "";
                System.Drawing.Color tiShiColor=Color.Red;
                // This returns the site entry used for the address list, or null, and fills the
                // tip text and its colour.
                KpNetSetMode netSetMode = KpSystemBusiness.LoadKpCbdz(kpCbdzs, wscbHttpMode, StartFormPluginHost.GetSingleton().SkpLogin.GetSiteCode(), out tiShi, ref tiShiColor);

                List<ComBoxMode> urlTypes = new List<ComBoxMode>();
                if (netSetMode != null)
                {
                    foreach (KpUrl item in netSetMode.KpUrls)
                    {
                        urlTypes.Add(new ComBoxMode(item.Ip + ":" + item.Port, item.Ip + ":" + item.Port));
                    }
                    this.bzTb.Text = netSetMode.Note;
                    this.csNumeric.Value = wscbHttpMode.timeout;
                }
                else
                {
                    // Without a matched site, the list holds only the ip:port from the settings
                    // file.
                    urlTypes.Add(new ComBoxMode(wscbHttpMode.ip + ":" + wscbHttpMode.Port, wscbHttpMode.ip + ":" + wscbHttpMode.Port));
                    this.bzTb.Text = "";
                    this.csNumeric.Value = wscbHttpMode.timeout;
                }
                this.cbdzTb.Text=wscbHttpMode.url;
                this.tiShiLab.Text = "提示：" + tiShi;
                this.tiShiLab.ForeColor = tiShiColor;
                //ip 端口条
                this.ipPortComb.DataSource = urlTypes;
                this.ipPortComb.DisplayMember = "Name";
                this.ipPortComb.ValueMember = "Value";
                if (urlTypes.Count > 0)
                {
                    this.ipPortComb.SelectedIndex = 0;
                    //设置 本机配置IP
                    ComBoxHelper.SetComboxIndex(this.ipPortComb, wscbHttpMode.ip + ":" + wscbHttpMode.Port);
                }
            }
            else
            {
                // A disabled grouper is also the flag that makes SaveConfig return without
                // writing.
                this.grouper.Enabled = false;
                this.tiShiLab.Text = "提示：尚未在开票软件中配置开票软件";
                this.tiShiLab.ForeColor = Color.Red;
            }
        }


        /// <summary>
        /// 设置站点
        /// </summary>
        /// <param name="printComb"></param>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        public bool SetSiteComb(ComboBox printComb, string siteCode)
        {
            bool islocation = false;
            // The selection goes by site code prefix: the first 6 characters, then the first 3.
            // For example, "4403001" tries "440300" and then "440", and selects index 0 if neither
            // matches. Codes shorter than 6 characters return false and leave the selection as it
            // is.
            if (siteCode == null || siteCode.Length < 6)
            {
                return islocation;
            }
            string xiaoKey = siteCode.Substring(0, 6);
            // The DataSource must be a List<ComBoxMode>, as LoadSeting binds it.
            List<ComBoxMode> m = (List<ComBoxMode>)printComb.DataSource;
            for (int i = 0; i < m.Count; i++)
            {
                if (m[i].Value.ToString() == xiaoKey)
                {
                    printComb.SelectedIndex = i;
                    islocation = true;
                    break;
                }
            }

            string daKey = siteCode.Substring(0, 3);
            if (!islocation)
            {
                for (int i = 0; i < m.Count; i++)
                {
                    if (m[i].Value.ToString() == daKey)
                    {
                        printComb.SelectedIndex = i;
                        islocation = true;
                        break;
                    }
                }
            }

            if (!islocation)
            {
                printComb.SelectedIndex = 0;
            }

            return islocation;
        }

      

        #region ISetGroup 成员

        public SellaVia.CommonApp.CommonApp.SetGroup SetGrouper
        {
            get
            {
                if (_setGrouper == null) _setGrouper = new SetGroup(this.grouper);
                return _setGrouper;
            }
        }

        #endregion

        #region ISetConfig 成员


        public bool CheckSaveConfig(ref string error)
        {
            return true;
        }

        public void LoadConfig()
        {
            // Reloading rereads the file and discards any unsaved edits in the controls.
            LoadKpRunSeting();
        }

        public void GetContrlSet()
        {
            object selectValue = ComBoxHelper.GetSelectComBoxMode(this.ipPortComb).Value;
            if (selectValue != null)
            {
                string URLinfo = selectValue.ToString();
                string[] infos = URLinfo.Split(':');
                if (infos.Length >= 2)
                {
                    wscbHttpMode.ip = infos[0].Trim();
                    wscbHttpMode.Port = Convert.ToInt32(infos[1].Trim());
                }
                
            }
            // The box is read-only, so this writes back the url as it was loaded.
            wscbHttpMode.url = cbdzTb.Text.Trim();
           
            object ssl = ComBoxHelper.GetSelectComBoxMode(this.sslComb).Value;
            if (ssl != null)
            {
                wscbHttpMode.UseSSL = ssl.ToString();
            }
            // The decimal from the read-only counter is converted to int.
            wscbHttpMode.timeout =Convert.ToInt32 (this.csNumeric.Value);
        }

        public void SaveConfig()
        {
            if (!this.grouper.Enabled)
            {
                return;
            }
            //保存网络设置
            GetContrlSet();
            // GetContrlSet must run first, since only the mode object, not the controls, is
            // written to the file.
            KpSystemBusiness.SaveKpNetSetConfig(this._kpSysteminiFilePath, wscbHttpMode);
        }


    

        #endregion

        private void grouper_Load(object sender, EventArgs e)
        {

        }

        private void Zyfp4Lab_Click(object sender, EventArgs e)
        {

        }
    }
}
