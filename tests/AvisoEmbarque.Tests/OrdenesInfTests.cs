/*
 * Exercises the order-selection dialog against two temporary .inf files that hold one
 * comma-separated item per line. The constructor writes the files into a new temp folder, and
 * Dispose deletes that folder. Each line carries order, department, cancellation date, store, SKU
 * and quantity, so orders can be made to clash on department, store or cancellation, be expired,
 * or sit just before the last delivery day. One test goes through the main window's open button
 * and file dialog; the other builds the dialog from stream readers and checks the message raised
 * for each refused choice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AvisoEmbarque.Domain.DeliveryDateTime;
using Xunit;

namespace AvisoEmbarque.Tests
{
    public class OrdenesInfTests : IDisposable
    {
        /// <summary>
        /// Static, so the file contents and the expected row text all use the same instant.
        /// </summary>
        private static readonly DateTime Ahora = DateTime.Now;
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "inf-" + Guid.NewGuid().ToString("N"));
        private readonly string archivo1;
        private readonly string archivo2;

        private static string Linea(string orden, string depto, DateTime cancelacion, string tienda, string sku, int cantidad)
        {
            // The cancellation is written as dd/MM/yy. Fixed filler values and the quantity
            // complete the fourteen fields.
            return string.Join(",", orden, depto, "A", cancelacion.ToString("dd/MM/yy"), tienda, sku, "MOD-" + sku, "75010" + sku, "AZUL", "M", cantidad, "0", "0", "0");
        }

        public OrdenesInfTests()
        {
            Directory.CreateDirectory(carpeta);
            var lejos = Ahora.Date.AddDays(30);
            // The first valid delivery day is the only one before this date, so adding it warns.
            var pronto = new DeliveryDateTimeValidator().getCloserDeliveryDate(Ahora, lejos, Ahora).Value.AddDays(1);
            archivo1 = Path.Combine(carpeta, "ordenes1.inf");
            archivo2 = Path.Combine(carpeta, "ordenes2.inf");
            // 1004 is already expired; the two 1005 lines disagree on cancellation; 1003 is in
            // department 0002; and 11001 is an extra order listed first.
            File.WriteAllLines(archivo1, new[]
            {
                Linea("11001", "0001", lejos, "0001-0101", "121212", 1),
                Linea("1001", "0001", lejos, "0001-0101", "111111", 10),
                Linea("1001", "0001", lejos, "0001-0101", "222222", 5),
                Linea("1002", "0001", lejos, "0001-0101", "333333", 8),
                Linea("1003", "0002", lejos, "0001-0101", "444444", 3),
                Linea("1004", "0001", Ahora.Date.AddDays(-5), "0001-0101", "555555", 4),
                Linea("1005", "0001", lejos, "0001-0101", "666666", 2),
                Linea("1005", "0001", lejos.AddDays(1), "0001-0101", "777777", 2),
            });
            // 2001 is for another store, and 2002 is cancelled the day after the first valid
            // delivery day.
            File.WriteAllLines(archivo2, new[]
            {
                Linea("2001", "0001", lejos, "0001-0202", "888888", 6),
                Linea("2002", "0001", pronto, "0001-0101", "999999", 1),
            });
        }

        public void Dispose()
        {
            Directory.Delete(carpeta, true);
        }

        /// <summary>
        /// Selects each label in the source list and clicks add, collecting every message box
        /// raised along the way.
        /// </summary>
        private static List<string> Elegir(FormAddOrdenes dialogo, params string[] ordenes)
        {
            var origen = Usuario.Control<ListBox>(dialogo, "LBoxOrdenesOrigen");
            var anadir = Usuario.Control<Button>(dialogo, "btnAnadir");
            return Usuario.Responder(DialogResult.OK, () =>
            {
                foreach (var orden in ordenes)
                {
                    origen.SelectedItem = orden;
                    anadir.PerformClick();
                }
            });
        }

        [Fact]
        public void AbreDosArchivosYCargaLasOrdenesElegidas()
        {
            using (var app = new Aplicacion())
            {
                var elegidas = new List<string>();
                // Two quoted paths in the name box pick both files at once. The file dialog is
                // answered by the outer helper, the order dialog by the inner one, and the open
                // click sets both off.
                Usuario.ResponderArchivo("\"" + archivo1 + "\" \"" + archivo2 + "\"", () =>
                    Usuario.AlAbrir<FormAddOrdenes>(dialogo =>
                    {
                        // Eight entries are expected: six distinct order-department pairs from the
                        // first file and two from the second.
                        Assert.Equal(8, Usuario.Control<ListBox>(dialogo, "LBoxOrdenesOrigen").Items.Count);
                        elegidas.AddRange(Elegir(dialogo, "1001 - 0001", "1002 - 0001"));
                        Usuario.Control<Button>(dialogo, "btnAceptar").PerformClick();
                    }, () => Usuario.Control<Button>(app.Ventana, "buttonAbrir").PerformClick()));

                // Both orders share department, store and cancellation, so no message box appears.
                Assert.Empty(elegidas);
                var ordenes = Usuario.Control<DataGridView>(app.Ventana, "dataGridViewOrdenes");
                // Status A is shown as Alta, the delivery column holds today's date, and the
                // cancellation keeps its two-digit year.
                Assert.Equal(new[] { "1001", "Alta", "", "", "", "0001", Ahora.ToString("dd/MM/yyyy"), Ahora.Date.AddDays(30).ToString("dd/MM/yy") },
                    ordenes.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()));
                Assert.Equal(2, ordenes.Rows.Count);
                var partidas = Usuario.Control<DataGridView>(app.Partidas, "DataGridViewPartidas");
                // The items from both orders appear in file order.
                Assert.Equal(new[] { "111111", "222222", "333333" }, partidas.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Sku"].Value.ToString()));
                // 10 + 5 + 8 = 23 pieces.
                Assert.Equal("23", Usuario.Control<Label>(app.Ventana, "labelTotalPiezas").Text);
                Assert.NotNull(app.Ventana.DeliveryDateTimeView.DeliveryDate);
                Assert.NotEmpty(Usuario.Control<ComboBox>(app.Ventana, "comboBoxHoras").Items);
            }
        }

        [Fact]
        public void ElDialogoRevisaDepartamentoTiendaFechasYVencimiento()
        {
            var lectores = new[] { new StreamReader(archivo1), new StreamReader(archivo2) };
            using (var dialogo = new FormAddOrdenes(lectores))
            {
                dialogo.Show();
                // Clicking add with nothing selected produces the first message.
                var mensajes = Usuario.Responder(DialogResult.OK, Usuario.Control<Button>(dialogo, "btnAnadir").PerformClick);
                // 1005 is refused for its mismatched cancellations and 1004 as expired. 2002 is
                // accepted with the near-deadline warning, and 1001 is accepted. 1003 is refused
                // for its department and 2001 for its store, and 1005 is refused again.
                mensajes.AddRange(Elegir(dialogo, "1005 - 0001", "1004 - 0001", "2002 - 0001", "1001 - 0001", "1003 - 0002", "2001 - 0001", "1005 - 0001"));
                Assert.Equal(new[]
                {
                    "No se ha seleccionado orden de compra para añadir\n",
                    "La fecha de cancelación debe ser igual en la misma orden de compra\n",
                    "La orden de compra está vencida\n",
                    "No se puede agregar la(s) orden(es) seleccionada(s), el departamento o tienda no coinciden\n",
                    "No se puede agregar la(s) orden(es) seleccionada(s), el departamento o tienda no coinciden\n",
                    "La fecha de cancelación debe ser igual en la misma orden de compra\n",
                }, mensajes.Where(m => !m.StartsWith("Solo tienes hasta el ")));
                // The one warning comes from 2002.
                Assert.Single(mensajes, m => m.StartsWith("Solo tienes hasta el "));
                // Only the accepted orders reach the destination list, in the order they were
                // added.
                Assert.Equal(new[] { "2002 - 0001", "1001 - 0001" }, Usuario.Control<ListBox>(dialogo, "LBoxOrdenesDestino").Items.Cast<string>());
            }
            foreach (var lector in lectores)
            {
                lector.Dispose();
            }
        }
    }
}
