/*
 * Holds the user's four general-data strings (application number, client number, RFC and supplier
 * number) behind plain get/set properties. The constructor that takes values and the copy
 * constructor also build an entity object from those values. printDatosGenerales writes the values
 * to the console, and ToString returns them as labelled text.
 */
using System;


namespace AvisoEmbarque.Core
{
    /**
     * Esta clase es la representación de los datos generales. Es
     * decir esta clase guarda los números de NumCliente, NumAplicacion,
     * RFC y NumProveedor del usuario.
     */
    public class DatosGeneralesVM
    {
        /// <summary>
        /// Only the two constructors with arguments set this, from the property values at that
        /// moment. The parameterless constructor leaves it null, and later property sets do not
        /// update it.
        /// </summary>
        private AvisoEmbarque.Entity.DatosGenerales _model;
        private String _numAplicacion;
        private String _numCliente;
        private String _rfc;
        private String _numProveedor;
        public String NumAplicacion
        {
            get { return _numAplicacion; }
            set { _numAplicacion = value; }
        }

        public String NumCliente
        {
            get { return _numCliente; }
            set { _numCliente = value; }
        }

        public String Rfc
        {
            get { return _rfc; }
            set { _rfc = value; }
        }

        public String NumProveedor
        {
            get { return _numProveedor; }
            set { _numProveedor = value; }
        }

        public DatosGeneralesVM()
        {

        }

        public DatosGeneralesVM(String numAplicacion , String numCliente , String rfc , String numProveedor)
        {
            this.NumAplicacion = numAplicacion;
            this.NumCliente = numCliente;
            this.Rfc = rfc;
            this.NumProveedor = numProveedor;
            // This runs after the four properties are assigned, so the entity receives the values
            // that were passed in.
            _model = new AvisoEmbarque.Entity.DatosGenerales(this.NumAplicacion, this.NumCliente, this.Rfc, this.NumProveedor);
        }

        /// <summary>
        /// Copies the four string references. Strings cannot change, so later sets on either
        /// instance do not affect the other. A null argument throws a NullReferenceException.
        /// </summary>
        public DatosGeneralesVM (DatosGeneralesVM datosGeneralesVM)
        {
            this.NumAplicacion = datosGeneralesVM.NumAplicacion;
            this.NumCliente = datosGeneralesVM.NumCliente;
            this.Rfc = datosGeneralesVM.Rfc;
            this.NumProveedor = datosGeneralesVM.NumProveedor;
            _model = new AvisoEmbarque.Entity.DatosGenerales(this.NumAplicacion, this.NumCliente, this.Rfc, this.NumProveedor);
        }

        public void printDatosGenerales()
        {
            Console.WriteLine("NumAplicacion: " + NumAplicacion);
            Console.WriteLine("NumCliente: " + NumCliente);
            Console.WriteLine("Rfc: " + Rfc);
            Console.WriteLine("NumProveedor: " + NumProveedor);
        }

        public override String ToString()
        {
            // Joins the labelled values with "\n" and adds no trailing newline. For example,
            // NumAplicacion "A1" produces text that starts with "NumAplicacion: A1\nNumCliente: ".
            var str = "";
            str += "NumAplicacion: " + NumAplicacion;
            str += "\nNumCliente: " + NumCliente;
            str += "\nRfc: " + Rfc;
            str += "\nnumProveedor: " + NumProveedor;
            return str;
        }
    }
}
