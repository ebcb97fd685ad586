/*
 * Turns the Info entries held by RushPayMode into one RushPayDataRequestMode through
 * GetRushPayData; that method does not set UserLogin or Skpbh.
 */
using System;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Mode.Config;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class RushPayDataRequestMode
    {
        public RushPayDataRequestMode() { }
        public UserLoginMode UserLogin { get; set; }
        public string Skpbh { get; set; }
        public DateTime PublishTime { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Id { get; set; }
    }

    public class RushPayMode
    {
        public Info[] info { get; set; }

        public int size { get; set; }

        /// <summary>
        /// Walks info in order. Each entry overwrites Id and Subject, and PublishTime too when
        /// UPDATETIME is present, so the last entry wins; Body gathers every MSG. info must not be
        /// null, and an empty array returns an object holding only default values.
        /// </summary>
        public RushPayDataRequestMode GetRushPayData()
        {

            RushPayDataRequestMode mode = new RushPayDataRequestMode();
            foreach (var info in this.info)
            {
                //催缴信息
                mode.Subject = info.COMNAME;
                //发布时间
                if (!string.IsNullOrEmpty(info.UPDATETIME))
                {
                    // Turns the newline-and-two-tabs sequence into a space before parsing;
                    // Convert.ToDateTime throws FormatException if the text still cannot be
                    // parsed.
                    string rep = info.UPDATETIME.Replace("\n\t\t", " ");
                    mode.PublishTime = Convert.ToDateTime(rep);
                    // Counts whole days only. An entry 141 days old gives Days 141 > 140, and the
                    // whole result becomes null; one 140 days and some hours old gives 140 and is
                    // kept.
                    if (DateTime.Now.Subtract(mode.PublishTime).Days > CszsParamConfig.MaxSaveNoticDay)
                    {
                        return null;
                    }
                }
                mode.Id = info.ID;
                mode.Subject = info.MSG;
                // Body starts null, which string concatenation treats as empty, so each MSG is
                // added with a line break before and after it.
                mode.Body = mode.Body + "\r\n" + info.MSG + "\r\n";
            }
            return mode;
        }
    }

    public class Info
    {
        public string NSRSBH { get; set; }

        public string MSG { get; set; }

        public string FREQ { get; set; }

        public string ID { get; set; }

        public string UPDATETIME { get; set; }

        public string TYPE { get; set; }

        public string COMNAME { get; set; }
    }
}
