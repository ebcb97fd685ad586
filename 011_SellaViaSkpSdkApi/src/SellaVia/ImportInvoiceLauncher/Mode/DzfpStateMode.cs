/*
 * Holds the outcome of an internal check: IsError marks a failure, TipMsg explains it and StateMsg
 * carries request status; both texts start as empty strings, not null.
 */
namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public class DzfpStateMode
    {
        public DzfpStateMode()
        {
            this.TipMsg = "";
            this.StateMsg = "";
        }
        /// <summary>
        /// 程序内部校验出错
        /// </summary>
        public bool IsError { get; set; }
        /// <summary>
        /// 程序内部校验出错提示信息
        /// </summary>
        public string TipMsg { get; set; }
        /// <summary>
        /// 数据请求状态信息
        /// </summary>
        public string StateMsg { get; set; }
    }
}
