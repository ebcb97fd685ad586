using System;
using System.Collections.Generic;
using System.Linq;

namespace SellaVia.Common.UpdateCore.Core
{
    /// <summary>
    /// Tuples hold each step's result as positional fields; any code that reads them depends on the
    /// order of the fields.
    /// </summary>
    public class SystemLoadVersionWarper
    {
       public  List<Tuple<string, int, bool, string, string, int>> 
            
           SizeNumIsSucessSteps =new  List<Tuple<string, int, bool, string, string, int>>();

       public  List<Tuple<string, int, bool, string, int>> 
            
           PartSizeNumIsSucessSteps =new  List<Tuple<string, int, bool, string, int>>();

        /// <summary>
        /// New versions of the apps this host updates itself.
        /// </summary>
        public List<PublishFileVs> DoUpdateVersions = new List<PublishFileVs>();
        /// <summary>
        /// New versions of every app, whichever host updates it.
        /// </summary>
        public List<PublishFileVs> AllSysNewVesions = new List<PublishFileVs>();
        /// <summary>
        /// Versions installed now.
        /// </summary>
        public List<PublishFileVs> CurrentAllRunVersion = new List<PublishFileVs>();

        /// <summary>
        /// Old and new version of each app this host updates.
        /// </summary>
        public string GetUpdateVersion()
        {
            string text = "";
            foreach (PublishFileVs vs in DoUpdateVersions)
            {
                PublishFileVs old = CurrentAllRunVersion.Find(p => p.AppFolder == vs.AppFolder);
                text += vs.SoftName + ":" + (old == null ? "未安装" : old.AppVesion) + "->" + vs.AppVesion + "\r\n";
            }
            return text;
        }

        public string GetNowVersion()
        {
            string text = "";
            foreach (PublishFileVs vs in CurrentAllRunVersion)
                text += vs.SoftName + ":" + vs.AppVesion + "\r\n";
            return text;
        }

        /// <summary>
        /// True when each app to update is missing or damaged here (its installed version could not
        /// be read), so it is installed again without asking.
        /// </summary>
        public bool GetIsQuickUpdate()
        {
            return DoUpdateVersions.Count > 0
                && DoUpdateVersions.All(vs => !CurrentAllRunVersion.Exists(p => p.AppFolder == vs.AppFolder));
        }
    }
}
