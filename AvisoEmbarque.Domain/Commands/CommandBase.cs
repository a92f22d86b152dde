/*
 * Abstract base for commands; each subclass supplies what Execute does.
 */
namespace AvisoEmbarque.Domain.Commands
{
    public abstract class CommandBase : ICommandBase
    {
        private string name;

        public abstract void Execute();
    }
}
