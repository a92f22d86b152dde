using System;

namespace AvisoEmbarque.Domain.Events
{
    /// <summary>
    /// Starts a split; NumberOfRows is null when no row count is given.
    /// </summary>
    public class SplitPartidas_StartToSplitArgs : EventArgs
    {
        public Partida PartidaToSplit { get; set; }
        public int? NumberOfRows { get; set; }
    }
}
