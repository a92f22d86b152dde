/*
 * Event data for validating a proposed edit to a Partida cell, giving its location, column name
 * and new text, with a writable Cancel flag.
 */
namespace AvisoEmbarque.Domain.Events
{
    using System;

    public class ValidatePartidaArgs : EventArgs
    {
        public Partida PartidaToValidate { get; set; }
        public int RowNumber { get; set; }
        public int ColNumber { get; set; }
        public string ColumnName { get; set; }
        public string NewValue { get; set; }
        public bool Cancel { get; set; }
    }
}
