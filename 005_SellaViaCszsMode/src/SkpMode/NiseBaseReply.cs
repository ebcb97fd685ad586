/*
 * Wraps a single reply string, ReplyXml, with no parsing or checks.
 */
namespace SellaVia.Cszs.Mode.SkpMode
{
    public class NiseBaseReply
    {
        public string ReplyXml
        {
            get;
            set;
        }
    }
}
