/*
 * Tests the presenter that splits one partida into several rows, driving it through fake views.
 * Each test raises a view event or calls Aceptar, then checks the Cancel flag on the event
 * arguments, the presenter's parsed quantities, whether the view closed, and the first message
 * recorded by the fake error view.
 */
using System.Collections.Generic;
using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.Events;
using AvisoEmbarque.Presenter;
using Xunit;

namespace AvisoEmbarque.Tests
{
    public class SepararMultiPresenterTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so these fakes start empty every time
        /// and Mensajes[0] is the error from the current test.
        /// </summary>
        private readonly FakeErrorMessageView errores = new FakeErrorMessageView();
        private readonly FakeSepararMultiView vista = new FakeSepararMultiView();
        private readonly SepararMultiPresenter presenter;
        /// <summary>
        /// The last argument is the partida's total, 10, which the quantities must add up to.
        /// </summary>
        private readonly Partida partida = new Partida("1001", "0001-0101", "123456", "MOD", "7501", "AZUL", "M", "10");

        public SepararMultiPresenterTests()
        {
            presenter = new SepararMultiPresenter(errores, vista);
        }

        [Theory]
        [InlineData("0", "cero renglones")]
        [InlineData("11", "más de 10 renglones")]
        [InlineData("x", "numéricos")]
        public void RechazaUnNumeroDeRenglonesInvalido(string renglones, string mensaje)
        {
            var args = new SplitPartidas_NumRowsArgs { CantidadToValidate = renglones, PartidaToSplit = partida };
            vista.EscribeRenglones(args);
            Assert.True(args.Cancel);
            Assert.Contains(mensaje, errores.Mensajes[0]);
        }

        [Fact]
        public void AceptaCantidadesValidasYCierra()
        {
            vista.Acepta(new SplitPartidas_EndToSplitArgs { PartidaToSplit = partida, Cantidades = new List<string> { "3", "7" }, NumberOfRows = "2" });
            Assert.True(presenter.Aceptar());
            Assert.Equal(new[] { 3, 7 }, presenter.Cantidades);
            Assert.True(vista.Cerrada);
        }

        [Theory]
        [InlineData("", "en blanco, cantidad no. 2")]
        [InlineData("0", "menor a 1, cantidad no. 2")]
        [InlineData("5", "La suma de las cantidades debe ser 10")]
        [InlineData("7", "no coincide con el número de renglones", "3")]
        public void RechazaCantidadesEnBlancoCeroOQueNoSumanLaPartida(string segunda, string mensaje, string renglones = "2")
        {
            // With "5", 3 + 5 = 8, which is not 10. With "7" the sum is 10, but two quantities
            // against three rows still fails.
            vista.Acepta(new SplitPartidas_EndToSplitArgs { PartidaToSplit = partida, Cantidades = new List<string> { "3", segunda }, NumberOfRows = renglones });
            Assert.False(presenter.Aceptar());
            Assert.False(vista.Cerrada);
            Assert.Contains(mensaje, errores.Mensajes[0]);
        }

        [Fact]
        public void RechazaUnTotalMayorQueLaCantidadDeLaPartida()
        {
            // Row 0 is edited while the other row holds 5, so row 0 may take at most 10 − 5 = 5
            // and 8 is refused.
            var args = new SplitPartidas_ValidaRowCants { SplittedPartida = partida, Cantidad = "8", Cantidades = new List<string> { "8", "5" }, RowNumber = 0 };
            vista.CambiaCantidad(args);
            Assert.True(args.Cancel);
            Assert.Contains("Esta celda no puede exceder 5", errores.Mensajes[0]);
        }
    }
}
