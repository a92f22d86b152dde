/*
 * Contract for an action that is run through a single Execute call.
 */
namespace AvisoEmbarque.Domain.Commands
{
    public interface ICommandBase
    {
        void Execute();
    }
}
