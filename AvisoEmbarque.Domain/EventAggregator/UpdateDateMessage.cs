/*
 * Event carrying a timestamp that the constructor sets and other code can only read.
 */
using System.Windows;

namespace AvisoEmbarque.Domain.EventAggregator
{
    public class UpdateDateMessage : IApplicationEvent
    {
        public System.DateTime Now { get; private set; }

        public UpdateDateMessage(System.DateTime now)
        {
            this.Now = now;
        }
    }
}
