/*
 * Mutable record holding an integer Id, two strings and IdTipoMercancia.
 */
namespace AvisoEmbarque.Entity
{
    public class Contenedor
    {
        public int Id { get; set; }
        public string Inicial { get; set; }
        public string TipoEntrega { get; set; }
        public int IdTipoMercancia { get; set; }
    }
}
