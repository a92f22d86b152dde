/*
 * Keeps the delivery date and time chosen for a shipping order consistent with the order's due
 * date and the current time, reacting both to view events and to messages from the shared
 * EventAggregator. When an order is loaded, it picks today or the nearest valid delivery date,
 * fills the list of selectable hours and bounds the date picker. When the user picks a date that
 * fails validation, it substitutes the nearest valid date and usually says why. The dueDay and
 * today fields are cached from aggregator messages and date selections, and later handlers read
 * them with .Value, so they must be set before the time and hours handlers run. On a report
 * request it answers through the message's Valid property with the first validation error, or
 * null.
 */
using System;
using System.Linq;
using AvisoEmbarque.Domain.DeliveryDateTime;
using AvisoEmbarque.View;
using AvisoEmbarque.Model;
using AvisoEmbarque.View.Interfaces;
using AvisoEmbarque.Domain.EventAggregator;

namespace AvisoEmbarque.Presenter
{
    public class DeliveryDateTimePresenter : BasePresenter
    {
        /// <summary>
        /// Public model of the selected date and time; it is created once in the constructor and
        /// every handler writes into it.
        /// </summary>
        public DeliveryDateTime DeliveryDateTime;
        private readonly IDeliveryDateTimeView deliveryDateTimeView;
        private readonly IDeliveryDateTimeValidator deliveryDateTimeValidator;
        /// <summary>
        /// Due date of the loaded order, cached from LoadedOrderMessage; it stays null until an
        /// order is loaded and is not cleared by CleanModel.
        /// </summary>
        private DateTime? dueDay;
        /// <summary>
        /// Reference "now" used by every validation; it is refreshed by load, date-update, report
        /// and date-selection events rather than read from the clock.
        /// </summary>
        private DateTime? today;

        #region constantes

        //La fecha mínima y máxima aceptada por el componente DateTimePicker
        private DateTime DATETIME_PICKER_MINDATE = new DateTime(1753, 1, 1).Date;
        private DateTime DATETIME_PICKER_MAXDATE = new DateTime(9998, 12, 1).Date;

        #endregion

        public DeliveryDateTimePresenter(
            IDeliveryDateTimeView deliveryDateTimeView,
            IDeliveryDateTimeValidator deliveryDateTimeValidator,
            IErrorMessageView errorMessageView
        ) : base(errorMessageView)
        {
            this.deliveryDateTimeView = deliveryDateTimeView;
            this.deliveryDateTimeValidator = deliveryDateTimeValidator;

            deliveryDateTimeView.SelectDeliveryDate += SelectDeliveryDate;
            deliveryDateTimeView.SelectDeliveryTime += SelectDeliveryTime;
            deliveryDateTimeView.UpdateDeliveryHours += UpdateDeliveryHours;
            deliveryDateTimeView.InitializeDeliveryDateTime += CleanModel;

            DeliveryDateTime = new DeliveryDateTime();

            var evntAggregator = EventAggregator.Instance;
            evntAggregator.Subscribe<LoadedOrderMessage>(e => {
                dueDay = e.DueDate;
                today = e.Today;
                // Both dates are cached in the fields before loading, because later handlers read
                // dueDay and today from there, not from the message.
                LoadShippingOrder(dueDay, today);
            });
            evntAggregator.Subscribe<CreateInfMessage>(e => {
                today = e.Now;
                // The result is written back into the message so the publisher can read it once
                // Publish returns; null means no error.
                e.Valid = IsDeliveryDateTimeValid(today.Value);
            });
            evntAggregator.Subscribe<UpdateDateMessage>(e => {
                today = e.Now;
            });
            evntAggregator.Subscribe<CleanOrderMessage>(e => {
                CleanModel(e, null);
            });
            InitializeModel();
        }

