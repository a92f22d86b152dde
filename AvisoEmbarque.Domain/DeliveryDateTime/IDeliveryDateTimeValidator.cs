/*
 * Date and hour checks for scheduling a delivery before a due date. String results are error or
 * warning texts, null when nothing applies, and getValidDeliveryTime lists the selectable hours.
 */
namespace AvisoEmbarque.Domain.DeliveryDateTime
{
    using System;
    using System.Collections.Generic;

    public interface IDeliveryDateTimeValidator
    {
        DateTime? getCloserDeliveryDate(DateTime? desiredDate, DateTime dueDate, DateTime now);
        String IsDeliveryDateValid(DateTime dateToValidate, DateTime dueDate, DateTime todayDate);
        String SoonInvalidWarningMessage(DateTime dueDate, DateTime todayDate);
        IEnumerable<String> getValidDeliveryTime(DateTime? deliveryDate, DateTime? dueDate, DateTime? now);
        string validateDeliveryTime(DateTime? deliveryDate, DateTime? dueDate, DateTime now, DateTime? deliveryHour);
    }
}
