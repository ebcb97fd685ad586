/*
 * Common reply fields, all strings; msg starts as "" while result and total stay null until set.
 */
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    public class BaseReplyRootMode
    {
        public BaseReplyRootMode()
        {
            this.msg = "";
        }
        public string msg { get; set; }

        public string result { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        public string total { get; set; }
    }
}
