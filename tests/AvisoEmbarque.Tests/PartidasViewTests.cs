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
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[nombre].Value.ToString()).ToList();
        }

        [Fact]
        public void FiltraPorTiendaYSkuConSugerencias()
        {
            Assert.Equal(3, grid.Rows.Count);
            var tienda = Usuario.Control<TextBoxAutoComplete>(view, "textBoxAutoCompleteTienda");
            Assert.Equal("Número de tienda", tienda.Text);
            tienda.Focus();
            tienda.Text = "0001";
            var sugerencias = view.Controls.OfType<ListBox>().Single(l => l.Visible);
            Assert.Equal(new[] { "0001-0101", "0001-0102" }, sugerencias.Items.Cast<string>());
            Usuario.Tecla(tienda, Keys.Enter);
            Assert.Equal(new[] { "0001-0101", "0001-0102" }, Columna("LugarTienda"));

            var sku = Usuario.Control<TextBoxAutoComplete>(view, "textBoxAutoCompleteSku");
            sku.Focus();
            sku.Text = "1111";
            Usuario.Control<Button>(view, "ButtonSearch").PerformClick();
            Assert.Equal(new[] { "111111" }, Columna("Sku"));

            tienda.Focus();
            tienda.Text = "9";
            Usuario.Control<Button>(view, "ButtonSearch").PerformClick();
            Assert.Empty(grid.Rows);
            Assert.Contains("Los filtros aplicados no regresan ningún valor", errores.Mensajes.Single());
        }

        [Fact]
        public void SeparaUnaPartidaEnDosRenglones()
        {
            grid.CurrentCell = grid.Rows[0].Cells["Cantidad"];
            Usuario.AlAbrir<SepararNForm>(dialogo =>
            {
                var cantidades = Usuario.Control<DataGridView>(dialogo, "dataGridViewCantidades");
                Assert.Equal(2, cantidades.Rows.Count);
                cantidades.Rows[0].Cells[0].Value = "4";
                cantidades.Rows[1].Cells[0].Value = "6";
                Usuario.Control<Button>(dialogo, "buttonAceptar").PerformClick();
            }, () => view.split(2));
            Assert.Empty(errores.Mensajes);
            Assert.Equal(new[] { "4", "6", "5", "7" }, Columna("Cantidad"));
            Assert.Equal(new[] { "111111", "111111", "222222", "111112" }, Columna("Sku"));
        }

        [Fact]
        public void ElDialogoMuestraLosRenglonesAceptadosYRechazaLosDemas()
        {
            var partida = view.getPartidasFromModel().First();
            var dialogo = (SepararMultiForm)view.getSepararMultiView(partida);
            new SepararMultiPresenter(errores, dialogo);
            var renglones = Usuario.Control<TextBox>(dialogo, "textBoxNumRenglones");
            var cantidades = Usuario.Control<DataGridView>(dialogo, "dataGridViewCantidades");
            renglones.Text = "3";
            Assert.Equal(3, cantidades.Rows.Count);
            renglones.Text = "30";
            Assert.Empty(cantidades.Rows);
            Assert.Equal("No se puede separar en más de 10 renglones", errores.Mensajes.Single());
        }
    }
}
