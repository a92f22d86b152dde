/*
 * Shows a partida's SKU, store and quantity, and lets the user split it into rows whose quantities
 * are typed in a grid. The form checks nothing itself: it raises events that carry the partida and
 * the typed text, and the listener answers through ChangeColor_NumberOfRows,
 * ChangeColor_NewRowCant, ShowError_NumberOfRows and CloseForm, or by setting Cancel on the
 * arguments. Typing a row count rebuilds the grid; typing in a cell, leaving a cell and pressing
 * Aceptar each raise their own event. Cantidades is never filled by this class.
 */
using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.Events;
using AvisoEmbarque.View.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AvisoEmbarque_WF.MainFormControls
{
    /// <summary>
    /// Dialog that splits a partida: it asks for the number of rows and then for one quantity per
    /// row. SepararMultiPresenter validates what is typed and accepts the quantities.
    /// </summary>
    public partial class SepararMultiForm : Form, ISepararMultiView
    {
        private readonly Partida partida;
        /// <summary>
        /// The text box the grid is editing with right now; null until the first cell edit begins.
        /// </summary>
        private DataGridViewTextBoxEditingControl _editingControl;

        public List<int> Cantidades { get; set; } = new List<int>();
        public bool OK { get; set; }

        /// <summary>
        /// Raised from CellValidating when a cell is left; ValidateRowCantEditingEvnt below is
        /// raised on every keystroke inside a cell.
        /// </summary>
        public event EventHandler<SplitPartidas_ValidaRowCants> ValidateRowCantidadChangeEvnt;
        public event EventHandler<SplitPartidas_EndToSplitArgs> SetCantidadesToNewRows;
        public event EventHandler<SplitPartidas_ValidaRowCants> ValidateRowCantEditingEvnt;
        public event EventHandler<SplitPartidas_NumRowsArgs> ValidateNumRowsEditEvnt;

        public SepararMultiForm(Partida partida)
        {
            InitializeComponent();
            this.partida = partida;
            labelSku.Text = "SKU: " + partida.Sku;
            labelTienda.Text = "Tienda: " + partida.LugarTienda;
            labelCantidad.Text = "Cantidad: " + partida.Cantidad;
        }

        public void StartView()
        {
            // Modal: the call returns only once the form has closed.
            ShowDialog();
        }

        public void CloseForm()
        {
            // The Cancel path closes without setting DialogResult, so only this path reports OK to
            // the caller of ShowDialog.
            DialogResult = DialogResult.OK;
            Close();
        }

        public void ChangeColor_NewRowCant(Color color)
        {
            // A colour can arrive before any cell has been edited.
            if (_editingControl != null)
            {
                _editingControl.ForeColor = color;
            }
        }

        public void ChangeColor_NumberOfRows(Color color)
        {
            textBoxNumRenglones.ForeColor = color;
        }

        public void ShowError_NumberOfRows(string errorMessage)
        {
            labelError.Text = errorMessage;
        }

        private List<string> getCantidades()
        {
            // One string per row, in grid order; an empty cell gives "", so rows 4, blank, 6 give
            // ["4", "", "6"].
            return dataGridViewCantidades.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value?.ToString() ?? "").ToList();
        }

        private void textBoxNumRenglones_TextChanged(object sender, EventArgs e)
        {
            SplitPartidas_NumRowsArgs args = new SplitPartidas_NumRowsArgs { CantidadToValidate = textBoxNumRenglones.Text, PartidaToSplit = partida };
            ValidateNumRowsEditEvnt?.Invoke(this, args);
            // The quantity rows appear only once the number is accepted.
            dataGridViewCantidades.Rows.Clear();
            // The grid is cleared on every change, so typed quantities are lost. "3" gives three
            // empty rows; "0", "-2", "abc" or a cancel leaves the grid empty.
            if (!args.Cancel && int.TryParse(textBoxNumRenglones.Text, out int renglones) && renglones > 0)
            {
                dataGridViewCantidades.Rows.Add(renglones);
            }
        }

        private void dataGridViewCantidades_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one editing control across cells, so the handler is removed before
            // it is added, keeping it attached once.
            _editingControl = e.Control as DataGridViewTextBoxEditingControl;
            if (_editingControl != null)
            {
                _editingControl.TextChanged -= EditingControl_TextChanged;
                _editingControl.TextChanged += EditingControl_TextChanged;
            }
        }

        private void EditingControl_TextChanged(object sender, EventArgs e)
        {
            labelError.Text = string.Empty;
            // Cantidades holds committed cell values; the cell being edited still has its old
            // value there, and its text in progress goes in Cantidad.
            SplitPartidas_ValidaRowCants args = new SplitPartidas_ValidaRowCants { SplittedPartida = partida, Cantidad = _editingControl.Text, Cantidades = getCantidades(), RowNumber = dataGridViewCantidades.CurrentCell.RowIndex };
            ValidateRowCantEditingEvnt?.Invoke(this, args);
        }

        private void dataGridViewCantidades_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Cancel keeps the user in the cell.
            SplitPartidas_ValidaRowCants args = new SplitPartidas_ValidaRowCants { SplittedPartida = partida, Cantidad = e.FormattedValue?.ToString(), Cantidades = getCantidades(), RowNumber = e.RowIndex };
            ValidateRowCantidadChangeEvnt?.Invoke(this, args);
            // Cancel keeps focus in the cell and makes a later EndEdit return false.
            e.Cancel = args.Cancel;
        }

        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            // EndEdit runs CellValidating on the cell in edit; if the listener cancels it, nothing
            // is sent.
            if (!dataGridViewCantidades.EndEdit())
            {
                return;
            }
            // The row count goes as raw text, as typed.
            SplitPartidas_EndToSplitArgs args = new SplitPartidas_EndToSplitArgs { PartidaToSplit = partida, Cantidades = getCantidades(), NumberOfRows = textBoxNumRenglones.Text };
            SetCantidadesToNewRows?.Invoke(this, args);
        }

        private void buttonCancelar_Click(object sender, EventArgs e)
        {
            // Cancelar doesn't cause validation, so this works even while a cell holds an invalid
            // value; CancelEdit discards the cell's uncommitted text.
            dataGridViewCantidades.CancelEdit();
            OK = false;
            Close();
        }
    }
}
