/*
 * Mediates between the partidas grid view and a PartidasModel whose binding list backs the grid,
 * validating edits, pastes, splits, loads and deletions before they reach that list. The list is
 * bound to the view once in the constructor, so later changes are made on model.Partidas and
 * surface through its change notifications. Bulk operations switch those notifications off and
 * then call ResetBindings to refresh once. Cell checks go through PartidasValidator against all
 * current rows, and a rejection is signalled back by setting Cancel on the event arguments.
 * Splitting opens a SepararMultiPresenter dialog and replaces the original row with one new
 * partida per accepted quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.Events;
using AvisoEmbarque.Entity;
using AvisoEmbarque.Model;
using AvisoEmbarque.Presenter.Interfaces;
using AvisoEmbarque.View.Interfaces;

namespace AvisoEmbarque.Presenter
{
    public class PartidasPresenter : BasePresenter, IPartidasPresenter
    {
        private IPartidasView PartidasView;
        private PartidasModel model;
        /// <summary>
        /// Besides validating, it supplies the Contenedores table used to derive TipoEntrega from a
        /// container value.
        /// </summary>
        private PartidasValidator PartidasValidator = new PartidasValidator();

        public PartidasPresenter(IErrorMessageView errorMessageView, IPartidasView partidasView) : base(errorMessageView)
        {
            PartidasView = partidasView;
            model = new PartidasModel();

            PartidasView.BindData(model.GetPartidaBindingListView());
            PartidasView.DeletePartida += DeletePartidaAt;
            PartidasView.LoadPartidasEvnt += LoadPartidas;
            PartidasView.ValidatePartidaChangeEvnt += ValidatePartidaChange;
            PartidasView.ValidatePartidaEditEvnt += ValidatePartidaEdit;
            PartidasView.SplitPartidaEvnt += SepararPartida;
            PartidasView.CleanPartidasEvent += CleanPartidas;
            PartidasView.ShowErrorEvent += ShowError;
            PartidasView.PasteEvent += PasteFromExcel;
            PartidasView.GetModelPartidas += GetPartidasFromModel;

            PartidasView.SetStyle();
            PartidasView.Sort();
        }

        private void GetPartidasFromModel(object sender, PartidasArgs e)
        {
            // Answers through the event arguments: the view reads e.Partidas after raising the
            // event.
            e.Partidas = model.Partidas;
        }

        private void PasteFromExcel(object sender, PasteInGridEvent e)
        {
            // Only pastes into the Contenedor column are handled; pastes into other columns change
            // nothing here.
            if (e.ColumnName.Equals("Contenedor"))
            {
                int contChangeErr = 0;

                // The three collections are parallel: index i gives the partida id, the pasted
                // text and the grid row.
                for (var i = 0; i < e.IdsOfPartidasToPaste.Count(); i++)
                {
                    var partida = GetPartidaById(e.IdsOfPartidasToPaste[i]);
                    // The pasted text is reduced to a single value by the validator before it is
                    // checked.
                    var newValue = PartidasValidator.GetFirstColumnFromExcel(e.StringsToPaste[i]);
                    var rowPartidaIndex = e.RowsIndexToPaste[i];

                    // Each value goes through the same check as a manual cell change, and column
                    // 10 is what that check passes to the cell-error calls.
                    var val = new ValidatePartidaArgs
                    {
                        ColumnName = e.ColumnName,
                        ColNumber = 10,
                        NewValue = newValue,
                        PartidaToValidate = partida,
                        RowNumber = rowPartidaIndex
                    };
                    ValidatePartidaChange(sender, val);
                    // Only accepted values are written; rejected rows keep their old container.
                    if (!val.Cancel)
                        partida.Contenedor = newValue;
                    else
                    {
                        contChangeErr++;
                        // Example: the 10th rejected row stops the loop, so later rows are not
                        // pasted, while values already accepted stay applied.
                        if (contChangeErr >= 10)
                        {
                            ShowErrorMessage("Error al pegar", "Se encontraron más de 10 errores. Se detendrá el proceso de pegado de los contenedores restantes. Favor de validar su información.");
                            break;
                        }
                    }
                }
                // One refresh after the direct property writes, reached both after a full pass and
                // after the early break.
                model.Partidas.ResetBindings();
            }
        }

        private void ShowError(object sender, ErrorEventArgs e)
        {
            ShowErrorMessage(e.ErrorTitle, e.ErrorMessage);
        }

        public void CleanPartidas(object sender, EventArgs e)
        {
            model.Partidas.Clear();
        }

        private void SepararPartida(object sender, SplitPartidas_StartToSplitArgs e)
        {
            // A null partida means nothing was selected and gets its own message.
            if (e.PartidaToSplit != null)
            {
                var error = PartidasValidator.IsPartidaSplittable(
                    e.PartidaToSplit,
                    e.NumberOfRows
                );
                if (!string.IsNullOrWhiteSpace(error))
                {
                    ShowErrorMessage("Error al separar la partida", error);
                }
                else
                {
                    // A null NumberOfRows opens the view where the user enters the row count;
                    // otherwise the fixed-count view is used.
                    var separarView = e.NumberOfRows != null
                                        ? PartidasView.getSepararNView(e.PartidaToSplit, e.NumberOfRows.Value)
                                        : PartidasView.getSepararMultiView(e.PartidaToSplit);

                    var separarPresenter = new SepararMultiPresenter(errorMessageView, separarView);
                    // The dialog result is read afterwards through Aceptar and Cantidades.
                    separarPresenter.ShowDialog();

                    if (separarPresenter.Aceptar())
                    {
                        var intCantidades = separarPresenter.Cantidades;

                        List<Partida> newPartidas = new List<Partida>();
                        foreach (var intCantidad in intCantidades)
                        {
                            // Each new partida is built from the original with one of the accepted
                            // quantities.
                            newPartidas.Add(new Partida(e.PartidaToSplit, intCantidad));
                        }

                        // Notifications are off while the copies are added and the original
                        // removed, then a single reset redraws the grid once.
                        model.Partidas.RaiseListChangedEvents = false;

                        foreach (var newPartida in newPartidas)
                        {
                            model.Partidas.Add(newPartida);
                        }
                        model.Partidas.Remove(e.PartidaToSplit);

                        model.Partidas.RaiseListChangedEvents = true;
                        model.Partidas.ResetBindings();
                    }
                }
            }
            else
            {
                ShowErrorMessage("Fallo al separar la partida", "No hay ninguna partida seleccionada para separar");
            }
        }

        private void ValidatePartidaEdit(object sender, EditingPartidaArgs e)
        {
            // The edit text is normalised first, and the normalised text is written back into the
            // arguments as well as validated.
            e.NewValue = PartidasValidator.FixPartidaEdit(e.NewValue, e.ColumnName);
            // Validation gets a ToList copy of every partida, so the rule can compare the value
            // with other rows.
            var error = PartidasValidator.IsPartidaValid(e.partida, e.ColumnName, e.NewValue, model.Partidas.ToList());
            if (!string.IsNullOrEmpty(error))
            {
                // While typing, an invalid value only turns the editor red; rejection happens in
                // ValidatePartidaChange.
                PartidasView.ChangeEditingControlColor(System.Drawing.Color.Red);
            }
            else
            {
                PartidasView.ChangeEditingControlColor(System.Drawing.Color.Black);
            }
        }

        private void ValidatePartidaChange(object sender, ValidatePartidaArgs e)
        {
            // Blank values skip validation: a blank container clears TipoEntrega, a blank quantity
            // is cancelled, and other blank columns pass.
            if (!string.IsNullOrWhiteSpace(e.NewValue))
            {
                var error = PartidasValidator.IsPartidaValid(e.PartidaToValidate, e.ColumnName, e.NewValue, model.Partidas.ToList());
                if (!string.IsNullOrEmpty(error))
                {
                    string errCaption = "No se puede ingresar dato";
                    // Container-prefix errors get their own caption, matched on the message text.
                    if (error.Contains("El contenedor debe comenzar con"))
                    {
                        errCaption = "Error en el contenedor";
                    }
                    model.Partidas.ResetBindings();
                    PartidasView.showErrorInCell(e.RowNumber, e.ColNumber, "");
                    // Example: "#Partida" in an error for grid row 4 becomes 5, the one-based row
                    // number.
                    ShowErrorMessage(errCaption, error.Replace("#Partida", (e.RowNumber + 1).ToString()));
                    PartidasView.ClearErrorInCell(e.RowNumber, e.ColNumber, "");
                    PartidasView.ChangeEditingControlColor(System.Drawing.Color.Red);
                    // Cancel tells the caller, the grid or PasteFromExcel, not to keep the new
                    // value.
                    e.Cancel = true;
                }
                else
                {
                    if (e.ColumnName.Equals("Contenedor"))
                    {
                        // TipoEntrega comes from the first container entry whose Inicial equals
                        // the value's first character.
                        var contenedoresTmp = PartidasValidator.Contenedores.Where(
                                c => c.Inicial.Equals(e.NewValue.Substring(0, 1))
                            ).ToList();

                        GetPartidaById(e.PartidaToValidate.Id).TipoEntrega = contenedoresTmp.FirstOrDefault().TipoEntrega;
                    }
                }
            }
            else
            {
                if (e.ColumnName.Equals("Contenedor"))
                {
                    GetPartidaById(e.PartidaToValidate.Id).TipoEntrega = "";
                }
                else if (e.ColumnName.Equals("Cantidad"))
                {
                    e.Cancel = true;
                }
            }
        }

        private void LoadPartidas(object sender, PartidasArgs e)
        {
            // Incoming rows are appended to the existing ones with notifications off, then the
            // grid is refreshed once.
            model.Partidas.RaiseListChangedEvents = false;
            foreach (var partidaToAdd in e.Partidas)
            {
                model.Partidas.Add(partidaToAdd);
            }
            model.Partidas.RaiseListChangedEvents = true;
            model.Partidas.ResetBindings();
        }

        private void DeletePartidaAt(object sender, PartidasArgs e)
        {
            foreach (var partida in e.Partidas)
            {
                if (partida == null)
                {
                    // The message is shown for each null entry in the list.
                    ShowErrorMessage("Errorr al eliminar", "No hay partida seleccionada.");
                }
                model.Partidas.Remove(partida);
            }
        }

        private Partida GetPartidaById(int id)
        {
            return model.GetPartidaById(id);
        }
    }
}
