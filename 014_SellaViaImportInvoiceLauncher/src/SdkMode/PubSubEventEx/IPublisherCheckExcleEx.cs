/*
 * Publishes CheckDataTableMode messages on the CheckExcleEx topic; unlike most publishers here, it
 * does not extend IRegisterEvent.
 */
namespace SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx
{
    public interface IPublisherCheckExcleEx
    {
        [Appccelerate.EventBroker.EventPublication("topic://EventTopics.CheckExcleEx")]
        event System.EventHandler<SellaVia.CommonPluginCore.Event.EventBrokerArgs<SellaVia.SkpSdkApi.DzfpPush.CheckDataTableMode>> RequestCheckExcleExEvent;


    }
}
