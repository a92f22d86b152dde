namespace AvisoEmbarque_WF.MainFormControls
{
    partial class DeliveryDateTimeView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dateTimePickerEntrega = new System.Windows.Forms.DateTimePicker();
            this.comboBoxHoras = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // dateTimePickerEntrega
            // 
            this.dateTimePickerEntrega.CustomFormat = " ";
            this.dateTimePickerEntrega.Enabled = false;
            this.dateTimePickerEntrega.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEntrega.Location = new System.Drawing.Point(0, 3);
            this.dateTimePickerEntrega.Name = "dateTimePickerEntrega";
            this.dateTimePickerEntrega.Size = new System.Drawing.Size(110, 20);
            this.dateTimePickerEntrega.TabIndex = 0;
            this.dateTimePickerEntrega.ValueChanged += new System.EventHandler(this.dateTimePickerEntrega_ValueChanged);
            // 
            // comboBoxHoras
            // 
            this.comboBoxHoras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHoras.Location = new System.Drawing.Point(116, 3);
            this.comboBoxHoras.Name = "comboBoxHoras";
            this.comboBoxHoras.Size = new System.Drawing.Size(70, 21);
            this.comboBoxHoras.TabIndex = 1;
            this.comboBoxHoras.SelectedIndexChanged += new System.EventHandler(this.comboBoxHoras_SelectedIndexChanged);
            // 
            // DeliveryDateTimeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dateTimePickerEntrega);
            this.Controls.Add(this.comboBoxHoras);
            this.Name = "DeliveryDateTimeView";
            this.Size = new System.Drawing.Size(190, 28);
            this.Load += new System.EventHandler(this.DeliveryDateTimeView_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dateTimePickerEntrega;
        private System.Windows.Forms.ComboBox comboBoxHoras;
    }
}
