/*
 * Turns main-form events into EventAggregator messages, so subscribers such as the delivery
 * date/time presenter react to order loads, date updates, report requests and order deletion
 * without referencing the form. Report creation relies on subscribers running inside Publish: the
 * message returns with Valid filled in, and the message shown to the user is chosen from it.
 */
using System;
using AvisoEmbarque.Presenter.Interfaces;
using AvisoEmbarque.View;
using AvisoEmbarque.View.Interfaces;
using AvisoEmbarque.Domain.EventAggregator;
using AvisoEmbarque.Domain;

namespace AvisoEmbarque.Presenter
{
    public class MainFormPresenter : BasePresenter, IMainFormPresenter
    {
        private readonly IMainFormView mainFormView;
        private readonly IDeliveryDateTimeView deliveryDateTimeView;

        public MainFormPresenter(IMainFormView mainFormView, IErrorMessageView errorMessageView) : base(errorMessageView)
        {
            this.mainFormView = mainFormView;
            this.mainFormView.LoadShippingOrder += LoadedShippingOrder;
            this.mainFormView.UpdateDate += UpdateDate;
            this.mainFormView.CreateInf += CreateInf;
            this.mainFormView.DeleteShippingOrder += CleanDeliveryDateTimeView;

            deliveryDateTimeView = mainFormView.DeliveryDateTimeView;
        }

        public void CleanDeliveryDateTimeView(object sender, EventArgs e)
        {
            EventAggregator.Instance.Publish(new CleanOrderMessage());
        }

        public void LoadedShippingOrder(object sender, LoadedShipOrderArgs e)
        {
            EventAggregator.Instance.Publish(new LoadedOrderMessage(e.DueDate, e.Today));
        }

        public void UpdateDate(object sender, UpdateDate e)
        {
            EventAggregator.Instance.Publish(new UpdateDateMessage(e.Now));
        }

        public void CreateInf(object sender, UpdateDate e)
        {
            var evnt = new CreateInfMessage(e.Now);
            EventAggregator.Instance.Publish(evnt);
            // Null or empty Valid counts as success, and both outcomes are reported through
            // ShowErrorMessage.
            if (string.IsNullOrEmpty(evnt.Valid))
            {
                ShowErrorMessage("Crear archivo a enviar", "Archivo creado");
            }
            else
            {
                ShowErrorMessage("Crear archivo a enviar", "Error en fecha y hora de entrega");
            }
        }
    }
}
