/*
 * Keeps four CommonPrinterParameterMode sets, one per Fplxdm code, and persists them as UTF-8 JSON
 * at CszsParamConfig.KpAddParamFilePath. FindParameterMode picks a set by code, SaveFile writes
 * the whole object, and LoadFile reads it back, falling back to defaults on any failure. Both file
 * methods share one static lock, so within this process a save and a load never run at the same
 * time.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Mode.Config;

namespace SellaVia.Cszs.Mode.UserConfig
{
    public class KpAddParamMode
    {
        /// <summary>
        /// The constructor fills all four sets, so a newly constructed instance returns a non-null
        /// set for each listed code.
        /// </summary>
        public KpAddParamMode()
        {
            this.Printer25 = new CommonPrinterParameterMode();
            this.Printer5 = new CommonPrinterParameterMode();
            this.Printer4 = new CommonPrinterParameterMode();
            this.Printer7 = new CommonPrinterParameterMode();
        }

        public CommonPrinterParameterMode Printer25
        {
            get;
            set;
        }

        public CommonPrinterParameterMode Printer5
        {
            get;
            set;
        }

        public CommonPrinterParameterMode Printer4
        {
            get;
            set;
        }

        public CommonPrinterParameterMode Printer7
        {
            get;
            set;
        }

        /// <summary>
        /// Matches the code string exactly: "004" returns Printer4, while "4", a null or any
        /// unlisted code returns null, so callers must check the result.
        /// </summary>
        public CommonPrinterParameterMode FindParameterMode(string fplxdm)
        {
            if (fplxdm == "004")
            {
                return this.Printer4;
            }
            if (fplxdm == "005")
            {
                return this.Printer5;
            }
            if (fplxdm == "007")
            {
                return this.Printer7;
            }
            if (fplxdm == "025")
            {
                return this.Printer25;
            }
            return null;
        }
        /// <summary>
        /// The lock object is static, so every instance's SaveFile and the static LoadFile wait on
        /// the same one.
        /// </summary>
        [JsonIgnore()]
        private static object lockHelper = new object();
        public void SaveFile()
        {
            lock (lockHelper)
            {
                var strJson = JsonConvert.SerializeObject(this);

                FileHelper.WriteAllText(CszsParamConfig.KpAddParamFilePath, strJson, Encoding.UTF8, true);
            }
        }

        public static KpAddParamMode LoadFile()
        {
            lock (lockHelper)
            {
                KpAddParamMode result = null;
                // Any read or parse exception is swallowed, and a null result is then replaced by
                // a fresh default instance, so LoadFile never returns null.
                try
                {
                    var str = FileHelper.ReadAllText(CszsParamConfig.KpAddParamFilePath, Encoding.UTF8);
                    result = JsonConvert.DeserializeObject<KpAddParamMode>(str);
                }
                catch (Exception)
                {

                }
                if (result == null)
                {
                    result = new KpAddParamMode();
                }
                return result;
            }
        }
    }
}
