/*
 * Event with no data, where publishing it is the whole signal.
 */
namespace AvisoEmbarque.Domain.EventAggregator
{
    public class CleanOrderMessage : IApplicationEvent
    {
    }
}
