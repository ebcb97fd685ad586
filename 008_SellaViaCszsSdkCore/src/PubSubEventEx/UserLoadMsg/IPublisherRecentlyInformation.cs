/*
 * Publishes the InformationRecently topic from an interface named IPublisherRecentlyInformation.
 * The word order differs, so subscribers must use the topic string exactly as written.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface IPublisherRecentlyInformation
    {
        [EventPublication("topic://EventTopics.InformationRecently", typeof(UserMsgPublicationMatcher))]
        event EventHandler<EventBrokerArgs<UserMsgMode>> InformationRecentlyEvent;
    }
}
