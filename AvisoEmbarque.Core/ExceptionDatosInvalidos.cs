/*
 * Exception type for invalid data. Its three constructors pass an optional message and inner
 * exception straight to Exception.
 */
using System;

namespace AvisoEmbarque.Core
{
    [Serializable]
    public class ExceptionDatosInvalidos : Exception
    {
        public ExceptionDatosInvalidos()
        {
        }

        public ExceptionDatosInvalidos(String message) : base(message)
        {
        }

        public ExceptionDatosInvalidos(String message, Exception inner) : base(message, inner)
        {
        }
    }
}
