/*
 * Request model with four string fields. The constructor sets yggh to an empty string, so it
 * starts as "" rather than null; the other three start as null.
 */
namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class InstallStateRequestMode
    {
        public InstallStateRequestMode()
        {
            yggh = "";
        }
        /// <summary>
        /// 用户凭证
        /// </summary>
        public string ypph { get; set; }

        /// <summary>
        /// 1.0.1.34
        /// </summary>
        public string soft_version { get; set; }

        public string yggh { get; set; }

        public string pcGuid { get; set; }

    }



}
