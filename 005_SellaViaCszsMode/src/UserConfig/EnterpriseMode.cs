/*
 * Pairs Nsrsbh and Nsrmc, set by the only constructor, with an IsFormSkp flag that starts false;
 * SystemConfigMode.LoadFile drops entries whose flag is true.
 */
namespace SellaVia.Cszs.Mode.UserConfig
{
    public class EnterpriseMode
    {
        public EnterpriseMode(string nsrsbh, string nsrmc)
        {
            this.Nsrsbh = nsrsbh;
            this.Nsrmc = nsrmc;
        }

        public bool IsFormSkp
        {
            get;
            set;
        }

        public string Nsrsbh
        {
            get;
            set;
        }

        public string Nsrmc
        {
            get;
            set;
        }
    }
}
