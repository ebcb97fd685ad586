/*
 * Describes one application release through fix and publish descriptions, version, creation time
 * and region name, with defaults set by the constructor.
 */
using System;

namespace SellaVia.Cszs.Mode.MyShortcut
{
    public class AppPublishMode
    {
        public AppPublishMode()
        {
            this.FixDescription = "";
            this.PublishDescription = "";
            // CreateTime is kept as text, formatted with the current culture at the moment of
            // construction.
            this.CreateTime = DateTime.Now.ToString();
            this.AppVersion = "0.0.0.0";
        }
        public string FixDescription
        {
            get;
            set;
        }
        public string PublishDescription
        {
            get;
            set;
        }

        public string AppVersion
        {
            get;
            set;
        }

        public string CreateTime
        {
            get;
            set;
        }

        /// <summary>
        /// RegionName is the only property the constructor leaves null.
        /// </summary>
        public string RegionName
        {
            get;
            set;
        }
    }
}
