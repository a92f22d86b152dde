/*
 * Event data that hands a collection of Partida items to handlers.
 */
namespace AvisoEmbarque.Domain.Events
{
    using System.Collections.Generic;

    public class PartidasArgs : System.EventArgs
    {
        public IEnumerable<Partida> Partidas { get; set; }
    }
}
