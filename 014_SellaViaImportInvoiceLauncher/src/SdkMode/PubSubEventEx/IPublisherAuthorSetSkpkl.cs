/*
 * Publishes a T_RegSkpxx record on the AuthorSetSkpkl topic, declared with fully qualified type
 * names instead of using directives.
 */
using SellaVia.CommonPluginCore.Core;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx
{
    public interface IPublisherAuthorSetSkpkl : IRegisterEvent
    {

        [Appccelerate.EventBroker.EventPublication("topic://EventTopics.AuthorSetSkpkl")]
        event System.EventHandler<SellaVia.CommonPluginCore.Event.EventBrokerArgs<T_RegSkpxx>> RequestAuthorSetSkpkl;


     

    }
}
