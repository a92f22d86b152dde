/*
 * Decides which calendar days and hours are open for a delivery before an order's due date. A day
 * is open when it is a weekday, not before today, and strictly before the due day, and today stays
 * open only until shortly after 15:00. IsDeliveryDateValid holds these day rules. The private
 * searches use it to walk one day at a time forward or backward from a desired day, and
 * getCloserDeliveryDate picks between their two results. getValidDeliveryTime and
 * validateDeliveryTime add the 07:00 to 15:00 hour window, and SoonInvalidWarningMessage reuses
 * the backward search to warn when the last open day is close.
 */
namespace AvisoEmbarque.Domain.DeliveryDateTime
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public class DeliveryDateTimeValidator : IDeliveryDateTimeValidator
    {
        /// <summary>
        /// The hour window is 07 to 15 inclusive. MAX_HOUR is also the same-day cutoff in
        /// IsDeliveryDateOutdated and the end-of-day mark that stops the backward search.
        /// </summary>
        private const int MIN_HOUR = 7;
        public int MAX_HOUR { get; } = 15;
        /// <summary>
        /// Returns the open day nearest to desiredDate, searching in both directions, always at
        /// midnight. Returns null when desiredDate is null, when dueDate is already earlier than
        /// now (time of day included), or when neither search finds a day.
        /// </summary>
        public DateTime? getCloserDeliveryDate(DateTime? desiredDate, DateTime dueDate, DateTime now)
        {
            if (desiredDate == null) return null;
            if (DateTime.Compare(dueDate, now) < 0) return null;
            //validate future
            DateTime? nextClosestDateFuture = getCloserInTheFutureDeliveryDate(desiredDate.Value,
                                                                                        dueDate,
                                                                                        now);
            //validate past
            DateTime? nextClosestDatePast = getCloserInThePastDeliveryDate(desiredDate.Value,
                                                                                    dueDate,
                                                                                    now);
            DateTime? validatedDate;

            if (nextClosestDateFuture.HasValue)
            {
                if (nextClosestDatePast.HasValue)
                {
                    // Both directions found a day, so the nearer one wins and a tie goes to the
                    // earlier date.
                    validatedDate = getCloserOrFirstDate(nextClosestDatePast.Value,
                                             nextClosestDateFuture.Value, desiredDate.Value);
                }
                else
                {
                    validatedDate = nextClosestDateFuture;
                }
            }
            else
            {
                if (nextClosestDatePast.HasValue)
                {
                    validatedDate = nextClosestDatePast;
                }
                else
                {
                    validatedDate = null;
                }
            }
            return validatedDate;
        }


        /// <summary>
        /// Orders the two dates so date1 is the earlier one, then returns whichever is fewer whole
        /// days from desiredDate. An equal count keeps date1, so ties favour the earlier date.
        /// </summary>
        public DateTime getCloserOrFirstDate(DateTime datetime1,
                                                    DateTime datetime2,
                                                    DateTime desiredDate)
        {
            DateTime date1 = datetime1;
            DateTime date2 = datetime2;
            if (DateTime.Compare(datetime2, datetime1) < 0)
            {
                date1 = datetime2;
                date2 = datetime1;
            }
            // TimeSpan.Days drops partial days. With desiredDate Wednesday 10:00, Tuesday 00:00
            // gives 1 and Thursday 00:00 gives 0 (-14 h), so Thursday is chosen.
            int diffDate1 = Math.Abs((desiredDate - date1).Days);
            int diffDate2 = Math.Abs((desiredDate - date2).Days);


            DateTime selectedDate;
            if (diffDate2 < diffDate1)
                selectedDate = date2;
            else
                selectedDate = date1;
            return selectedDate;
        }

        /// <summary>
        /// Forward search. Example: now is Friday 16:00, desired Friday, due next Wednesday. Friday
        /// is past the cutoff, and Saturday and Sunday are weekends, so Monday 00:00 is returned.
        /// </summary>
        private DateTime? getCloserInTheFutureDeliveryDate(DateTime desiredDate, DateTime dueDate, DateTime now)
        {
            DateTime validatedDesiredDate = GetDateWithZeroHours(desiredDate);
            DateTime validateDueDate = GetDateWithZeroHours(dueDate);
            DateTime? resultDate = null;

            // There is nothing to search when the due day is before today or before the desired
            // day. resultDate is still null here, so null is returned.
            if (DateTime.Compare(validateDueDate, now.Date) < 0 || DateTime.Compare(validateDueDate, validatedDesiredDate) < 0)
                return resultDate?.Date;
            resultDate = validatedDesiredDate;

            // A desired day earlier than now, including today at midnight, restarts the walk at
            // now with its time of day. Validation only looks at the calendar day, and the result
            // is trimmed with .Date.
            if (DateTime.Compare(validatedDesiredDate, now) < 0)
            {
                resultDate = now;
            }
            // The walk includes the due day, but IsDeliveryDateValid rejects the due day itself,
            // so the latest day that can be returned is the day before it.
            while (!(DateTime.Compare(resultDate.Value, validateDueDate) > 0))
            {
                if (String.IsNullOrEmpty(IsDeliveryDateValid(resultDate.Value, validateDueDate, now))
                    )
                {
                    return resultDate?.Date;
                }

                resultDate = resultDate.Value.AddDays(1.0);
            }
            return null;
        }

        /// <summary>
        /// Backward search. Example: now is Monday 10:00, due Thursday, desired the following
        /// Saturday. The start is clamped to Thursday, which fails as the due day, so Wednesday is
        /// returned.
        /// </summary>
        private DateTime? getCloserInThePastDeliveryDate(DateTime desiredDate, DateTime dueDate, DateTime now)
        {
            DateTime validatedDesiredDate = GetDateWithZeroHours(desiredDate);
            DateTime validateDueDate = GetDateWithZeroHours(dueDate);
            DateTime? resultDate = null;

            // The search is refused when the due day or the desired day is already before today.
            if (DateTime.Compare(validateDueDate, now.Date) < 0 || DateTime.Compare(validatedDesiredDate, now.Date) < 0)
                return null;
            resultDate = validatedDesiredDate;

            if (DateTime.Compare(validatedDesiredDate, validateDueDate) > 0)
            {
                resultDate = validateDueDate;
            }
            // Stops once a day's 15:00 is earlier than now. This is why the walk never reaches
            // yesterday, and why it skips today once 15:00 has passed.
            while (!(DateTime.Compare(resultDate.Value.AddHours(MAX_HOUR), now) < 0))
            {
                if (String.IsNullOrEmpty(IsDeliveryDateValid(resultDate.Value, validateDueDate, now)))
                {
                    return resultDate;
                }

                resultDate = resultDate.Value.AddDays(-1.0);
            }
            return null;
        }


        /// <summary>
        /// Returns null for an open day, otherwise an error text. The checks run in sequence and a
        /// later match overwrites an earlier one, so the weekend text beats the before-today text,
        /// which beats the outdated text.
        /// </summary>
        public string IsDeliveryDateValid(DateTime deliveryDate, DateTime dueDate, DateTime now)
        {
            string error = null;
            //Validate due date and max hour
            if (IsDeliveryDateOutdated(deliveryDate, dueDate, now))
            {
                error = "La fecha de entrega " + deliveryDate.ToString("MM/dd/yyyy") +
                    " está vencida. Favor de seleccionar una fecha posterior";
            }

            //Validate min Date
            if (DateTime.Compare(deliveryDate.Date, now.Date) < 0)
            {
                error = "La fecha de entrega no puede ser antes del día de hoy. Seleccione  otra fecha de entrega";
            }

            // Validate weekends
            if (deliveryDate.DayOfWeek == DayOfWeek.Sunday)
            {
                error = "La fecha de entrega es Domingo, seleccione otra fecha ";
            }
            if (deliveryDate.DayOfWeek == DayOfWeek.Saturday)
            {
                error = "La fecha de entrega es Sábado, seleccione otra fecha ";
            }
            return error;
        }

        /// <summary>
        /// A day is outdated when it falls on or after the due day. Today is also outdated once now
        /// passes 15:00:59, so 15:00:59 still passes and 15:01 does not.
        /// </summary>
        private bool IsDeliveryDateOutdated(DateTime deliveryDate, DateTime dueDate, DateTime now)
        {
            bool invalid = false;
            if (!(DateTime.Compare(deliveryDate.Date, dueDate.Date) < 0))
            {
                invalid = true;
            }
            if (DateTime.Compare(deliveryDate.Date, now.Date) == 0)
            {

                if (DateTime.Compare(now, new DateTime(now.Date.Year, now.Date.Month, now.Date.Day, MAX_HOUR, 0, 0).AddSeconds(59)) > 0)
                {
                    invalid = true;
                }
            }

            return invalid;
        }

        /// <summary>
        /// Keeps the calendar day and drops the time, giving midnight.
        /// </summary>
        private DateTime GetDateWithZeroHours(DateTime today)
        {
            return new DateTime(today.Year, today.Month, today.Day);
        }

        /// <summary>
        /// Lists the selectable "HH:00" hours for a day. Returns null if any argument is null, and
        /// an empty list when the day fails IsDeliveryDateValid. For a later day it gives nine
        /// entries, 07:00 through 15:00.
        /// </summary>
        public IEnumerable<String> getValidDeliveryTime(DateTime? deliveryDate, DateTime? dueDate, DateTime? now)
        {
            List<String> optionsTime = new List<String>();
            if (deliveryDate == null || dueDate == null || now == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(IsDeliveryDateValid(deliveryDate.Value, dueDate.Value, now.Value)))
            {
                int firstHourOption;
                // A past day yields MAX_HOUR + 1, which leaves the loop below with nothing to add.
                if (DateTime.Compare(deliveryDate.Value.Date, now.Value.Date) < 0)
                {
                    firstHourOption = MAX_HOUR + 1;
                }
                else if (DateTime.Compare(deliveryDate.Value.Date, now.Value.Date) == 0)
                {
                    // Rounds up to the next whole hour. Example: 09:20 gives 10, so 10:00 through
                    // 15:00; 09:00:00 gives 9 and 09:00:30 gives 10; before 07:00 it starts at 7.
                    firstHourOption = now.Value.Hour < MIN_HOUR ? MIN_HOUR : now.Value.Hour + (now.Value.TimeOfDay.Ticks % TimeSpan.TicksPerHour == 0 ? 0 : 1);
                }
                else
                {
                    firstHourOption = MIN_HOUR;
                }
                for (int hour = MAX_HOUR; hour >= firstHourOption; hour--)
                {
                    optionsTime.Add($"{hour:00}:00");
                }

            }
            // The loop adds hours from 15 downward. The zero-padded two-digit strings sort as text
            // in numeric order, giving an ascending list.
            optionsTime.Sort();
            return optionsTime;
        }


        /// <summary>
        /// Returns null when the day and hour are acceptable, otherwise the first error found. Null
        /// arguments are reported in a fixed order: date, then due date, then hour.
        /// </summary>
        public string validateDeliveryTime(DateTime? deliveryDate, DateTime? dueDate, DateTime now, DateTime? deliveryHour)
        {
            string errorMessage = null;
            if (deliveryDate == null)
                return "Se debe seleccionar una fecha de entrega";
            if (dueDate == null)
                return "No hay fecha de cancelación para validar.";
            if (deliveryHour == null)
                return "Se debe seleccionar una hora de entrega";

            errorMessage = IsDeliveryDateValid(deliveryDate.Value, dueDate.Value, now);
            //no hay error de rango de fecha
            if (errorMessage == null)
            {
                // Only the Hour part of deliveryHour is used, so minutes are ignored.
                if ((deliveryHour.Value.Hour < MIN_HOUR) || (deliveryHour.Value.Hour > MAX_HOUR))
                {
                    return "No se puede seleccionar una hora menor a las " + MIN_HOUR.ToString("00") + " o mayor a las " + MAX_HOUR.ToString("00");
                }
                else
                {
                    if (DateTime.Compare(now.Date, deliveryDate.Value.Date) == 0)
                    {
                        // For today the slot counts from the top of the chosen hour. With now at
                        // 10:30, hour 10 (10:00) is rejected and hour 11 passes.
                        DateTime validatedDeliveryHour = new DateTime(deliveryDate.Value.Year, deliveryDate.Value.Month, deliveryDate.Value.Day, deliveryHour.Value.Hour, 0, 0);
                        if (DateTime.Compare(now, validatedDeliveryHour) > 0)
                        {
                            errorMessage = "La hora de entrega no puede ser antes de la hora actual. Seleccione otra hora de entrega";
                        }

                    }
                }

            }
            return errorMessage;
        }

        /// <summary>
        /// Returns a warning when the last open day before dueDate is near, otherwise null. The
        /// first backward search, started from the due day, finds that last day. If it is today,
        /// the message names today's cutoff.
        /// </summary>
        public string SoonInvalidWarningMessage(DateTime dueDate, DateTime todayDate)
        {
            string warningMessage = null;
            DateTime? closestDate = getCloserInThePastDeliveryDate(dueDate, dueDate, todayDate);
            DateTime? closestDateBack = null;
            if (closestDate.HasValue)
                closestDateBack = getCloserInThePastDeliveryDate(closestDate.Value.AddDays(-1.0), dueDate, todayDate);


            if (closestDate.HasValue)
            {
                if (DateTime.Compare(closestDate.Value.Date, todayDate.Date) == 0)
                {
                    warningMessage = $"Solo tienes hasta el día de hoy a las {MAX_HOUR:00}:00 hrs para realizar tu ASN";
                }
                else
                {
                    CultureInfo currentCulture = CultureInfo.CurrentCulture;
                    // The weekday name comes from the current culture.
                    string day = currentCulture.DateTimeFormat.GetDayName(closestDate.Value.DayOfWeek);
                    if (closestDateBack.HasValue)
                    {

                        // Example: today is Thursday before 15:00 and the due day is Monday. The
                        // last open day is Friday and the one before it is today, so Friday is
                        // named. If an earlier open day exists that is not today, no warning is
                        // given.
                        if (DateTime.Compare(closestDateBack.Value.Date, todayDate.Date) == 0)
                            warningMessage = "Solo tienes hasta el " + day + $" a las {MAX_HOUR:00}:00 hrs para realizar tu ASN";
                    }
                    else
                    {
                        warningMessage = "Solo tienes hasta el " + day + $" a las {MAX_HOUR:00}:00 hrs para realizar tu ASN";

                    }

                }
            }


            return warningMessage;
        }


    }
}
