/*
 * Data for finishing a split: the Partida being split, the quantity texts, and the row count as
 * text.
 */
using System.Collections.Generic;

namespace AvisoEmbarque.Domain.Events
{
    public class SplitPartidas_EndToSplitArgs
    {
        public Partida PartidaToSplit { get; set; }
        public List<string> Cantidades { get; set; }
        public string NumberOfRows { get; set; }
    }
}
