/*
 * Plain result row with id, a boolean status, info and code; FpSysReplyWarper.DecodeData fills a
 * list of these.
 */
namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class FpSysResultReplyMode
    {

        public string id { get; set; }

        public bool status { get; set; }

        public string info { get; set; }

        public string code { get; set; }
    }


}
