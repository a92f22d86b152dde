namespace AvisoEmbarque.Presenter.Interfaces
{
    /// <summary>
    /// Presenter that shows its errors through an IErrorMessageView.
    /// </summary>
    public interface IBasePresenter
    {
    }
}
