/*
 * Checks the item validator, which returns an empty string when a cell value is accepted and a
 * message otherwise.
 */
using System.Collections.Generic;
using AvisoEmbarque.Domain;
using AvisoEmbarque.Model;
using Xunit;

namespace AvisoEmbarque.Tests
{
    public class PartidasValidatorTests
    {
        private readonly PartidasValidator validator = new PartidasValidator();

        [Fact]
        public void LaCantidadNoPasaDeLoQueQuedaDeLaPartidaOriginal()
        {
            var original = new Partida("1001", "0001-0101", "123456", "MOD", "7501", "AZUL", "M", "10");
            // Two split parts of one ten-piece item, holding 6 and 4 pieces.
            var seis = new Partida(original, 6);
            var cuatro = new Partida(original, 4);
            var partidas = new List<Partida> { seis, cuatro };
            Assert.Equal("", validator.IsPartidaValid(cuatro, "Cantidad", "4", partidas));
            // The cap for the 4-piece part is the original 10 minus its sibling's 6, so 5 is
            // refused.
            Assert.Equal("La cantidad no puede ser mayor que 4", validator.IsPartidaValid(cuatro, "Cantidad", "5", partidas));
        }

        [Theory]
        [InlineData("A1234", "El contenedor debe tener una letra y 8 dígitos.")]
        [InlineData("Z12345678", "El contenedor debe comenzar con A, B, T")]
        [InlineData("A00000001", "No se puede enviar un contenedor a distintas tiendas")]
        [InlineData("T00000002", "No se pueden utilizar contenedores de distintas áreas de entrega")]
        [InlineData("B00000003", "")]
        public void ValidaElContenedor(string contenedor, string mensaje)
        {
            // This item already uses A00000001 for store 0001-0101, so reusing it for 0001-0202 is
            // refused. The T container is expected to clash on delivery area, and B00000003
            // passes.
            var conContenedor = new Partida("1001", "0001-0101", "1", "MOD", "7501", "AZUL", "M", "5", "Caja", "A00000001");
            var otraTienda = new Partida("1001", "0001-0202", "2", "MOD", "7502", "AZUL", "M", "5");
            var resultado = validator.IsPartidaValid(otraTienda, "Contenedor", contenedor, new List<Partida> { conContenedor, otraTienda });
            // Only containment is checked for refusals, since the returned text may carry more
            // than the expected phrase.
            if (mensaje == "")
                Assert.Equal("", resultado);
            else
                Assert.Contains(mensaje, resultado);
        }
    }
}
