/*
 * Holds one order item, filled cell by cell from a table, and prints it as a pipe-delimited line
 * in the same format ConfInfo uses.
 */
using System;

namespace AvisoEmbarque.util_asn
{
    class Partida
    {
        public String ordenDeCompra;
        String lugarTienda;
        String sku;
        String modelo;
        String upcORean;
        String color;
        String talla;
        String cantidad;
        String tipo;
        String contenedor;

        public void fillFromTable(int nCol, String value)
        {
            // Unlike ConfInfo, mapping starts at column 1. Columns 1 to 10 fill the fields in
            // order, while column 0 and any index above 10 are ignored.
            switch (nCol)
            {
                case 1: this.ordenDeCompra = value; break;
                case 2: this.lugarTienda = value; break;
                case 3: this.sku = value; break;
                case 4: this.modelo = value; break;
                case 5: this.upcORean = value; break;
                case 6: this.color = value; break;
                case 7: this.talla = value; break;
                case 8: this.cantidad = value; break;
                case 9: this.tipo = value; break;
                case 10: this.contenedor = value;break;
            }
        }

        public override String ToString()
        {
            // Fields that were never filled print as empty, since concatenating null adds nothing.
            String s = "|| ";
            s += this.ordenDeCompra + " | ";
            s += this.lugarTienda + " | ";
            s += this.sku + " | ";
            s += this.modelo + " | ";
            s += this.upcORean + " | ";
            s += this.color + " | ";
            s += this.talla + " | ";
            s += this.cantidad + " | ";
            s += this.tipo + " | ";
            s += this.contenedor+ " ||";
            return s;
        }
    }
}
