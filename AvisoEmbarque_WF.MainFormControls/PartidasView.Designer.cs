namespace AvisoEmbarque_WF.MainFormControls
{
    partial class PartidasView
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxAutoCompleteTienda = new TextBoxAutoComplete();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxAutoCompleteSku = new TextBoxAutoComplete();
            this.ButtonSearch = new System.Windows.Forms.Button();
            this.DataGridViewPartidas = new System.Windows.Forms.DataGridView();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewPartidas)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.textBoxAutoCompleteTienda);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.textBoxAutoCompleteSku);
            this.flowLayoutPanel1.Controls.Add(this.ButtonSearch);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(100);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(657, 59);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(163, 27);
            this.label1.Margin = new System.Windows.Forms.Padding(153, 7, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tienda:";
            // 
            // textBoxAutoCompleteTienda
            // 
            this.textBoxAutoCompleteTienda.AutoCompleteSet = null;
            this.textBoxAutoCompleteTienda.Location = new System.Drawing.Point(212, 23);
            this.textBoxAutoCompleteTienda.Name = "textBoxAutoCompleteTienda";
            this.textBoxAutoCompleteTienda.NoVisibleElements = 5;
            this.textBoxAutoCompleteTienda.PlaceHolder = null;
            this.textBoxAutoCompleteTienda.Size = new System.Drawing.Size(121, 20);
            this.textBoxAutoCompleteTienda.TabIndex = 5;
            this.textBoxAutoCompleteTienda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAutoCompleteTienda_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(339, 27);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "SKU:";
            // 
            // textBoxAutoCompleteSku
            // 
            this.textBoxAutoCompleteSku.AutoCompleteSet = null;
            this.textBoxAutoCompleteSku.Location = new System.Drawing.Point(377, 23);
            this.textBoxAutoCompleteSku.Name = "textBoxAutoCompleteSku";
            this.textBoxAutoCompleteSku.NoVisibleElements = 5;
            this.textBoxAutoCompleteSku.PlaceHolder = null;
            this.textBoxAutoCompleteSku.Size = new System.Drawing.Size(121, 20);
            this.textBoxAutoCompleteSku.TabIndex = 6;
            // 
            // ButtonSearch
            // 
            this.ButtonSearch.Location = new System.Drawing.Point(515, 23);
            this.ButtonSearch.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.ButtonSearch.Name = "ButtonSearch";
            this.ButtonSearch.Size = new System.Drawing.Size(75, 23);
            this.ButtonSearch.TabIndex = 4;
            this.ButtonSearch.Text = "Buscar";
            this.ButtonSearch.UseVisualStyleBackColor = true;
            this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
            // 
            // DataGridViewPartidas
            // 
            this.DataGridViewPartidas.AllowUserToAddRows = false;
            this.DataGridViewPartidas.BackgroundColor = System.Drawing.Color.Silver;
            this.DataGridViewPartidas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewPartidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridViewPartidas.Location = new System.Drawing.Point(1, 60);
            this.DataGridViewPartidas.Name = "DataGridViewPartidas";
            this.DataGridViewPartidas.Size = new System.Drawing.Size(657, 509);
            this.DataGridViewPartidas.TabIndex = 4;
            this.DataGridViewPartidas.VirtualMode = true;
            this.DataGridViewPartidas.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewPartidas_CellEndEdit);
            this.DataGridViewPartidas.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DataGridViewPartidas_CellValidating);
            this.DataGridViewPartidas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewPartidas_KeyDown);
            this.DataGridViewPartidas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridViewPartidas_MouseDown);
            // 
            // PartidasView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.DataGridViewPartidas);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "PartidasView";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(659, 570);
            this.Load += new System.EventHandler(this.PartidasView_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewPartidas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button ButtonSearch;
        private System.Windows.Forms.DataGridView DataGridViewPartidas;
        private TextBoxAutoComplete textBoxAutoCompleteTienda;
        private TextBoxAutoComplete textBoxAutoCompleteSku;
    }
}
