/*
 * Contract for a split dialog that holds a list of integer quantities and an OK flag, and raises
 * validation events while quantities and the number of rows are edited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AvisoEmbarque.Domain.Events;

namespace AvisoEmbarque.View.Interfaces
{
    public interface ISepararMultiView
    {
        List<int> Cantidades { get; set; }
        bool OK { get; set; }

        event EventHandler<AvisoEmbarque.Domain.Events.SplitPartidas_ValidaRowCants> ValidateRowCantidadChangeEvnt;

        event EventHandler<AvisoEmbarque.Domain.Events.SplitPartidas_EndToSplitArgs> SetCantidadesToNewRows;

        void StartView();
        void ChangeColor_NewRowCant(Color color);
        void CloseForm();

        /// <summary>
        /// Color and error members for the number-of-rows input, which the single-partida split
        /// view does not have.
        /// </summary>
        void ChangeColor_NumberOfRows(Color color);
        void ShowError_NumberOfRows(string errorMessage);

        event EventHandler<AvisoEmbarque.Domain.Events.SplitPartidas_ValidaRowCants> ValidateRowCantEditingEvnt;
        event EventHandler<AvisoEmbarque.Domain.Events.SplitPartidas_NumRowsArgs> ValidateNumRowsEditEvnt;
    }
}
