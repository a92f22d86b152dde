/*
 * Event that carries an integer quantity value to event-aggregator subscribers.
 */
namespace AvisoEmbarque.Domain.EventAggregator
{
    public class CantidadChangeMessage:IApplicationEvent
    {
        public CantidadChangeMessage(int cantidad)
        {
            Cantidad = cantidad;
        }

        public int Cantidad { get; set; }
        
    }
}
