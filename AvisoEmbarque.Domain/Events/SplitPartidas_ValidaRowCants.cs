/*
 * Event data for checking one row's quantity while splitting a Partida: the split item, that row's
 * quantity text, all quantity texts, the row number, and a writable Cancel flag.
 */
using System;
using System.Collections.Generic;

namespace AvisoEmbarque.Domain.Events
{
    public class SplitPartidas_ValidaRowCants : EventArgs
    {
        public Partida SplittedPartida { get; set; }
        public string Cantidad { get; set; }
        public List<string> Cantidades { get; set; }
        public int RowNumber { get; set; }
        public bool Cancel { get; set; }
    }
}
