/*
 * Drives the split dialog for a partida: it checks the requested number of rows and each new
 * quantity as they are typed and committed, then checks the whole set on confirmation. The view's
 * OK flag carries the result; it is set true and the form closed only when every quantity is a
 * positive integer, their count matches the row count and they sum to the partida's quantity.
 * Cantidades then holds the parsed values. Per-cell checks compare a value with the other rows'
 * quantities, keeping at least 1 unit free for every still-empty row. Callers run ShowDialog, then
 * read Aceptar and Cantidades.
 */
using AvisoEmbarque.Domain.Events;
using AvisoEmbarque.View.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace AvisoEmbarque.Presenter
{
    public class SepararMultiPresenter : BasePresenter
    {
        private ISepararMultiView separarMultiView;

        /// <summary>
        /// Stays empty unless the final validation succeeds.
        /// </summary>
        public List<int> Cantidades { get; set; } = new List<int>();

        public SepararMultiPresenter(IErrorMessageView errorMessageView, ISepararMultiView separarMultiView) : base(errorMessageView)
        {
            this.separarMultiView = separarMultiView;
            this.separarMultiView.ValidateNumRowsEditEvnt += ValidateNoRowsEdit;
            this.separarMultiView.ValidateRowCantidadChangeEvnt += ValidateCantidadChange;
            this.separarMultiView.ValidateRowCantEditingEvnt += ValidateCantidadEdit;
            this.separarMultiView.SetCantidadesToNewRows += ValidateFinalCantidades;
        }

        private void ValidateFinalCantidades(object sender, SplitPartidas_EndToSplitArgs e)
        {
            var error = ValidateNewRows(e.Cantidades, e.NumberOfRows, e.PartidaToSplit.Cantidad);
            if (string.IsNullOrWhiteSpace(error))
            {
                separarMultiView.OK = true;
                // Every entry has already passed int.TryParse in ValidateNewRows, so int.Parse
                // does not throw here.
                Cantidades = e.Cantidades.Select(int.Parse).ToList();
                separarMultiView.CloseForm();
            }
            else
            {
                ShowErrorMessage("Error en las cantidades", error);
                separarMultiView.OK = false;
            }
        }

        /// <summary>
        /// Returns an empty string when valid, otherwise the first error found, checking in this
        /// order: the row-count field, each quantity in order, the count, then the sum.
        /// </summary>
        private string ValidateNewRows(List<string> cantidades, string numRows, int total)
        {
            var validacion = string.Empty;

            if (string.IsNullOrWhiteSpace(numRows))
            {
                validacion = "No se puede dejar el campo de \"Número de renglones para dividir\" vacío";
            }
            else
            {
                if (int.TryParse(numRows, out var numberOfRows))
                {
                    // A row count of 1 or less is rejected before any quantity is looked at.
                    if (numberOfRows <= 1)
                    {
                        validacion = "El número de renglones para dividir debe ser mayor a 1";
                    }
                }
                else
                {
                    validacion = "El número de renglones para dividir no es válido";
                }
            }

            if (string.IsNullOrWhiteSpace(validacion))
            {
                // There must be one quantity per entered row, and together they must add up to
                // the partida's quantity.
                if (cantidades.Count <= 1)
                {
                    validacion = "El número de renglones para dividir debe ser mayor a 1";
                }
                else
                {
                    // Stops at the first blank, non-numeric or below-1 entry and reports its
                    // one-based position.
                    for (var i = 0; i < cantidades.Count; i++)
                    {
                        var cantidad = cantidades.ElementAt(i);
                        if (string.IsNullOrWhiteSpace(cantidad))
                        {
                            validacion = "No se pueden dejar cantidades en blanco, cantidad no. " + (i + 1);
                            break;
                        }
                        else
                        {
                            if (int.TryParse(cantidad, out var intCantidad))
                            {
                                if (intCantidad < 1)
                                {
                                    validacion = "La cantidad no puede ser menor a 1, cantidad no. " + (i + 1);
                                    break;
                                }
                            }
                            else
                            {
                                validacion = "Error en la cantidad, cantidad no. " + (i + 1);
                                break;
                            }
                        }
                    }
                    // Example: a row count of 3 with quantities 2, 3 and 5 for a partida of 10
                    // passes; with 2, 3 and 4 the sum check reports that the total must be 10, and
                    // a row count of 4 would fail the count check first.
                    if (string.IsNullOrWhiteSpace(validacion) && cantidades.Count != int.Parse(numRows))
                    {
                        validacion = "El número de cantidades no coincide con el número de renglones para dividir";
                    }
                    else if (string.IsNullOrWhiteSpace(validacion) && cantidades.Sum(int.Parse) != total)
                    {
                        validacion = $"La suma de las cantidades debe ser {total}";
                    }
                }
            }

            return validacion;
        }

        private void ValidateCantidadEdit(object sender, SplitPartidas_ValidaRowCants e)
        {
            if (string.IsNullOrWhiteSpace(e.Cantidad))
            {
                return;
            }
            // The other rows are summed with the edited row counted as 0.
            var error = ValidateCantidad(e.Cantidad, StringCantsToInt(e.Cantidades, e.RowNumber), e.SplittedPartida.Cantidad);

            if (!string.IsNullOrEmpty(error))
            {
                separarMultiView.ChangeColor_NewRowCant(System.Drawing.Color.Red);
                separarMultiView.ShowError_NumberOfRows(error);
            }
            else
            {
                separarMultiView.ChangeColor_NewRowCant(System.Drawing.Color.Black);
            }
        }

        /// <summary>
        /// Returns one entry per row in the same order; blank, non-numeric and ignored rows become
        /// 0. Example: ["3","","x","2"] ignoring row 3 gives [3,0,0,0].
        /// </summary>
        private List<int> StringCantsToInt(List<string> strCantidades, int rowToIgnore)
        {
            var intCantidades = new List<int>();
            for (var i = 0; i < strCantidades.Count; i++)
            {
                var cantidad = strCantidades.ElementAt(i);
                if (!string.IsNullOrWhiteSpace(cantidad))
                {
                    if (int.TryParse(cantidad, out var intCantidad) && i != rowToIgnore)
                    {
                        intCantidades.Add(intCantidad);
                    }
                    else
                    {
                        intCantidades.Add(0);
                    }
                }
                else
                {
                    intCantidades.Add(0);
                }
            }
            return intCantidades;
        }

        /// <summary>
        /// Commit-time counterpart of ValidateCantidadEdit: it runs the same check but shows a
        /// message and cancels instead of colouring the cell.
        /// </summary>
        private void ValidateCantidadChange(object sender, SplitPartidas_ValidaRowCants e)
        {
            if (string.IsNullOrWhiteSpace(e.Cantidad))
            {
                return;
            }
            var error = ValidateCantidad(e.Cantidad, StringCantsToInt(e.Cantidades, e.RowNumber), e.SplittedPartida.Cantidad);
            if (!string.IsNullOrEmpty(error))
            {
                ShowErrorMessage("Error en cantidad", error);
                e.Cancel = true;
            }
        }

        private string ValidateCantidad(string strCant, List<int> cantidades, int maxTotal)
        {
            var msgError = string.Empty;
            if (int.TryParse(strCant, out var cant))
            {
                if (cant < 1)
                {
                    msgError = "La cantidad no puede ser " + cant;
                }
                else
                {
                    //Verificar si el mínimo de la cantidad es al menos 1 unidad
                    var suma = cantidades.Sum();
                    // Every zero row still needs at least 1 unit, so those units are held back
                    // from the maximum.
                    var zeroCount = cantidades.Where(q => q == 0).Count();
                    // The minus one drops the edited row itself, which StringCantsToInt also
                    // turned into 0.
                    zeroCount = (zeroCount > 0) ? zeroCount - 1 : 0;
                    // Example: total 10, other rows 3 and 2, two empty rows plus the edited one:
                    // suma 5, zeroCount 3 becomes 2, so this cell may hold at most 3.
                    var maxCantForRow = maxTotal - suma - zeroCount;

                    if (cant > maxCantForRow)
                    {
                        msgError = $"El total de las cantidades no puede exceder {maxTotal}\nEsta celda no puede exceder {maxCantForRow}";
                    }
                }
            }
            else
            {
                msgError = "Solo se pueden ingresar caracteres numéricos.";
            }

            return msgError;
        }

        private void ValidateNoRowsEdit(object sender, SplitPartidas_NumRowsArgs e)
        {
            // An empty row count is cancelled without a message.
            if (string.IsNullOrWhiteSpace(e.CantidadToValidate))
            {
                e.Cancel = true;
                return;
            }
            var error = ValidateNoRows(e.CantidadToValidate, e.PartidaToSplit.Cantidad);
            if (!string.IsNullOrWhiteSpace(error))
            {
                separarMultiView.ChangeColor_NumberOfRows(System.Drawing.Color.Red);
                ShowErrorMessage("Error en el número de renglones", error);
                e.Cancel = true;
            }
            else
            {
                separarMultiView.ChangeColor_NumberOfRows(System.Drawing.Color.Black);
            }
        }

        /// <summary>
        /// The upper limit is the partida's quantity because each row needs at least one unit; for
        /// a quantity of 5, entering 6 is rejected. A value of 1 passes here but is rejected by
        /// ValidateNewRows on confirmation.
        /// </summary>
        private string ValidateNoRows(string cantidad, int max)
        {
            var validacion = string.Empty;
            if (int.TryParse(cantidad, out var cant))
            {
                if (cant < 0)
                {
                    validacion = "La cantidad no puede ser negativa";
                }
                else if (cant == 0)
                {
                    validacion = "No se puede separar en cero renglones";
                }
                else if (cant > max)
                {
                    validacion = $"No se puede separar en más de {max} renglones";
                }
            }
            else
            {
                validacion = "Solo se pueden ingresar caracteres numéricos.";
            }

            return validacion;
        }

        /// <summary>
        /// Starts the view; PartidasPresenter reads Aceptar right after this call.
        /// </summary>
        public void ShowDialog()
        {
            separarMultiView.StartView();
        }

        public bool Aceptar()
        {
            // Reports the flag that ValidateFinalCantidades sets on the view.
            return separarMultiView.OK;
        }
    }
}
