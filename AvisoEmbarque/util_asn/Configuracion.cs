/*
 * Holds Aplicacion, NoCliente, Rfc and NoProveedor as settable string properties, all four
 * supplied through the constructor.
 */
using System;

namespace AvisoEmbarque.util_asn
{
    public class Configuracion
    {
        public String Aplicacion { get; set; }
        public String NoCliente { get; set; }
        public String Rfc { get; set; }
        public String NoProveedor { get; set; }


        public Configuracion(String aplicacion, String noCliente, String rfc, String noProveedor)
        {
            Aplicacion = aplicacion;
            NoCliente = noCliente;
            Rfc = rfc;
            NoProveedor = noProveedor;
        }
    }
}
