// Stand-in for the Appccelerate event broker: topics wired from attributes on the interfaces a registered object implements.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Appccelerate.EventBroker.Handlers;
using Appccelerate.EventBroker.Matchers;

namespace Appccelerate.EventBroker
{
    [AttributeUsage(AttributeTargets.Event, AllowMultiple = true)]
    public sealed class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic, params Type[] publicationMatcherTypes)
        {
            Topic = topic;
            MatcherTypes = publicationMatcherTypes ?? new Type[0];
        }

        public string Topic { get; }
        public Type[] MatcherTypes { get; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic, Type handlerType, params Type[] subscriptionMatcherTypes)
        {
            Topic = topic;
            HandlerType = handlerType;
            MatcherTypes = subscriptionMatcherTypes ?? new Type[0];
        }

        public string Topic { get; }
        public Type HandlerType { get; }
        public Type[] MatcherTypes { get; }
    }

    public interface IPublication
    {
    }

    public interface ISubscription
    {
        object Subscriber { get; }
    }

    /// <summary>
    /// Publishers and subscribers are held weakly; subscribers of a topic are called in registration order.
    /// </summary>
    public class EventBroker
    {
        private readonly object sync = new object();
        private readonly List<Publication> publications = new List<Publication>();
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public void Register(object item)
        {
            lock (sync)
            {
                if (publications.Any(p => p.Publisher == item) || subscriptions.Any(s => s.Subscriber == item))
                    throw new InvalidOperationException("Already registered with the event broker: " + item);
                // Only attributes declared on the interfaces of the registered object's type are
                // read here. Appccelerate also reads them on the class's own events and methods.
                foreach (Type face in item.GetType().GetInterfaces())
                {
                    foreach (EventInfo ev in face.GetEvents())
                        foreach (EventPublicationAttribute a in ev.GetCustomAttributes(typeof(EventPublicationAttribute), false))
                            publications.Add(new Publication(this, item, ev, a));
                    foreach (MethodInfo m in face.GetMethods())
                        foreach (EventSubscriptionAttribute a in m.GetCustomAttributes(typeof(EventSubscriptionAttribute), false))
                            subscriptions.Add(new Subscription(item, m, a));
                }
            }
        }

        public void Unregister(object item)
        {
            lock (sync)
            {
                foreach (Publication p in publications.Where(p => p.Publisher == item).ToList())
                {
                    p.Detach(item);
                    publications.Remove(p);
                }
                subscriptions.RemoveAll(s => s.Subscriber == item);
            }
        }

        private void Fire(Publication publication, object sender, object e)
        {
            Subscription[] targets;
            lock (sync)
            {
                subscriptions.RemoveAll(s => s.Subscriber == null);
                targets = subscriptions.Where(s => s.Topic == publication.Topic).ToArray();
            }
            EventArgs args = e as EventArgs;
            foreach (Subscription s in targets)
            {
                object subscriber = s.Subscriber;
                if (subscriber == null
                    || !publication.Matchers.All(m => m.Match(publication, s, args))
                    || !s.Matchers.All(m => m.Match(publication, s, args)))
                    continue;
                s.Handler.Handle(() => s.Invoke(subscriber, sender, e));
            }
        }

        private class Publication : IPublication
        {
            private readonly WeakReference publisher;
            private readonly EventInfo ev;
            private readonly Delegate relay;

            public Publication(EventBroker broker, object item, EventInfo ev, EventPublicationAttribute a)
            {
                publisher = new WeakReference(item);
                this.ev = ev;
                Topic = a.Topic;
                Matchers = a.MatcherTypes.Select(t => (IPublicationMatcher)Activator.CreateInstance(t)).ToArray();
                // The event's handler type must be EventHandler<T>: a plain EventHandler has no
                // generic argument and fails here, while Appccelerate also accepts plain
                // EventHandler events.
                relay = (Delegate)typeof(Publication).GetMethod("Relay", BindingFlags.NonPublic | BindingFlags.Static)
                    .MakeGenericMethod(ev.EventHandlerType.GetGenericArguments()[0]).Invoke(null, new object[] { broker, this });
                ev.AddEventHandler(item, relay);
            }

            public object Publisher => publisher.Target;
            public string Topic { get; }
            public IPublicationMatcher[] Matchers { get; }

            public void Detach(object item) => ev.RemoveEventHandler(item, relay);

            private static EventHandler<T> Relay<T>(EventBroker broker, Publication p) => (s, e) => broker.Fire(p, s, e);
        }

        private class Subscription : ISubscription
        {
            private readonly WeakReference subscriber;
            private readonly MethodInfo method;

            public Subscription(object item, MethodInfo method, EventSubscriptionAttribute a)
            {
                subscriber = new WeakReference(item);
                this.method = method;
                Topic = a.Topic;
                Handler = (IHandler)Activator.CreateInstance(a.HandlerType);
                Matchers = a.MatcherTypes.Select(t => (ISubscriptionMatcher)Activator.CreateInstance(t)).ToArray();
            }

            public object Subscriber => subscriber.Target;
            public string Topic { get; }
            public IHandler Handler { get; }
            public ISubscriptionMatcher[] Matchers { get; }

            public void Invoke(object target, object sender, object e)
            {
                try
                {
                    method.Invoke(target, new[] { sender, e });
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }
    }
}
