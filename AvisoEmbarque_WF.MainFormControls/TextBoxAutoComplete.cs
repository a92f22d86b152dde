/*
 * A TextBox that suggests entries from AutoCompleteSet starting with its text, in a ListBox placed
 * below it. The ListBox has no parent until Initialize adds it to a container, and until then
 * suggestions never show. placeHolderVisible tells whether Text holds the grey placeholder rather
 * than input: entering clears the placeholder, leaving the box empty restores it, and while it
 * shows, text changes bring up no suggestions. Up and Down move through the list, a click or Enter
 * copies the selected entry into the box, and Enter also raises ReturnPressedEvt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AvisoEmbarque_WF.MainFormControls
{
    /// <summary>
    /// TextBox for a filter prefix. While the user types it lists the entries of AutoCompleteSet
    /// that start with the text, NoVisibleElements at a time; a click or Enter on one puts it in
    /// the box. While empty it shows PlaceHolder in grey.
    /// </summary>
    public class TextBoxAutoComplete : TextBox
    {
        private ListBox listBoxSugerencias = new ListBox();
        /// <summary>
        /// Starts false, so until SetPlaceHolder or CleanTextBox runs, every text change is treated
        /// as input.
        /// </summary>
        private bool placeHolderVisible;

        public event EventHandler ReturnPressedEvt;

        public HashSet<string> AutoCompleteSet { get; set; }
        public int NoVisibleElements { get; set; }
        public string PlaceHolder { get; set; }

        public TextBoxAutoComplete()
        {
            listBoxSugerencias.Visible = false;
            // Lets ShowList set an exact height instead of one rounded to whole items.
            listBoxSugerencias.IntegralHeight = false;
            listBoxSugerencias.Click += ListBoxSugerencias_Click;
        }

        /// <summary>
        /// The suggestion list is shown inside contenedor, below this box.
        /// </summary>
        public void Initialize(Control contenedor)
        {
            contenedor.Controls.Add(listBoxSugerencias);
        }

        public void SetPlaceHolder(string text)
        {
            PlaceHolder = text;
            CleanTextBox();
        }

        public void CleanTextBox()
        {
            HideList();
            // The flag is set before Text so that the TextChanged raised by writing the
            // placeholder doesn't open the list.
            placeHolderVisible = true;
            Text = PlaceHolder;
            ForeColor = Color.Gray;
        }

        public void HideList()
        {
            listBoxSugerencias.Visible = false;
        }

        protected override void OnEnter(EventArgs e)
        {
            if (placeHolderVisible)
            {
                placeHolderVisible = false;
                // Clearing Text raises TextChanged with the flag already false; ShowList then gets
                // empty text and hides the list.
                Text = string.Empty;
                ForeColor = SystemColors.WindowText;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // A box left empty gets its placeholder back; text that is only typed and kept is left
            // alone.
            if (string.IsNullOrEmpty(Text))
            {
                CleanTextBox();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!placeHolderVisible)
            {
                ShowList();
            }
        }

        private void ShowList()
        {
            // StartsWith is case-sensitive: with {"AB2", "AB1", "c"} and text "AB" the list is
            // ["AB1", "AB2"]; an empty text or a null set gives no suggestions.
            List<string> sugerencias = AutoCompleteSet == null || Text.Length == 0
                ? new List<string>()
                : AutoCompleteSet.Where(s => s.StartsWith(Text)).OrderBy(s => s).ToList();
            // Hidden when Initialize hasn't run, nothing matches, or the only match equals the
            // text, e.g. "AB1" typed with only "AB1" matching.
            if (listBoxSugerencias.Parent == null || sugerencias.Count == 0 || (sugerencias.Count == 1 && sugerencias[0].Equals(Text)))
            {
                HideList();
                return;
            }
            listBoxSugerencias.Items.Clear();
            listBoxSugerencias.Items.AddRange(sugerencias.ToArray());
            // The list goes right below the box, in the coordinates of the control that holds it.
            Point ubicacion = new Point(0, Height);
            // Adds the Location of this box and of each ancestor below the list's parent. Box at
            // (10, 20), height 20, inside a panel at (5, 5) that sits in the list's parent: (0,
            // 20) becomes (10, 40), then (15, 45).
            for (Control c = this; c != null && c != listBoxSugerencias.Parent; c = c.Parent)
            {
                ubicacion.Offset(c.Location);
            }
            listBoxSugerencias.Location = ubicacion;
            listBoxSugerencias.Width = Width;
            // ItemHeight 13, eight matches and NoVisibleElements 5 give 13 * 5 + 4 = 69 pixels;
            // the list scrolls for the rest.
            listBoxSugerencias.Height = listBoxSugerencias.ItemHeight * Math.Min(sugerencias.Count, NoVisibleElements) + 4;
            listBoxSugerencias.Visible = true;
            listBoxSugerencias.BringToFront();
        }

        private void Elegir(string sugerencia)
        {
            Text = sugerencia;
            // Puts the caret after the chosen text.
            SelectionStart = Text.Length;
            HideList();
        }

        private void ListBoxSugerencias_Click(object sender, EventArgs e)
        {
            if (listBoxSugerencias.SelectedItem != null)
            {
                Elegir(listBoxSugerencias.SelectedItem.ToString());
                // Clicking the list moved the focus there, so it is sent back to the box.
                Focus();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            bool listaVisible = listBoxSugerencias.Visible && listBoxSugerencias.Items.Count > 0;
            if (e.KeyCode == Keys.Down && listaVisible)
            {
                // SelectedIndex is -1 with nothing selected, so the first Down picks item 0; at
                // the last item it stays put. Up from -1 gives Max(-2, 0) = 0.
                listBoxSugerencias.SelectedIndex = Math.Min(listBoxSugerencias.SelectedIndex + 1, listBoxSugerencias.Items.Count - 1);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up && listaVisible)
            {
                listBoxSugerencias.SelectedIndex = Math.Max(listBoxSugerencias.SelectedIndex - 1, 0);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideList();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // With no selection Enter keeps the typed text; either way the list hides, the key
                // press is suppressed and ReturnPressedEvt is raised.
                if (listaVisible && listBoxSugerencias.SelectedItem != null)
                {
                    Elegir(listBoxSugerencias.SelectedItem.ToString());
                }
                HideList();
                e.SuppressKeyPress = true;
                ReturnPressedEvt?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
