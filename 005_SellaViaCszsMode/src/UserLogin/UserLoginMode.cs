/*
 * Represents the signed-in session: identity strings Nsrsbh, Skpbh and Swjgdm, the RegSkpxx
 * record, per-user settings and shortcut data, and login metadata. Most methods build per-user
 * file and folder paths from Nsrsbh and Skpbh, rooted at CszsParamConfig.PresonFolder or the
 * application startup folder, so both must be set before any path is built. Fplxdms, GetSiteCode
 * and GetAccountInofr read RegSkpxx and need it non-null. GetAnonymousUserLoginMode builds an
 * unlogged placeholder whose identity values are "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SellaVia.Cszs.Mode.Config;
using System.IO;
using System.Windows.Forms;
using SellaVia.Cszs.Mode.UserConfig;
using Newtonsoft.Json;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.NetSocket.Util.DownMode;

namespace SellaVia.Cszs.Mode.UserLogin
{
    public class UserLoginMode
    {
        /// <summary>
        /// The constructor stamps LoginTime, sets DbVsion and creates a SystemDownManager; RegSkpxx
        /// and the other references start null.
        /// </summary>
        public UserLoginMode()
        {
            this.LoginTime = DateTime.Now;
            this.DbVsion = "0.0.0.0";
            this.SystemDownManager = new SystemDownManagerMode();
        }
        public DateTime Dqsj
        {
            get;
            set;
        }
        public Cszs.Mode.HttpSysData.ReplyWarper LoginReplyWarper
        {
            get;
            set;
        }
        /// <summary>
        /// 数据库版本
        /// </summary>
        public string DbVsion
        {
            get;
            set;
        }
        /// <summary>
        /// 税控信息
        /// </summary>
        public T_RegSkpxx RegSkpxx
        {
            get;
            set;
        }

        public System.DateTime LasTimeServerPayCj
        {
            get;
            set;
        }
        public SellaVia.Cszs.Mode.UserConfig.T_Fwfcj Fwfcj
        {
            get;
            set;
        }
        public SellaVia.Cszs.Mode.UserConfig.UserSetMode UserSetMode
        {
            get;
            set;
        }
        public SellaVia.Cszs.Mode.UserLogin.LoginTypeEnum LoginType
        {
            get;
            set;
        }
        public SellaVia.NetSocket.Util.DownMode.SystemDownManagerMode SystemDownManager
        {
            get;
            set;
        }
        public string LoginTipMessage
        {
            get;
            set;
        }
        public List<string> Fplxdms
        {
            get
            {
                // Splits RegSkpxx.fplxdm into three-character codes, building a new list on each
                // read: "004007025" yields 004, 007 and 025, and an empty string yields an empty
                // list. If fewer than three characters remain, Substring throws
                // ArgumentOutOfRangeException.
                string fplxdm = this.RegSkpxx.fplxdm;
                List<string> result = new List<string>();
                while (true)
                {
                    if (fplxdm.Length == 0)
                    {
                        break;
                    }
                    string text = fplxdm.Substring(0, 3);
                    result.Add(text);
                    if (fplxdm.Length == 0)
                    {
                        break;
                    }
                    fplxdm = fplxdm.Substring(3);
                }
                return result;
            }
        }
        public string Nsrsbh
        {
            get;
            set;
        }

        public string Skpbh
        {
            get;
            set;
        }

        public SellaVia.Cszs.Mode.UserConfig.T_Yhcs yhcs
        {
            get;
            set;
        }
        public ShortcutWarper MyShortcutwarper
        {
            get;
            set;
        }
        /// <summary>
        /// Returns RegSkpxx.swjgdm, not the Swjgdm property; the two can differ, as in
        /// GetAnonymousUserLoginMode.
        /// </summary>
        public string GetSiteCode()
        {
            return this.RegSkpxx.swjgdm;
        }
        public string GetAccountInofr()
        {
            // Delegates to RegSkpxx.GetDesInfor and returns its text unchanged.
            string desInfor = this.RegSkpxx.GetDesInfor();
            return desInfor;
        }

        public string Swjgdm
        {
            get;
            set;
        }
        public string GetUserCreateWebIcoFilePath(string hostName)
        {
            // Icon files are named after the host inside GetPersionAppIcoDir: hostName host1 gives
            // ...\AppIco\host1.ico.
            return this.GetPersionAppIcoDir() + hostName + ".ico";
        }
        public string GetUserCreateWebPngFilePath(string shortcutName)
        {
            // PNG files take the shortcut name inside the same icon folder: shortcutName Mail
            // gives ...\AppIco\Mail.png.
            return this.GetPersionAppIcoDir() + shortcutName + ".png";
        }
        public string GetPersionAppIcoDir()
        {
            // Unlike GetPersionDir, this is built from Application.StartupPath rather than
            // CszsParamConfig.PresonFolder, and it ends with a backslash so file names can be
            // appended directly.
            return Application.StartupPath + string.Format("\\PresonFolder\\{0}\\{1}\\AppIco\\", this.Nsrsbh, this.Skpbh);
        }
        public string GetMyShortcutSavePath()
        {
            // Shortcut data lives in the per-user folder as the Skpbh value plus .Shortcut, for
            // example Skpbh B gives ...\B\B.Shortcut; the .TaxDeclare, .UserSet and .DownFile
            // paths below follow the same pattern.
            return this.GetPersionDir() + "\\" + this.Skpbh + ".Shortcut";
        }

        public string GetPersionFileDownPath(string systemRootFolder)
        {
            // Joins the parts with backslashes and keeps a trailing one: root C:\R, Nsrsbh A and
            // Skpbh B give C:\R\A\B\FileDown\. A root ending in a backslash yields a doubled one.
            return systemRootFolder + "\\" + this.Nsrsbh + "\\" + this.Skpbh + "\\FileDown\\";
        }
        /// <summary>
        /// 获取当前设备开票数据的年目录
        /// </summary>
        /// <returns></returns>
        public List<int> GetYearDb()
        {
            // Collects the names of subfolders of the per-user folder that parse as Int32;
            // Directory.GetDirectories throws if that folder does not exist.
            List<int> list = new List<int>();
            string persionDir = this.GetPersionDir();
            List<string> list2 = Directory.GetDirectories(persionDir).ToList<string>();
            foreach (string current in list2)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(current);
                try
                {
                    // Convert.ToInt32 throws on names such as temp, and the empty catch skips
                    // them; a name like 0012 parses to 12.
                    list.Add(Convert.ToInt32(directoryInfo.Name));
                }
                catch
                {
                }
            }
            // Sorts descending so the largest number comes first: folders 12, 15 and temp give 15,
            // 12.
            list = (from p in list
                    orderby p descending
                    select p).ToList<int>();
            List<int> result = list;
            return result;
        }
        public string GetPersionDir()
        {
            // No separator is added after PresonFolder, so that setting must end with a backslash;
            // none follows Skpbh either, which is why the file-path methods below prepend one.
            return CszsParamConfig.PresonFolder + this.Nsrsbh + "\\" + this.Skpbh;
        }
        public string GetTaxDeclareFilePath()
        {
            return this.GetPersionDir() + "\\" + this.Skpbh + ".TaxDeclare";
        }
        public string GetUserSetFile()
        {
            return this.GetPersionDir() + "\\" + this.Skpbh + ".UserSet";
        }
        public string GetUserDownFile()
        {
            return this.GetPersionDir() + "\\" + this.Skpbh + ".DownFile";
        }

        public void BuckUpKpSystemIniFile(string soureFile)
        {
            // Deletes any old backup before copying because File.Copy without overwrite throws
            // when the target exists; a missing source leaves any existing backup untouched.
            if (File.Exists(soureFile))
            {
                if (File.Exists(CszsParamConfig.KpSysteminiBuckFilePath))
                {
                    File.Delete(CszsParamConfig.KpSysteminiBuckFilePath);
                }
                File.Copy(soureFile, CszsParamConfig.KpSysteminiBuckFilePath);
            }
        }


        public DateTime LoginTime
        {
            get;
            set;
        }
        public static UserLoginMode GetAnonymousUserLoginMode()
        {
            // Builds a placeholder session with LoginType UnLogin, Nsrsbh and Skpbh "0" and an
            // empty Swjgdm, so its per-user paths resolve to folder 0\0.
            UserLoginMode userLoginMode = new UserLoginMode();
            userLoginMode.LoginType = LoginTypeEnum.UnLogin;

            userLoginMode.RegSkpxx = new T_RegSkpxx();
            userLoginMode.Nsrsbh = "0";
            userLoginMode.Skpbh = "0";
            userLoginMode.Swjgdm = "";

            userLoginMode.RegSkpxx = new T_RegSkpxx();
            userLoginMode.RegSkpxx.nsrsbh = userLoginMode.Nsrsbh;
            userLoginMode.RegSkpxx.skpbh = userLoginMode.Skpbh;
            // RegSkpxx.swjgdm gets its own value while Swjgdm stays empty, so GetSiteCode returns
            // the RegSkpxx value.
            userLoginMode.RegSkpxx.swjgdm = "000000000";
            return userLoginMode;
        }
        /// <summary>
        /// volatile makes each read and write of SkpCount visible across threads; it does not make
        /// a read-modify-write such as ++ atomic.
        /// </summary>
        public volatile int SkpCount = 0;
    }
}
