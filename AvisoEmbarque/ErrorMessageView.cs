using AvisoEmbarque.View.Interfaces;
using System.Windows.Forms;

namespace AvisoEmbarque
{
    /// <summary>
    /// Shows the presenters' messages in a message box with the given title.
    /// </summary>
    public class ErrorMessageView : IErrorMessageView
    {
        public void ShowErrorMessageView(string windowTitle, string errorMessage)
        {
            MessageBox.Show(errorMessage, windowTitle);
        }
    }
}
