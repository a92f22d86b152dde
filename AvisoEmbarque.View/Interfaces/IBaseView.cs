/*
 * Contract for a view that can show an error message under a title.
 */
namespace AvisoEmbarque.View.Interfaces
{
    public interface IBaseView
    {
        void ShowErrorMessage(string title, string message);
    }
}
