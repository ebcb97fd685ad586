// Stand-in for the Appccelerate event broker: the two handler kinds used (in the publisher's thread, on a pool thread).
using System;
using System.Threading;
using NLog;

namespace Appccelerate.EventBroker.Handlers
{
    public interface IHandler
    {
        void Handle(Action call);
    }

    /// <summary>Runs the subscriber in the publisher's thread; its exceptions reach the publisher.</summary>
    public class OnPublisher : IHandler
    {
        public void Handle(Action call) => call();
    }

    /// <summary>Runs the subscriber on a pool thread; its exceptions are logged and go no further.</summary>
    public class OnBackground : IHandler
    {
        public void Handle(Action call) => ThreadPool.QueueUserWorkItem(_ =>
        {
            try
            {
                call();
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex, "event subscriber failed");
            }
        });
    }
}
