/*
 * Holds four string identifiers, all set by the single constructor and still writable afterwards
 * through public setters.
 */
namespace AvisoEmbarque.Entity
{
    public class DatosGenerales
    {
        public string NumAplicacion { get; set; }
        public string NumCliente { get; set; }
        public string Rfc { get; set; }
        public string NumProveedor { get; set; }

        /// <summary>
        /// Without a parameterless constructor, callers must pass all four values; nulls are stored
        /// as given.
        /// </summary>
        public DatosGenerales(string numAplicacion, string numCliente, string rfc, string numProveedor)
        {
            NumAplicacion = numAplicacion;
            NumCliente = numCliente;
            Rfc = rfc;
            NumProveedor = numProveedor;
        }
    }
}
