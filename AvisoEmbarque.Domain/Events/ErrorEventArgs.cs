/*
 * Event data carrying a title and a message that describe an error.
 */
using System;

namespace AvisoEmbarque.Domain.Events
{
    public class ErrorEventArgs : EventArgs
    {
        public string ErrorTitle { get; set; }
        public string ErrorMessage { get; set; }
    }
}
