using AvisoEmbarque.Core;
using AvisoEmbarque.Domain.EventAggregator;
using AvisoEmbarque.View;
using AvisoEmbarque.View.Interfaces;
using AvisoEmbarque_WF.MainFormControls;
using System;
using System.Windows.Forms;

namespace AvisoEmbarque
{
    /// <summary>
    /// Main window: the purchase orders, the general data, the delivery date and hour, the total of
    /// pieces and the partidas grid it is given.
    /// </summary>
    public partial class FormPrincipal : Form, IMainFormView
    {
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
            InitializeComponent();
            this.partidasView = partidasView;
            partidasView.Dock = DockStyle.Fill;
            Controls.Add(partidasView);
            partidasView.BringToFront();

            EventAggregator.Instance.Subscribe<CantidadChangeMessage>(m => labelTotalPiezas.Text = m.Cantidad.ToString());
            try
            {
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

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            dataGridViewOrdenes.Rows.Clear();
            partidasView.CleanPartidas();
            DeleteShippingOrder?.Invoke(this, EventArgs.Empty);
            Logs.EscribirLog("Se eliminó el aviso de embarque");
        }

        private void timerFecha_Tick(object sender, EventArgs e)
        {
            UpdateDate?.Invoke(this, new UpdateDate() { Now = DateTime.Now });
        }
    }
}
