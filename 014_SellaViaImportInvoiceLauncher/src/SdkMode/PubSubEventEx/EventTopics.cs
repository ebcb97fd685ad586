/*
 * Declares the event-broker contracts for the import launcher: each publisher interface exposes an
 * event tagged with a topic URI, and each subscriber interface a handler tagged with the same URI,
 * so the broker links them by exact string match. OnPublisher handlers run synchronously on the
 * publishing thread, while OnBackground handlers run on a worker thread and the publisher does not
 * wait for them. Kp submissions and 026 pushes each have a request topic and a reply topic, and
 * both topics of a pair carry the same payload type.
 */
using System;
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.ImportInvoiceLauncher.SdkMode.EventMatcher;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx
{
    public interface ISubscriberStartImportKp : IRegisterEvent
    {
        /// <summary>
        /// Receives the int raised through IPublisherStartImportKp below, and the handler finishes
        /// before the raising call returns.
        /// </summary>
        [EventSubscription("topic://EventTopics.StartImportKp", typeof(OnPublisher))]
        void HandlerStartImportKp(object sender, EventBrokerArgs<int> eventArgs);
    }

    public interface ISubscriberKp026SureWindows : IRegisterEvent
    {
        /// <summary>
        /// The handler runs on a background thread, so its work overlaps whatever the publisher
        /// does next.
        /// </summary>
        [EventSubscription("topic://EventTopics.Kp026SureWindows", typeof(OnBackground))]
        void HandleKp026SureWindows(object sender, EventBrokerArgs<Common.Util.Mode.WindowInfoMode> eventArgs);
    }

    public interface ISubscriberPushQueryFp : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.PushQueryFp", typeof(OnPublisher))]
        void HandlerPushQueryFp(object sender, EventBrokerArgs<PushQueryFpMode> eventArgs);
    }

    public interface ISubscriberCheckExcleEx : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.CheckExcleEx", typeof(OnPublisher))]
        void HandleRequestCheckExcleEx(object sender, EventBrokerArgs<CheckDataTableMode> eventArgs);

    }

    public interface IPublisherStartImportKp : IRegisterEvent
    {
        [EventPublication("topic://EventTopics.StartImportKp")]
        event EventHandler<EventBrokerArgs<int>> StartImportKpEvent;
    }


    ///企业注册
    public interface ISubscriberAuthorSetSkpkl : IRegisterEvent
    {
        [EventSubscription("topic://EventTopics.AuthorSetSkpkl", typeof(OnPublisher))]
        void HandleAuthorSetSkpkl(object sender, EventBrokerArgs<T_RegSkpxx> eventArgs);
    }


    ///代开发票
    public interface ISubscriberRequestSkpKp : IRegisterEvent
    {
        /// <summary>
        /// The third type filters delivery, so only requests whose Mnsbbh equals the local value
        /// held by KpServerSubscriptionMatcher reach this handler, and a request carrying another
        /// Mnsbbh is not handled here.
        /// </summary>
        [EventSubscription("topic://EventTopics.RequestSubmitSkpKp", typeof(OnPublisher), typeof(KpServerSubscriptionMatcher))]
        void HandlerRequestSkpKp(object sender, EventBrokerArgs<SkpKpWarper> eventArgs);
    }

    public interface IPublisherRequestSkpKp : IRegisterEvent
    {
        [EventPublication("topic://EventTopics.RequestSubmitSkpKp")]
        event EventHandler<EventBrokerArgs<SkpKpWarper>> RequestSkpKpEvent;
    }

    public interface ISubscriberReplySkpKp : IRegisterEvent
    {
        /// <summary>
        /// This topic string must stay identical, character for character, to the one in
        /// IPublisherReplySkpKp, or replies are never delivered.
        /// </summary>
        [EventSubscription("topic://EventTopics.ReplySkpKpReslut", typeof(OnPublisher))]
        void HandleReplySkpKp(object sender, EventBrokerArgs<SkpKpWarper> eventArgs);
    }

    public interface IPublisherReplySkpKp : IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ReplySkpKpReslut")]
        event EventHandler<EventBrokerArgs<SkpKpWarper>> ReplySkpKpEvent;
    }
    /// <summary>
    /// 推送发票
    /// </summary>
    public interface IPublisherPushQueryFp : IRegisterEvent
    {
        [EventPublication("topic://EventTopics.PushQueryFp")]
        event EventHandler<EventBrokerArgs<PushQueryFpMode>> PushQueryFpEvent;
    }


    public interface ISubscriberPushStepInfor
    {
        /// <summary>
        /// Step updates arrive on a background thread, so a slow handler does not hold up the
        /// publisher.
        /// </summary>
        [EventSubscription("topic://EventTopics.PushStepInfor", typeof(OnBackground))]
        void HandlePushStepInfor(object sender, EventBrokerArgs<Push026FpMode> eventArgs);
    }

    public interface IPublisherPushStepInfor
    {
        [EventPublication("topic://EventTopics.PushStepInfor")]
        event EventHandler<EventBrokerArgs<Push026FpMode>> PushStepInforEvent;
    }

    public interface ISubscriberReplyPush026Fp
    {
        [EventSubscription("topic://EventTopics.ReplyPush026Fp", typeof(OnPublisher))]
        void HandleReplyPush026Fp(object sender, EventBrokerArgs<Push026FpMode> eventArgs);
    }

    public interface IPublisherRequestPush026Fp
    {
        [EventPublication("topic://EventTopics.RequestPush026Fp")]
        event EventHandler<EventBrokerArgs<Push026FpMode>> RequestPush026FpEvent;
    }


    public interface IPublisherReplyPush026Fp
    {
        [EventPublication("topic://EventTopics.ReplyPush026Fp")]
        event EventHandler<EventBrokerArgs<Push026FpMode>> ReplyPush026FpEvent;
    }

    public interface ISubscriberRequestPush026Fp : IRegisterEvent
    {
        /// <summary>
        /// Pairs with IPublisherRequestPush026Fp, and its reply topic is ReplyPush026Fp with the
        /// same Push026FpMode payload type.
        /// </summary>
        [EventSubscription("topic://EventTopics.RequestPush026Fp", typeof(OnPublisher))]
        void HandleRequestPush026Fp(object sender, EventBrokerArgs<Push026FpMode> eventArgs);
    }
}
