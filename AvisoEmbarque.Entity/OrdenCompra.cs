/*
 * Pairs one Encabezado with its list of PartidaVM lines; the constructor stores both references as
 * given, without null checks.
 */
using System.Collections.Generic;

namespace AvisoEmbarque.Entity
{
    public class OrdenCompra
    {
        public Encabezado Header { get; set; }
        public List<PartidaVM> Partidas { get; set; }

        public OrdenCompra(Encabezado encabezado, List<PartidaVM> partidas)
        {
            this.Header = encabezado;
            this.Partidas = partidas;
        }
    }
}
