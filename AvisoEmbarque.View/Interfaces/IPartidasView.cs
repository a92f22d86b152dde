using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.Events;
using Equin.ApplicationFramework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AvisoEmbarque.View.Interfaces
{
    /// <summary>
    /// Editable grid of order lines; grid actions raise events, and the presenter answers through
    /// the methods below.
    /// </summary>
    public interface IPartidasView
    {
        event EventHandler<PartidasArgs> DeletePartida;
        event EventHandler<EventArgs> CleanPartidasEvent;
        event EventHandler<PartidasArgs> LoadPartidasEvnt;
        /// <summary>
        /// Change events validate a committed value, while edit events validate text still being
        /// typed.
        /// </summary>
        event EventHandler<ValidatePartidaArgs> ValidatePartidaChangeEvnt;
        event EventHandler<EditingPartidaArgs> ValidatePartidaEditEvnt;
        event EventHandler<SplitPartidas_StartToSplitArgs> SplitPartidaEvnt;
        event EventHandler<AvisoEmbarque.Domain.Events.ErrorEventArgs> ShowErrorEvent;
        event EventHandler<AvisoEmbarque.Domain.Events.PasteInGridEvent> PasteEvent;
        event EventHandler<PartidasArgs> GetModelPartidas;

        /// <summary>
        /// Lowercase name kept as declared; implementers must match it exactly.
        /// </summary>
        BindingSource bindingSource { get; set; }

        /// <summary>
        /// Set style of table
        /// </summary>
        void SetStyle();

        /// <summary>
        /// Bind data to grid
        /// </summary>
        /// <param name="dataSource"></param>
        void BindData(BindingListView<Partida> dataSource);

        /// <summary>
        /// Delete a partida
        /// </summary>
        /// <param name="position"></param>
        void DeletePartidaAt(int position);

        /// <summary>
        /// Returns the amounts the line is split into, one per new line.
        /// </summary>
        List<int> SepararPartida(Partida partida);

        /// <summary>
        /// Override partidas in the table
        /// </summary>
        /// <param name="partidasToAdd">Partidas to add</param>
        void LoadPartidas(List<Partida> partidasToAdd);

        /// <summary>
        /// Show a message to the user as a tooltip
        /// </summary>
        /// <param name="errorMessage">error message</param>
        /// <param name="row">row position</param>
        /// <param name="column">col position</param>
        void ShowTooltipError(string errorMessage, int row, int column);

        /// <summary>
        /// Change the color of text cell
        /// </summary>
        /// <param name="color">Color to apply</param>
        void ChangeEditingControlColor(Color color);

        /// <summary>
        /// Show a form to get info about the partida and how divide it
        /// </summary>
        /// <param name="partidaToSplit">partida to divide</param>
        /// <returns>view of Split a partida</returns>
        ISepararMultiView getSepararMultiView(Partida partidaToSplit);

        /// <summary>
        /// Like getSepararMultiView, but starts with n new lines.
        /// </summary>
        ISepararMultiView getSepararNView(Partida partidaToSplit, int n);

        /// <summary>
        /// Eliminar All Partidas on the grid
        /// </summary>
        void CleanPartidas();

        /// <summary>
        /// Delete the partida selected in grid
        /// </summary>
        void DeleteSelectedPartida();

        /// <summary>
        /// Copy selected cells of grid
        /// </summary>
        void copiar_grid();

        /// <summary>
        /// Copies the selected cells, then clears them.
        /// </summary>
        void cut_cells();

        /// <summary>
        /// Paste the information copied
        /// </summary>
        void pegar_grid();

        /// <summary>
        /// Clear a cell
        /// </summary>
        void clear_cells();

        /// <summary>
        /// Split a partida
        /// </summary>
        void split(int? numOfRows);

        void Sort();

        /// <summary>
        /// Marks the cell at row and column with the message until ClearErrorInCell is called for
        /// it.
        /// </summary>
        void showErrorInCell(int row, int col, string message);

        void ClearErrorInCell(int rowNumber, int colNumber, string message);

        /// <summary>
        /// Returns the grid contents as text, indexed by row and column.
        /// </summary>
        string[,] getTabla();

        List<Partida> getPartidasFromModel();
    }
}
