/*
 * Event announcing a loaded order with its due date and a reference "today". Both are nullable,
 * and the private setters leave them read-only to other code.
 */
using System;

namespace AvisoEmbarque.Domain.EventAggregator
{
    public class LoadedOrderMessage : IApplicationEvent
    {
        public System.Nullable<System.DateTime> DueDate { get; private set; }
        public System.Nullable<System.DateTime> Today { get; private set; }
        public LoadedOrderMessage(System.Nullable<System.DateTime> dueDate, System.Nullable<System.DateTime> today )
        {
            this.DueDate = dueDate;
            this.Today = today;
        }
    }
}
