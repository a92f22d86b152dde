/*
 * Paste data for one grid column: the texts to paste, plus Partida ids and row indexes as separate
 * arrays.
 */
namespace AvisoEmbarque.Domain.Events
{
    public class PasteInGridEvent : System.EventArgs
    {
        public string[] StringsToPaste { get; set; }
        public int[] IdsOfPartidasToPaste { get; set; }
        public int[] RowsIndexToPaste { get; set; }
        public string ColumnName { get; set; }
    }
}
