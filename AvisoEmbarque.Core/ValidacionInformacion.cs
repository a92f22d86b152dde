/*
 * Runs the checks a session must pass before the output file is written, and reports each failure
 * by throwing an Exception with a Spanish message. validaArchivoSalida is the main path. It counts
 * the partidas to be dropped and asks the user to confirm with a MessageBox. Then it checks each
 * order's header, raises CreateInf so a CreateInfMessage goes out through EventAggregator, and
 * strips the dropped partidas. Last, it rejects repeated invoice numbers. The date, hour and RFC
 * checks are public statics that are called on their own with the values to test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AvisoEmbarque.View;
using AvisoEmbarque.Domain.EventAggregator;
using System.Windows.Forms;

namespace AvisoEmbarque.Core
{
    public class ValidacionInformacion
    {

        /// <summary>
        /// Static and subscribed once by the static constructor, so it is not null when
        /// validaArchivoSalida raises it unless a handler is later removed.
        /// </summary>
        public static event EventHandler<UpdateDate> CreateInf;


        static ValidacionInformacion()
        {
            CreateInf += CreateInfMethod;
        }

        public static void CreateInfMethod(Object sender, UpdateDate e)
        {
            CreateInfMessage message = new CreateInfMessage(e.Now);
            EventAggregator.Instance.Publish(message);

            // After Publish, an empty or null Valid means the check passed. Any other text becomes
            // the exception, and that exception stops validaArchivoSalida at the current order.
            if (String.IsNullOrEmpty(message.Valid))
            {
                return;
            }

            throw new Exception(message.Valid);
        }

        public static void validaArchivoSalida(Sesion aSession)
        {
            List<OrdenCompraVM> ordenesCompra = aSession.OrdenesCompra;
            List<string> listaFacturas = new List<string>();

            List<PartidaVM> partidasValidacionContenedores = new List<PartidaVM>();
            List<string> mensajesError = new List<string>();
            int numPartidasEliminadas = 0;
            // This first pass only counts. Nothing is removed until the user answers, so choosing
            // No leaves the session unchanged. Example: one partida with a blank container and one
            // with quantity 0 give "Se eliminarán 2 partidas…".
            foreach (OrdenCompraVM ordenDeCompra in ordenesCompra)
            {
                foreach(PartidaVM partida in ordenDeCompra.Partidas)
                {
                    bool isPartidaAEliminar = removePartida(partida);
                    if(isPartidaAEliminar){
                        numPartidasEliminadas++;
                    }
                }
            }

            if(numPartidasEliminadas > 0)
            {
                
                DialogResult dialogResult = MessageBox.Show("Se eliminarán " + numPartidasEliminadas +" partidas con contenedor vacío o cantidad cero. ¿Desea continuar con la generación del archivo?",  "", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    
                }
                else if (dialogResult == DialogResult.No)
                {
                    throw new Exception("No se generó el archivo de salida");
                } 
            }
            // Orders are trimmed one after another. If a header check fails on a later order, the
            // orders before it have already lost their dropped partidas.
            foreach (OrdenCompraVM ordenDeCompra in ordenesCompra)
            {
                validaImporteTotal(ordenDeCompra.Header);
                validaNumEmbarque(ordenDeCompra.Header);
                validaFacturaRemision(ordenDeCompra.Header);
                DateTime now = DateTime.Now;
                // Raised once per order, each time with the current clock time.
                UpdateDate e = new UpdateDate() { Now = now };
                if (CreateInf != null)
                {
                    CreateInf(null, e);
                }
                listaFacturas.Add(ordenDeCompra.Header.FacturaRemision);
                List<PartidaVM> partidasAEliminar = new List<PartidaVM>();
                foreach (PartidaVM partida in ordenDeCompra.Partidas)
                {
                    // Collects every partida, including those about to be removed, for the
                    // container check below.
                    partidasValidacionContenedores.Add(partida);
                    bool isPartidaAEliminar = removePartida(partida);
                    if (isPartidaAEliminar)
                    {
                        partidasAEliminar.Add(partida);
                    }
                }

                // Removal happens after the enumeration because removing from a List while foreach
                // walks it throws InvalidOperationException.
                foreach(PartidaVM p in partidasAEliminar)
                {
                    ordenDeCompra.Partidas.Remove(p);
                }
                
                
            }
            validaContenedores(partidasValidacionContenedores);

            // Empty invoice numbers cannot reach this point, since validaFacturaRemision has
            // already thrown. Example: invoices A1, B2, A1 give the text " A1".
            IEnumerable<string> numeroFacturasRepetidas = validaNumFacturaDistintos(listaFacturas);
            if (numeroFacturasRepetidas.Count() > 0)
            {
                string numFacturasRepetidas = "";
                foreach (string num in numeroFacturasRepetidas)
                {
                    numFacturasRepetidas += " " + num;
                }
                throw new Exception("No se puede repetir en no de factura para varias órdenes de compra. Números repetidos: " + numFacturasRepetidas);
            }

            
        }

        /// <summary>
        /// Only applies when delivery is today. The chosen hour and minute are compared with now, so
        /// at 10:30 choosing 10:45 passes and 10:15 throws.
        /// </summary>
        public static void validaHoraEntrega(string horaEntrega, DateTime fechaEntrega, DateTime today)
        {
            DateTime FechaEntregaWithoutTime = new DateTime(fechaEntrega.Year, fechaEntrega.Month, fechaEntrega.Day, 0, 0, 0);
            DateTime TodayWithoutTime = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0);
            if (DateTime.Compare(FechaEntregaWithoutTime, TodayWithoutTime) == 0)
            {
                DateTime horaEntregaConvertida = Convert.ToDateTime(horaEntrega);
                horaEntregaConvertida = new DateTime(today.Year, today.Month, today.Day, horaEntregaConvertida.Hour, horaEntregaConvertida.Minute, 0);

                // today keeps its seconds, so at 10:30:20 a chosen 10:30 (that is, 10:30:00) is
                // earlier and throws.
                if (DateTime.Compare(today, horaEntregaConvertida) > 0)
                {
                    throw new Exception("La hora de entrega no puede ser antes de la hora actual. Seleccione  otra hora de entrega");
                }
            }
        }
        private static void validaFacturaRemision(EncabezadoVM encabezado)
        {
            try
            {
                string noFacturaRemision = encabezado.FacturaRemision;
                if (string.IsNullOrEmpty(noFacturaRemision))
                {
                    throw new Exception("El número de Factura/Remisión no puede estar vacío");
                }
            }
            catch (Exception ex)
            {

                // The outer message names only the order; the specific reason is in
                // InnerException.
                throw new Exception("Error en la orden " + encabezado.OrdenCompra, ex);
            }
        }

        /// <summary>
        /// Length must be 14 or 15, hyphens included, and the pattern must match the whole text.
        /// Returns true or throws; it never returns false.
        /// </summary>
        public static bool validaRFC(string strRfc)
        {
            bool isCorrect = false;
            if (strRfc.Length < 14)
            {
                throw new Exception("Faltan caracteres en el campo de RFC");
            }

            if (strRfc.Length > 15)
            {
                throw new Exception("Sobran caracteres en el campo de RFC");
            }

            // Three or four letters (Ñ and & allowed), a hyphen, six digits whose third digit is
            // 0–1 and whose fifth is 0–3, a hyphen, then three letters or digits. IgnoreCase also
            // accepts lower case. With 3 letters the length is 14, with 4 it is 15.
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"^[A-ZÑ&]{3,4}-[0-9]{2}[0-1][0-9][0-3][0-9]-[A-ZÑ0-9]{3}$",
                                      System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            System.Text.RegularExpressions.Match match = rx.Match(strRfc);

            if (match.Success)
            {
                isCorrect = true;
            }
            else
            {
                throw new Exception("RFC con formato incorrecto");
            }
            
            return isCorrect;
        }

        public static void validaImporteTotal(EncabezadoVM encabezado)
        {
            decimal result;
            // Parsing uses the current culture. "0.00" parses to zero and throws; negative amounts
            // pass. Empty or null text fails to parse and throws a message that does not name the
            // order.
            if(decimal.TryParse(encabezado.ImporteTotal, out result))
            {
                if(Decimal.Compare(result,0.0M) == 0)
                {
                    throw new Exception("El importe total de la orden " + encabezado.OrdenCompra + " no puede ser cero");

                }
            }else
            {
                throw new Exception("El importe total debe tener una cantidad numérica y no puede estar vacío");
            }
        }

        public static void validaNumEmbarque(EncabezadoVM encabezado)
        {
            try
            {
                string noEmbarque = encabezado.NumEmbarque;
                if (string.IsNullOrEmpty(noEmbarque))
                {
                    throw new Exception("El número de embarque no puede estar vacío");
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Error en la orden " + encabezado.OrdenCompra, ex);
            }
        }

        public static void validaFechaEntrega(DateTime fechaHoraEntrega, DateTime fechaCancelacion, DateTime now)
        {
            // The cutoff is 15:00 on the day before cancellation. With cancellation on a Thursday,
            // a Wednesday 15:00 delivery passes and Wednesday 15:01 throws.
            fechaCancelacion = fechaCancelacion.AddDays(-1);
            fechaCancelacion = new DateTime(fechaCancelacion.Year, fechaCancelacion.Month, fechaCancelacion.Day, 15, 0, 0);

            if ( DateTime.Compare(fechaHoraEntrega, fechaCancelacion) > 0)
            {
                throw new Exception("La fecha de entrega no puede ser en la fecha de cancelación o después");
            }
            
            DateTime fechaEntregaSinTime = new DateTime(fechaHoraEntrega.Year, fechaHoraEntrega.Month, fechaHoraEntrega.Day, 0, 0, 0);
            DateTime fechaHoy = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);

            if (DateTime.Compare(fechaHoy, fechaEntregaSinTime) > 0)
            {
                throw new Exception("La fecha de entrega no puede ser antes del día de hoy. Seleccione  otra fecha de entrega");
            }
            else if(DateTime.Compare(fechaHoy,fechaEntregaSinTime) == 0)
            {
                if (now.Hour == 15)
                {
                    if(now.Minute > 0)
                    {
                        throw new Exception("No se puede generar el archivo txt. Solo se puede generar en un horario de 07:00 a 15:00 hrs");
                    }
                }
                else if(now.Hour > 15)
                {
                    throw new Exception("No se puede generar el archivo txt. Solo se puede generar en un horario de 07:00 a 15:00 hrs");
                }
                

            }

            // Checked last, so a weekend date that already failed an earlier check reports that
            // earlier message.
            if (fechaHoraEntrega.DayOfWeek == DayOfWeek.Saturday)
            {
                throw new Exception("La fecha de entrega es Sábado, seleccione otra fecha ");
            }
            else if (fechaHoraEntrega.DayOfWeek == DayOfWeek.Sunday)
            {
                throw new Exception("La fecha de entrega es Domingo, seleccione otra fecha ");
            }
        }

        public static void validaContenedores(List<PartidaVM> partidas)
        {
            string mensajeValidaContenedores = "";
            List<PartidaVM> partidasValidacionIssue = new List<PartidaVM>();
            foreach (PartidaVM p in partidas)
            {
                if (string.IsNullOrWhiteSpace(p.Contenedor))
                {
                    mensajeValidaContenedores += " " + p.NoOrdencompra;
                    partidasValidacionIssue.Add(p);
                }

            }

            if (partidasValidacionIssue.Count > 0)
            {
            }

        }

        /// <summary>
        /// True when the container is blank or whitespace, or when the quantity is zero or
        /// negative.
        /// </summary>
        public static bool removePartida(PartidaVM partida)
        {
            if (string.IsNullOrWhiteSpace(partida.Contenedor) || !(partida.Cantidad > 0))
            {
                return true;
            }
            return false;
        }
        public static IEnumerable<string> validaNumFacturaDistintos(List<string> facturas)
        {
            // Deferred query, case-sensitive, using default string equality. It is evaluated again
            // each time it is enumerated, as by Count() and then foreach in validaArchivoSalida.
            var duplicates = facturas.GroupBy(x => x).Where(grouped => grouped.Count() > 1).Select(grouped => grouped.Key);
            return duplicates;
        }

    }
}
