/*
 * A WinForms user control that lists shipment lines (Partida objects) in a grid and lets the user
 * filter, edit, copy, paste, clear, delete and split them. The grid is bound through bindingSource
 * to an Equin BindingListView, so BindData must run before LoadPartidas, ApplyFilter, Sort or
 * SetStyle. Grid edits and cell clearing change the bound objects directly. Loads, deletes,
 * pastes, splits and validation are raised as events; subscribers do the work and write results
 * into the event args, which the view reads back. A typed value is checked twice: on each
 * keystroke through ValidatePartidaEditEvnt, and again when the cell is left through
 * ValidatePartidaChangeEvnt.
 */
using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.EventAggregator;
using AvisoEmbarque.Domain.Events;
using AvisoEmbarque.View.Interfaces;
using Equin.ApplicationFramework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AvisoEmbarque_WF.MainFormControls
{
    public partial class PartidasView : UserControl, IPartidasView
    {
        /// <summary>
        /// Holds the bound view for the grid; Sort, ApplyFilter, GetAllPartidas and
        /// GetPartidaFromRow all cast its DataSource back to the view type.
        /// </summary>
        public BindingSource bindingSource { get; set; } = new BindingSource();
        /// <summary>
        /// The last text-box editor the grid showed. The grid reuses this editor from cell to cell.
        /// TextChanged, ShowTooltipError and ChangeEditingControlColor all act on it, and it stays
        /// null until the first edit begins.
        /// </summary>
        private DataGridViewTextBoxEditingControl _dataGridViewTextBoxEditingControl;

        /// <summary>
        /// Each event hands its args to the subscribers and then reads back what they filled in:
        /// Cancel, NewValue or Partidas.
        /// </summary>
        public event EventHandler<PartidasArgs> DeletePartida;
        public event EventHandler<PartidasArgs> LoadPartidasEvnt;
        public event EventHandler<ValidatePartidaArgs> ValidatePartidaChangeEvnt;
        public event EventHandler<EditingPartidaArgs> ValidatePartidaEditEvnt;
        public event EventHandler<SplitPartidas_StartToSplitArgs> SplitPartidaEvnt;
        public event EventHandler<EventArgs> CleanPartidasEvent;
        public event EventHandler<ErrorEventArgs> ShowErrorEvent;
        public event EventHandler<PasteInGridEvent> PasteEvent;
        public event EventHandler<PartidasArgs> GetModelPartidas;

        /// <summary>
        /// Filled in initiContextMenu on Load and attached to the grid, so a right-click on the
        /// grid opens it.
        /// </summary>
        private ContextMenuStrip contextMenu = new ContextMenuStrip();
        /// <summary>
        /// Created once and reused for every validation message.
        /// </summary>
        private ToolTip toolTipError = new ToolTip();


        public PartidasView()
        {
            // Creates every designer control; the grid and the filter boxes must exist before the
            // lines below touch them.
            InitializeComponent();
            // Mono names generated columns after their DisplayName and generates them again when
            // the grid's handle is created, dropping SetStyle's work: the handle is made before
            // any binding, and each column takes its property's name, keeping its header.
            IntPtr gridHandle = DataGridViewPartidas.Handle;
            // Added after the handle exists, so it renames the columns that binding generates
            // later; see DataGridViewPartidas_ColumnAdded.
            DataGridViewPartidas.ColumnAdded += DataGridViewPartidas_ColumnAdded;
            // Each filter box is initialized with this control and given its prompt text.
            // ApplyFilter and CleanPartidas compare the box text against this placeholder.
            textBoxAutoCompleteTienda.Initialize(this);
            textBoxAutoCompleteTienda.SetPlaceHolder("Número de tienda");
            textBoxAutoCompleteSku.Initialize(this);
            textBoxAutoCompleteSku.SetPlaceHolder("Número de SKU");

            //Event Handlers
            this.MouseDown += Control_MouseDown;
            // A click on the background, the button bar or the button closes any open suggestion
            // list. The designer already wires the grid's MouseDown to
            // DataGridViewPartidas_MouseDown; Control_Focus is added to it here as a second
            // handler.
            flowLayoutPanel1.MouseDown += Control_MouseDown;
            DataGridViewPartidas.MouseDown += Control_Focus;
            ButtonSearch.MouseDown += Control_MouseDown;
            textBoxAutoCompleteTienda.GotFocus += Control_Focus;
            textBoxAutoCompleteSku.GotFocus += Control_Focus;

            // Pressing Return in either filter box filters the grid the same way the Buscar button
            // does.
            textBoxAutoCompleteTienda.ReturnPressedEvt += TextBox_ApplyFilter;
            textBoxAutoCompleteSku.ReturnPressedEvt += TextBox_ApplyFilter;
            // RowPostPaint draws the row numbers. EditingControlShowing hooks the key and text
            // handlers onto each cell editor.
            DataGridViewPartidas.RowPostPaint += DataGridViewPartidas_RowPostPaint;
            DataGridViewPartidas.EditingControlShowing += DataGridViewPartidas_EditingControlShowing;

        }
        /// <summary>
        /// Sorts by IdPadre ascending, so lines that share an IdPadre sit next to each other.
        /// Before BindData there is no view to sort.
        /// </summary>
        public void Sort()
        {
            var aggregateView = (AggregateBindingListView<Partida>)bindingSource.DataSource;
            aggregateView.ApplySort("IdPadre ASC");
        }
        /// <summary>
        /// Does nothing when no subscriber is attached. Otherwise the model is cleared first, then
        /// both boxes are emptied, and ApplyFilter re-runs with empty filters, which match every
        /// row.
        /// </summary>
        public void CleanPartidas()
        {
            if (CleanPartidasEvent != null)
            {
                CleanPartidasEvent(this, null);
                textBoxAutoCompleteSku.CleanTextBox();
                textBoxAutoCompleteTienda.CleanTextBox();
                ApplyFilter();
            }
        }
        /// <summary>
        /// Only digits and control characters such as Backspace reach the Cantidad editor. Setting
        /// Handled drops any other key. Keys in other columns pass through.
        /// </summary>
        private void EditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {

            // The digit filter applies only to the Cantidad column.
            int colNumb = DataGridViewPartidas.CurrentCell.ColumnIndex;

            if (DataGridViewPartidas.Columns[colNumb].Name.Equals("Cantidad"))
            {
                if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }

        }
        /// <summary>
        /// Only plain text cells get the handlers. Because the grid reuses one editor across cells,
        /// removing each handler before adding it keeps a single subscription. Without that, a
        /// keystroke would run the handler once per cell edited so far.
        /// </summary>
        private void DataGridViewPartidas_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (DataGridViewPartidas.CurrentCell != null)
            {
                if (DataGridViewPartidas.CurrentCell.EditType == typeof(DataGridViewTextBoxEditingControl))
                {
                    _dataGridViewTextBoxEditingControl = e.Control as DataGridViewTextBoxEditingControl;

                    // avoid add event duplicate if already added
                    _dataGridViewTextBoxEditingControl.KeyPress -= EditingControl_KeyPress;
                    _dataGridViewTextBoxEditingControl.KeyPress += new KeyPressEventHandler(EditingControl_KeyPress);
                    _dataGridViewTextBoxEditingControl.TextChanged -= EditingControl_TextChanged;
                    _dataGridViewTextBoxEditingControl.TextChanged += EditingControl_TextChanged;
                }
            }
        }
        /// <summary>
        /// Runs on every change to the editor text. Changing Text in here raises TextChanged again,
        /// so the handler re-enters once with the new text.
        /// </summary>
        private void EditingControl_TextChanged(object sender, EventArgs e)
        {
            int rowIndexNumb = DataGridViewPartidas.CurrentCell.RowIndex;
            int colNumb = DataGridViewPartidas.CurrentCell.ColumnIndex;
            string value = _dataGridViewTextBoxEditingControl.Text;
            string columnName = DataGridViewPartidas.Columns[colNumb].Name;

            if (DataGridViewPartidas.Columns[colNumb].Name.Equals("Cantidad"))
            {
                // An emptied Cantidad becomes "0" with the caret after it. For example, deleting
                // the only digit of "5" leaves "0" rather than a blank cell.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _dataGridViewTextBoxEditingControl.Text = "0";
                    value = _dataGridViewTextBoxEditingControl.Text;
                    _dataGridViewTextBoxEditingControl.SelectionStart = _dataGridViewTextBoxEditingControl.Text.Length;
                    _dataGridViewTextBoxEditingControl.SelectionLength = 0;
                }
            }

            Partida partidaToEdit = GetPartidaFromRow(rowIndexNumb);
            // The subscriber sees the row, the column and the typed text, and may replace NewValue
            // with a corrected text.
            EditingPartidaArgs args = new EditingPartidaArgs { ColNumber = colNumb, RowNumber = rowIndexNumb, ColumnName = columnName, NewValue = value, partida = partidaToEdit };

            if (ValidatePartidaEditEvnt != null)
            {
                ValidatePartidaEditEvnt(this, args);
            }

            // A rewrite by the subscriber replaces the editor text and puts the caret at the end.
            // An unchanged value leaves the editor alone, which keeps the caret where the user put
            // it.
            if (!value.Equals(args.NewValue))
            {
                _dataGridViewTextBoxEditingControl.Text = args.NewValue;
                _dataGridViewTextBoxEditingControl.SelectionStart = _dataGridViewTextBoxEditingControl.Text.Length;
                _dataGridViewTextBoxEditingControl.SelectionLength = 0;
            }
        }
        /// <summary>
        /// Example: a bound column named by its display text "No. orden", with DataPropertyName
        /// "NoOrdenCompra", keeps "No. orden" as its header and is renamed "NoOrdenCompra". That is
        /// why lookups such as Columns["Sku"] and the checks against "Cantidad" and "Contenedor"
        /// work. Unbound columns have an empty DataPropertyName and are left alone.
        /// </summary>
        private void DataGridViewPartidas_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column.DataPropertyName.Length > 0 && !e.Column.Name.Equals(e.Column.DataPropertyName))
            {
                e.Column.HeaderText = e.Column.Name;
                e.Column.Name = e.Column.DataPropertyName;
            }
        }
        private void DataGridViewPartidas_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Runs when the user leaves an edited cell. Setting Cancel from the subscriber's answer
        /// keeps the cell in edit mode until the value passes.
        /// </summary>
        private void DataGridViewPartidas_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int rowNumber = e.RowIndex;
            int colNumber = e.ColumnIndex;
            string columnName = DataGridViewPartidas.Columns[colNumber].Name;

            Partida partidaToEdit = GetPartidaFromRow(rowNumber);

            // FormattedValue is the text as the user typed it, before it is parsed into the bound
            // property.
            ValidatePartidaArgs args = new ValidatePartidaArgs { PartidaToValidate = partidaToEdit, RowNumber = rowNumber, ColNumber = colNumber, ColumnName = columnName, NewValue = e.FormattedValue.ToString(), Cancel = false };

            if (ValidatePartidaChangeEvnt != null)
            {
                ValidatePartidaChangeEvnt(this, args);
            }
            e.Cancel = args.Cancel;
        }

        private void TextBox_ApplyFilter(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// The suggestion lists are rebuilt from this batch alone, and the HashSets drop
        /// duplicates. Loading lines with SKUs "A", "A" and "B" offers "A" and "B"; SKUs from
        /// earlier loads are no longer offered.
        /// </summary>
        public void LoadPartidas(List<Partida> partidasToAdd)
        {
            PartidasArgs partidasToAddargs = new PartidasArgs() { Partidas = partidasToAdd };
            HashSet<string> skusSets = new HashSet<string>(partidasToAdd.Select(p => p.Sku));
            HashSet<string> tiendaSets = new HashSet<string>(partidasToAdd.Select(p => p.LugarTienda));
            textBoxAutoCompleteTienda.AutoCompleteSet = tiendaSets;
            textBoxAutoCompleteSku.AutoCompleteSet = skusSets;


            if (LoadPartidasEvnt != null)
            {
                LoadPartidasEvnt(this, partidasToAddargs);
            }
            // The subscriber has changed the model by now. Resetting with false redraws the values
            // but keeps the column layout.
            bindingSource.ResetBindings(false);
        }
        public List<int> SepararPartida(Partida partida)
        {
            return new List<int>();
        }
        /// <summary>
        /// The grid is bound to bindingSource, not to the view directly, so later resets and casts
        /// all go through the one source.
        /// </summary>
        public void BindData(BindingListView<Partida> dataSource)
        {
            bindingSource.DataSource = dataSource;
            DataGridViewPartidas.DataSource = bindingSource;

            bindingSource.ResetBindings(false);
        }
        /// <summary>
        /// The suggestions are updated before DeletePartida is raised, because
        /// DeleteFromAutocomplete counts this line in the model, and the model only loses it once
        /// the event runs.
        /// </summary>
        public void DeletePartidaAt(int position)
        {
            Partida partidaToDelete = GetPartidaFromRow(position);
            DeleteFromAutocomplete(partidaToDelete);

            List<Partida> partidasToDelete = new List<Partida>();
            partidasToDelete.Add(partidaToDelete);
            PartidasArgs args = new PartidasArgs();
            args.Partidas = partidasToDelete;

            if (DeletePartida != null)
            {
                DeletePartida(this, args);
            }
        }
        /// <summary>
        /// Deletes without touching the suggestion lists, unlike DeletePartidaAt.
        /// </summary>
        public void DeletePartidaFromModel(Partida partida)
        {
            List<Partida> partidasToDelete = new List<Partida>();
            partidasToDelete.Add(partida);
            PartidasArgs args = new PartidasArgs();
            args.Partidas = partidasToDelete;

            if (DeletePartida != null)
            {
                DeletePartida(this, args);
            }
        }
        /// <summary>
        /// A count of 1 means the line being deleted is the last one in the model with that value.
        /// For example, if SKU "X" appears in three lines, it stays offered until the third one is
        /// deleted.
        /// </summary>
        private void DeleteFromAutocomplete(Partida partidaToDelete)
        {
            IEnumerable<Partida> currentPartidas = getPartidasFromModel();
            //Quitar el sku si ya no existe en las partidas actualizadas
            var ocurrenciaSku = currentPartidas.Where(p => p.Sku.Equals(partidaToDelete.Sku)).ToList();
            var ocurrenciaTienda = currentPartidas.Where(p => p.LugarTienda.Equals(partidaToDelete.LugarTienda)).ToList();
            if (ocurrenciaSku.Count == 1)
            {
                textBoxAutoCompleteSku.AutoCompleteSet.Remove(partidaToDelete.Sku);
            }
            if (ocurrenciaTienda.Count == 1)
            {
                textBoxAutoCompleteTienda.AutoCompleteSet.Remove(partidaToDelete.LugarTienda);
            }
        }

        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            ApplyFilter();
        }
        /// <summary>
        /// Text equal to a placeholder counts as empty, and StartsWith("") is true, so an empty box
        /// filters nothing. Tienda "12" keeps stores "12" and "120" but not "312".
        /// </summary>
        private void ApplyFilter()
        {
            string tienda = textBoxAutoCompleteTienda.Text;
            string sku = textBoxAutoCompleteSku.Text;

            tienda = tienda.Equals(textBoxAutoCompleteTienda.PlaceHolder) ? string.Empty : tienda;
            sku = sku.Equals(textBoxAutoCompleteSku.PlaceHolder) ? string.Empty : sku;

            BindingListView<Partida> elementToFilter = (BindingListView<Partida>)bindingSource.DataSource;
            elementToFilter.ApplyFilter(part => part.LugarTienda.StartsWith(tienda) && part.Sku.StartsWith(sku));

            // If the filter hides every row while the model still has lines, the user is told and
            // the sort is skipped. An empty model gives no message.
            if (DataGridViewPartidas.Rows.Count == 0 && getPartidasFromModel().Count > 0)
            {
                showError("Filtro vacío", "Los filtros aplicados no regresan ningún valor, favor de limpiar o actualizar los filtros");
                return;
            }

            Sort();
        }

        /// <summary>
        /// Turns grid rows into Partida objects by publishing a ConvertPartidasMessage through the
        /// event aggregator. The handler fills PartidasObtenidas, which is returned.
        /// </summary>
        private IEnumerable<Partida> GetPartidasFromRows(int[] rowPositions)
        {
            List<DataRow> partidasToConvert = new List<DataRow>();

            foreach (var rowPosition in rowPositions)
            {
                DataGridViewRow row = this.DataGridViewPartidas.Rows[rowPosition];
                DataRow dataRow = (row.DataBoundItem as DataRowView).Row;
                partidasToConvert.Add(dataRow);
            }

            ConvertPartidasMessage message = new ConvertPartidasMessage(null, partidasToConvert);
            EventAggregator.Instance.Publish(message);

            return message.PartidasObtenidas;
        }

        /// <summary>
        /// Unwraps each ObjectView the bound view yields into its Partida.
        /// </summary>
        private IEnumerable<Partida> GetAllPartidas()
        {
            BindingListView<Partida> view = (BindingListView<Partida>)bindingSource.DataSource;
            List<Partida> result = new List<Partida>();

            foreach (ObjectView<Partida> objv in view)
            {
                result.Add(objv.Object);
            }
            return result;
        }

        /// <summary>
        /// A negative index, such as the -1 of a header cell, gives null. Otherwise the row's bound
        /// item must be an ObjectView&lt;Partida&gt;, which holds while the grid is bound through
        /// BindData.
        /// </summary>
        private Partida GetPartidaFromRow(int rowPosition)
        {
            if (rowPosition < 0)
            {
                return null;
            }
            DataGridViewRow row = this.DataGridViewPartidas.Rows[rowPosition];
            ObjectView<Partida> partidaView = (ObjectView<Partida>)row.DataBoundItem;
            return partidaView.Object;
        }

        //Method to show the row numbers on the row header
        private void DataGridViewPartidas_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Row index 0 is drawn as "1", centred in the header cell across the full row height,
            // in the control's font.
            DataGridView grid = sender as DataGridView;
            string rowIdx = (e.RowIndex + 1).ToString();

            StringFormat centerFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowIdx, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
        }
        /// <summary>
        /// A right-click on a cell moves a single-cell selection to the clicked cell, so the menu
        /// acts where the user clicked. A selection of several cells is kept, so menu commands
        /// still cover the whole range.
        /// </summary>
        private void DataGridViewPartidas_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = this.DataGridViewPartidas.HitTest(e.X, e.Y);
                if (hit.RowIndex > -1 && hit.ColumnIndex > -1)  //Selected the proper cell
                {
                    if (DataGridViewPartidas.SelectedCells != null && DataGridViewPartidas.SelectedCells.Count == 1) //Delete previous selectione
                    {
                        DataGridViewPartidas.ClearSelection();
                        DataGridViewPartidas.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Selected = true;
                    }
                }
            }
        }
        /// <summary>
        /// The menu is built on Load, not in the constructor.
        /// </summary>
        private void PartidasView_Load(object sender, EventArgs e)
        {
            initiContextMenu();
        }

        /// <summary>
        /// A suggestion list stays open only in the box that holds mouse capture, so a click inside
        /// that list does not close it.
        /// </summary>
        private void Control_Focus(object sender, EventArgs e)
        {
            if (!textBoxAutoCompleteSku.Capture)
            {
                textBoxAutoCompleteSku.HideList();
            }
            if (!textBoxAutoCompleteTienda.Capture)
            {
                textBoxAutoCompleteTienda.HideList();
            }
        }
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (!textBoxAutoCompleteSku.Capture)
            {
                textBoxAutoCompleteSku.HideList();
            }
            if (!textBoxAutoCompleteTienda.Capture)
            {
                textBoxAutoCompleteTienda.HideList();
            }
        }
        /// <summary>
        /// The shortcut texts are labels only. DataGridViewPartidas_KeyDown carries out the keys,
        /// and Ctrl+V and Ctrl+C there go to pegar_grid and copiar_grid directly.
        /// </summary>
        private void initiContextMenu()
        {
            ToolStripMenuItem mnuCopy = new ToolStripMenuItem("Copiar");
            mnuCopy.ShortcutKeyDisplayString = "Ctrl+C";
            ToolStripMenuItem mnuCut = new ToolStripMenuItem("Cortar");
            mnuCut.ShortcutKeyDisplayString = "Ctrl+X";
            ToolStripMenuItem mnuPaste = new ToolStripMenuItem("Pegar");
            mnuPaste.ShortcutKeyDisplayString = "Ctrl+V";
            ToolStripMenuItem mnuSuprCell = new ToolStripMenuItem("Suprimir celda");
            ToolStripMenuItem mnuDelRow = new ToolStripMenuItem("Eliminar renglones");
            mnuDelRow.ShortcutKeyDisplayString = "Ctrl+D";


            ToolStripMenuItem mnuSplit = new ToolStripMenuItem("Separar contenedor en");
            ToolStripMenuItem mnuSplit2 = new ToolStripMenuItem("Dos renglones");
            mnuSplit2.ShortcutKeyDisplayString = "F2";
            ToolStripMenuItem mnuSplit3 = new ToolStripMenuItem("Tres renglones");
            mnuSplit3.ShortcutKeyDisplayString = "F3";
            ToolStripMenuItem mnuSplit4 = new ToolStripMenuItem("Cuatro renglones");
            mnuSplit4.ShortcutKeyDisplayString = "F4";
            ToolStripMenuItem mnuSplit5 = new ToolStripMenuItem("Cinco renglones");
            mnuSplit5.ShortcutKeyDisplayString = "F5";
            ToolStripMenuItem mnuSplit10 = new ToolStripMenuItem("Diez renglones");
            mnuSplit10.ShortcutKeyDisplayString = "F10";
            // This item passes no row count, and split sends null, leaving the number of rows to
            // the subscriber.
            ToolStripMenuItem mnuSplitMulti = new ToolStripMenuItem("Múltiples renglones");
            mnuSplit.DropDownItems.AddRange(
            new ToolStripItem[] { mnuSplit2, mnuSplit3, mnuSplit4, mnuSplit5, mnuSplit10, mnuSplitMulti });


            //Mapeo del eventHandler
            mnuCopy.Click += mnuCopy_Click;
            mnuCut.Click += mnuCut_Click;
            mnuPaste.Click += mnuPaste_Click;
            mnuSuprCell.Click += mnuSuprCell_Click;
            mnuDelRow.Click += mnuDelRow_Click;

            mnuSplit2.Click += mnuSplit2_Click;
            mnuSplit3.Click += mnuSplit3_Click;
            mnuSplit4.Click += mnuSplit4_Click;
            mnuSplit5.Click += mnuSplit5_Click;
            mnuSplit10.Click += mnuSplit10_Click;
            mnuSplitMulti.Click += mnuSplitMulti_Click;


            // Items appear in this order, with Cut first. The split submenu is placed after a
            // separator.
            contextMenu.Items.AddRange(new ToolStripItem[] { mnuCut, mnuCopy, mnuPaste, mnuSuprCell, mnuDelRow, new ToolStripSeparator(), mnuSplit });
            contextMenu.Opening += contextMenu_Opening;
            DataGridViewPartidas.ContextMenuStrip = contextMenu;
        }
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu's commands may replace the rows, which Mono's grid can't do under an edit
            // in progress: the edit ends first, and a value that fails validation is dropped.
            if (DataGridViewPartidas.IsCurrentCellInEditMode && !DataGridViewPartidas.EndEdit())
            {
                DataGridViewPartidas.CancelEdit();
                DataGridViewPartidas.EndEdit();
            }
        }
        #region ~ClickEvents ~
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            copiar_grid();
        }
        private void mnuCut_Click(object sender, EventArgs e)
        {
            cut_cells();
        }
        private void mnuPaste_Click(object sender, EventArgs e)
        {
            pegar_grid();
        }
        private void mnuSuprCell_Click(object sender, EventArgs e)
        {
            // Clear the selected cells.
            clear_cells();
        }
        /// <summary>
        /// All partidas are collected before any delete runs, so deletes that reshape the grid
        /// cannot change which rows are picked up. These deletes leave the suggestion lists
        /// untouched.
        /// </summary>
        private void mnuDelRow_Click(object sender, EventArgs e)
        {
            List<int> rowsIndices = getSelectedRowIndex();
            List<Partida> partidasToDelete = new List<Partida>();
            foreach (int i in rowsIndices)
            {
                partidasToDelete.Add(GetPartidaFromRow(i));
            }

            foreach (Partida p in partidasToDelete)
            {
                DeletePartidaFromModel(p);
            }
        }
        private void mnuSplit10_Click(object sender, EventArgs e)
        {
            split(10);
        }
        private void mnuSplit5_Click(object sender, EventArgs e)
        {
            split(5);
        }
        private void mnuSplit4_Click(object sender, EventArgs e)
        {
            split(4);
        }
        private void mnuSplit3_Click(object sender, EventArgs e)
        {
            split(3);
        }
        private void mnuSplit2_Click(object sender, EventArgs e)
        {
            split(2);
        }
        private void mnuSplitMulti_Click(object sender, EventArgs e)
        {
            split(null);
        }
        #endregion
        /// <summary>
        /// Copies the selection first, then clears it, so the clipboard holds the values from
        /// before they were cleared.
        /// </summary>
        public void cut_cells()
        {
            copiar_grid();
            clear_cells();
        }
        /// <summary>
        /// Only Contenedor and Cantidad cells are cleared; selected cells in other columns keep
        /// their values. Clearing Contenedor also blanks the line's TipoEntrega. Cantidad is set to
        /// 0 on the object, and Refresh repaints from the objects.
        /// </summary>
        public void clear_cells()
        {
            // Loop over the selected cells.
            int num_cells = DataGridViewPartidas.GetCellCount(DataGridViewElementStates.Selected);
            if (num_cells > 0)
            {
                for (int i = 0; i < num_cells; i++)
                {
                    DataGridViewCell cell = DataGridViewPartidas.SelectedCells[i];
                    if (cell != null)
                    {
                        string columnName = DataGridViewPartidas.Columns[cell.ColumnIndex].Name;
                        Partida partida = GetPartidaFromRow(cell.RowIndex);

                        if (columnName.Equals("Contenedor"))
                        {
                            partida.Contenedor = "";
                            partida.TipoEntrega = "";
                            DataGridViewPartidas.SelectedCells[i].Value = "";
                        }
                        else if (columnName.Equals("Cantidad"))
                        {
                            partida.Cantidad = 0;
                        }
                    }
                }
                DataGridViewPartidas.Refresh();
            }
        }
        /// <summary>
        /// Skipped while a filter box has focus, so that box handles its own copy. Select moves
        /// focus to the grid, and the grid's clipboard content is its selected cells, with tabs
        /// between columns and line breaks between rows.
        /// </summary>
        public void copiar_grid()
        {
            if (!textBoxAutoCompleteTienda.Focused && !textBoxAutoCompleteSku.Focused)
            {
                // Copy to the clipboard.
                DataGridViewPartidas.Select();
                DataObject data_object = DataGridViewPartidas.GetClipboardContent();

                // Put the data in the clipboard.
                if (data_object != null)
                    Clipboard.SetDataObject(data_object);
            }
        }
        /// <summary>
        /// A focused filter box receives the raw clipboard text. Otherwise the paste is described
        /// to the subscriber, and any exception is shown through showError rather than thrown.
        /// </summary>
        public void pegar_grid()
        {
            try
            {
                if (textBoxAutoCompleteTienda.Focused)
                {
                    string stringInClipboard = Clipboard.GetText();
                    textBoxAutoCompleteTienda.Text = stringInClipboard;
                }
                else if (textBoxAutoCompleteSku.Focused)
                {
                    string stringInClipboard = Clipboard.GetText();
                    textBoxAutoCompleteSku.Text = stringInClipboard;
                }
                else
                {
                    if (DataGridViewPartidas.SelectedCells != null)
                    {
                        List<int> rowsIndex = getSelectedRowIndex();
                        List<int> colIndex = getSelectedColIndex();
                        // With nothing selected there is no anchor cell, so nothing is pasted.
                        if (rowsIndex.Count == 0 || colIndex.Count == 0)
                        {
                            return;
                        }
                        //Copy the excel Content
                        string[] lines = getExcelClipboard();
                        // The paste starts at the topmost selected row, in the leftmost selected
                        // column. For example, a selection over rows 3 to 5 and columns 2 to 4
                        // starts at row 3, column 2, whatever the selection order.
                        int[][] aux = getPartidasIdToPasteIn(rowsIndex.Min(), lines.Count());
                        PasteInGridEvent args = new PasteInGridEvent()
                        {
                            ColumnName = DataGridViewPartidas.Columns[colIndex.Min()].Name,
                            IdsOfPartidasToPaste = aux[0],
                            RowsIndexToPaste = aux[1],
                            StringsToPaste = lines
                        };
                        if (PasteEvent != null)
                        {
                            PasteEvent(this, args);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.showError("Error al pegar", ex.Message);
            }
        }

        private void showError(string errorTitle, string errorMessage)
        {
            ErrorEventArgs args = new ErrorEventArgs()
            {
                ErrorTitle = errorTitle,
                ErrorMessage = errorMessage
            };

            if (ShowErrorEvent != null)
            {
                ShowErrorEvent(this, args);
            }
        }

        /// <summary>
        /// Returns two parallel arrays: [0] holds the Ids of the partidas, [1] holds their row
        /// indexes. The count is cut to the rows left below the start. With 10 rows, start 8 and 5
        /// lines to paste, amount = min(10 - 8, 5) = 2, giving rows 8 and 9.
        /// </summary>
        private int[][] getPartidasIdToPasteIn(int rowToPasteId, int numRowsToPaste)
        {
            int amount = DataGridViewPartidas.Rows.Count - rowToPasteId;
            amount = amount > numRowsToPaste ? numRowsToPaste : amount;

            int[] ids = new int[amount];
            int[] rows = new int[amount];
            int[][] toReturn = new int[2][];
            for (int i = 0; i < amount; i++)
            {
                ids[i] = GetPartidaFromRow(rowToPasteId + i).Id;
                rows[i] = rowToPasteId + i;
            }
            toReturn[0] = ids;
            toReturn[1] = rows;
            return toReturn;
        }

        private string[] getExcelClipboard()
        {
            //Remove trailing line break
            string[] stringSeparators = new string[] { "\r\n", "\n" };
            var dataObject = Clipboard.GetDataObject();
            string raw = (string)dataObject.GetData(DataFormats.Text);

            // Only one trailing "\r\n" or "\n" is removed. Spreadsheets end a copied block with it,
            // and keeping it would give an empty last line.
            foreach (string s in stringSeparators)
                if (raw != null && raw.EndsWith(s))
                {
                    raw = raw.Substring(0, raw.LastIndexOf(s));
                    break;
                }


            //Get the rows using the line break separator
            string[] rows = raw.Split(stringSeparators, System.StringSplitOptions.None);
            return rows;
        }

        /// <summary>
        /// The topmost selected row's partida is split. With no selection, PartidaToSplit is null
        /// and the event is still raised.
        /// </summary>
        public void split(int? numOfRows)
        {
            //Take the first partida to split and the number of rows to split them
            Partida partidaToSplit;
            List<int> rowsIndex = getSelectedRowIndex();

            if (rowsIndex.Count > 0)
            {
                int minRowIndex = rowsIndex.Min();
                partidaToSplit = GetPartidaFromRow(minRowIndex);
            }
            else
            {
                partidaToSplit = null;
            }

            SplitPartidas_StartToSplitArgs args = new SplitPartidas_StartToSplitArgs()
            {
                PartidaToSplit = partidaToSplit,
                NumberOfRows = numOfRows
            };

            if (SplitPartidaEvnt != null)
            {
                SplitPartidaEvnt(this, args);
            }
        }
        public void ShowTooltipError(string errorMessage, int row, int column)
        {
            // One ToolTip serves every call, shown for 3000 ms on the current editing control.
            toolTipError.SetToolTip(_dataGridViewTextBoxEditingControl, errorMessage);
            toolTipError.Show(errorMessage, _dataGridViewTextBoxEditingControl, 3000);
        }
        /// <summary>
        /// Sets a style on this one cell only, which overrides the column's default style.
        /// </summary>
        public void changeCellColor(int col, int row, Color color)
        {
            DataGridViewPartidas.Rows[row].Cells[col].Style.BackColor = color;
        }
        /// <summary>
        /// Does nothing until an editor has been shown at least once.
        /// </summary>
        public void ChangeEditingControlColor(Color color)
        {
            if (_dataGridViewTextBoxEditingControl != null)
            {
                _dataGridViewTextBoxEditingControl.ForeColor = color;
            }
        }
        /// <summary>
        /// Each call builds a new form around the partida.
        /// </summary>
        public ISepararMultiView getSepararMultiView(Partida partidaToSplit)
        {
            return new SepararMultiForm(partidaToSplit);
        }
        public ISepararMultiView getSepararNView(Partida partidaToSplit, int n)
        {
            return new SepararNForm(partidaToSplit, n);
        }

        /// <summary>
        /// Returns each selected row once, in the order the selection yields them, not sorted.
        /// Callers take Min or sort descending as they need.
        /// </summary>
        private List<int> getSelectedRowIndex()
        {
            List<int> rows = new List<int>();
            DataGridViewSelectedCellCollection collection = getSelectedCell();
            foreach (DataGridViewCell cell in collection)
            {
                int rowIndex = cell.RowIndex;
                if (!rows.Contains(rowIndex))
                {
                    rows.Add(rowIndex);
                }
            }
            return rows;

        }
        /// <summary>
        /// Returns each selected column once, in the same unsorted way as the row list.
        /// </summary>
        private List<int> getSelectedColIndex()
        {
            List<int> cols = new List<int>();
            DataGridViewSelectedCellCollection collection = getSelectedCell();
            foreach (DataGridViewCell cell in collection)
            {
                int colIndex = cell.ColumnIndex;
                if (!cols.Contains(colIndex))
                {
                    cols.Add(colIndex);
                }
            }
            return cols;

        }
        private DataGridViewSelectedCellCollection getSelectedCell()
        {
            DataGridViewSelectedCellCollection collection = this.DataGridViewPartidas.SelectedCells;
            if (collection != null)
            {
                return collection;
            }
            return null;
        }

        /// <summary>
        /// Looks up columns by property name, so it needs the columns that BindData generates. A
        /// missing name gives a null column and this throws. The style applied to the row headers
        /// is also used by three read-only columns, so those look like header cells.
        /// </summary>
        public void SetStyle()
        {
            DataGridViewPartidas.EnableHeadersVisualStyles = false;
            DataGridViewPartidas.AllowUserToResizeRows = false;
            DataGridViewPartidas.BackgroundColor = Color.Silver;
            DataGridViewPartidas.BorderStyle = BorderStyle.Fixed3D;
            DataGridViewPartidas.CellBorderStyle = DataGridViewCellBorderStyle.Raised;

            //Cell Style for the row numbers
            DataGridViewCellStyle rowStyle = new DataGridViewCellStyle();
            rowStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            rowStyle.BackColor = Color.FromArgb(255, 255, 192);
            rowStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowStyle.ForeColor = Color.Black;
            rowStyle.Format = "N2";
            rowStyle.NullValue = null;
            rowStyle.SelectionBackColor = SystemColors.Highlight;
            rowStyle.SelectionForeColor = SystemColors.HighlightText;
            rowStyle.WrapMode = DataGridViewTriState.True;
            DataGridViewPartidas.RowHeadersDefaultCellStyle = rowStyle;

            //Cell Style for the header row
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.Silver;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = Color.FromArgb(0, 0, 192);
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;

            DataGridViewPartidas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DataGridViewPartidas.ColumnHeadersHeight = 40;
            DataGridViewPartidas.ColumnHeadersDefaultCellStyle = headerStyle;

            //Style for the unlocked columns
            DataGridViewCellStyle st = new DataGridViewCellStyle();
            st.Alignment = DataGridViewContentAlignment.TopCenter;
            st.BackColor = Color.FromArgb(192, 255, 255);
            st.ForeColor = Color.Black;

            DataGridViewPartidas.Columns["Modelo"].DefaultCellStyle = rowStyle;
            DataGridViewPartidas.Columns["UpcEan"].DefaultCellStyle = rowStyle;
            DataGridViewPartidas.Columns["Color"].DefaultCellStyle = rowStyle;
            DataGridViewPartidas.Columns["NoOrdenCompra"].DefaultCellStyle = st;
            DataGridViewPartidas.Columns["LugarTienda"].DefaultCellStyle = st;
            DataGridViewPartidas.Columns["Sku"].DefaultCellStyle = st;
            DataGridViewPartidas.Columns["TipoEntrega"].DefaultCellStyle = st;

            DataGridViewPartidas.Columns["Modelo"].ReadOnly = true;
            DataGridViewPartidas.Columns["UpcEan"].ReadOnly = true;
            DataGridViewPartidas.Columns["Color"].ReadOnly = true;
            DataGridViewPartidas.Columns["NoOrdenCompra"].ReadOnly = true;
            DataGridViewPartidas.Columns["LugarTienda"].ReadOnly = true;
            DataGridViewPartidas.Columns["Sku"].ReadOnly = true;
            DataGridViewPartidas.Columns["TipoEntrega"].ReadOnly = true;
            DataGridViewPartidas.Columns["Talla"].ReadOnly = true;

            //Setting the tool tip for the containers
            AvisoEmbarque.Core.XMLPersistance persistance = new AvisoEmbarque.Core.XMLPersistance();
            // The container prefixes are joined with ", " into the Contenedor header tooltip.
            // Prefixes "AB" and "CD" give "AB, CD"; no prefixes give an empty list after the text.
            List<string> prefixes = persistance.GetContenedores().Select(row => row.Inicial).ToList();
            string toolTip = string.Empty;
            int cont = 0;
            foreach (string prefix in prefixes)
            {
                toolTip += ((cont++) == 0 ? "" : ", ") + prefix;
            }
            DataGridViewPartidas.Columns["Contenedor"].ToolTipText = "Recuerde que el contenedor debe comenzaro con:\n" + toolTip;
        }

        /// <summary>
        /// Selects the whole row so the failing line stands out. Any earlier selection is cleared
        /// first.
        /// </summary>
        public void showErrorInCell(int row, int col, string message)
        {
            DataGridViewPartidas.ClearSelection();
            DataGridViewPartidas.Rows[row].Selected = true;
        }

        public void ClearErrorInCell(int rowNumber, int colNumber, string message)
        {
            DataGridViewPartidas.ClearSelection();
        }

        /// <summary>
        /// The shortcuts are matched on KeyData, so the modifiers must match exactly: Ctrl+Shift+X
        /// is not Cut. SuppressKeyPress keeps the key from also reaching the grid as a character.
        /// </summary>
        private void DataGridViewPartidas_KeyDown(object sender, KeyEventArgs e)
        {
            // The shortcuts shown in the context menu run their items' handlers. Mono's grid begins
            // an edit on the key before this handler; it is dropped first, so that the command works
            // on the cell's own value, and the grid takes back the keyboard from the edit box.
            Dictionary<Keys, EventHandler> atajos = new Dictionary<Keys, EventHandler>
            {
                { Keys.Control | Keys.X, mnuCut_Click }, { Keys.Control | Keys.D, mnuDelRow_Click },
                { Keys.F2, mnuSplit2_Click }, { Keys.F3, mnuSplit3_Click }, { Keys.F4, mnuSplit4_Click },
                { Keys.F5, mnuSplit5_Click }, { Keys.F10, mnuSplit10_Click }
            };
            if (atajos.ContainsKey(e.KeyData))
            {
                if (DataGridViewPartidas.IsCurrentCellInEditMode)
                {
                    DataGridViewPartidas.CancelEdit();
                    DataGridViewPartidas.EndEdit();
                    DataGridViewPartidas.Focus();
                }
                atajos[e.KeyData](sender, e);
                e.SuppressKeyPress = true;
                return;
            }
            // Ctrl+C and Ctrl+V are handled outside the table, without the edit reset above.
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    copiar_grid();
                }
                else if (e.KeyCode == Keys.V)
                {
                    pegar_grid();
                }
            }
            else
            {
                // Delete with Shift or Alt still clears cells, because only Control is checked
                // here.
                if (e.KeyCode == Keys.Delete)
                {
                    // Delete the selected cells.
                    clear_cells();
                }
            }
        }

        private void textBoxAutoCompleteTienda_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// One row per partida and 11 columns. Indexes 1 to 10 hold the fields as strings, and
        /// index 0 is never written, so it stays null.
        /// </summary>
        public string[,] getTabla()
        {
            List<Partida> partidas = GetAllPartidas().ToList();
            int rows = partidas.Count;
            int cols = 11;
            string[,] aux = new string[rows, cols];
            int cont = 0;
            foreach (Partida p in partidas)
            {
                aux[cont, 1] = p.NoOrdenCompra;
                aux[cont, 2] = p.LugarTienda;
                aux[cont, 3] = p.Sku;
                aux[cont, 4] = p.Modelo;
                aux[cont, 5] = p.UpcEan;
                aux[cont, 6] = p.Color;
                aux[cont, 7] = p.Talla;
                aux[cont, 8] = p.Cantidad.ToString();
                aux[cont, 9] = p.TipoEntrega;
                aux[cont, 10] = p.Contenedor;
                cont++;
            }
            return aux;
        }

        /// <summary>
        /// Each delete goes through DeletePartidaAt, so the suggestion lists are updated line by
        /// line.
        /// </summary>
        public void DeleteSelectedPartida()
        {
            List<int> rowIndexes = getSelectedRowIndex();
            if (rowIndexes.Count > 0)
            {
                // The rows go from the bottom up, so that a delete never shifts a row still to go.
                foreach (int i in rowIndexes.OrderByDescending(r => r))
                {
                    this.DeletePartidaAt(i);
                }
            }
        }

        /// <summary>
        /// Asks a subscriber to put the model's lines into args.Partidas. ToList hands back a new
        /// list, so callers do not share the list with the model.
        /// </summary>
        public List<Partida> getPartidasFromModel()
        {
            PartidasArgs args = new PartidasArgs();
            if (GetModelPartidas != null)
            {
                GetModelPartidas(this, args);
            }
            return args.Partidas.ToList();
        }
    }
}
