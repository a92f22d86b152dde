/*
 * Event data that carries an optional delivery date and time, plus optional current, minimum and
 * maximum dates for bounding them.
 */
using System;

namespace AvisoEmbarque.View
{
    public class DeliveryDateTimeArgs : EventArgs
    {
        public DeliveryDateTimeArgs()
        {
        }

        public DateTime? DeliveryDate { get; set; }
        public DateTime? DeliveryTime { get; set; }
        public DateTime? Now { get; set; }
        public DateTime? MinimumDate { get; set; }
        public DateTime? MaximumDate { get; set; }
    }
}
