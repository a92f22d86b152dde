/*
 * Command type whose Execute body is empty, so running it has no effect.
 */
namespace AvisoEmbarque.Domain.DeliveryDateTime
{
    using Commands;

    public class SetDeliveryDateTimeCommand : CommandBase
    {
        private readonly IDeliveryDateTimeValidator deliveryDateTimeValidator;

        public override void Execute()
        {
        }
    }
}