        /// <summary>
        /// Clears the selection in both model and view, including the hour list, while dueDay and
        /// today keep their cached values.
        /// </summary>
        private void InitializeModel()
        {
            DeliveryDateTime.DeliveryDate = null;
            deliveryDateTimeView.DeliveryDate = null;
            DeliveryDateTime.DeliveryTime = null;
            deliveryDateTimeView.DeliveryTime = null;
            deliveryDateTimeView.DeliveryHours = null;
        }

        public void CleanModel(object sender, EventArgs e)
        {
            InitializeModel();
        }

        /// <summary>
        /// Returns null, which MainFormPresenter reads as no error, when no delivery date is chosen
        /// or no order is loaded; otherwise the date error comes first and the time is checked only
        /// when the date passes.
        /// </summary>
        private string IsDeliveryDateTimeValid(DateTime now)
        {
            string valid = null;
            if (DeliveryDateTime.DeliveryDate.HasValue && dueDay.HasValue)
            {
                //-----------validar la fecha de entrega para informe--------------
                var deliveryDateError = deliveryDateTimeValidator.IsDeliveryDateValid(DeliveryDateTime.DeliveryDate.Value, dueDay.Value, now);
                if (string.IsNullOrEmpty(deliveryDateError))
                {
                    valid = deliveryDateTimeValidator.validateDeliveryTime(DeliveryDateTime.DeliveryDate, dueDay, now, DeliveryDateTime.DeliveryTime);
                }
                else
                {
                    valid = deliveryDateError;
                }
                //--------------------------------------------------------------
            }
            return valid;
        }

        /// <summary>
        /// Chooses the initial delivery date: today's date if the validator accepts now as a
        /// delivery date, else the nearest valid date, or null with a message when none exists; a
        /// missing date leaves it null.
        /// </summary>
        private void LoadShippingOrder(DateTime? dueDate, DateTime? now)
        {
            if (!now.HasValue || !dueDate.HasValue)
            {
                DeliveryDateTime.DeliveryDate = null;
            }
            else
            {
                // Now itself is validated as the candidate delivery date, with now also as the
                // reference time.
                var deliveryFechaError = deliveryDateTimeValidator.IsDeliveryDateValid(now.Value, dueDate.Value, now.Value);
                if (deliveryFechaError == null)
                {
                    DeliveryDateTime.DeliveryDate = now.Value.Date;
                }
                else
                {
                    var closerDeliveryDate = deliveryDateTimeValidator.getCloserDeliveryDate(now.Value, dueDate.Value, now.Value);
                    if (closerDeliveryDate == null)
                    {
                        ShowErrorMessage("", "La orden de compra está vencida");
                    }
                    // Assigned even when null, so the view shows no date after the expired-order
                    // message.
                    DeliveryDateTime.DeliveryDate = closerDeliveryDate;
                }
            }

            #region Mostrar los datos en la vista

            // The picker's bounds are reset to its full range before the new hours and date are
            // shown, then narrowed to the valid window below.
            deliveryDateTimeView.DeliveryDateMax = DATETIME_PICKER_MAXDATE;
            deliveryDateTimeView.DeliveryDateMin = DATETIME_PICKER_MINDATE;
            deliveryDateTimeView.DeliveryHours = null;

            // The validator may return null, in which case the null-conditional leaves the hour
            // list null.
            deliveryDateTimeView.DeliveryHours = deliveryDateTimeValidator.getValidDeliveryTime(DeliveryDateTime.DeliveryDate, dueDate, now)?.ToList();
            deliveryDateTimeView.DeliveryDate = DeliveryDateTime.DeliveryDate;

            // When a date is shown, the picker is limited to the nearest valid dates from the due
            // day (upper bound) and from today (lower bound).
            if (deliveryDateTimeView.DeliveryDate != null)
            {
                // dueDay and dueDate hold the same value here, because the load handler sets the
                // field before calling this method.
                deliveryDateTimeView.DeliveryDateMax = deliveryDateTimeValidator.getCloserDeliveryDate(dueDay.Value.Date, dueDate.Value, now.Value).Value.Date;
                deliveryDateTimeView.DeliveryDateMin = deliveryDateTimeValidator.getCloserDeliveryDate(now.Value.Date, dueDate.Value, now.Value).Value.Date;
            }
            else
            {
                deliveryDateTimeView.DeliveryDateMax = DATETIME_PICKER_MAXDATE;
                deliveryDateTimeView.DeliveryDateMin = DATETIME_PICKER_MINDATE;
            }

            #endregion
        }

