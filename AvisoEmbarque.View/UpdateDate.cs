/*
 * Event data that holds a single non-nullable Now timestamp.
 */
using System;

namespace AvisoEmbarque.View
{
    public class UpdateDate : EventArgs
    {
        public UpdateDate()
        {
        }

        public DateTime Now { get; set; }
    }
}
