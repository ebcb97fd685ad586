/*
 * Wraps a single request string, RequestXml, with no parsing or checks.
 */
namespace SellaVia.Cszs.Mode.SkpMode
{
    public class NiseBaseRequest
    {
        public string RequestXml
        {
            get;
            set;
        }
    }
}
