/*
 * Publishes AnnouncementRecently with a UserMsgMode through UserMsgPublicationMatcher. The same
 * matcher is used by every publisher in this folder except RequestMsg.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface IPublisherAnnouncementRecently
    {
        [EventPublication("topic://EventTopics.AnnouncementRecently", typeof(UserMsgPublicationMatcher))]
        event EventHandler<EventBrokerArgs<UserMsgMode>> AnnouncementRecentlyEvent;
    }
}
