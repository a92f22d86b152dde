/*
 * Contract for a view that shows an error message in a titled window.
 */
namespace AvisoEmbarque.View.Interfaces
{
    public interface IErrorMessageView
    {
        void ShowErrorMessageView(string windowTitle, string errorMessage);
    }
}
