// Stand-in for the Appccelerate event broker: matchers deciding per firing whether a subscriber gets the event.
using System;
using System.IO;

namespace Appccelerate.EventBroker.Matchers
{
    public interface IPublicationMatcher
    {
        bool Match(IPublication publication, ISubscription subscription, EventArgs e);

        void DescribeTo(TextWriter writer);
    }

    public interface ISubscriptionMatcher
    {
        bool Match(IPublication publication, ISubscription subscription, EventArgs e);

        void DescribeTo(TextWriter writer);
    }
}
