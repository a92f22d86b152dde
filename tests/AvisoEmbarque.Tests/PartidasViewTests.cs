/*
 * Drives the items grid inside a full application. Each test gets a fresh Aplicacion with three
 * items loaded, two in stores starting 0001 and one in 0002-0101, and disposes it afterwards. The
 * tests filter with the autocomplete boxes, edit cells through the grid's edit control, paste,
 * cut, clear and delete from the context menu, split an item with F2, and probe the multi-row
 * split dialog. Messages land in the fake error view shared with the presenters, and the piece
 * total is read from the main window's label.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AvisoEmbarque.Domain;
using AvisoEmbarque.Presenter;
using AvisoEmbarque_WF.MainFormControls;
using Xunit;

namespace AvisoEmbarque.Tests
{
    public class PartidasViewTests : System.IDisposable
    {
        private readonly Aplicacion app = new Aplicacion();
        private readonly FakeErrorMessageView errores;
        private readonly PartidasView view;
        private readonly DataGridView grid;

        public PartidasViewTests()
        {
            errores = app.Errores;
            view = app.Partidas;
            view.LoadPartidas(new List<Partida>
            {
                new Partida("1001", "0001-0101", "111111", "MOD", "7501", "AZUL", "M", "10"),
                new Partida("1001", "0001-0102", "222222", "MOD", "7502", "AZUL", "M", "5"),
                new Partida("1001", "0002-0101", "111112", "MOD", "7503", "AZUL", "M", "7"),
            });
            grid = Usuario.Control<DataGridView>(view, "DataGridViewPartidas");
        }

        public void Dispose()
        {
            app.Dispose();
        }

        private List<string> Columna(string nombre)
        {
            // Convert.ToString turns an empty cell's null into an empty string, so blank cells
            // compare as "".
            return grid.Rows.Cast<DataGridViewRow>().Select(r => System.Convert.ToString(r.Cells[nombre].Value)).ToList();
        }

        [Fact]
        public void FiltraPorTiendaYSkuConSugerencias()
        {
            Assert.Equal(3, grid.Rows.Count);
            var tienda = Usuario.Control<TextBoxAutoComplete>(view, "textBoxAutoCompleteTienda");
            // The box shows its placeholder text before anything is typed.
            Assert.Equal("Número de tienda", tienda.Text);
            tienda.Focus();
            tienda.Text = "0001";
            // The one visible list box is the suggestion list, which offers both stores starting
            // with 0001.
            var sugerencias = view.Controls.OfType<ListBox>().Single(l => l.Visible);
            Assert.Equal(new[] { "0001-0101", "0001-0102" }, sugerencias.Items.Cast<string>());
            // Enter applies the store filter.
            Usuario.Tecla(tienda, Keys.Enter);
            Assert.Equal(new[] { "0001-0101", "0001-0102" }, Columna("LugarTienda"));

            var sku = Usuario.Control<TextBoxAutoComplete>(view, "textBoxAutoCompleteSku");
            sku.Focus();
            sku.Text = "1111";
            Usuario.Control<Button>(view, "ButtonSearch").PerformClick();
            // "1111" would also match 111112, but that item's store is already filtered out, which
            // leaves one row.
            Assert.Equal(new[] { "111111" }, Columna("Sku"));

            tienda.Focus();
            // "9" matches no store, so the grid empties and exactly one message is shown.
            tienda.Text = "9";
            Usuario.Control<Button>(view, "ButtonSearch").PerformClick();
            Assert.Empty(grid.Rows);
            Assert.Contains("Los filtros aplicados no regresan ningún valor", errores.Mensajes.Single());
        }

        /// <summary>
        /// Returns whether the grid accepted the value. On refusal the edit is cancelled and ended,
        /// so the next edit starts clean.
        /// </summary>
        private bool Editar(int fila, string columna, string texto)
        {
            grid.CurrentCell = grid.Rows[fila].Cells[columna];
            grid.BeginEdit(true);
            grid.EditingControl.Text = texto;
            if (grid.EndEdit())
            {
                return true;
            }
            grid.CancelEdit();
            grid.EndEdit();
            return false;
        }

        private void Menu(string comando, int fila, string columna)
        {
            grid.CurrentCell = grid.Rows[fila].Cells[columna];
            // Runs a context-menu command on the given cell; exactly one item must have that text.
            grid.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == comando).PerformClick();
        }

        [Fact]
        public void EditaCantidadesYContenedoresPegaCortaSuprimeYBorra()
        {
            var total = Usuario.Control<Label>(app.Ventana, "labelTotalPiezas");
            grid.CurrentCell = grid.Rows[0].Cells["Cantidad"];
            grid.BeginEdit(true);
            // A letter is refused and a digit accepted in the quantity cell, and the edit is then
            // cancelled without committing anything.
            Assert.False(Usuario.Caracter(grid.EditingControl, 'x'));
            Assert.True(Usuario.Caracter(grid.EditingControl, '7'));
            grid.CancelEdit();

            // The original 10 is the cap, so 11 is refused; 4 leaves a total of 4 + 5 + 7 = 16.
            Assert.False(Editar(0, "Cantidad", "11"));
            Assert.Equal("La cantidad no puede ser mayor que 10", errores.Mensajes.Last());
            Assert.True(Editar(0, "Cantidad", "4"));
            Assert.Equal("16", total.Text);

            Assert.False(Editar(0, "Contenedor", "A123"));
            Assert.False(Editar(0, "Contenedor", "Z12345678"));
            // The lower-case entry is stored upper-cased, and the delivery type is set to Caja.
            Assert.True(Editar(0, "Contenedor", "a00000001"));
            Assert.Equal(new[] { "A00000001", "Caja" }, new[] { Columna("Contenedor")[0], Columna("TipoEntrega")[0] });
            // Row 2 is in store 0002-0101, and a T container is refused there for its delivery
            // area.
            Assert.False(Editar(2, "Contenedor", "T00000009"));
            Assert.Contains("distintas áreas de entrega", errores.Mensajes.Last());

            Clipboard.SetText("B00000002\tcaja\r\nB00000003\r\n");
            // Two clipboard lines fill rows 1 and 2 down the container column. The pasted "caja"
            // does not carry over, since both B rows end up as Bolsa.
            Menu("Pegar", 1, "Contenedor");
            Assert.Equal(new[] { "A00000001", "B00000002", "B00000003" }, Columna("Contenedor"));
            Assert.Equal(new[] { "Caja", "Bolsa", "Bolsa" }, Columna("TipoEntrega"));
            Clipboard.SetText("B00000004\nB00000005\n");
            // LF-only line ends are split the same way and overwrite the earlier paste.
            Menu("Pegar", 1, "Contenedor");
            Assert.Equal(new[] { "A00000001", "B00000004", "B00000005" }, Columna("Contenedor"));
            // Starting at row 0 would spread containers already used by other stores, which the
            // test expects to be refused.
            Menu("Pegar", 0, "Contenedor");
            Assert.Contains("distintas tiendas", errores.Mensajes.Last());

            // Cut puts the container on the clipboard and blanks both it and the delivery type.
            Menu("Cortar", 1, "Contenedor");
            Assert.Contains("B00000004", Clipboard.GetText());
            Assert.Equal(new[] { "", "" }, new[] { Columna("Contenedor")[1], Columna("TipoEntrega")[1] });
            // Clearing row 2's quantity of 7 drops the total from 16 to 9.
            Menu("Suprimir celda", 2, "Cantidad");
            Assert.Equal("9", total.Text);

            grid.CurrentCell = grid.Rows[1].Cells["Sku"];
            var encabezado = grid.GetRowDisplayRectangle(1, false);
            // A right mouse press on row 1 is simulated before the command. The row that goes is
            // 111111, removing its 4 pieces and leaving 5.
            Usuario.Clic(grid, MouseButtons.Right, encabezado.X + 2, encabezado.Y + 2);
            Menu("Eliminar renglones", 0, "Sku");
            Assert.Equal(new[] { "222222", "111112" }, Columna("Sku"));
            Assert.Equal("5", total.Text);
            grid.SelectAll();
            // With every cell selected, deleting empties the grid and the total falls to 0.
            view.DeleteSelectedPartida();
            Assert.Empty(grid.Rows);
            Assert.Equal("0", total.Text);
        }

        [Fact]
        public void SeparaUnaPartidaEnDosRenglones()
        {
            grid.CurrentCell = grid.Rows[0].Cells["Cantidad"];
            // F2 on a quantity cell opens the split form instead of editing. The responder fills
            // two parts, 4 and 6, that sum to the original 10.
            Usuario.AlAbrir<SepararNForm>(dialogo =>
            {
                var cantidades = Usuario.Control<DataGridView>(dialogo, "dataGridViewCantidades");
                Assert.Equal(2, cantidades.Rows.Count);
                cantidades.Rows[0].Cells[0].Value = "4";
                cantidades.Rows[1].Cells[0].Value = "6";
                Usuario.Control<Button>(dialogo, "buttonAceptar").PerformClick();
            }, () => Usuario.Tecla(grid, Keys.F2));
            Assert.Empty(errores.Mensajes);
            Assert.False(grid.IsCurrentCellInEditMode);
            // The new row is inserted right after the item it was split from.
            Assert.Equal(new[] { "4", "6", "5", "7" }, Columna("Cantidad"));
            Assert.Equal(new[] { "111111", "111111", "222222", "111112" }, Columna("Sku"));
        }

        [Fact]
        public void ElDialogoMuestraLosRenglonesAceptadosYRechazaLosDemas()
        {
            var partida = view.getPartidasFromModel().First();
            // The view builds the dialog, and a presenter is attached by hand so its messages
            // reach the fake error view.
            var dialogo = (SepararMultiForm)view.getSepararMultiView(partida);
            new SepararMultiPresenter(errores, dialogo);
            var renglones = Usuario.Control<TextBox>(dialogo, "textBoxNumRenglones");
            var cantidades = Usuario.Control<DataGridView>(dialogo, "dataGridViewCantidades");
            renglones.Text = "3";
            Assert.Equal(3, cantidades.Rows.Count);
            // 3 rows gives 3 quantity rows, while 30 clears them and reports the 10-row limit.
            renglones.Text = "30";
            Assert.Empty(cantidades.Rows);
            Assert.Equal("No se puede separar en más de 10 renglones", errores.Mensajes.Single());
        }
    }
}