        //Trato de validar el tiempo de entrega perormed en un cambio en la hora 
        public void SelectDeliveryTime(object sender, DeliveryDateTimeArgs e)
        {
            // Reads today.Value, so today must already be set by one of the events that cache it.
            var deliveryTime = deliveryDateTimeValidator.validateDeliveryTime(DeliveryDateTime.DeliveryDate, dueDay, today.Value, e.DeliveryTime);

            DeliveryDateTime.DeliveryTime = e.DeliveryTime;
        }

        public void UpdateDeliveryHours(object sender, DeliveryDateTimeArgs e)
        {
            // Recomputes the selectable hours for the current date from the cached dueDay and
            // today; a null result from the validator clears the list.
            deliveryDateTimeView.DeliveryHours = deliveryDateTimeValidator.getValidDeliveryTime(DeliveryDateTime?.DeliveryDate, dueDay, today.Value)?.ToList();
        }

        public void SelectDeliveryDate(object sender, DeliveryDateTimeArgs e)
        {
            // Clearing the date in the view clears the model date without any validation.
            if (!e.DeliveryDate.HasValue)
            {
                DeliveryDateTime.DeliveryDate = null;
            }
            else
            {
                today = e.Now;
                // Reads dueDay.Value, so this path needs a loaded order.
                var deliveryDateError = deliveryDateTimeValidator.IsDeliveryDateValid(e.DeliveryDate.Value, dueDay.Value, today.Value);
                if (deliveryDateError == null)
                {
                    DeliveryDateTime.DeliveryDate = e.DeliveryDate;
                }
                else
                {
                    #region Corrección de la fecha de entrega en caso de error

                    DateTime? closerAvailableDate = null;
                    var preventNextError = false;
                    // This applies only on the first of a month; if the shifted search finds
                    // nothing, the fallback below retries from the selected date, and still no
                    // message is shown.
                    if (e.DeliveryDate.Value.Day == 1)
                    {
                        //Cuando se selecciona el primer día del mes se le suma 1 día,
                        //de ahí se busca la fecha válida y no se muestra un mensaje
                        closerAvailableDate = deliveryDateTimeValidator.getCloserDeliveryDate(e.DeliveryDate.Value.AddDays(1), dueDay.Value, today.Value);
                        preventNextError = true;
                    }
                    // Example: a rejected 1st searches from the 2nd; any other day, or a 1st whose
                    // shifted search returned null, searches from the selected date itself.
                    closerAvailableDate = closerAvailableDate ?? deliveryDateTimeValidator.getCloserDeliveryDate(e.DeliveryDate, dueDay.Value, today.Value);

                    if (!preventNextError)
                    {
                        if (closerAvailableDate != null)
                        {
                            // The original validation error is shown even though a corrected date
                            // is then applied.
                            ShowErrorMessage("", deliveryDateError);
                        }
                        else
                        {
                            ShowErrorMessage("Error al seleccionar fecha de entrega.", "No se puede seleccionar una nueva fecha de entrega, la orden de compra ya está vencida");
                        }
                    }

                    #endregion
                    // The correction, which is null for an expired order, replaces the user's
                    // choice.
                    DeliveryDateTime.DeliveryDate = closerAvailableDate;
                }
            }
            // Echoes the model back to the view so the picker shows the corrected or cleared date.
            deliveryDateTimeView.DeliveryDate = DeliveryDateTime.DeliveryDate;
        }
    }
}
