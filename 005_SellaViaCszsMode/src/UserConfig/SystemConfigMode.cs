/*
 * Holds application-wide settings and persists them as UTF-8 JSON at CszsParamConfig.SystemConfig.
 * The constructor sets defaults, SaveFile writes the whole object, and LoadFile reads it back,
 * resets install state on a version change, strips Enterprises entries flagged IsFormSkp and
 * restores a blank ServerWorkNum. Unlike KpAddParamMode and UserSetMode, these file methods take
 * no lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SellaVia.Cszs.Mode.Config;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;

namespace SellaVia.Cszs.Mode.UserConfig
{
    public class SystemConfigMode
    {
        public SystemConfigMode()
        {
            this.ServerWorkNum = "0000";
            // SystemRootFolder defaults to a CszsFiles folder under the executable's directory,
            // taken from Windows Forms' Application.StartupPath.
            this.SystemRootFolder = System.Windows.Forms.Application.StartupPath + "\\CszsFiles";
            // This default must match the literal that LoadFile compares against; if the two
            // differ, every load would see a version change, clear IsInstallStateSend and rewrite
            // the file.
            this.Version = "0.0.0.3";
            this.IsFullScreenShow = false;

            this.MaxRequestLenght = 54428800;
            this.WarnFpCount = 10;
            this.DefSkpkl = "88888888";

            this.Enterprises = new List<EnterpriseMode>();
        }
        public string SystemRootFolder
        {
            get;
            set;
        }

        public int MaxRequestLenght
        {
            get;
            set;
        }

        public int WarnFpCount
        {
            get;
            set;
        }

        public List<EnterpriseMode> Enterprises
        {
            get;
            set;
        }

        public bool IsFullScreenShow
        {
            get;
            set;
        }

        public string InstallHardDiskSn
        {
            get;
            set;
        }

        public string DefSkpkl
        {
            get;
            set;
        }

        public string DzfpxpPrintName
        {
            get;
            set;
        }
        public int FzfpPrintMode
        {
            get;
            set;
        }
        /// <summary>
        /// FileLoadTime is left out of the JSON, so each instance, loaded or new, holds the time it
        /// was created.
        /// </summary>
        [JsonIgnore()]
        public DateTime FileLoadTime = DateTime.Now;

        public string ServerWorkNum
        {
            get;
            set;
        }

        public string InstallAppVersion
        {
            get;
            set;
        }

        public DateTime UpLoadInstallStateTime
        {
            get;
            set;
        }

        public bool IsInstallStateSend
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a status text from IsInstallStateSend: when true it adds ServerWorkNum and
        /// UpLoadInstallStateTime in the current culture's format, otherwise only ServerWorkNum.
        /// </summary>
        public string GetUpInstatllTipMsg()
        {
            if (this.IsInstallStateSend)
            {
                return "已完成安装状态上传，工号:" + this.ServerWorkNum + "，上传安装时间:" + this.UpLoadInstallStateTime.ToString();
            }
            else
            {
                return "未完成安装状态上传，工号:" + this.ServerWorkNum ;
            }
        }

        public string Version
        {
            get;
            set;
        }
        /// <summary>
        /// Serializes every public property and field except FileLoadTime into the file at
        /// CszsParamConfig.SystemConfig.
        /// </summary>
        public void SaveFile()
        {
            string strJson = JsonConvert.SerializeObject(this);

            FileHelper.WriteAllText(CszsParamConfig.SystemConfig, strJson, Encoding.UTF8, true);
        }

        public static SystemConfigMode LoadFile()
        {
            SystemConfigMode result = null;
            try
            {
                string str = FileHelper.ReadAllText(CszsParamConfig.SystemConfig, Encoding.UTF8);
                result = JsonConvert.DeserializeObject<SystemConfigMode>(str);
                // A null deserialization result is replaced by a default instance before the
                // version check.
                if (result == null)
                {
                    result = new SystemConfigMode();
                }
                if (result.Version != "0.0.0.3")
                {
                    result.IsInstallStateSend = false;
                    result.Version = "0.0.0.3";
                    result.SaveFile();
                }
            }
            catch (Exception)
            {
                result = new SystemConfigMode();
            }
            // Enterprises flagged IsFormSkp are dropped from every loaded config, so only entries
            // with the flag false survive a load.
            result.Enterprises.RemoveAll(p => p.IsFormSkp);

            // A stored empty or null ServerWorkNum is restored to the constructor's "0000"
            // default.
            if (string.IsNullOrEmpty(result.ServerWorkNum))
            {
                result.ServerWorkNum = "0000";
            }
            return result;
        }

    }
}
