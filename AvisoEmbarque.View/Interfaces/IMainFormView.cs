/*
 * Main form contract that raises load, date-update, create and delete events and exposes its
 * nested delivery date-time view.
 */
using System;

namespace AvisoEmbarque.View.Interfaces
{
    public interface IMainFormView
    {
        event EventHandler<LoadedShipOrderArgs> LoadShippingOrder;

        event EventHandler<UpdateDate> UpdateDate;

        event EventHandler<UpdateDate> CreateInf;

        event EventHandler DeleteShippingOrder;

        IDeliveryDateTimeView DeliveryDateTimeView { get; }
    }
}
