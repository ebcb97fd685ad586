/*
 * Publishes the Announcement topic with a UserMsgMode. UserMsgPublicationMatcher on this side can
 * limit which subscriptions receive it.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface IPublisherAnnouncement
    {
        [EventPublication("topic://EventTopics.Announcement", typeof(UserMsgPublicationMatcher))]
        event EventHandler<EventBrokerArgs<UserMsgMode>> AnnouncementEvent;
    }
}
