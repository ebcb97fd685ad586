/*
 * Accepts a published SkpKp request only when its Data.Mnsbbh equals a value read once per matcher
 * instance.
 */
using Appccelerate.EventBroker.Matcher;
using SellaVia.ImportInvoiceLauncher.Mode;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.EventMatcher
{
    public class KpServerSubscriptionMatcher : ISubscriptionMatcher
    {
        public string mnsbh = Common.ExtendUtil.HardwareExtend.GetMnsbm();

        public bool Matches(object publishedEventArguments)
        {


            // Throws on any other argument type or on a null Data or Mnsbbh; string Equals
            // compares ordinally and case-sensitively.
            return ((Common.Util.Mode.EventBrokerArgs<SkpKpWarper>)publishedEventArguments)
                        .Data.Mnsbbh.Equals(mnsbh);
        }
    }
}
