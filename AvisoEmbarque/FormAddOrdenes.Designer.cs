using System;
using System.Drawing;
using System.Windows.Forms;

namespace AvisoEmbarque
{
    partial class FormAddOrdenes
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ListBox LBoxOrdenesOrigen;
        private ListBox LBoxOrdenesDestino;
        private Button btnCancelar;
        private Button btnAceptar;
        private Button btnAnadir;
        private Button btnBorrar;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddOrdenes));
            this.label1 = new Label();
            this.LBoxOrdenesOrigen = new ListBox();
            this.LBoxOrdenesDestino = new ListBox();
            this.btnCancelar = new Button();
            this.btnAceptar = new Button();
            this.btnAnadir = new Button();
            this.btnBorrar = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Lucida Sans", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(347, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Añada las ordenes de compra con las que desea trabajar";
            // 
            // LBoxOrdenesOrigen
            // 
            this.LBoxOrdenesOrigen.FormattingEnabled = true;
            this.LBoxOrdenesOrigen.Location = new Point(18, 47);
            this.LBoxOrdenesOrigen.Name = "LBoxOrdenesOrigen";
            this.LBoxOrdenesOrigen.Size = new Size(123, 212);
            this.LBoxOrdenesOrigen.TabIndex = 1;
            this.LBoxOrdenesOrigen.DoubleClick += new EventHandler(this.LBoxOrdenesOrigen_DoubleClick);
            // 
            // LBoxOrdenesDestino
            // 
            this.LBoxOrdenesDestino.FormattingEnabled = true;
            this.LBoxOrdenesDestino.Location = new Point(265, 47);
            this.LBoxOrdenesDestino.Name = "LBoxOrdenesDestino";
            this.LBoxOrdenesDestino.Size = new Size(123, 212);
            this.LBoxOrdenesDestino.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(313, 265);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(232, 265);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 4;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnAnadir
            // 
            this.btnAnadir.Location = new Point(166, 119);
            this.btnAnadir.Name = "btnAnadir";
            this.btnAnadir.Size = new Size(75, 23);
            this.btnAnadir.TabIndex = 5;
            this.btnAnadir.Text = ">> Añadir >>";
            this.btnAnadir.UseVisualStyleBackColor = true;
            this.btnAnadir.Click += new EventHandler(this.btnAnadir_Click);
            // 
            // btnBorrar
            // 
            this.btnBorrar.Location = new Point(166, 171);
            this.btnBorrar.Name = "btnBorrar";
            this.btnBorrar.Size = new Size(75, 23);
            this.btnBorrar.TabIndex = 6;
            this.btnBorrar.Text = "Borrar";
            this.btnBorrar.UseVisualStyleBackColor = true;
            this.btnBorrar.Click += new EventHandler(this.btnBorrar_Click);
            // 
            // FormAddOrdenes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(410, 303);
            this.Controls.Add(this.btnBorrar);
            this.Controls.Add(this.btnAnadir);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.LBoxOrdenesDestino);
            this.Controls.Add(this.LBoxOrdenesOrigen);
            this.Controls.Add(this.label1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormAddOrdenes";
            this.Text = "ASN Nordaza";
            this.Load += new EventHandler(this.AñadirOrdenes_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
