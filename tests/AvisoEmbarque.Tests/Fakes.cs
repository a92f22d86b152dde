using System;
using System.Collections.Generic;
using System.Drawing;
using AvisoEmbarque.Domain.Events;
using AvisoEmbarque.View.Interfaces;

namespace AvisoEmbarque.Tests
{
    /// <summary>
    /// Records the messages instead of showing them.
    /// </summary>
    public class FakeErrorMessageView : IErrorMessageView
    {
        public List<string> Mensajes = new List<string>();

        public void ShowErrorMessageView(string windowTitle, string errorMessage)
        {
            Mensajes.Add(errorMessage);
        }
    }

    /// <summary>
    /// Split dialog driven by the test through its events.
    /// </summary>
    public class FakeSepararMultiView : ISepararMultiView
    {
        public List<int> Cantidades { get; set; }
        public bool OK { get; set; }
        public bool Cerrada;

        public event EventHandler<SplitPartidas_ValidaRowCants> ValidateRowCantidadChangeEvnt;
        public event EventHandler<SplitPartidas_EndToSplitArgs> SetCantidadesToNewRows;
        public event EventHandler<SplitPartidas_ValidaRowCants> ValidateRowCantEditingEvnt;
        public event EventHandler<SplitPartidas_NumRowsArgs> ValidateNumRowsEditEvnt;

        public void StartView() { }
        public void ChangeColor_NewRowCant(Color color) { }
        public void CloseForm() { Cerrada = true; }
        public void ChangeColor_NumberOfRows(Color color) { }
        public void ShowError_NumberOfRows(string errorMessage) { }

        public void CambiaCantidad(SplitPartidas_ValidaRowCants e) => ValidateRowCantidadChangeEvnt(this, e);
        public void Acepta(SplitPartidas_EndToSplitArgs e) => SetCantidadesToNewRows(this, e);
        public void EscribeRenglones(SplitPartidas_NumRowsArgs e) => ValidateNumRowsEditEvnt(this, e);
    }
}
