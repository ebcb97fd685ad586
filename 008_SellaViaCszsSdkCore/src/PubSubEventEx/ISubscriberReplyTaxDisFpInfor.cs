/*
 * Handles ReplyTaxDisFpInfor with a GpxxJssjcxWarperMode on a background thread. The request side,
 * RequestTaxDisFpInfor, carries a UserLoginMode instead.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface ISubscriberReplyTaxDisFpInfor:IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.ReplyTaxDisFpInfor", typeof(OnBackground))]
        void HandleTaxDisFpInforData(object sender, EventBrokerArgs<GpxxJssjcxWarperMode> eventArgs);
    }

}
