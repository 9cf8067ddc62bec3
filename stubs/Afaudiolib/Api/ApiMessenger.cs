// Stand-in for the Java side of com.cydero.afaudiolib.api.ApiMessenger: a message bus that hands what is sent to its subscribers.
using System;
using System.Collections.Generic;
using IO.Reactivex;
using Java.Interop;

namespace Afaudiolib.Api
{
    [JavaClass("com/cydero/afaudiolib/api/ApiMessenger")]
    public class ApiMessenger
    {
        readonly List<Action<object>> subscribers = new List<Action<object>>();
        readonly List<object> held = new List<object>();
        bool paused;

        public bool hasObservers()
        {
            lock (subscribers)
                return subscribers.Count > 0;
        }

        /// <summary>A flowable whose subscribers get every message sent from then on, as managed peers.</summary>
        public Flowable asFlowable() => new Flowable(consumer => Subscribe(message => consumer.Accept(JavaVM.ToPeer(message))));

        /// <summary>For the library's own listeners (the Java side subscribes without a managed consumer).</summary>
        public void Subscribe(Action<object> subscriber)
        {
            lock (subscribers)
                subscribers.Add(subscriber);
        }

        /// <summary>Delivers the message to every subscriber on the sender's thread; while paused, holds it.</summary>
        public void send(object o)
        {
            Action<object>[] targets;
            lock (subscribers)
            {
                if (paused)
                {
                    held.Add(o);
                    return;
                }
                targets = subscribers.ToArray();
            }
            foreach (var subscriber in targets)
                subscriber(o);
        }

        /// <summary>Pausing holds messages; resuming delivers the held ones in order.</summary>
        public void setPaused(bool p)
        {
            object[] release;
            lock (subscribers)
            {
                paused = p;
                if (p)
                    return;
                release = held.ToArray();
                held.Clear();
            }
            foreach (var message in release)
                send(message);
        }
    }
}
