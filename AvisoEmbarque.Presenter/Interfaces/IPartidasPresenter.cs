namespace AvisoEmbarque.Presenter.Interfaces
{
    /// <summary>
    /// Presenter of the partidas grid.
    /// </summary>
    public interface IPartidasPresenter
    {
    }
}
