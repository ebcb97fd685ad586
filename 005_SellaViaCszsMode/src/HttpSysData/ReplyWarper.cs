/*
 * Base reply shape shared by the wrapper classes. It holds result, message and key fields, plus
 * rows, the string that each subclass decodes into its typed data, and a total count.
 */
namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class ReplyWarper
    {
        public ReplyWarper() { }



        public string replyId { get; set; }

        public bool result { get; set; }

        public string msg { get; set; }

        public string key { get; set; }

        public string version { get; set; }

        /// <summary>
        /// 提供数据列
        /// </summary>
        public string rows { get; set; }

        public int total { get; set; }

    }



}
