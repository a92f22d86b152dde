/*
 * Event that pairs Partida objects already built with raw DataRow items still to be converted, so
 * one publish hands both to subscribers. The constructor keeps the references it receives.
 */
using System.Collections.Generic;

namespace AvisoEmbarque.Domain.EventAggregator
{
    public class ConvertPartidasMessage : IApplicationEvent
    {
        public ConvertPartidasMessage(IEnumerable<Partida> partidasObtenidas,IEnumerable<System.Data.DataRow> dataRowsToConvert)
        {
            PartidasObtenidas = partidasObtenidas;
            DataRowsToConvert = dataRowsToConvert;
        }

        public IEnumerable<Partida> PartidasObtenidas { get; set; }

        public IEnumerable<System.Data.DataRow> DataRowsToConvert { get; set; }
    }
}
