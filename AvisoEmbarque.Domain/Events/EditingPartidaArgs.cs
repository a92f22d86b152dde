/*
 * Event data for an edit to a Partida cell: column name, row and column numbers, the affected
 * Partida, and the new text.
 */
namespace AvisoEmbarque.Domain.Events
{
    using System;

    public class EditingPartidaArgs : EventArgs
    {
        public string ColumnName { get; set; }
        public int RowNumber { get; set; }
        public int ColNumber { get; set; }
        public Partida partida { get; set; }
        public string NewValue { get; set; }

    }
}
