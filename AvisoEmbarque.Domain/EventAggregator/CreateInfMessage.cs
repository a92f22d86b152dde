/*
 * Event carrying a fixed timestamp and a Valid text, which starts null and stays writable after
 * construction.
 */
namespace AvisoEmbarque.Domain.EventAggregator
{
    public class CreateInfMessage : IApplicationEvent
    {
        public System.DateTime Now { get; private set; }

        public string Valid { get; set; } = null;

        public CreateInfMessage(System.DateTime now)
        {
            this.Now = now;
        }
    }
}
