/*
 * Shows a small borderless pop-up with a message at a given screen position and closes it by
 * itself after four seconds. The constructor builds the controls, fills the label, places and
 * shows the form, then starts a timer whose single tick disposes the timer and closes the form.
 * Hovering over the form or its label only hides it, and the timer still closes it later. The
 * background is painted with a thin black rectangle along the client edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AvisoEmbarque
{
    public class HintForm : Form
    {
        private System.Windows.Forms.Label LabelMessage;
        private Timer timer = new Timer();
        private System.ComponentModel.IContainer components = null;

        public HintForm(string message, int locationX, int locationY)
        {
            Point p = new System.Drawing.Point(locationX, locationY);
            // Must run before the label is touched, because the label object is created inside
            // InitializeComponent.
            this.InitializeComponent();

            LabelMessage.Text = message;
            this.LabelMessage.Refresh();

            this.FormBorderStyle = FormBorderStyle.None;
            // The position takes effect because InitializeComponent sets StartPosition to Manual.
            this.Location = p;

            this.Show();

            timer.Interval = 4000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Dispose();
            this.Close();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            customBackgroundPainter(e, 1, Color.Black, 0);
        }

        private void customBackgroundPainter(PaintEventArgs e,
                int linethickness = 2, Color linecolor = new Color(), int offsetborder = 6)
        {
            // With the offset 0 passed by OnPaintBackground and the 155x52 client size, the
            // rectangle is (0, 0, 154, 51). The -1 keeps the right and bottom edges inside the
            // client area.
            Rectangle rectangulo = new Rectangle(offsetborder,
                  offsetborder,
                 this.ClientSize.Width - 1 - offsetborder * 2,
                 this.ClientSize.Height - 1 - offsetborder * 2);

            Pen lapiz = new Pen(new Color());
            lapiz.Width = linethickness;
            // A default, empty Color means no colour was given, so black is used instead.
            if (linecolor != new Color())
            {
                lapiz.Color = linecolor;
            }
            else
            {
                lapiz.Color = Color.Black;
            }

            e.Graphics.DrawRectangle(lapiz, rectangulo);
            lapiz.Dispose();
        }

        private void HintForm_MouseHover(object sender, EventArgs e)
        {
            Hide();
        }

        private void LabelMessage_MouseHover(object sender, EventArgs e)
        {
            Hide();
        }

        /// CODIGO DISENADOR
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
            this.LabelMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // 
            // LabelMessage
            // 
            this.LabelMessage.Location = new System.Drawing.Point(7, 6);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(140, 38);
            this.LabelMessage.TabIndex = 0;
            this.LabelMessage.Text = "Mensaje";
            this.LabelMessage.MouseHover += new System.EventHandler(this.LabelMessage_MouseHover);
            

            // 
            // HintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(155, 52);
            this.Controls.Add(this.LabelMessage);
            this.Name = "HintForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "HintForm";
            this.MouseHover += new System.EventHandler(this.HintForm_MouseHover);
            this.ResumeLayout(false);
        }

    }
}
