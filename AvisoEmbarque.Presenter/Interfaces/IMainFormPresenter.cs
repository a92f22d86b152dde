namespace AvisoEmbarque.Presenter.Interfaces
{
    /// <summary>
    /// Presenter of the main window.
    /// </summary>
    public interface IMainFormPresenter
    {
    }
}
