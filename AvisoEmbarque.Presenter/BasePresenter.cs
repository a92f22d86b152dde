/*
 * Gives presenters one shared way to show a titled message through an error-message view; derived
 * presenters pass that view to the base constructor.
 */
using AvisoEmbarque.Presenter.Interfaces;
using AvisoEmbarque.View.Interfaces;

namespace AvisoEmbarque.Presenter
{
    public class BasePresenter : IBasePresenter
    {
        public IErrorMessageView errorMessageView;

        /// <summary>
        /// Leaves errorMessageView null, so it must be assigned before ShowErrorMessage is called.
        /// </summary>
        public BasePresenter()
        {
        }

        public BasePresenter(IErrorMessageView errorMessageView)
        {
            this.errorMessageView = errorMessageView;
        }

        public void ShowErrorMessage(string windowTitle, string errorMessage)
        {
            errorMessageView.ShowErrorMessageView(windowTitle, errorMessage);
        }
    }
}
