/*
 * Holds a delivery date and a delivery time as separate nullable values, plus a nullable minimum
 * and maximum date. It only stores them and does not check that the date falls within those
 * bounds.
 */
using System;
using Equin.ApplicationFramework;
using AvisoEmbarque.Domain.EventAggregator;
using AvisoEmbarque.Domain;

namespace AvisoEmbarque.Model
{
    public class DeliveryDateTime
    {
        private DateTime? _deliveryDate;
        private DateTime? _deliveryTime;
        private DateTime? _minimumDate;
        private DateTime? _maximumDate;

        public DateTime? DeliveryDate { get { return _deliveryDate; } set { _deliveryDate = value; } }
        public DateTime? DeliveryTime { get { return _deliveryTime; } set { _deliveryTime = value; } }
        public DateTime? MinDate { get { return _minimumDate; } set { _minimumDate = value; } }
        public DateTime? MaxDate { get { return _maximumDate; } set { _maximumDate = value; } }

    }
}
