/*
 * Starts the desktop application. It logs the start, installs handlers for unhandled exceptions,
 * builds the main form with its views and presenters, and runs the message loop. It logs the end
 * once the main form closes. Both handlers log the exception and show a generic Spanish error
 * message box.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using AvisoEmbarque.Core;
using AvisoEmbarque.Presenter;
using AvisoEmbarque_WF.MainFormControls;
using AvisoEmbarque.Domain.DeliveryDateTime;

namespace AvisoEmbarque
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs, the
        /// clipboard and other COM-based features.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Logs.EscribirLog("---------->Inicia la ejecución de la aplicación");
            // Has to be set before any form is created. It sends exceptions from UI event handlers
            // to ThreadException instead of the default error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += ApplicationOnThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Each presenter receives its views and the shared error view in its constructor, so
            // the views are created first. Nothing here calls the presenters afterwards.
            var partidasView = new PartidasView();
            var mainForm = new FormPrincipal(partidasView);
            var deliveryValidator = new DeliveryDateTimeValidator();
            var errorView = new ErrorMessageView();
            var mainFormPresenter = new MainFormPresenter(mainForm, errorView);
            var partidasPresenter = new PartidasPresenter(errorView, partidasView);
            var deliveryDatePresenter = new DeliveryDateTimePresenter(mainForm.DeliveryDateTimeView, deliveryValidator, errorView);

            // Blocks until the main form closes, so the closing log line is written only after
            // that.
            Application.Run(mainForm);
            Logs.EscribirLog("---------->Termina la ejecución de la aplicación ");
        }

        /// <summary>
        /// Raised for exceptions not caught on any thread. Unlike the other handler, its message
        /// box also includes the exception's own message text.
        /// </summary>
        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string message = $"Disculpe, Algo salió mal.\r\n{((Exception)e.ExceptionObject).Message}\r\nPor favor, contacte a soporte.";
            Logs.EscribirLog("ERROR: CurrentDomainOnUnhandledException" +
                "\nDateTimeOffset.Now: " + DateTimeOffset.Now.ToString() +
                "\nExceptionObject: " + e.ExceptionObject?.ToString());
            MessageBox.Show(message, @"Error inesperado");            
        }


        private static void ApplicationOnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string message = $"Disculpe, algo salió mal.\r\nPor favor, contacte a soporte.";
            Logs.EscribirLog("ERROR: ApplicationOnThreadException: " +
                "\nDateTimeOffset.Now: " + DateTimeOffset.Now.ToString() +
                "\nExcepción:" + e.Exception?.ToString() +
                "\nInnerException: " + e.Exception.InnerException?.ToString());
            MessageBox.Show(message, @"Error inesperado");            
        }
    }
}
