/*
 * Test doubles and user-simulation helpers that drive the Windows Forms program without a person
 * at the keyboard. The two fakes stand in for the error-message view and the split dialog.
 * Aplicacion joins the real main window and presenters to the fake error view. Usuario calls
 * protected keyboard and mouse handlers through reflection, and answers modal dialogs by polling
 * the open forms from a Forms timer while the triggering action blocks. That timer ticks on the UI
 * thread, so it can only reach a dialog while the dialog's own modal message loop is running
 * inside the action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AvisoEmbarque.Domain.Events;
using AvisoEmbarque.View.Interfaces;

namespace AvisoEmbarque.Tests
{
    /// <summary>
    /// Records the messages instead of showing them.
    /// </summary>
    public class FakeErrorMessageView : IErrorMessageView
    {
        /// <summary>
        /// Public list so tests can read the messages in arrival order; window titles are dropped.
        /// </summary>
        public List<string> Mensajes = new List<string>();

        public void ShowErrorMessageView(string windowTitle, string errorMessage)
        {
            Mensajes.Add(errorMessage);
        }
    }

    /// <summary>
    /// Split dialog driven by the test through its events.
    /// </summary>
    public class FakeSepararMultiView : ISepararMultiView
    {
        public List<int> Cantidades { get; set; }
        public bool OK { get; set; }
        /// <summary>
        /// Set by CloseForm so a test can check that the presenter closed the dialog.
        /// </summary>
        public bool Cerrada;

        public event EventHandler<SplitPartidas_ValidaRowCants> ValidateRowCantidadChangeEvnt;
        public event EventHandler<SplitPartidas_EndToSplitArgs> SetCantidadesToNewRows;
        public event EventHandler<SplitPartidas_ValidaRowCants> ValidateRowCantEditingEvnt;
        public event EventHandler<SplitPartidas_NumRowsArgs> ValidateNumRowsEditEvnt;

        public void StartView() { }
        public void ChangeColor_NewRowCant(Color color) { }
        public void CloseForm() { Cerrada = true; }
        public void ChangeColor_NumberOfRows(Color color) { }
        public void ShowError_NumberOfRows(string errorMessage) { }

        /// <summary>
        /// These raise the view events directly to replay a user's edits. A presenter must have
        /// subscribed first, because each event is invoked without a null check.
        /// </summary>
        public void CambiaCantidad(SplitPartidas_ValidaRowCants e) => ValidateRowCantidadChangeEvnt(this, e);
        public void Acepta(SplitPartidas_EndToSplitArgs e) => SetCantidadesToNewRows(this, e);
        public void EscribeRenglones(SplitPartidas_NumRowsArgs e) => ValidateNumRowsEditEvnt(this, e);
    }
}

namespace AvisoEmbarque.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using AvisoEmbarque.Domain.DeliveryDateTime;
    using AvisoEmbarque.Domain.EventAggregator;
    using AvisoEmbarque.Presenter;
    using AvisoEmbarque_WF.MainFormControls;
    using System.Windows.Forms;

    /// <summary>
    /// The main window with its presenters, joined as Program.Main joins them; messages go to a
    /// FakeErrorMessageView.
    /// </summary>
    public class Aplicacion : IDisposable
    {
        public readonly FakeErrorMessageView Errores = new FakeErrorMessageView();
        public readonly PartidasView Partidas = new PartidasView();
        public readonly FormPrincipal Ventana;

        public Aplicacion()
        {
            // The window is created first because the date presenter is built from its
            // DeliveryDateTimeView.
            Ventana = new FormPrincipal(Partidas);
            new MainFormPresenter(Ventana, Errores);
            new PartidasPresenter(Errores, Partidas);
            new DeliveryDateTimePresenter(Ventana.DeliveryDateTimeView, new DeliveryDateTimeValidator(), Errores);
            Ventana.Show();
        }

        public void Dispose()
        {
            // EventAggregator.Instance is shared by the whole process, so it is disposed together
            // with the window to keep one test's wiring out of the next.
            Ventana.Dispose();
            ((EventAggregator)EventAggregator.Instance).Dispose();
        }
    }

    /// <summary>
    /// What a user does to the windows: find a control by name, type a key, answer an open dialog.
    /// </summary>
    public static class Usuario
    {
        public static T Control<T>(Control raiz, string nombre) where T : Control
        {
            // Searches every descendant. It throws if no control has the name, and the cast throws
            // if the control has another type.
            return (T)raiz.Controls.Find(nombre, true).First();
        }

        public static void Tecla(Control control, Keys tecla)
        {
            // OnKeyDown is protected, so reflection calls it as though the key had been pressed.
            // Only KeyDown handlers run and no real input is queued.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new KeyEventArgs(tecla) });
        }

        public static void Clic(Control control, MouseButtons boton, int x, int y)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(boton, 1, x, y, 0) });
        }

        /// <summary>
        /// Types one character in control; false when the control refuses it.
        /// </summary>
        public static bool Caracter(Control control, char caracter)
        {
            var tecla = new KeyPressEventArgs(caracter);
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { tecla });
            // A KeyPress handler sets Handled when it rejects the character, so false means the
            // control refused it.
            return !tecla.Handled;
        }

        /// <summary>
        /// Answers every message box shown while accion runs, and returns their texts.
        /// </summary>
        public static List<string> Responder(DialogResult respuesta, Action accion)
        {
            var textos = new List<string>();
            var respondidas = new HashSet<Form>();
            // The box is found as the nested private MessageBoxForm type, and its text is read
            // from the private msgbox_text field. Both are looked up once, before accion starts.
            var texto = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            // Polling every 50 ms keeps going while a modal box's own message loop runs inside
            // accion, so boxes that appear one after another are all answered.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var caja in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == texto.DeclaringType && f.Visible).ToList())
                {
                    // A box stays open until its loop notices the DialogResult, so this set stops
                    // a box from being recorded twice on later ticks.
                    if (respondidas.Add(caja))
                    {
                        textos.Add((string)texto.GetValue(caja));
                        // Setting DialogResult on a modal form closes it and returns that value
                        // from its Show call.
                        caja.DialogResult = respuesta;
                    }
                }
            };
            timer.Start();
            // Disposing in finally stops the polling even when accion throws.
            try { accion(); } finally { timer.Dispose(); }
            return textos;
        }

        /// <summary>
        /// Types texto as the file name of the file dialog that accion opens, and confirms it; with
        /// no texto, cancels the dialog.
        /// </summary>
        public static void ResponderArchivo(string texto, Action accion)
        {
            // The file dialog runs inside a private DialogForm whose owner field points back at
            // the FileDialog. The name box and the buttons are private fields that are reached the
            // same way.
            var dueño = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic)
                .GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
            AlAbrir<Form>(form =>
            {
                var dialogo = (FileDialog)dueño.GetValue(form);
                // A null texto clicks cancel; otherwise the typed name is confirmed with the
                // open/save button.
                var campo = BindingFlags.Instance | BindingFlags.NonPublic;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", campo).GetValue(dialogo)).Text = texto;
                ((Button)typeof(FileDialog).GetField(texto == null ? "cancelButton" : "openSaveButton", campo).GetValue(dialogo)).PerformClick();
            }, accion, form => dueño.DeclaringType.IsInstanceOfType(form));
        }

        /// <summary>
        /// Runs responder on the first open form of type T once it shows, while accion waits for it.
        /// </summary>
        public static void AlAbrir<T>(Action<T> responder, Action accion, Func<T, bool> es = null) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // es narrows which form of type T counts; ResponderArchivo uses it to pick the
                // file dialog's form.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => es == null || es(f));
                // Waiting until the form is visible ensures its controls exist before responder
                // touches them.
                if (form != null && form.Visible)
                {
                    // The timer is stopped before responder runs, because a responder that itself
                    // blocks in a nested loop would otherwise be entered again on the next tick.
                    timer.Stop();
                    responder(form);
                }
            };
            timer.Start();
            try { accion(); } finally { timer.Dispose(); }
        }
    }
}
