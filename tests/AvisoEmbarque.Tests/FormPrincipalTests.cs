/*
 * Runs the main window end to end. Two tests start the real program through its entry point and
 * close the window from a callback; the others build the window with Aplicacion and drive its
 * controls directly. Together they cover startup and the daily log, an unexpected exception,
 * snapping an invalid delivery date, saving general data with RFC checking, and clearing
 * everything with the delete button. Each run disposes the shared event aggregator afterwards, so
 * subscriptions from one window do not reach the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AvisoEmbarque.Core;
using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.EventAggregator;
using AvisoEmbarque_WF.MainFormControls;
using Xunit;

namespace AvisoEmbarque.Tests
{
    public class FormPrincipalTests
    {
        [Fact]
        public void ArrancaConLaVentanaPrincipalYEscribeElLog()
        {
            // The log is named from today's date in MM-dd-yyyy form under Logs in the program's
            // folder. Deleting it first means the assertion sees only this run's output.
            var log = Path.Combine(Path.GetDirectoryName(typeof(FormPrincipal).Assembly.Location), "Logs", "Log-" + DateTime.Today.ToString("MM-dd-yyyy") + ".log");
            File.Delete(log);
            FormPrincipal ventana = null;
            try
            {
                // EntryPoint.Invoke blocks in the program's message loop. The responder asserts on
                // the live window and then closes it, which lets the entry point return.
                Usuario.AlAbrir<FormPrincipal>(f =>
                {
                    ventana = f;
                    Assert.Single(f.Controls.OfType<PartidasView>());
                    Assert.NotNull(Usuario.Control<DataGridView>(f, "dataGridViewOrdenes"));
                    f.Close();
                }, () => typeof(FormPrincipal).Assembly.EntryPoint.Invoke(null, null));
            }
            finally
            {
                ((EventAggregator)EventAggregator.Instance).Dispose();
            }
            // Checked after the loop has ended, through the window captured in the callback.
            Assert.IsType<DeliveryDateTimeView>(ventana.DeliveryDateTimeView);
            Assert.Contains("Inicia la ejecución", File.ReadAllText(log));
        }

        [Fact]
        public void UnErrorInesperadoSeAvisaYSeRegistraSinTerminarElPrograma()
        {
            var log = Path.Combine(Path.GetDirectoryName(typeof(FormPrincipal).Assembly.Location), "Logs", "Log-" + DateTime.Today.ToString("MM-dd-yyyy") + ".log");
            List<string> mensajes;
            try
            {
                // The outer Responder answers the error box the program shows, and the inner
                // AlAbrir injects the failure once the main window is visible.
                mensajes = Usuario.Responder(DialogResult.OK, () => Usuario.AlAbrir<FormPrincipal>(f =>
                {
                    // A failure while the window paints, as any handler of the program could fail.
                    var cierre = new Timer { Interval = 500 };
                    // Closing the window half a second after the failure lets the entry point
                    // return once the error box has been answered.
                    cierre.Tick += (s, e) => { cierre.Stop(); f.Close(); };
                    PaintEventHandler falla = null;
                    falla = (s, e) =>
                    {
                        // Unhooking before throwing limits the failure to one paint, so exactly
                        // one message box appears.
                        f.Paint -= falla;
                        cierre.Start();
                        throw new InvalidOperationException("falla de prueba");
                    };
                    f.Paint += falla;
                    // Forces a repaint so the failing handler runs.
                    f.Invalidate();
                }, () => typeof(FormPrincipal).Assembly.EntryPoint.Invoke(null, null)));
            }
            finally
            {
                ((EventAggregator)EventAggregator.Instance).Dispose();
            }
            // Exactly one box with the generic text is expected, and the window was still open
            // afterwards for the timer to close.
            Assert.Equal(new[] { "Disculpe, algo salió mal.\r\nPor favor, contacte a soporte." }, mensajes);
            Assert.Contains("falla de prueba", File.ReadAllText(log));
        }

        [Fact]
        public void UnaFechaDeEntregaInvalidaPasaALaValidaMasCercana()
        {
            using (var app = new Aplicacion())
            {
                var cancelacion = DateTime.Today.AddDays(30);
                // Publishing the loaded-order message gives the date logic a cancellation 30 days
                // ahead.
                EventAggregator.Instance.Publish(new LoadedOrderMessage(cancelacion, DateTime.Now));
                var sabado = DateTime.Today.AddDays(1);
                // Finds the first Saturday after today, which is at most a week out and so well
                // before the cancellation.
                while (sabado.DayOfWeek != DayOfWeek.Saturday)
                {
                    sabado = sabado.AddDays(1);
                }
                Usuario.Control<DateTimePicker>(app.Ventana, "dateTimePickerEntrega").Value = sabado;

                Assert.Equal("La fecha de entrega es Sábado, seleccione otra fecha ", app.Errores.Mensajes.Single());
                var elegida = app.Ventana.DeliveryDateTimeView.DeliveryDate.Value;
                // Either neighbour is accepted, since whether the date moves back to Friday or
                // forward to Monday can depend on the current time.
                Assert.Contains(elegida, new[] { sabado.AddDays(-1), sabado.AddDays(2) });
                // The hour list must match what the validator itself computes for the chosen date
                // at this moment.
                Assert.Equal(new Domain.DeliveryDateTime.DeliveryDateTimeValidator().getValidDeliveryTime(elegida, cancelacion, DateTime.Now),
                    Usuario.Control<ComboBox>(app.Ventana, "comboBoxHoras").Items.Cast<string>());
            }
        }

        [Fact]
        public void GuardaLosDatosGeneralesYRechazaUnRfcMalFormado()
        {
            // The test writes to the real rsc/DatosGenerales.xml under the current directory, so
            // the file's text is kept and written back at the end.
            var archivo = Path.Combine(Environment.CurrentDirectory, "rsc", "DatosGenerales.xml");
            var antes = File.ReadAllText(archivo);
            using (var app = new Aplicacion())
            {
                Usuario.Control<TextBox>(app.Ventana, "textBoxNumAplicacion").Text = "APP01";
                Usuario.Control<TextBox>(app.Ventana, "textBoxNumCliente").Text = "555";
                Usuario.Control<TextBox>(app.Ventana, "textBoxNumProveedor").Text = "7777";
                var rfc = Usuario.Control<TextBox>(app.Ventana, "textBoxRfc");
                var guardar = Usuario.Control<Button>(app.Ventana, "buttonGuardarDatos");

                // The dashes split the value into groups of 4-4-5, while the accepted value
                // further down uses 4-6-3.
                rfc.Text = "ABCD-8512-31XY1";
                Assert.Equal(new[] { "RFC con formato incorrecto\n" }, Usuario.Responder(DialogResult.OK, guardar.PerformClick));
                // A refused save leaves the file byte-for-byte unchanged.
                Assert.Equal(antes, File.ReadAllText(archivo));

                rfc.Text = "ABCD-851231-XY1";
                Assert.Empty(Usuario.Responder(DialogResult.OK, guardar.PerformClick));
                // Reads the stored values back through the persistence class and compares the four
                // fields in order.
                var guardados = new XMLPersistance().getDatosGenerales();
                Assert.Equal(new[] { "APP01", "555", "ABCD-851231-XY1", "7777" },
                    new[] { guardados.NumAplicacion, guardados.NumCliente, guardados.Rfc, guardados.NumProveedor });
                File.WriteAllText(archivo, antes);
            }
        }

        [Fact]
        public void EliminarVaciaAmbasTablasYLaFechaDeEntrega()
        {
            using (var app = new Aplicacion())
            {
                var ordenes = Usuario.Control<DataGridView>(app.Ventana, "dataGridViewOrdenes");
                // One order row and a ten-piece item are loaded directly, then the message sets a
                // delivery date two weeks ahead.
                new Tabla().setTablaOrdenes(ordenes, new string[,] { { "1001", "A", "", "", "", "0001", "16/12/2026", "30/12/26" } });
                app.Partidas.LoadPartidas(new List<Partida> { new Partida("1001", "0001-0101", "1", "MOD", "7501", "AZUL", "M", "10") });
                EventAggregator.Instance.Publish(new LoadedOrderMessage(DateTime.Today.AddDays(14), DateTime.Now));
                Assert.NotNull(app.Ventana.DeliveryDateTimeView.DeliveryDate);
                Assert.Equal("10", Usuario.Control<Label>(app.Ventana, "labelTotalPiezas").Text);

                // A single delete click is expected to clear both grids, the date, the hour list
                // and the total.
                Usuario.Control<Button>(app.Ventana, "buttonEliminar").PerformClick();

                Assert.Empty(ordenes.Rows);
                Assert.Empty(Usuario.Control<DataGridView>(app.Partidas, "DataGridViewPartidas").Rows);
                Assert.Null(app.Ventana.DeliveryDateTimeView.DeliveryDate);
                Assert.Empty(Usuario.Control<ComboBox>(app.Ventana, "comboBoxHoras").Items);
                Assert.Equal("0", Usuario.Control<Label>(app.Ventana, "labelTotalPiezas").Text);
            }
        }
    }
}
