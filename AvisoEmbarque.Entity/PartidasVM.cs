namespace AvisoEmbarque.Entity
{
    /**
     * Esta es la clase que representa la partida del aviso de embarque para el usuario.
     */
    public class PartidasVM
    {
        /// <summary>
        /// Plain data holder with no logic; the cantidad is kept as an int, so blank or non-numeric
        /// text must be converted before it gets here.
        /// </summary>
        public string NoOrdenCompra { get; set; }
        public string LugarTienda { get; set; }
        public string Sku { get; set; }
        public string Modelo { get; set; }
        public string UpcEan { get; set; }
        public string Color { get; set; }
        public string Talla { get; set; }
        public int Cantidad { get; set; }
        public string TipoEntrega { get; set; }
        public string Contenedor { get; set; }
    }
}
