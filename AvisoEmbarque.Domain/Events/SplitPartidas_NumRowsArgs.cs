/*
 * Event data for checking a quantity text against a Partida being split, with a writable Cancel
 * flag.
 */
using System;

namespace AvisoEmbarque.Domain.Events
{
    public class SplitPartidas_NumRowsArgs : EventArgs
    {
        public string CantidadToValidate { get; set; }
        public Partida PartidaToSplit { get; set; }
        public bool Cancel { get; set; }
    }
}
