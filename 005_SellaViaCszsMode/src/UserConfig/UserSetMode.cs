/*
 * Holds per-user settings and persists them as UTF-8 JSON. LoadFile reads the file named by
 * UserLoginMode.GetUserSetFile, falls back to defaults on any failure, normalizes
 * PersionFileDownPath and creates that directory if needed; SaveFile writes to whatever path the
 * caller passes. Both methods share one static lock.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using System.IO;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Mode.UserConfig
{
    public class UserSetMode
    {
        public UserSetMode()
        {
            this.nsrlx = 0;
            this.nsrsblx = 0;
            this.IsSetUp = false;
            this.Version = "0.0.0.1";
        }

        public int nsrsblx
        {
            get;
            set;
        }

        public int nsrlx
        {
            get;
            set;
        }

        public bool IsSetUp
        {
            get;
            set;
        }

        public string PersionFileDownPath
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        [JsonIgnore()]
        private static object lockHelper = new object();
        /// <summary>
        /// The caller chooses the path; nothing here ties it to GetUserSetFile, so a save to
        /// another path is not seen by LoadFile.
        /// </summary>
        public void SaveFile(string filePath)
        {
            lock (lockHelper)
            {
                var strJson = JsonConvert.SerializeObject(this);

                FileHelper.WriteAllText(filePath, strJson, Encoding.UTF8, true);
            }
        }

        public static UserSetMode LoadFile(UserLoginMode userLogin, string systemRootFolder)
        {
            lock (lockHelper)
            {
                UserSetMode result = null;
                try
                {
                    // Exceptions from building the path, reading or parsing are swallowed below,
                    // leaving result null and leading to defaults.
                    string filePath = userLogin.GetUserSetFile();
                    var str = FileHelper.ReadAllText(filePath, Encoding.UTF8);
                    result = JsonConvert.DeserializeObject<UserSetMode>(str);
                }
                catch (Exception)
                {

                }
                if (result == null)
                {
                    result = new UserSetMode();
                }

                // An empty stored path is replaced by the per-user default under systemRootFolder.
                if (string.IsNullOrEmpty(result.PersionFileDownPath))
                {
                    result.PersionFileDownPath = userLogin.GetPersionFileDownPath(systemRootFolder);

                }
                else
                {
                    // A stored path that starts with the user's Documents folder plus \Cszs is
                    // also replaced by the default; IndexOf here is case-sensitive, so a
                    // differently cased prefix is kept.
                    if (result.PersionFileDownPath.IndexOf(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cszs") == 0)
                    {
                        result.PersionFileDownPath = userLogin.GetPersionFileDownPath(systemRootFolder);

                    }
                    else
                    {
                        // Any other stored path loses trailing backslashes, so D:\Down\\ becomes
                        // D:\Down, while the default from GetPersionFileDownPath keeps its
                        // trailing backslash.
                        result.PersionFileDownPath = result.PersionFileDownPath.TrimEnd(new char[] { '\\' });
                    }
                }

                // The directory is created outside the try block, so a failure to create it
                // reaches the caller.
                if (!Directory.Exists(result.PersionFileDownPath))
                {
                    Directory.CreateDirectory(result.PersionFileDownPath);
                }

                return result;
            }
        }
    }
}
