/*
 * Contract for a split dialog with the same quantities, OK flag and events as the multi-split
 * view, but with no row-count validation.
 */
using AvisoEmbarque.Domain;
using AvisoEmbarque.Domain.Events;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AvisoEmbarque.View.Interfaces
{
    public interface ISepararPartidaView
    {
        List<int> Cantidades { get; set; }
        bool OK { get; set; }

        event EventHandler<AvisoEmbarque.Domain.Events.SplitPartidas_ValidaRowCants> ValidateRowCantidadChangeEvnt;

        event EventHandler<AvisoEmbarque.Domain.Events.SplitPartidas_EndToSplitArgs> SetCantidadesToNewRows;

        void StartView();
        void ChangeColor_NewRowCant(Color color);
        void CloseForm();
        /// <summary>
        /// A public handler with the standard sender and EventArgs signature, so it can be
        /// subscribed to a text-changed event.
        /// </summary>
        void EditingControl_TextChanged(object sender, EventArgs e);
    }
}
