/*
 * Parses a GBK-encoded reply into a flat list of SpbmxxMode items with the event-driven Document
 * reader. Each business|body|BMXX start element appends a new item. Each child end element named
 * after a property copies its text into the most recently added item. ChildSpbmxx is never filled
 * here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SellaVia.Common.Util.SequelMaxNet;

namespace SellaVia.SkpSdkApi.Config
{
    public class SpbmxxMode
    {
        public string GJZ { get; set; }
        public string ZZSSL { get; set; }
        public string SPBM { get; set; }
        public string SPMC { get; set; }
        public string SM { get; set; }
        public string PID { get; set; }
        public List<SpbmxxMode> ChildSpbmxx { get; set; }


        public static List<SpbmxxMode> DecodeReply(string replyXml)
        {
            var spbmxx = new List<SpbmxxMode>();
            Document doc = new Document();
            SpbmxxMode fpdxx = null;

            var pis = typeof(SpbmxxMode).GetProperties();
            for (int i = 0; i < pis.Length; i++)
            {
                var pi = pis[i];
                string tempName = pi.Name;
                if (tempName == "ChildSpbmxx")
                {
                    continue;
                }
                doc.RegisterEndElementDelegate("business|body|BMXX|" + tempName, (e) =>
                {

                    if (!string.IsNullOrEmpty(e))
                    {

                        // fpdxx is one variable shared by every closure, so text lands on the
                        // latest BMXX item; empty text leaves the property null.
                        pi.SetValue(fpdxx, Convert.ChangeType(e, pi.PropertyType), null);
                    }
                });
            }
            doc.RegisterStartElementDelegate("business|body|BMXX", (e) =>
            {
                fpdxx = new SpbmxxMode();
                spbmxx.Add(fpdxx);
            });
            // A parse failure is swallowed, and the items gathered so far are returned, possibly
            // an empty list.
            try
            {
                doc.OpenFile(replyXml, Encoding.GetEncoding("GBK"));
            }
            catch (Exception)
            {
            }
            return spbmxx;
        }
    }
}
