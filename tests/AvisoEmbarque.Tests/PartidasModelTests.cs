/*
 * Subscribes to the piece-total message on the shared aggregator and checks that adding, editing
 * and removing items on the model each publishes the new total. Unsubscribing in finally keeps the
 * handler from seeing messages published by other tests.
 */
using System;
using System.Collections.Generic;
using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.EventAggregator;
using AvisoEmbarque.Model;
using Xunit;

namespace AvisoEmbarque.Tests
{
    public class PartidasModelTests
    {
        [Fact]
        public void PublicaElTotalDePiezasAlAgregarEditarYBorrar()
        {
            var totales = new List<int>();
            Action<CantidadChangeMessage> alCambiar = m => totales.Add(m.Cantidad);
            EventAggregator.Instance.Subscribe(alCambiar);
            try
            {
                var model = new PartidasModel();
                var a = new Partida("1001", "0001-0101", "1", "MOD", "7501", "AZUL", "M", "10");
                model.Partidas.Add(a);
                model.Partidas.Add(new Partida("1001", "0001-0101", "2", "MOD", "7502", "AZUL", "M", "5"));
                // Trace: adding 10 gives 10, adding 5 gives 15, changing the first to 4 gives 9,
                // and removing it leaves 5.
                a.Cantidad = 4;
                model.Partidas.Remove(a);
                Assert.Equal(new[] { 10, 15, 9, 5 }, totales);
            }
            finally
            {
                EventAggregator.Instance.Unsubscribe(alCambiar);
            }
        }
    }
}
