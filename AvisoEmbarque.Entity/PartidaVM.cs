/*
 * One order line: nine string fields and an integer Cantidad, each set once by the constructor in
 * declaration order but writable afterwards.
 */
namespace AvisoEmbarque.Entity
{
    public class PartidaVM
    {
        /// <summary>
        /// Same name as the Encabezado field, but nothing here checks that the two values agree.
        /// </summary>
        public string NoOrdenCompra { get; set; }
        public string LugarTienda { get; set; }
        public string Sku { get; set; }
        public string Modelo { get; set; }
        public string UpcEan { get; set; }
        public string Color { get; set; }
        public string Talla { get; set; }
        /// <summary>
        /// Accepts any int, including zero or negative.
        /// </summary>
        public int Cantidad { get; set; }
        public string TipoEntrega { get; set; }
        /// <summary>
        /// A plain string, not a reference to the Contenedor class.
        /// </summary>
        public string Contenedor { get; set; }

        public PartidaVM(string noOrdenCompra, string lugarTienda, string sku, string modelo, string upcEan, string color, string talla, int cantidad, string tipoEntrega, string contenedor)
        {
            NoOrdenCompra = noOrdenCompra;
            LugarTienda = lugarTienda;
            Sku = sku;
            Modelo = modelo;
            UpcEan = upcEan;
            Color = color;
            Talla = talla;
            Cantidad = cantidad;
            TipoEntrega = tipoEntrega;
            Contenedor = contenedor;
        }
    }
}
