/*
 * Persists the list of shortcut entries as a JSON file. ReadFile and SaveFile both lock on one
 * static object, so within a process their loads and saves never overlap. ReadFile never returns
 * null: a failure before the wrapper is parsed yields a fresh empty wrapper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Mode.MyShortcut
{
    public class ShortcutWarper
    {
        [JsonIgnore]
        public static object lockHelper = new object();

        public ShortcutWarper()
        {
            // New wrappers get this FileVersion; a loaded file replaces it with its stored value
            // when one is present.
            FileVersion = "0.0.0.11";
        }
        /// <summary>
        /// 批量验证序号码
        /// </summary>
        public string AddressCodes
        {
            get;set;
        }
        /// <summary>
        /// Starts as an empty list, so a new wrapper can be added to at once; deserialization fills
        /// it from the file's MyShortcuts.
        /// </summary>
        public List<MyShortcutMode> MyShortcuts = new List<MyShortcutMode>();

        public string FileVersion {get;set;}


        public static ShortcutWarper ReadFile(string filePath)
        {
            lock (lockHelper)
            {
                ShortcutWarper sw = null;
                try
                {
                    string databson = FileHelper.ReadAllText(filePath, System.Text.Encoding.UTF8);
                    sw = JsonConvert.DeserializeObject<ShortcutWarper>(databson);
                    // Each AppGuid is lowercased after loading. A null AppGuid throws here and the
                    // catch swallows it, so the wrapper is returned with only the earlier entries
                    // lowercased.
                    foreach(var shortcut in sw.MyShortcuts)
                    {
                        shortcut.AppGuid = shortcut.AppGuid.ToLower();
                    }
                }
                catch (Exception)
                {
                }
                if (sw == null)
                {
                    sw = new ShortcutWarper();
                }
                return sw;
            }
        }





        public void SaveFile(string filePath)
        {
            lock (lockHelper)
            {
                string databson = JsonConvert.SerializeObject(this);
                databson = JsonHelper.ConvertJsonString(databson);
                FileHelper.WriteAllText(filePath, databson, System.Text.Encoding.UTF8, true);
            }
        }


    }
}
