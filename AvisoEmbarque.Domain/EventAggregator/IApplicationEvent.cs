namespace AvisoEmbarque.Domain.EventAggregator
{
    /// <summary>
    /// Marker for the messages that EventAggregator carries.
    /// </summary>
    public interface IApplicationEvent
    {
    }
}
