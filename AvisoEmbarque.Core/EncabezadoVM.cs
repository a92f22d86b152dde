/*
 * Holds one purchase-order header: six strings and two dates, with TipoMov normalized when it is
 * assigned. ArchivoSalida.getEncabezados fills a default instance column by column. OrdenCompraVM
 * then stores a copy made with the copy constructor. printEncabezado and getStringEncabezado build
 * the same pipe-separated, padded line; the first writes it to the console and the second returns
 * it.
 */
using System;

namespace AvisoEmbarque.Core
{
    public class EncabezadoVM
    {
        /// <summary>
        /// This is set only by the two constructors with arguments, from the property values at
        /// that moment. It stays null for a default instance and does not follow later property
        /// changes.
        /// </summary>
        private AvisoEmbarque.Entity.Encabezado _model;
        private String _ordenCompra;
        private String _tipoMov;
        private String _numEmbarque;
        private String _facturaRemision;
        private String _importeTotal;
        private String _depto;
        /// <summary>
        /// An unassigned date keeps DateTime.MinValue.
        /// </summary>
        private DateTime _fechaEmbarque;
        private DateTime _fechaCancelacion;

        public String OrdenCompra
        {
            get { return _ordenCompra; }
            set { _ordenCompra = value; }
        }
        public String TipoMov
        {
            get { return _tipoMov; }
            set {
                // Keeps only the first character and maps "P" to "M". For example, "PEDIDO"
                // becomes "M" and "Devolucion" becomes "D". An empty value throws
                // ArgumentOutOfRangeException, and null throws NullReferenceException.
                _tipoMov = value.Substring(0, 1) == "P" ? "M" : value.Substring(0, 1);
            }
        }
        public String NumEmbarque
        {
            get { return _numEmbarque; }
            set
            {
                _numEmbarque = value;
               
            }
        }
        public String FacturaRemision
        {
            get { return _facturaRemision; }
            set { _facturaRemision = value; }
        }
        public String ImporteTotal
        {
            get { return _importeTotal; }
            set { _importeTotal = value; }
        }

        public String Depto
        {
            get { return _depto; }
            set { _depto = value; }
        }

        public DateTime FechaEmbarque
        {
            get { return _fechaEmbarque; }
            set { _fechaEmbarque = value; }
        }
        public DateTime FechaCancelacion
        {
            get { return _fechaCancelacion; }
            set { _fechaCancelacion = value; }
        }

        public EncabezadoVM()
        {

        }

        public EncabezadoVM(String ordenCompra , String tipoMov , String numEmbarque , String facturaRemision , String importeTotal , String depto , DateTime fechaEmbarque , DateTime fechaCancelacion)
        {
            this.OrdenCompra = ordenCompra;
            this.TipoMov = tipoMov;
            this.NumEmbarque = numEmbarque;
            this.FacturaRemision = facturaRemision;
            this.ImporteTotal = importeTotal;
            this.Depto = depto;
            this.FechaEmbarque = fechaEmbarque;
            this.FechaCancelacion = fechaCancelacion;
            _model = new AvisoEmbarque.Entity.Encabezado(this.OrdenCompra, this.TipoMov, this.NumEmbarque, this.FacturaRemision, this.ImporteTotal, this.Depto, this.FechaEmbarque, this.FechaCancelacion);
        }

        /// <summary>
        /// TipoMov is copied as it is, already normalized or never assigned.
        /// </summary>
        public EncabezadoVM(EncabezadoVM encabezadoVM)
        {
            this.OrdenCompra = encabezadoVM.OrdenCompra;
            // Writes the backing field directly because the setter would throw on a null TipoMov.
            // A value that is already normalized would come through the setter unchanged anyway.
            this._tipoMov = encabezadoVM.TipoMov;
            this.NumEmbarque = encabezadoVM.NumEmbarque;
            this.FacturaRemision = encabezadoVM.FacturaRemision;
            this.ImporteTotal = encabezadoVM.ImporteTotal;
            this.Depto = encabezadoVM.Depto;
            this.FechaEmbarque = encabezadoVM.FechaEmbarque;
            this.FechaCancelacion = encabezadoVM.FechaCancelacion;
            _model = new AvisoEmbarque.Entity.Encabezado(this.OrdenCompra, this.TipoMov, this.NumEmbarque, this.FacturaRemision, this.ImporteTotal, this.Depto, this.FechaEmbarque, this.FechaCancelacion);
        }

        public void printEncabezado()
        {
            // Throws NullReferenceException if any string field is null, for example on a default
            // instance. PadLeft only sets a minimum width: a ten-character value padded to 5 stays
            // ten characters, which shifts the columns after it.
            Console.WriteLine(
                OrdenCompra.PadLeft(10) + "|"
                + TipoMov.PadLeft(10) + "|"
                + NumEmbarque.PadLeft(5) + "|"
                + FacturaRemision.PadLeft(5) + "|"
                + ImporteTotal.PadLeft(5) + "|"
                + Depto.PadLeft(5) + "|"
                + FechaEmbarque.ToShortDateString().PadLeft(10) + "|"
                + FechaCancelacion.ToShortDateString().PadLeft(10)
                );
        }

        /// <summary>
        /// Returns the same text that printEncabezado writes. ToShortDateString follows the current
        /// culture, so the date format depends on the machine's regional settings.
        /// </summary>
        public String getStringEncabezado()
        {
            var str = 
                OrdenCompra.PadLeft(10) + "|"
                + TipoMov.PadLeft(10) + "|"
                + NumEmbarque.PadLeft(5) + "|"
                + FacturaRemision.PadLeft(5) + "|"
                + ImporteTotal.PadLeft(5) + "|"
                + Depto.PadLeft(5) + "|"
                + FechaEmbarque.ToShortDateString().PadLeft(10) + "|"
                + FechaCancelacion.ToShortDateString().PadLeft(10);
            return str;
        }
    }
}
