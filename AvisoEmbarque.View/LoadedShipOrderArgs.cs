/*
 * Event data for loading a shipping order, with optional DueDate and Today values.
 */
using System;

namespace AvisoEmbarque.View
{
    public class LoadedShipOrderArgs : EventArgs
    {
        public LoadedShipOrderArgs()
        {
        }

        public DateTime? DueDate { get; set; }
        public DateTime? Today { get; set; }
    }
}
