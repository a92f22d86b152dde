using System;
using System.Drawing;
using System.Windows.Forms;

namespace AvisoEmbarque
{
    partial class FormPrincipal
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelSuperior;
        private FlowLayoutPanel flowLayoutPanelComandos;
        private Button buttonAbrir;
        private Button buttonAbrirAviso;
        private Button buttonGuardar;
        private Button buttonGenerar;
        private Button buttonEliminar;
        private DataGridView dataGridViewOrdenes;
        private DataGridViewTextBoxColumn ColumnOrdenCompra;
        private DataGridViewTextBoxColumn ColumnTipo;
        private DataGridViewTextBoxColumn ColumnNumEmbarque;
        private DataGridViewTextBoxColumn ColumnFactura;
        private DataGridViewTextBoxColumn ColumnImporte;
        private DataGridViewTextBoxColumn ColumnDepto;
        private DataGridViewTextBoxColumn ColumnFechaEmbarque;
        private DataGridViewTextBoxColumn ColumnFechaCancelacion;
        private GroupBox groupBoxDatosGenerales;
        private Label labelNumAplicacion;
        private Label labelNumCliente;
        private Label labelRfc;
        private Label labelNumProveedor;
        private TextBox textBoxNumAplicacion;
        private TextBox textBoxNumCliente;
        private TextBox textBoxRfc;
        private TextBox textBoxNumProveedor;
        private Button buttonGuardarDatos;
        private Label labelEntrega;
        private AvisoEmbarque_WF.MainFormControls.DeliveryDateTimeView deliveryDateTimeView;
        private Label labelPiezas;
        private Label labelTotalPiezas;
        private Timer timerFecha;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelSuperior = new Panel();
            this.flowLayoutPanelComandos = new FlowLayoutPanel();
            this.buttonAbrir = new Button();
            this.buttonAbrirAviso = new Button();
            this.buttonGuardar = new Button();
            this.buttonGenerar = new Button();
            this.buttonEliminar = new Button();
            this.dataGridViewOrdenes = new DataGridView();
            this.ColumnOrdenCompra = new DataGridViewTextBoxColumn();
            this.ColumnTipo = new DataGridViewTextBoxColumn();
            this.ColumnNumEmbarque = new DataGridViewTextBoxColumn();
            this.ColumnFactura = new DataGridViewTextBoxColumn();
            this.ColumnImporte = new DataGridViewTextBoxColumn();
            this.ColumnDepto = new DataGridViewTextBoxColumn();
            this.ColumnFechaEmbarque = new DataGridViewTextBoxColumn();
            this.ColumnFechaCancelacion = new DataGridViewTextBoxColumn();
            this.groupBoxDatosGenerales = new GroupBox();
            this.labelNumAplicacion = new Label();
            this.labelNumCliente = new Label();
            this.labelRfc = new Label();
            this.labelNumProveedor = new Label();
            this.textBoxNumAplicacion = new TextBox();
            this.textBoxNumCliente = new TextBox();
            this.textBoxRfc = new TextBox();
            this.textBoxNumProveedor = new TextBox();
            this.buttonGuardarDatos = new Button();
            this.labelEntrega = new Label();
            this.deliveryDateTimeView = new AvisoEmbarque_WF.MainFormControls.DeliveryDateTimeView();
            this.labelPiezas = new Label();
            this.labelTotalPiezas = new Label();
            this.timerFecha = new Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOrdenes)).BeginInit();
            this.panelSuperior.SuspendLayout();
            this.groupBoxDatosGenerales.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelComandos
            // 
            this.flowLayoutPanelComandos.Controls.Add(this.buttonAbrir);
            this.flowLayoutPanelComandos.Controls.Add(this.buttonAbrirAviso);
            this.flowLayoutPanelComandos.Controls.Add(this.buttonGuardar);
            this.flowLayoutPanelComandos.Controls.Add(this.buttonGenerar);
            this.flowLayoutPanelComandos.Controls.Add(this.buttonEliminar);
            this.flowLayoutPanelComandos.Location = new Point(12, 6);
            this.flowLayoutPanelComandos.Name = "flowLayoutPanelComandos";
            this.flowLayoutPanelComandos.Size = new Size(640, 30);
            this.flowLayoutPanelComandos.TabIndex = 0;
            // 
            // buttonAbrir
            // 
            this.buttonAbrir.AutoSize = true;
            this.buttonAbrir.Name = "buttonAbrir";
            this.buttonAbrir.TabIndex = 0;
            this.buttonAbrir.Text = "Abrir .inf";
            this.buttonAbrir.Click += new EventHandler(this.buttonAbrir_Click);
            // 
            // buttonAbrirAviso
            // 
            this.buttonAbrirAviso.AutoSize = true;
            this.buttonAbrirAviso.Name = "buttonAbrirAviso";
            this.buttonAbrirAviso.TabIndex = 1;
            this.buttonAbrirAviso.Text = "Abrir aviso";
            this.buttonAbrirAviso.Click += new EventHandler(this.buttonAbrirAviso_Click);
            // 
            // buttonGuardar
            // 
            this.buttonGuardar.AutoSize = true;
            this.buttonGuardar.Name = "buttonGuardar";
            this.buttonGuardar.TabIndex = 2;
            this.buttonGuardar.Text = "Guardar";
            this.buttonGuardar.Click += new EventHandler(this.buttonGuardar_Click);
            // 
            // buttonGenerar
            // 
            this.buttonGenerar.AutoSize = true;
            this.buttonGenerar.Name = "buttonGenerar";
            this.buttonGenerar.TabIndex = 3;
            this.buttonGenerar.Text = "Generar archivo";
            this.buttonGenerar.Click += new EventHandler(this.buttonGenerar_Click);
            // 
            // buttonEliminar
            // 
            this.buttonEliminar.AutoSize = true;
            this.buttonEliminar.Name = "buttonEliminar";
            this.buttonEliminar.TabIndex = 4;
            this.buttonEliminar.Text = "Eliminar";
            this.buttonEliminar.Click += new EventHandler(this.buttonEliminar_Click);
            // 
            // dataGridViewOrdenes
            // 
            this.dataGridViewOrdenes.AllowUserToAddRows = false;
            this.dataGridViewOrdenes.AllowUserToDeleteRows = false;
            this.dataGridViewOrdenes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOrdenes.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnOrdenCompra, this.ColumnTipo, this.ColumnNumEmbarque, this.ColumnFactura,
                this.ColumnImporte, this.ColumnDepto, this.ColumnFechaEmbarque, this.ColumnFechaCancelacion});
            this.dataGridViewOrdenes.Location = new Point(12, 40);
            this.dataGridViewOrdenes.Name = "dataGridViewOrdenes";
            this.dataGridViewOrdenes.Size = new Size(640, 150);
            this.dataGridViewOrdenes.TabIndex = 1;
            this.dataGridViewOrdenes.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridViewOrdenes_CellEndEdit);
            // 
            // Columns of the orders grid, in the order of ArchivoSalida's header table
            // 
            this.ColumnOrdenCompra.HeaderText = "Orden de compra";
            this.ColumnOrdenCompra.Name = "ColumnOrdenCompra";
            this.ColumnOrdenCompra.ReadOnly = true;
            this.ColumnTipo.HeaderText = "Tipo";
            this.ColumnTipo.Name = "ColumnTipo";
            this.ColumnTipo.ReadOnly = true;
            this.ColumnNumEmbarque.HeaderText = "No. embarque";
            this.ColumnNumEmbarque.Name = "ColumnNumEmbarque";
            this.ColumnFactura.HeaderText = "Factura/Remisión";
            this.ColumnFactura.Name = "ColumnFactura";
            this.ColumnImporte.HeaderText = "Importe total";
            this.ColumnImporte.Name = "ColumnImporte";
            this.ColumnDepto.HeaderText = "Depto";
            this.ColumnDepto.Name = "ColumnDepto";
            this.ColumnDepto.ReadOnly = true;
            this.ColumnFechaEmbarque.HeaderText = "Fecha embarque";
            this.ColumnFechaEmbarque.Name = "ColumnFechaEmbarque";
            this.ColumnFechaCancelacion.HeaderText = "Fecha cancelación";
            this.ColumnFechaCancelacion.Name = "ColumnFechaCancelacion";
            this.ColumnFechaCancelacion.ReadOnly = true;
            // 
            // groupBoxDatosGenerales
            // 
            this.groupBoxDatosGenerales.Controls.Add(this.labelNumAplicacion);
            this.groupBoxDatosGenerales.Controls.Add(this.textBoxNumAplicacion);
            this.groupBoxDatosGenerales.Controls.Add(this.labelNumCliente);
            this.groupBoxDatosGenerales.Controls.Add(this.textBoxNumCliente);
            this.groupBoxDatosGenerales.Controls.Add(this.labelRfc);
            this.groupBoxDatosGenerales.Controls.Add(this.textBoxRfc);
            this.groupBoxDatosGenerales.Controls.Add(this.labelNumProveedor);
            this.groupBoxDatosGenerales.Controls.Add(this.textBoxNumProveedor);
            this.groupBoxDatosGenerales.Controls.Add(this.buttonGuardarDatos);
            this.groupBoxDatosGenerales.Location = new Point(664, 34);
            this.groupBoxDatosGenerales.Name = "groupBoxDatosGenerales";
            this.groupBoxDatosGenerales.Size = new Size(320, 156);
            this.groupBoxDatosGenerales.TabIndex = 2;
            this.groupBoxDatosGenerales.TabStop = false;
            this.groupBoxDatosGenerales.Text = "Datos generales";
            this.labelNumAplicacion.AutoSize = true;
            this.labelNumAplicacion.Location = new Point(10, 22);
            this.labelNumAplicacion.Text = "No. de aplicación:";
            this.textBoxNumAplicacion.Location = new Point(130, 19);
            this.textBoxNumAplicacion.Name = "textBoxNumAplicacion";
            this.textBoxNumAplicacion.Size = new Size(180, 20);
            this.labelNumCliente.AutoSize = true;
            this.labelNumCliente.Location = new Point(10, 48);
            this.labelNumCliente.Text = "No. de cliente:";
            this.textBoxNumCliente.Location = new Point(130, 45);
            this.textBoxNumCliente.Name = "textBoxNumCliente";
            this.textBoxNumCliente.Size = new Size(180, 20);
            this.labelRfc.AutoSize = true;
            this.labelRfc.Location = new Point(10, 74);
            this.labelRfc.Text = "RFC:";
            this.textBoxRfc.CharacterCasing = CharacterCasing.Upper;
            this.textBoxRfc.Location = new Point(130, 71);
            this.textBoxRfc.Name = "textBoxRfc";
            this.textBoxRfc.Size = new Size(180, 20);
            this.labelNumProveedor.AutoSize = true;
            this.labelNumProveedor.Location = new Point(10, 100);
            this.labelNumProveedor.Text = "No. de proveedor:";
            this.textBoxNumProveedor.Location = new Point(130, 97);
            this.textBoxNumProveedor.Name = "textBoxNumProveedor";
            this.textBoxNumProveedor.Size = new Size(180, 20);
            this.buttonGuardarDatos.Location = new Point(200, 124);
            this.buttonGuardarDatos.Name = "buttonGuardarDatos";
            this.buttonGuardarDatos.Size = new Size(110, 24);
            this.buttonGuardarDatos.Text = "Guardar datos";
            this.buttonGuardarDatos.Click += new EventHandler(this.buttonGuardarDatos_Click);
            // 
            // Delivery date and hour, and total of pieces
            // 
            this.labelEntrega.AutoSize = true;
            this.labelEntrega.Location = new Point(12, 204);
            this.labelEntrega.Text = "Fecha y hora de entrega:";
            this.deliveryDateTimeView.Location = new Point(150, 198);
            this.deliveryDateTimeView.Name = "deliveryDateTimeView";
            this.labelPiezas.AutoSize = true;
            this.labelPiezas.Location = new Point(400, 204);
            this.labelPiezas.Text = "Total de piezas:";
            this.labelTotalPiezas.AutoSize = true;
            this.labelTotalPiezas.Location = new Point(490, 204);
            this.labelTotalPiezas.Name = "labelTotalPiezas";
            this.labelTotalPiezas.Text = "0";
            // 
            // panelSuperior
            // 
            this.panelSuperior.Controls.Add(this.flowLayoutPanelComandos);
            this.panelSuperior.Controls.Add(this.dataGridViewOrdenes);
            this.panelSuperior.Controls.Add(this.groupBoxDatosGenerales);
            this.panelSuperior.Controls.Add(this.labelEntrega);
            this.panelSuperior.Controls.Add(this.deliveryDateTimeView);
            this.panelSuperior.Controls.Add(this.labelPiezas);
            this.panelSuperior.Controls.Add(this.labelTotalPiezas);
            this.panelSuperior.Dock = DockStyle.Top;
            this.panelSuperior.Name = "panelSuperior";
            this.panelSuperior.Size = new Size(1000, 232);
            // 
            // timerFecha
            // 
            this.timerFecha.Enabled = true;
            this.timerFecha.Interval = 60000;
            this.timerFecha.Tick += new EventHandler(this.timerFecha_Tick);
            // 
            // FormPrincipal
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 720);
            this.Controls.Add(this.panelSuperior);
            this.Name = "FormPrincipal";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Aviso de embarque";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOrdenes)).EndInit();
            this.groupBoxDatosGenerales.ResumeLayout(false);
            this.groupBoxDatosGenerales.PerformLayout();
            this.panelSuperior.ResumeLayout(false);
            this.panelSuperior.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
