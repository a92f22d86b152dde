/*
 * Drives the main window the way a user would and checks the messages and files it produces. Each
 * test gets its own instance, so it gets a fresh Aplicacion and a temporary folder. The
 * constructor writes a three-line .inf with orders 1001 (two items) and 1002 (one item), adds both
 * orders through FormAddOrdenes, fills each order's shipment, invoice and amount, puts a container
 * on every partida, and sets the supplier number and RFC. The delivery hour stays unset so that
 * each test can choose whether to pick one. Dispose closes the application and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AvisoEmbarque.Tests
{
    /// <summary>
    /// Two orders loaded from an .inf file, with their headers, containers and delivery hour filled
    /// in as a user would, then the notice created, saved and reopened.
    /// </summary>
    public class AvisoTests : IDisposable
    {
        /// <summary>
        /// A random name keeps each test's files apart from every other run.
        /// </summary>
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "aviso-" + Guid.NewGuid().ToString("N"));
        private readonly Aplicacion app = new Aplicacion();
        private readonly DataGridView ordenes;
        private readonly DataGridView partidas;

        public AvisoTests()
        {
            Directory.CreateDirectory(carpeta);
            // Relative to today, so the date on every line is 30 days ahead whenever the test
            // runs.
            var cancelacion = DateTime.Today.AddDays(30).ToString("dd/MM/yy");
            var inf = Path.Combine(carpeta, "ordenes.inf");
            File.WriteAllLines(inf, new[]
            {
                "1001,0001,A," + cancelacion + ",0001-0101,111111,MOD-Ñ1,7501000000011,AZUL,M,10,0,0,0",
                "1001,0001,A," + cancelacion + ",0001-0101,222222,MOD-B2,7501000000028,ROJO,G,5,0,0,0",
                "1002,0001,M," + cancelacion + ",0001-0101,333333,MOD-C3,7501000000035,VERDE,CH,8,0,0,0",
            });
            // Selects each order in the source list and adds it with btnAnadir, then accepts; the
            // items read "order - second field" as in the .inf lines.
            Usuario.ResponderArchivo(inf, () => Usuario.AlAbrir<FormAddOrdenes>(dialogo =>
            {
                var origen = Usuario.Control<ListBox>(dialogo, "LBoxOrdenesOrigen");
                foreach (var orden in new[] { "1001 - 0001", "1002 - 0001" })
                {
                    origen.SelectedItem = orden;
                    Usuario.Control<Button>(dialogo, "btnAnadir").PerformClick();
                }
                Usuario.Control<Button>(dialogo, "btnAceptar").PerformClick();
            }, () => Usuario.Control<Button>(app.Ventana, "buttonAbrir").PerformClick()));

            ordenes = Usuario.Control<DataGridView>(app.Ventana, "dataGridViewOrdenes");
            partidas = Usuario.Control<DataGridView>(app.Partidas, "DataGridViewPartidas");
            // Columns 2, 3 and 4 of an order row get the shipment number, the invoice and the
            // amount.
            Encabezado(0, "12", "FAC-01", "1500.50");
            Encabezado(1, "13", "FAC-02", "800");
            foreach (DataGridViewRow fila in partidas.Rows)
            {
                // Every partida gets a container, so none is dropped as empty when the notice is
                // generated.
                fila.Cells["Contenedor"].Value = "A00000001";
            }
            Usuario.Control<TextBox>(app.Ventana, "textBoxNumProveedor").Text = "7777";
            Usuario.Control<TextBox>(app.Ventana, "textBoxRfc").Text = "ABCD-851231-XY1";
        }

        private void ElegirHora()
        {
            // The one field the constructor leaves empty; RevisaElAvisoAntesDeCrearElArchivo first
            // checks the message for its absence.
            Usuario.Control<ComboBox>(app.Ventana, "comboBoxHoras").SelectedItem = "15:00";
        }

        public void Dispose()
        {
            app.Dispose();
            Directory.Delete(carpeta, true);
        }

        private void Encabezado(int fila, string embarque, string factura, string importe)
        {
            ordenes.Rows[fila].Cells[2].Value = embarque;
            ordenes.Rows[fila].Cells[3].Value = factura;
            ordenes.Rows[fila].Cells[4].Value = importe;
        }

        /// <summary>
        /// Clicks Generar with respuesta as the answer and archivo as the path, and returns the
        /// messages collected from Usuario.Responder.
        /// </summary>
        private List<string> Generar(DialogResult respuesta, string archivo = null)
        {
            var mensajes = new List<string>();
            Usuario.ResponderArchivo(archivo, () => mensajes.AddRange(
                Usuario.Responder(respuesta, Usuario.Control<Button>(app.Ventana, "buttonGenerar").PerformClick)));
            return mensajes;
        }

        [Fact]
        public void CreaElArchivoDelAvisoEnWindows1252()
        {
            ElegirHora();
            var archivo = Path.Combine(carpeta, "aviso.txt");
            Assert.Empty(Generar(DialogResult.OK, archivo));
            Assert.Equal("Archivo creado", app.Errores.Mensajes.Last());

            var bytes = File.ReadAllBytes(archivo);
            // 0xD1 is Ñ in windows-1252, from MOD-Ñ1; UTF-8 would have written two bytes, C3 91.
            Assert.Contains((byte)0xD1, bytes);
            var hoy = DateTime.Today.ToString("yyyyMMdd");
            var entrega = app.Ventana.DeliveryDateTimeView.DeliveryDate.Value.ToString("yyyyMMdd");
            // Today twice, then the delivery date, "15:00" as 1500, supplier 7777 padded to ten
            // characters, and the RFC with its first hyphen removed: "ABCD-851231-XY1" becomes
            // "ABCD851231-XY1".
            var cabecera = hoy + hoy + entrega + "15007777      ABCD851231-XY1     1";
            // Models lose their hyphen ("MOD-Ñ1" becomes "MOD Ñ1") and quantities appear
            // multiplied by 100 in ten digits (10 becomes 0000001000, 5 becomes 0000000500). A
            // blank line follows each order, and the final CRLF yields the last empty string.
            Assert.Equal(new[]
            {
                "HDA0012" + cabecera + "001FAC-01       00000150050000100090",
                "CN1011A00000001",
                "DT7501000000011EAN00111111  MOD Ñ1              M         AZUL                0000001000PZ 000001",
                "DT7501000000028EAN00222222  MOD B2              G         ROJO                0000000500PZ 000001",
                "",
                "HDM0013" + cabecera + "002FAC-02       00000080000000100090",
                "CN1011A00000001",
                "DT7501000000035EAN00333333  MOD C3              CH        VERDE               0000000800PZ 000001",
                "",
                "",
            }, Encoding.GetEncoding("windows-1252").GetString(bytes).Split(new[] { "\r\n" }, StringSplitOptions.None));
        }

        [Fact]
        public void RevisaElAvisoAntesDeCrearElArchivo()
        {
            // Each Generar reports one problem; each is fixed before the next is set up, so the
            // messages appear in the order the checks run.
            Assert.Equal(new[] { "Se debe seleccionar una hora de entrega\n" }, Generar(DialogResult.OK));
            ElegirHora();
            Encabezado(1, "13", "FAC-02", "");
            Assert.Equal(new[] { "El importe total debe tener una cantidad numérica y no puede estar vacío\n" }, Generar(DialogResult.OK));
            Encabezado(1, "13", "FAC-02", "0");
            Assert.Equal(new[] { "El importe total de la orden 1002 no puede ser cero\n" }, Generar(DialogResult.OK));
            Encabezado(1, "", "FAC-02", "800");
            Assert.Equal(new[] { "Error en la orden 1002\nEl número de embarque no puede estar vacío\n" }, Generar(DialogResult.OK));
            Encabezado(1, "13", "", "800");
            Assert.Equal(new[] { "Error en la orden 1002\nEl número de Factura/Remisión no puede estar vacío\n" }, Generar(DialogResult.OK));
            Encabezado(1, "13", "FAC-01", "800");
            // FAC-01 is already order 1001's invoice.
            Assert.Equal(new[] { "No se puede repetir en no de factura para varias órdenes de compra. Números repetidos:  FAC-01\n" }, Generar(DialogResult.OK));
            Encabezado(1, "13", "FAC-02", "800");

            // The third partida, item 333333 of order 1002, loses its container. Answering No
            // gives the question and then the not-generated message; Yes gives only the question
            // and writes a file without that item.
            partidas.Rows[2].Cells["Contenedor"].Value = "";
            var preguntas = Generar(DialogResult.No);
            Assert.Equal(new[] { "Se eliminarán 1 partidas con contenedor vacío o cantidad cero. ¿Desea continuar con la generación del archivo?", "No se generó el archivo de salida\n" }, preguntas);

            var archivo = Path.Combine(carpeta, "sin-vacias.txt");
            Assert.Single(Generar(DialogResult.Yes, archivo));
            Assert.DoesNotContain("333333", File.ReadAllText(archivo));
            Assert.Equal("Archivo creado", app.Errores.Mensajes.Last());
        }

        [Fact]
        public void GuardaYVuelveAAbrirElAviso()
        {
            var tabla = new Tabla();
            // Snapshots taken before saving, to compare against after reopening.
            var encabezadosAntes = tabla.getTabla(ordenes);
            var partidasAntes = app.Partidas.getTabla();
            var archivo = Path.Combine(carpeta, "aviso.xml");
            Usuario.ResponderArchivo(archivo, Usuario.Control<Button>(app.Ventana, "buttonGuardar").PerformClick);
            Usuario.Control<Button>(app.Ventana, "buttonEliminar").PerformClick();
            Assert.Empty(ordenes.Rows);

            Usuario.ResponderArchivo(archivo, Usuario.Control<Button>(app.Ventana, "buttonAbrirAviso").PerformClick);

            Assert.Equal(encabezadosAntes, tabla.getTabla(ordenes));
            // Each partida row has 11 cells, and the cell at position 9 of each row is left out of
            // the comparison.
            Assert.Equal(partidasAntes.Cast<string>().Where((c, i) => i % 11 != 9), app.Partidas.getTabla().Cast<string>().Where((c, i) => i % 11 != 9));
            // The model keeps its hyphen and Ñ through the saved file, unlike in the text output.
            Assert.Equal("MOD-Ñ1", partidas.Rows[0].Cells["Modelo"].Value);
            Assert.NotNull(app.Ventana.DeliveryDateTimeView.DeliveryDate);
        }

        [Fact]
        public void SenalaUnaFacturaRepetidaJuntoALaCelda()
        {
            // Types order 1001's invoice into order 1002's invoice cell and commits it; Single
            // also checks that exactly one hint is open.
            ordenes.CurrentCell = ordenes.Rows[1].Cells[3];
            ordenes.BeginEdit(true);
            ordenes.EditingControl.Text = "FAC-01";
            ordenes.EndEdit();
            var hint = Application.OpenForms.OfType<HintForm>().Single();
            Assert.Equal("La Factura/Remisión ya está en otra orden de compra", hint.Controls[0].Text);
            // Closed so the hint doesn't stay open into the next test.
            hint.Close();
        }
    }
}
