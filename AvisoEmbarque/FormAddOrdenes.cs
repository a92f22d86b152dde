/*
 * Lets the user pick purchase orders from comma-separated input streams and returns the chosen
 * orders and their lines to the caller. On load every stream is read to its end. Each distinct
 * order-and-department pair is listed in the left box, and each 14-field line is kept as a
 * partidasLeidas in lineas. Moving an order to the right box first runs validarConsolidado and
 * then validarFechaCancelacion against lineas; if either throws, the error is shown and the move
 * is skipped. Accepting copies the right box into listaOrdenes and the matching raw lines into
 * listaOrdenesConsolidacion, then closes with DialogResult.OK.
 */
using AvisoEmbarque.Core;
using AvisoEmbarque.Domain.DeliveryDateTime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AvisoEmbarque
{
    public partial class FormAddOrdenes : Form
    {        
        public System.IO.StreamReader[] Files;
        public List<string> listaOrdenes;
        public List<string> listaOrdenesConsolidacion;
        public List<string> ListOrden = new List<string>();      
        public List<string> Ordenes = new List<string>();
        /// <summary>
        /// Parsed 14-field lines from all streams. The validations and the accept step search only
        /// this list, so an order whose lines all had another field count can be listed but never
        /// added.
        /// </summary>
        List<partidasLeidas> lineas = new List<partidasLeidas>();

        public FormAddOrdenes(System.IO.StreamReader[] Files)
        {
            this.Files = Files;            
            InitializeComponent();
        }
               
        private void AñadirOrdenes_Load(object sender, EventArgs e)
        {
            Ordenes.Clear();

            // The streams are consumed here, and each reader is left positioned at its end.
            for (int counter = 0; counter < Files.Count(); counter++)
            {
                while (Files[counter].Peek() != -1)
                {
                    string lineaLeida = Files[counter].ReadLine();
                    string[] Linea = lineaLeida.Split(',');
                    try
                    {
                        // The order key is built before the field count is checked. A line with at
                        // least two fields therefore lists its order even when the line itself is
                        // rejected below, while a line with fewer fields throws on the index and
                        // ends in the catch. The key format 'order - department' is what the split
                        // and Trim in the validations and the match in btnAceptar_Click rely on.
                        if (!Ordenes.Contains(Linea[0] + " - " + Linea[1]))
                        {
                            Ordenes.Add(Linea[0] + " - " + Linea[1]);
                            ListOrden.Add(Linea[0] + '-' + Linea[1] + '-' +Linea[3]); //llenar la lista con las lineas que tengan las ordenes
                        }
                        if (Linea.Length == 14)
                        {
                            lineas.Add(new partidasLeidas(lineaLeida));
                        }
                        else
                        {
                            throw new Exception("Una de las líneas leídas no tiene los valores requeridos");
                        }
                    }
                    catch (Exception)
                    {
                        // A bad line is only logged, and reading continues with the next line of
                        // the same stream.
                        Logs.EscribirLog("La linea " + string.Join(" ", Linea) + " no se pude leer ");
                        continue;
                    }
                }
            }

            foreach (string OC in Ordenes)
            {
                LBoxOrdenesOrigen.Items.Add(OC);
            }
        }

        /// <summary>
        /// With orders already chosen, requires every line of the chosen orders plus the new one to
        /// share one department and store; for every order, requires the new order's lines to
        /// share one cancellation date. Throws on mismatch; never returns false.
        /// </summary>
        private bool validarConsolidado(string[] nuevaOrden)
        {
            bool Todobien = true;
            // obtengo todas las lineas que coincidan con la orden seleccionada o con los valores de las ordenes en el destino
            List<string> listDestination = LBoxOrdenesDestino.Items.OfType<string>().ToList();

            // The shared department-and-store check applies only once at least one order is
            // already chosen, so the first order added skips it.
            if (listDestination.Count >= 1)
            {
                List<partidasLeidas> linestoValidate = new List<partidasLeidas>();
                foreach (string item in listDestination)
                {
                    string[] Orden = item.Split('-');
                    var linestoAdd = lineas.Where(p => p.ordenCompra.Equals(Orden[0].Trim()) && p.departamento.Equals(Orden[1].Trim()));
                    linestoValidate.AddRange(linestoAdd);
                }
                linestoValidate.AddRange(lineas.Where(p => p.ordenCompra.Equals(nuevaOrden[0].Trim()) && p.departamento.Equals(nuevaOrden[1].Trim())));

                // Distinct tienda
                List<partidasLeidas> lineasDistintas = linestoValidate.GroupBy(p => new { p.departamento, p.tienda })
                    .Select(g => g.FirstOrDefault()).ToList();

                // There is one group per distinct department and store pair. For example, a chosen
                // order with department 12 and store 7 plus a new order with department 12 and
                // store 9 give two groups, and the addition is rejected. The first line of each
                // group is logged as a sample.
                if (lineasDistintas.Count > 1)
                {
                    Logs.EscribirLog("No se puede agregar la(s) orden(es) seleccionada(s), el departamento o tienda no coinciden");
                    printLogPartidas(lineasDistintas);
                    throw new Exception("No se puede agregar la(s) orden(es) seleccionada(s), el departamento o tienda no coinciden");
                }
            }
            {
                List<partidasLeidas> linestoValidate = new List<partidasLeidas>();
                linestoValidate.AddRange(lineas.Where(p => p.ordenCompra.Equals(nuevaOrden[0].Trim()) && p.departamento.Equals(nuevaOrden[1].Trim())));

                // Distinct fechaCancelacion
                List<partidasLeidas> lineasDistintas = linestoValidate.GroupBy(p => new { p.fechaCancelacion })
                    .Select(g => g.FirstOrDefault()).ToList();

                // More than one distinct cancellation date within one order rejects it, whichever
                // order is added.
                if (lineasDistintas.Count > 1)
                {
                    Logs.EscribirLog("La fecha de cancelación debe ser igual en la misma orden de compra");
                    printLogPartidas(lineasDistintas);
                    throw new Exception("La fecha de cancelación debe ser igual en la misma orden de compra");
                }
            }
            return Todobien;
        }
        /// <summary>
        /// Reads the date of the order's first cancellation-date group in the current culture's
        /// format. It throws if the order has no parsed lines, if the date cannot be converted, or
        /// if the validator returns null. Otherwise it only shows any warning text and lets the
        /// addition go on.
        /// </summary>
        private void validarFechaCancelacion(string[] v)
        {
            List<partidasLeidas> ComparacionFechas = new List<partidasLeidas>();
            ComparacionFechas.AddRange(lineas.Where(p => p.ordenCompra.Equals(v[0].Trim()) && p.departamento.Equals(v[1].Trim())));
            List<partidasLeidas> lineasDistintas = ComparacionFechas.GroupBy(p => new { p.fechaCancelacion })
                    .Select(g => g.FirstOrDefault()).ToList();
            DateTime fechaCancelacion;

            if (lineasDistintas.Count > 0)
            {
                fechaCancelacion = Convert.ToDateTime(lineasDistintas.ElementAt(0).fechaCancelacion, System.Globalization.CultureInfo.CurrentCulture);
            }
            else
            {
                throw new Exception("No se encontraron partidas con orden de compra " + v[0].Trim() + " y departamento " + v[1].Trim());
            }

            IDeliveryDateTimeValidator _deliveryValidator = new DeliveryDateTimeValidator();
            DateTime Date = DateTime.Now;
            string WarningMessage = _deliveryValidator.SoonInvalidWarningMessage(fechaCancelacion, Date);

            // A null result is treated as an expired order and blocks the addition.
            if (_deliveryValidator.getCloserDeliveryDate(Date, fechaCancelacion, Date) == null)
            {
                throw new Exception("La orden de compra está vencida");
            }

            if (!string.IsNullOrEmpty(WarningMessage))
            {
                // The warning is shown but nothing is thrown, so anadirOC still moves the order.
                new NotifError("Warning", new Exception(WarningMessage));
            }
        }
        /// <summary>
        /// Moves the selected chosen order back to the end of the source list with no validation.
        /// It then reselects the first remaining chosen order, so repeated clicks keep removing
        /// orders.
        /// </summary>
        private void btnBorrar_Click(object sender, EventArgs e)
        {
            try
            {
                if (LBoxOrdenesDestino.SelectedItem != null)
                {

                    string OC = LBoxOrdenesDestino.SelectedItem.ToString();
                    LBoxOrdenesOrigen.Items.Add(OC);
                    LBoxOrdenesDestino.Items.Remove(OC);
                }
                else
                {
                    throw new Exception("No se ha seleccionado orden de compra para borrar");
                }
                if (LBoxOrdenesDestino.Items.Count > 0)
                {
                    LBoxOrdenesDestino.SetSelected(0, true);
                }
            }
            catch (Exception ex)
            {
                new NotifError("Error", ex);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAnadir_Click(object sender, EventArgs e)
        {
            anadirOC();
        }

        /// <summary>
        /// Shared by the add button and a double click on the source list. Both validations run
        /// before either box changes, so a failed check leaves both boxes as they were and is only
        /// reported through NotifError.
        /// </summary>
        private void anadirOC()
        {
            try
            {
                if (LBoxOrdenesOrigen.SelectedItem == null)
                {
                    throw new Exception("No se ha seleccionado orden de compra para añadir");
                }
                string OC = LBoxOrdenesOrigen.SelectedItem.ToString();
                                
                // Only the message of the consolidation error is carried into the new exception.
                try { validarConsolidado(OC.Split('-')); } catch (Exception ex) { throw new Exception(ex.Message); }
                validarFechaCancelacion(OC.Split('-'));                                          

                LBoxOrdenesDestino.Items.Add(OC);
                LBoxOrdenesOrigen.Items.Remove(OC);

                // Selecting the first remaining item lets the user add orders by repeated clicks
                // without reselecting.
                if (LBoxOrdenesOrigen.Items.Count > 0)
                {
                    LBoxOrdenesOrigen.SetSelected(0, true);
                }
            }
            catch (Exception ex)
            {
                new NotifError("Error", ex);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                if (LBoxOrdenesDestino.Items.Count <= 0)
                {
                    throw new Exception("Debe añadir al menos una orden");
                }
                
                // The chosen orders are handed to the caller through listaOrdenes, and their whole
                // lines through listaOrdenesConsolidacion, after DialogResult is set to OK.
                listaOrdenes = LBoxOrdenesDestino.Items.OfType<string>().ToList();
                // Lines are matched by rebuilding the same 'order - department' key used for the
                // list items, so only 14-field lines of the chosen orders are returned.
                listaOrdenesConsolidacion = lineas.Where(p => listaOrdenes.Contains(p.ordenCompra + " - " + p.departamento)).Select(p => p.line).ToList();
                string ordenes = "";

                foreach(string o in listaOrdenes)
                {
                    ordenes = ordenes + "\n" + o;
                }

                Logs.EscribirLog("Se cargarán " + listaOrdenes.Count.ToString() + " órdenes: " + ordenes);
                // Setting DialogResult before Close lets the caller tell acceptance apart from
                // Cancelar, which closes without setting it.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                new NotifError("Error", ex);
                Logs.EscribirLog("Error al cargar órdenes de compra: ");
            }
        }

        /// <summary>
        /// Each value is padded to its column width so rows line up under the header. Longer values
        /// are not cut and shift the columns to the right.
        /// </summary>
        private void printLogPartidas(List<partidasLeidas> partidasValidacion)
        {

            string LogPartidas = "Fallo al intentar agregar las siguientes órdenes:\n|  Orden de compra  | Departamento |    Tienda    | Fecha Cancelacion | ";
            foreach (partidasLeidas p in partidasValidacion)
            {
                LogPartidas += string.Format("\n|{0}|{1}|{2}|{3}|", p.ordenCompra.PadRight(19), p.departamento.PadRight(14), p.tienda.PadRight(14), p.fechaCancelacion.PadRight(19));
            }
            Logs.EscribirLog(LogPartidas);
        }

        private void LBoxOrdenesOrigen_DoubleClick(object sender, EventArgs e)
        {
            anadirOC();
        }
    }

    /// <summary>
    /// Holds the fields of one input line that the validations use: positions 0, 1, 3 and 4 of the
    /// comma split. With any field count other than 14 the first constructor leaves every field
    /// null, and the second constructor leaves line null.
    /// </summary>
    class partidasLeidas
    {
        public string line;
        public string ordenCompra;
        public string departamento;
        public string fechaCancelacion;
        public string tienda;

        public partidasLeidas(string linea)
        {
            string[] Linea = linea.Split(',');
            if (Linea.Length == 14)
            {
                this.line = linea;
                this.ordenCompra = Linea[0];
                this.departamento = Linea[1];
                this.fechaCancelacion = Linea[3];
                this.tienda = Linea[4];
            }
        }

        public partidasLeidas(string ordenCompra, string departamento, string fechaCancelacion, string tienda)
        {
            this.ordenCompra = ordenCompra;
            this.departamento = departamento;
            this.fechaCancelacion = fechaCancelacion;
            this.tienda = tienda;
        }
    }
}
