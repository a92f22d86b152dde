/*
 * Keeps the shipment's Partida rows in a BindingList. When a row is added or deleted, the list is
 * reset, or a Cantidad changes, it sums every row's Cantidad. It then publishes the total as a
 * CantidadChangeMessage through the shared EventAggregator instance.
 */
using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.EventAggregator;
using Equin.ApplicationFramework;
using System;
using System.ComponentModel;
using System.Linq;

namespace AvisoEmbarque.Model
{
    public class PartidasModel
    {
        public BindingList<Partida> Partidas;
        public PartidasModel()
        {
            Partidas = new BindingList<Partida>();
            // The handler is attached only to this list instance, so assigning a new list to the
            // public Partidas field leaves the new list unobserved.
            Partidas.ListChanged += listOfParts_ListChanged;
        }

        public BindingListView<Partida> GetPartidaBindingListView()
        {
            return new BindingListView<Partida>(Partidas);
        }

        public Partida GetPartidaById(int id)
        {
            // Returns null when no row has the id; if ids repeat, the first match in list order
            // wins.
            return Partidas.Where(p => p.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// Republishes the full sum rather than a delta, so subscribers always see the current
        /// total even after adds, deletes, a reset (loading, splitting, clearing) or a Cantidad edit.
        /// </summary>
        void listOfParts_ListChanged(object sender, ListChangedEventArgs e)
        {
            // A change to any property other than Cantidad publishes nothing, because only changed
            // items carry a PropertyDescriptor and only the Cantidad name is matched.
            if (e.PropertyDescriptor != null && e.PropertyDescriptor.Name.Equals("Cantidad"))
            {
                int cantidadTotal = Partidas.Sum(p => p.Cantidad);
                CantidadChangeMessage message = new CantidadChangeMessage(cantidadTotal);
                EventAggregator.Instance.Publish<CantidadChangeMessage>(message);
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
            {
                int cantidadTotal = Partidas.Sum(p => p.Cantidad);
                CantidadChangeMessage message = new CantidadChangeMessage(cantidadTotal);
                EventAggregator.Instance.Publish<CantidadChangeMessage>(message);
            }
        }

    }
}
