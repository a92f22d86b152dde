/*
 * Contract for a view that holds an optional delivery date and time, keeps non-null minimum and
 * maximum date bounds, and raises events when a date or time is selected or the hours need
 * refreshing.
 */
using System;
using System.Collections.Generic;

namespace AvisoEmbarque.View.Interfaces
{
    public interface IDeliveryDateTimeView
    {
        DateTime? DeliveryDate { get; set; }

        DateTime DeliveryDateMax { get; set; }

        DateTime DeliveryDateMin { get; set; }

        DateTime? DeliveryTime { get; set; }

        /// <summary>
        /// Write-only, so callers can push the list of hour strings but can't read it back.
        /// </summary>
        List<string> DeliveryHours { set; }

        event EventHandler<DeliveryDateTimeArgs> SelectDeliveryDate;

        event EventHandler<DeliveryDateTimeArgs> SelectDeliveryTime;

        event EventHandler<DeliveryDateTimeArgs> UpdateDeliveryHours;

        event EventHandler InitializeDeliveryDateTime;
    }
}
