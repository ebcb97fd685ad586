/*
 * Checks how the singleton event broker passes events from registered publishers to registered
 * subscribers. The nested classes raise their event directly and record the message and the
 * handling thread. A notification arrives synchronously on the raising thread. User-load data
 * arrives on another thread, and only when the raised object is the one in
 * EventMatcherHelper.SkpLogin. Each test unregisters its pair in finally because the broker is
 * shared by every test.
 */
using System;
using System.Threading;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Common;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.EventMatcher;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using Xunit;

namespace SellaVia.Tests
{
    public class EventBrokerTests
    {
        class NotificationPublisher : IPublisherNotification
        {
            public event EventHandler<EventBrokerArgs<NotificationMode>> NotificationEvent;
            public void Raise(NotificationMode m) => NotificationEvent(this, new EventBrokerArgs<NotificationMode>(new MessageData<NotificationMode>(m)));
        }

        class NotificationSubscriber : ISubscriberNotification
        {
            /// <summary>
            /// Holds the delivered message so the test can check it is the same instance that was
            /// raised.
            /// </summary>
            public NotificationMode Got;
            public int Thread;
            public void HandleNotification(object sender, EventBrokerArgs<NotificationMode> e) { Got = e.Data.Message; Thread = System.Threading.Thread.CurrentThread.ManagedThreadId; }
        }

        class LoadDataPublisher : IPublisherUserLoadData
        {
            public event EventHandler<EventBrokerArgs<UserLoginMode>> UserLoadDataEvent;
            public void Raise(UserLoginMode m) => UserLoadDataEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(m)));
        }

        class LoadDataSubscriber : ISubscriberUserLoadData
        {
            /// <summary>
            /// Lets the test block until delivery on the background thread, or time out.
            /// </summary>
            public readonly ManualResetEvent Arrived = new ManualResetEvent(false);
            public int Thread;
            public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> e) { Thread = System.Threading.Thread.CurrentThread.ManagedThreadId; Arrived.Set(); }
        }

        [Fact]
        public void NotificationReachesItsSubscriberOnThePublishersThread()
        {
            // GetSingleton gives the shared broker, so whatever is registered here stays until it
            // is unregistered.
            var broker = EventBrokerHelper.GetSingleton();
            var pub = new NotificationPublisher();
            var sub = new NotificationSubscriber();
            broker.Register(pub);
            broker.Register(sub);
            try
            {
                var m = new NotificationMode { Title = "t", Content = "c" };
                pub.Raise(m);
                Assert.Same(m, sub.Got);
                // The same thread id proves the handler ran inside Raise.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, sub.Thread);
            }
            finally { broker.Unregister(pub); broker.Unregister(sub); }
        }

        [Fact]
        public void UserLoadDataGoesToABackgroundThreadOnlyForTheCurrentDiskLogin()
        {
            var broker = EventBrokerHelper.GetSingleton();
            var pub = new LoadDataPublisher();
            var sub = new LoadDataSubscriber();
            broker.Register(pub);
            broker.Register(sub);
            try
            {
                // The current login becomes a fresh instance; the one raised next is another new
                // instance, and it must not be delivered.
                EventMatcherHelper.SkpLogin = new UserLoginMode();
                pub.Raise(new UserLoginMode());
                // Half a second gives a background delivery time to happen before the test
                // concludes none came.
                Assert.False(sub.Arrived.WaitOne(500));
                // The matcher also refuses an args object wrapping a new UserLoginMode, even with
                // null for its first two arguments.
                Assert.False(new UserLoginSubscriptionMatcher().Match(null, null,
                    new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(new UserLoginMode()))));

                // Raising the very object held in SkpLogin passes the matcher.
                pub.Raise(EventMatcherHelper.SkpLogin);
                Assert.True(sub.Arrived.WaitOne(5000));
                // A thread id unlike the test's shows the handler ran on a background thread.
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, sub.Thread);
            }
            finally { broker.Unregister(pub); broker.Unregister(sub); }
        }
    }
}
