/*
 * Keeps the list of registered tax-control devices as a JSON array in RegSkpxx.cfg under the user
 * folder. Each entry's key is its skpbh and nsrsbh joined by an underscore, and registering
 * replaces any entry with the same key. File reads and writes are done under
 * ImportInvoiceConfigMode.LockHelper.
 */
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SellaVia.ImportInvoiceLauncher.Bll
{
    /// <summary>
    /// 已注册税控盘（PresonFolderEx\RegSkpxx.cfg，Id = skpbh_nsrsbh）
    /// </summary>
    public static class SkpRegisterBusiness
    {
        /// <summary>
        /// Fixed when the class is first used; later changes to PresonFolder do not move this path.
        /// </summary>
        public static string RegSkpFilePath = IskpParamConfig.PresonFolder + "\\RegSkpxx.cfg";

        public static IList<T_RegSkpxx> QueryRegSkp()
        {
            lock (ImportInvoiceConfigMode.LockHelper)
            {
                if (!File.Exists(RegSkpFilePath))
                {
                    return new List<T_RegSkpxx>();
                }
                // A missing file or a JSON body that deserializes to null both yield an empty
                // list, so callers never get null.
                return JsonConvert.DeserializeObject<List<T_RegSkpxx>>(FileHelper.ReadAllText(RegSkpFilePath, Encoding.UTF8)) ?? new List<T_RegSkpxx>();
            }
        }

        /// <summary>
        /// Linear scan over a fresh read of the file; returns null when no Id matches.
        /// </summary>
        public static T_RegSkpxx GetSkpxx(string id)
        {
            foreach (T_RegSkpxx skpxx in QueryRegSkp())
            {
                if (skpxx.Id == id)
                {
                    return skpxx;
                }
            }
            return null;
        }

        public static void RegisterSkp(T_RegSkpxx regSkpxx)
        {
            // For example, skpbh "A1" and nsrsbh "B2" give Id "A1_B2"; the Id is always rebuilt
            // here, whatever the caller set.
            regSkpxx.Id = regSkpxx.skpbh + "_" + regSkpxx.nsrsbh;
            // The read takes the lock inside QueryRegSkp and the write below takes it again, so
            // the two steps are separate locked sections.
            List<T_RegSkpxx> list = new List<T_RegSkpxx>(QueryRegSkp());
            list.RemoveAll(p => p.Id == regSkpxx.Id);
            list.Add(regSkpxx);
            // The folder is created before writing because the file may be the first thing stored
            // there.
            lock (ImportInvoiceConfigMode.LockHelper)
            {
                Directory.CreateDirectory(IskpParamConfig.PresonFolder);
                FileHelper.WriteAllText(RegSkpFilePath, JsonConvert.SerializeObject(list), Encoding.UTF8, true);
            }
        }
    }
}
