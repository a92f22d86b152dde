/*
 * Header record for an order: six string fields plus two DateTime values, all filled by one
 * constructor whose parameter order differs from the property order.
 */
using System;

namespace AvisoEmbarque.Entity
{
    public class Encabezado
    {
        public string NoOrdenCompra { get; set; }
        public string TipoMov { get; set; }
        public DateTime FechaEmbarque { get; set; }
        public string NumEmbarque { get; set; }
        public string FacturaRemision { get; set; }
        /// <summary>
        /// Kept as a string, so no numeric parsing or validation happens here.
        /// </summary>
        public string ImporteTotal { get; set; }
        public string Depto { get; set; }
        public DateTime FechaCancelacion { get; set; }

        /// <summary>
        /// Both dates come last, after the six strings; swapping fechaEmbarque and fechaCancelacion
        /// still compiles because both are DateTime.
        /// </summary>
        public Encabezado(string ordenCompra, string tipoMov, string numEmbarque, string facturaRemision, string importeTotal, string depto, DateTime fechaEmbarque, DateTime fechaCancelacion)
        {
            NoOrdenCompra = ordenCompra;
            TipoMov = tipoMov;
            NumEmbarque = numEmbarque;
            FacturaRemision = facturaRemision;
            ImporteTotal = importeTotal;
            Depto = depto;
            FechaEmbarque = fechaEmbarque;
            FechaCancelacion = fechaCancelacion;
        }
    }
}
