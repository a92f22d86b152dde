/*
 * Runs the main window of the shipping notice (aviso de embarque). A notice is built from chosen
 * .inf lines or a saved XML session, and both paths go through cargarAviso. That method fills the
 * orders grid and the partidas view, then raises LoadShippingOrder with the earliest cancellation
 * date. Saving, generating the output file and deleting all read back the same two grids, and the
 * last two also raise events to the presenter. The total of pieces arrives through EventAggregator
 * rather than from the grids, and a timer raises UpdateDate with the current time.
 */
using AvisoEmbarque.Core;
using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.EventAggregator;
using AvisoEmbarque.View;
using AvisoEmbarque.View.Interfaces;
using AvisoEmbarque_WF.MainFormControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AvisoEmbarque
{
    /// <summary>
    /// Main window: the purchase orders, the general data, the delivery date and hour, the total of
    /// pieces and the partidas grid it is given.
    /// </summary>
    public partial class FormPrincipal : Form, IMainFormView
    {
        /// <summary>
        /// Injected grid of partidas; getSesion and cargarAviso read and replace its rows together
        /// with dataGridViewOrdenes.
        /// </summary>
        private readonly PartidasView partidasView;

        public event EventHandler<LoadedShipOrderArgs> LoadShippingOrder;
        public event EventHandler<UpdateDate> UpdateDate;
        public event EventHandler<UpdateDate> CreateInf;
        public event EventHandler DeleteShippingOrder;

        public IDeliveryDateTimeView DeliveryDateTimeView
        {
            get { return deliveryDateTimeView; }
        }

        public FormPrincipal(PartidasView partidasView)
        {
            // InitializeComponent must run first, because every control touched below is created
            // there.
            InitializeComponent();
            this.partidasView = partidasView;
            // BringToFront puts the Fill control at the front of the z-order, which WinForms docks
            // last, so it takes only the space left below the top-docked panelSuperior.
            partidasView.Dock = DockStyle.Fill;
            Controls.Add(partidasView);
            partidasView.BringToFront();

            // The label changes only through this message and is never recalculated from the
            // partidas grid.
            EventAggregator.Instance.Subscribe<CantidadChangeMessage>(m => labelTotalPiezas.Text = m.Cantidad.ToString());
            try
            {
                // A failed read is logged and reported, and the four text boxes stay as the
                // designer left them.
                DatosGeneralesVM datosGenerales = new XMLPersistance().getDatosGenerales();
                textBoxNumAplicacion.Text = datosGenerales.NumAplicacion;
                textBoxNumCliente.Text = datosGenerales.NumCliente;
                textBoxRfc.Text = datosGenerales.Rfc;
                textBoxNumProveedor.Text = datosGenerales.NumProveedor;
            }
            catch (Exception ex)
            {
                Logs.EscribirLog("Error al leer los datos generales: " + ex.Message);
                new NotifError("Error", ex);
            }
        }

        private DatosGeneralesVM getDatosGenerales()
        {
            return new DatosGeneralesVM(textBoxNumAplicacion.Text, textBoxNumCliente.Text, textBoxRfc.Text, textBoxNumProveedor.Text);
        }

        private void buttonGuardarDatos_Click(object sender, EventArgs e)
        {
            try
            {
                // The RFC is validated before saving, so if validaRFC throws, nothing is written.
                ValidacionInformacion.validaRFC(textBoxRfc.Text);
                new XMLPersistance().saveDatosGenerales(getDatosGenerales());
                Logs.EscribirLog("Se guardaron los datos generales");
            }
            catch (Exception ex)
            {
                Logs.EscribirLog("Error al guardar los datos generales: " + ex.Message);
                new NotifError("Error", ex);
            }
        }

        /// <summary>
        /// The chosen .inf files, then the chosen orders: one row per order in the orders grid and
        /// one partida per line. A line's 14 comma-separated fields are orden de compra,
        /// departamento, tipo de movimiento, fecha de cancelación, lugar-tienda, SKU, modelo,
        /// UPC/EAN, color, talla and cantidad; the last three are not read.
        /// </summary>
        private void buttonAbrir_Click(object sender, EventArgs e)
        {
            // Null means no file was chosen; otherwise every reader is disposed in the finally
            // block, even when the dialog is cancelled.
            StreamReader[] archivos = new Utilerias().AbrirArchivo();
            if (archivos == null)
            {
                return;
            }
            try
            {
                using (FormAddOrdenes formAddOrdenes = new FormAddOrdenes(archivos))
                {
                    if (formAddOrdenes.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    List<string[]> lineas = formAddOrdenes.listaOrdenesConsolidacion.Select(l => l.Split(',')).ToList();
                    // One header row per distinct pair of orden de compra and departamento, taken
                    // from the first line of each group; the same order with two departments gives
                    // two rows.
                    List<string[]> ordenes = lineas.GroupBy(l => l[0] + " - " + l[1]).Select(g => g.First()).ToList();
                    string[,] encabezados = new string[ordenes.Count, 8];
                    for (int i = 0; i < ordenes.Count; i++)
                    {
                        // Header columns follow the grid: orden, tipo (field 2), three blanks for
                        // embarque, factura and importe, departamento (field 1), today as shipping
                        // date, and cancellation (field 3). For example, "123,45,X,5/3/24,…" gives
                        // {"123","X","","","","45",today,"5/3/24"}.
                        string[] encabezado = { ordenes[i][0], ordenes[i][2], "", "", "", ordenes[i][1], DateTime.Today.ToString("dd/MM/yyyy"), ordenes[i][3] };
                        for (int j = 0; j < encabezado.Length; j++)
                        {
                            encabezados[i, j] = encabezado[j];
                        }
                    }
                    // Every line becomes a partida, not only the grouped ones; a line with fewer
                    // than 11 fields throws IndexOutOfRangeException, which the catch logs.
                    cargarAviso(encabezados, lineas.Select(l => new Partida(l[0], l[4], l[5], l[6], l[7], l[8], l[9], l[10])).ToList());
                }
            }
            catch (Exception ex)
            {
                Logs.EscribirLog("Error al cargar las órdenes de compra: " + ex.Message);
                new NotifError("Error", ex);
            }
            finally
            {
                foreach (StreamReader archivo in archivos)
                {
                    archivo.Dispose();
                }
            }
        }

        /// <summary>
        /// Replaces both grids and proposes a delivery date before the earliest cancellation date.
        /// </summary>
        private void cargarAviso(string[,] encabezados, List<Partida> partidas)
        {
            // Both grids are emptied before loading, so the new notice replaces the old one
            // instead of adding to it.
            dataGridViewOrdenes.Rows.Clear();
            partidasView.CleanPartidas();
            new Tabla().setTablaOrdenes(dataGridViewOrdenes, encabezados);
            partidasView.LoadPartidas(partidas);
            // Column 7 is parsed as "d/M/yy" (for example, "05/03/24" and "5/3/24" both parse),
            // and the earliest date wins; with no rows, Min throws and the caller's catch handles
            // it.
            DateTime fechaCancelacion = Enumerable.Range(0, encabezados.GetLength(0))
                .Min(i => DateTime.ParseExact(encabezados[i, 7], "d/M/yy", CultureInfo.InvariantCulture));
            LoadShippingOrder?.Invoke(this, new LoadedShipOrderArgs() { DueDate = fechaCancelacion, Today = DateTime.Now });
        }

        /// <summary>
        /// The orders of both grids, the general data shown and the chosen delivery date and hour.
        /// </summary>
        private Sesion getSesion()
        {
            // The current grid contents, including the user's edits, are regrouped into orders by
            // ArchivoSalida.
            List<OrdenCompraVM> ordenes = new ArchivoSalida().getOrdenesCompra(new Tabla().getTabla(dataGridViewOrdenes), partidasView.getTabla());
            // An unchosen date or hour passes as null instead of as a formatted string.
            return new Sesion(ordenes, getDatosGenerales(), deliveryDateTimeView.DeliveryDate?.ToString("dd/MM/yyyy"), deliveryDateTimeView.DeliveryTime?.ToString("HH:mm"));
        }

        private void buttonGenerar_Click(object sender, EventArgs e)
        {
            try
            {
                ArchivoSalida archivoSalida = new ArchivoSalida();
                string archivo = archivoSalida.generarArchivo(getSesion());
                if (archivoSalida.saveFileForm("txt", archivo))
                {
                    Logs.EscribirLog("Se creó el archivo " + archivoSalida.filepath);
                    // The presenter is told only when saveFileForm reports that the file was
                    // written; a cancelled dialog raises nothing.
                    CreateInf?.Invoke(this, new UpdateDate() { Now = DateTime.Now });
                }
            }
            catch (Exception ex)
            {
                Logs.EscribirLog("Error al generar el archivo: " + ex.Message);
                new NotifError("Error", ex);
            }
        }

        private void buttonGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                ArchivoSalida archivoSalida = new ArchivoSalida();
                if (archivoSalida.saveFileForm("xml", getSesion().toXML()))
                {
                    Logs.EscribirLog("Se guardó el aviso en " + archivoSalida.filepath);
                }
            }
            catch (Exception ex)
            {
                Logs.EscribirLog("Error al guardar el aviso: " + ex.Message);
                new NotifError("Error", ex);
            }
        }

        private void buttonAbrirAviso_Click(object sender, EventArgs e)
        {
            try
            {
                ArchivoSalida archivoSalida = new ArchivoSalida();
                string xml = archivoSalida.openFileForm("xml");
                // Null or empty means the open dialog gave no content, and the current notice is
                // left untouched.
                if (string.IsNullOrEmpty(xml))
                {
                    return;
                }
                Sesion sesion = (Sesion)new XmlSerializer(typeof(Sesion)).Deserialize(new StringReader(xml));
                // The saved orders are turned back into a header table and partidas, so an opened
                // notice takes the same path as one built from .inf files.
                cargarAviso(archivoSalida.setEncabezadoToTable(sesion.OrdenesCompra), archivoSalida.GetPartidasFromOC(sesion.OrdenesCompra));
                Logs.EscribirLog("Se abrió el aviso " + archivoSalida.filepath);
            }
            catch (Exception ex)
            {
                Logs.EscribirLog("Error al abrir el aviso: " + ex.Message);
                new NotifError("Error", ex);
            }
        }

        private void dataGridViewOrdenes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Column 3 holds the Factura/Remisión; a repeated one is pointed out beside the cell.
            if (e.ColumnIndex == 3 && !ValidacionView.ValidaFactura(dataGridViewOrdenes, e.RowIndex))
            {
                Rectangle celda = dataGridViewOrdenes.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                // The hint is placed at the cell's top-right corner, converted from grid
                // coordinates to screen coordinates.
                Point junto = dataGridViewOrdenes.PointToScreen(new Point(celda.Right, celda.Top));
                new HintForm("La Factura/Remisión ya está en otra orden de compra", junto.X, junto.Y);
            }
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            // The grids are cleared without asking the user; the presenter is then told so it can
            // reset the delivery data.
            dataGridViewOrdenes.Rows.Clear();
            partidasView.CleanPartidas();
            DeleteShippingOrder?.Invoke(this, EventArgs.Empty);
            Logs.EscribirLog("Se eliminó el aviso de embarque");
        }

        private void timerFecha_Tick(object sender, EventArgs e)
        {
            // Fires at the designer's interval of 60000 ms, one minute, so the presenter can react
            // to the passing time.
            UpdateDate?.Invoke(this, new UpdateDate() { Now = DateTime.Now });
        }
    }
}
