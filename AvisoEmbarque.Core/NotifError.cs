/*
 * Shows a message box listing the exception's message and then each inner exception's message, one
 * per line, starting with the outermost.
 */
using System;
using System.Windows.Forms;

namespace AvisoEmbarque.Core
{
    public class NotifError
    {
        public NotifError(String title, Exception exception)
        {
            var message = "";
            var ex = exception;
            message = ex.Message+"\n";
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
                message = message + ex.Message +"\n";
            }        

            MessageBox.Show(message, title);
        }
    }
}
