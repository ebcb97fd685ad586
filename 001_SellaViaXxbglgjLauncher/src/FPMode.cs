/*
 * Holds one record's header values as strings, plus a list of SPMode line items in sps, for
 * InfoManageFrom to hand to its PrintControl.
 */
using System.Collections.Generic;

namespace SellaVia.XxbglgjLauncher
{
    public class FPMode
    {
        /// <summary>
        /// Starts xsf and wdk as an empty box and gmf and ydq as a ticked box, so the four marks
        /// have printable values before any caller sets them.
        /// </summary>
        public FPMode()
        {
            this.xsf = "□";
            this.gmf = "☑";
            this.wdk = "□";
            this.ydq = "☑";
        }

        public string tkri { get; set; }
        public string xfmc { get; set; }
        public string xfsh { get; set; }
        public string gfmc { get; set; }
        public string gfsh { get; set; }
        public string fpdm { get; set; }
        public string fphm { get; set; }
        public string NO { get; set; }
        public string hjje { get; set; }
        public string hjse { get; set; }
        public string gmf { set; get; }
        public string xsf { set; get; }
        public string ydq { set; get; }
        public string wdk { set; get; }

        public string gffpdm { set; get; }
        public string gffphm { set; get; }

        public string xffpdm { set; get; }
        public string xffphm { set; get; }


        public List<SPMode> sps { set; get; }
    }
}
