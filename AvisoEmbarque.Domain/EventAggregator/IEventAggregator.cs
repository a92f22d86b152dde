/*
 * Contract for type-keyed publish/subscribe of IApplicationEvent messages, with Action<T>
 * delegates as handlers.
 */
namespace AvisoEmbarque.Domain.EventAggregator
{
    using System;
    public interface IEventAggregator
    {
        void Publish<T>(T message) where T : IApplicationEvent;
        void Subscribe<T>(Action<T> action) where T : IApplicationEvent;
        void Unsubscribe<T>(Action<T> action) where T : IApplicationEvent;
    }
}
