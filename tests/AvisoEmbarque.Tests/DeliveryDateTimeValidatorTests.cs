/*
 * Checks the delivery-date validator against a fixed clock: Wednesday 16/12/2026 at 9:20, with the
 * order cancelled on Wednesday 30/12/2026. Every call passes the same today and cancellation
 * values, so each expected message, hour list and nearest date can be traced by hand. A null
 * result means the date, or the absence of any warning, is accepted.
 */
using System;
using System.Linq;
using AvisoEmbarque.Domain.DeliveryDateTime;
using Xunit;

namespace AvisoEmbarque.Tests
{
    public class DeliveryDateTimeValidatorTests
    {
        // Miércoles 16/12/2026; la orden se cancela el miércoles 30/12/2026.
        private static readonly DateTime Hoy = new DateTime(2026, 12, 16, 9, 20, 0);
        private static readonly DateTime Cancelacion = new DateTime(2026, 12, 30);
        private readonly DeliveryDateTimeValidator validator = new DeliveryDateTimeValidator();

        [Fact]
        public void RechazaFinesDeSemanaFechasPasadasYLaFechaDeCancelacion()
        {
            // 18/12 is the Friday two days ahead and well before the cancellation, so no message
            // comes back.
            Assert.Null(validator.IsDeliveryDateValid(new DateTime(2026, 12, 18), Cancelacion, Hoy));
            Assert.Contains("Sábado", validator.IsDeliveryDateValid(new DateTime(2026, 12, 19), Cancelacion, Hoy));
            Assert.Contains("Domingo", validator.IsDeliveryDateValid(new DateTime(2026, 12, 20), Cancelacion, Hoy));
            Assert.Contains("antes del día de hoy", validator.IsDeliveryDateValid(new DateTime(2026, 12, 15), Cancelacion, Hoy));
            // The cancellation day itself is reported as expired, not offered as a last delivery
            // day.
            Assert.Contains("vencida", validator.IsDeliveryDateValid(Cancelacion, Cancelacion, Hoy));
        }

        [Fact]
        public void HoySoloEsValidoHastaLas15()
        {
            // At exactly 15:00 today is still accepted; one minute later the same date is reported
            // as expired.
            Assert.Null(validator.IsDeliveryDateValid(Hoy.Date, Cancelacion, Hoy.Date.AddHours(15)));
            Assert.Contains("vencida", validator.IsDeliveryDateValid(Hoy.Date, Cancelacion, Hoy.Date.AddHours(15).AddMinutes(1)));
        }

        [Fact]
        public void OfreceHorasDesdeLaSiguienteHoraCompletaHoyYDesdeLas7OtroDia()
        {
            // At 9:20 the list starts at the next full hour, 10:00, and runs through 15:00, which
            // gives six entries.
            Assert.Equal(new[] { "10:00", "11:00", "12:00", "13:00", "14:00", "15:00" },
                validator.getValidDeliveryTime(Hoy.Date, Cancelacion, Hoy).ToArray());
            var manana = validator.getValidDeliveryTime(Hoy.Date.AddDays(1), Cancelacion, Hoy).ToList();
            // Any later working day gets every hour from 07:00 through 15:00, which is nine slots.
            Assert.Equal(9, manana.Count);
            Assert.Equal("07:00", manana.First());
            // A Saturday gets no hours at all.
            Assert.Empty(validator.getValidDeliveryTime(new DateTime(2026, 12, 19), Cancelacion, Hoy));
        }

        [Fact]
        public void PasaALaFechaValidaMasCercana()
        {
            // Sábado -> viernes; domingo -> lunes; después de la cancelación -> último día hábil.
            Assert.Equal(new DateTime(2026, 12, 18), validator.getCloserDeliveryDate(new DateTime(2026, 12, 19), Cancelacion, Hoy));
            Assert.Equal(new DateTime(2026, 12, 21), validator.getCloserDeliveryDate(new DateTime(2026, 12, 20), Cancelacion, Hoy));
            // 5/1/2027 is past the cancellation, so it falls back to Tuesday 29/12, the last
            // working day before 30/12.
            Assert.Equal(new DateTime(2026, 12, 29), validator.getCloserDeliveryDate(new DateTime(2027, 1, 5), Cancelacion, Hoy));
            // When the cancellation is already behind today, no date is valid and the result is
            // null.
            Assert.Null(validator.getCloserDeliveryDate(Hoy, new DateTime(2026, 12, 15), Hoy));
        }

        [Fact]
        public void AvisaCuandoElUltimoDiaDeEntregaEstaCerca()
        {
            // With cancellation on Thursday 17/12, today is the only delivery day left, so the
            // warning names today's 15:00 cutoff.
            Assert.Equal("Solo tienes hasta el día de hoy a las 15:00 hrs para realizar tu ASN",
                validator.SoonInvalidWarningMessage(new DateTime(2026, 12, 17), Hoy));
            // With cancellation on Friday 18/12, tomorrow is the last day, and the warning names
            // that day instead of today.
            Assert.StartsWith("Solo tienes hasta el ", validator.SoonInvalidWarningMessage(new DateTime(2026, 12, 18), Hoy));
            // Two weeks ahead is far enough that no warning is given.
            Assert.Null(validator.SoonInvalidWarningMessage(Cancelacion, Hoy));
        }
    }
}
