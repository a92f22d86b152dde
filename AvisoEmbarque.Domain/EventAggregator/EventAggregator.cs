/*
 * Type-keyed publish/subscribe hub exposed through one static instance. Subscribe appends a
 * handler to the list for T, Unsubscribe removes one, and Publish invokes every handler registered
 * under exactly typeof(T), so handlers for a base type are not called. Each per-type list is
 * locked while it changes. Publish snapshots the list under that lock and invokes handlers outside
 * it, so a handler can subscribe or unsubscribe without changing the current delivery.
 */
namespace AvisoEmbarque.Domain.EventAggregator
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    public class EventAggregator : IEventAggregator
    {
        private static readonly IEventAggregator instance = new EventAggregator();
        private readonly ConcurrentDictionary<Type, List<object>> subscriptions = new ConcurrentDictionary<Type, List<object>>();

        public static IEventAggregator Instance => instance;

        public void Publish<T>(T message) where T : IApplicationEvent
        {
            // Procura si existe la llave para el tipo enviado
            if (subscriptions.TryGetValue(typeof(T), out var value))
            {
                // Si existe itera todos sus valores para enviar el mensaje; la copia se toma bajo el
                // mismo candado que Subscribe y Unsubscribe
                object[] items;
                lock (value)
                {
                    items = value.ToArray();
                }
                // An exception thrown by one handler propagates out and skips the handlers after
                // it.
                foreach (object item in items)
                {
                    ((Action<T>)item).Invoke(message);
                }
            }
        }


        public void Subscribe<T>(Action<T> action) where T : IApplicationEvent
        {
            // GetOrAdd keeps a single list per type even when two threads add the same key at
            // once.
            var subList = subscriptions.GetOrAdd(typeof(T), t => new List<object>());
            lock (subList)
            {
                subList.Add(action);
            }
        }




        public void Unsubscribe<T>(Action<T> action) where T : IApplicationEvent
        {
            if (subscriptions.TryGetValue(typeof(T), out var subscriptionList))
            {
                lock (subscriptionList)
                {
                    // List.Remove drops only the first equal delegate, meaning the same target and
                    // method. A handler subscribed twice needs two calls to remove it.
                    subscriptionList.Remove(action);
                }
            }
        }

        public void Dispose()
        {
            subscriptions.Clear();
        }
    }
}
