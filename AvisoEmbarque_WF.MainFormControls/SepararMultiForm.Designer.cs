namespace AvisoEmbarque_WF.MainFormControls
{
    partial class SepararMultiForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelSku = new System.Windows.Forms.Label();
            this.labelTienda = new System.Windows.Forms.Label();
            this.labelCantidad = new System.Windows.Forms.Label();
            this.labelNumRenglones = new System.Windows.Forms.Label();
            this.textBoxNumRenglones = new System.Windows.Forms.TextBox();
            this.dataGridViewCantidades = new System.Windows.Forms.DataGridView();
            this.ColumnCantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonAceptar = new System.Windows.Forms.Button();
            this.buttonCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCantidades)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSku
            // 
            this.labelSku.AutoSize = true;
            this.labelSku.Location = new System.Drawing.Point(12, 12);
            this.labelSku.Name = "labelSku";
            this.labelSku.TabIndex = 0;
            // 
            // labelTienda
            // 
            this.labelTienda.AutoSize = true;
            this.labelTienda.Location = new System.Drawing.Point(12, 32);
            this.labelTienda.Name = "labelTienda";
            this.labelTienda.TabIndex = 1;
            // 
            // labelCantidad
            // 
            this.labelCantidad.AutoSize = true;
            this.labelCantidad.Location = new System.Drawing.Point(12, 52);
            this.labelCantidad.Name = "labelCantidad";
            this.labelCantidad.TabIndex = 2;
            // 
            // labelNumRenglones
            // 
            this.labelNumRenglones.AutoSize = true;
            this.labelNumRenglones.Location = new System.Drawing.Point(12, 80);
            this.labelNumRenglones.Name = "labelNumRenglones";
            this.labelNumRenglones.TabIndex = 3;
            this.labelNumRenglones.Text = "Número de renglones para dividir:";
            // 
            // textBoxNumRenglones
            // 
            this.textBoxNumRenglones.Location = new System.Drawing.Point(200, 77);
            this.textBoxNumRenglones.Name = "textBoxNumRenglones";
            this.textBoxNumRenglones.Size = new System.Drawing.Size(60, 20);
            this.textBoxNumRenglones.TabIndex = 4;
            this.textBoxNumRenglones.TextChanged += new System.EventHandler(this.textBoxNumRenglones_TextChanged);
            // 
            // dataGridViewCantidades
            // 
            this.dataGridViewCantidades.AllowUserToAddRows = false;
            this.dataGridViewCantidades.AllowUserToDeleteRows = false;
            this.dataGridViewCantidades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.ColumnCantidad });
            this.dataGridViewCantidades.Location = new System.Drawing.Point(12, 108);
            this.dataGridViewCantidades.Name = "dataGridViewCantidades";
            this.dataGridViewCantidades.Size = new System.Drawing.Size(248, 180);
            this.dataGridViewCantidades.TabIndex = 5;
            this.dataGridViewCantidades.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewCantidades_CellValidating);
            this.dataGridViewCantidades.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewCantidades_EditingControlShowing);
            // 
            // ColumnCantidad
            // 
            this.ColumnCantidad.HeaderText = "Cantidad";
            this.ColumnCantidad.Name = "ColumnCantidad";
            this.ColumnCantidad.Width = 150;
            // 
            // labelError
            // 
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(12, 294);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(248, 30);
            this.labelError.TabIndex = 6;
            // 
            // buttonAceptar
            // 
            this.buttonAceptar.Location = new System.Drawing.Point(104, 330);
            this.buttonAceptar.Name = "buttonAceptar";
            this.buttonAceptar.Size = new System.Drawing.Size(75, 23);
            this.buttonAceptar.TabIndex = 7;
            this.buttonAceptar.Text = "Aceptar";
            this.buttonAceptar.UseVisualStyleBackColor = true;
            this.buttonAceptar.Click += new System.EventHandler(this.buttonAceptar_Click);
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.CausesValidation = false;
            this.buttonCancelar.Location = new System.Drawing.Point(185, 330);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(75, 23);
            this.buttonCancelar.TabIndex = 8;
            this.buttonCancelar.Text = "Cancelar";
            this.buttonCancelar.UseVisualStyleBackColor = true;
            this.buttonCancelar.Click += new System.EventHandler(this.buttonCancelar_Click);
            // 
            // SepararMultiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(272, 365);
            this.Controls.Add(this.labelSku);
            this.Controls.Add(this.labelTienda);
            this.Controls.Add(this.labelCantidad);
            this.Controls.Add(this.labelNumRenglones);
            this.Controls.Add(this.textBoxNumRenglones);
            this.Controls.Add(this.dataGridViewCantidades);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.buttonAceptar);
            this.Controls.Add(this.buttonCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SepararMultiForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Separar partida";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCantidades)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSku;
        private System.Windows.Forms.Label labelTienda;
        private System.Windows.Forms.Label labelCantidad;
        private System.Windows.Forms.Label labelNumRenglones;
        protected System.Windows.Forms.TextBox textBoxNumRenglones;
        private System.Windows.Forms.DataGridView dataGridViewCantidades;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCantidad;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Button buttonAceptar;
        private System.Windows.Forms.Button buttonCancelar;
    }
}
