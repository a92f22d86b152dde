/*
 * Pairs an order header with its item rows and renders both as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AvisoEmbarque.util_asn
{
    class OrdenCompra
    {
        ConfInfo confInfo { get; set; }
        public List<Partida> partidas { get; set; }

        public OrdenCompra(ConfInfo myConfInfo, List<Partida> myPartidas)
        {
            this.confInfo = myConfInfo;
            this.partidas = myPartidas;
        }

        public String stringOrders()
        {
            StringBuilder strb = new StringBuilder();

            // Appending the header as an object uses its ToString. The header line and each item
            // line are ended with a newline character.
            strb.Append(confInfo);
            strb.Append('\n');

            foreach (Partida p in partidas)
            {
                strb.Append(p.ToString());
                strb.Append('\n');
            }
            return strb.ToString();

        }

    }
}
