using AvisoEmbarque.Domain;

namespace AvisoEmbarque_WF.MainFormControls
{
    /// <summary>
    /// The split dialog with the number of rows already set to n.
    /// </summary>
    public class SepararNForm : SepararMultiForm
    {
        public SepararNForm(Partida partida, int n) : base(partida)
        {
            textBoxNumRenglones.Text = n.ToString();
            textBoxNumRenglones.ReadOnly = true;
            Text = "Separar en " + n + " renglones";
        }
    }
}
