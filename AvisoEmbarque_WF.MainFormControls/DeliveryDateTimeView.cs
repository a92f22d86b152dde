/*
 * Wraps a date picker and an hour list behind IDeliveryDateTimeView. Presenter-side setters raise
 * actualizando while they change the controls, so the change handlers ignore those edits. Only
 * user edits store the value and raise the selection events. Load raises
 * InitializeDeliveryDateTime, and the date picker stays disabled until a date is set.
 */
using AvisoEmbarque.View;
using AvisoEmbarque.View.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace AvisoEmbarque_WF.MainFormControls
{
    /// <summary>
    /// Delivery date picker and list of hours ("HH:00"). Only what the user picks raises events;
    /// values set by the presenter do not.
    /// </summary>
    public partial class DeliveryDateTimeView : UserControl, IDeliveryDateTimeView
    {
        private DateTime? deliveryDate;
        private DateTime? deliveryTime;
        /// <summary>
        /// True only while a setter is changing a control, so that ValueChanged and
        /// SelectedIndexChanged ignore the change.
        /// </summary>
        private bool actualizando;

        public event EventHandler<DeliveryDateTimeArgs> SelectDeliveryDate;
        public event EventHandler<DeliveryDateTimeArgs> SelectDeliveryTime;
        public event EventHandler<DeliveryDateTimeArgs> UpdateDeliveryHours;
        public event EventHandler InitializeDeliveryDateTime;

        public DeliveryDateTimeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null shows no date, and the picker stays disabled until there is one.
        /// </summary>
        public DateTime? DeliveryDate
        {
            get { return deliveryDate; }
            set
            {
                deliveryDate = value;
                actualizando = true;
                if (value.HasValue)
                {
                    dateTimePickerEntrega.CustomFormat = "dd/MM/yyyy";
                    // DateTimePicker throws if Value falls outside MinDate..MaxDate, so the range
                    // has to allow the date before it is set.
                    dateTimePickerEntrega.Value = value.Value;
                }
                else
                {
                    dateTimePickerEntrega.CustomFormat = " ";
                }
                dateTimePickerEntrega.Enabled = value.HasValue;
                actualizando = false;
            }
        }

        public DateTime DeliveryDateMax
        {
            get { return dateTimePickerEntrega.MaxDate; }
            set
            {
                actualizando = true;
                // Changing MinDate or MaxDate can pull the picker's Value into range and raise
                // ValueChanged, which the flag suppresses.
                dateTimePickerEntrega.MaxDate = value;
                actualizando = false;
            }
        }

        public DateTime DeliveryDateMin
        {
            get { return dateTimePickerEntrega.MinDate; }
            set
            {
                actualizando = true;
                dateTimePickerEntrega.MinDate = value;
                actualizando = false;
            }
        }

        public DateTime? DeliveryTime
        {
            get { return deliveryTime; }
            set
            {
                deliveryTime = value;
                actualizando = true;
                // Minutes are dropped, so 14:30 looks for "14:00"; a hour not in the list leaves
                // nothing selected, while the field keeps the full value.
                comboBoxHoras.SelectedItem = value?.ToString("HH:00");
                actualizando = false;
            }
        }

        public List<string> DeliveryHours
        {
            set
            {
                actualizando = true;
                comboBoxHoras.Items.Clear();
                if (value != null)
                {
                    comboBoxHoras.Items.AddRange(value.ToArray());
                }
                // The stored hour is selected again after the list is rebuilt; a null list leaves
                // the combo empty.
                comboBoxHoras.SelectedItem = deliveryTime?.ToString("HH:00");
                actualizando = false;
            }
        }

        private void DeliveryDateTimeView_Load(object sender, EventArgs e)
        {
            InitializeDeliveryDateTime?.Invoke(this, EventArgs.Empty);
        }

        private void dateTimePickerEntrega_ValueChanged(object sender, EventArgs e)
        {
            if (actualizando)
            {
                return;
            }
            // Only the date part is kept, and SelectDeliveryDate is raised before
            // UpdateDeliveryHours with the same arguments.
            deliveryDate = dateTimePickerEntrega.Value.Date;
            DeliveryDateTimeArgs args = new DeliveryDateTimeArgs { DeliveryDate = deliveryDate, Now = DateTime.Now };
            SelectDeliveryDate?.Invoke(this, args);
            UpdateDeliveryHours?.Invoke(this, args);
        }

        private void comboBoxHoras_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem becomes null when the list is cleared or when no item matches.
            if (actualizando || comboBoxHoras.SelectedItem == null)
            {
                return;
            }
            // The result has today's date with the chosen hour; for example, "09:00" gives 09:00
            // today.
            deliveryTime = DateTime.ParseExact(comboBoxHoras.SelectedItem.ToString(), "HH:mm", CultureInfo.InvariantCulture);
            SelectDeliveryTime?.Invoke(this, new DeliveryDateTimeArgs { DeliveryDate = deliveryDate, DeliveryTime = deliveryTime });
        }
    }
}
