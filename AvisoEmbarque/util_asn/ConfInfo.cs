/*
 * Holds one order header row, filled cell by cell from a table, and prints it as a single
 * pipe-delimited line.
 */
using System;

namespace AvisoEmbarque.util_asn
{
    class ConfInfo
    {
        public String ordenCompra;
        String tipoMov;
        String numEmbarque;
        String factura;
        String importeTotal;
        String depto;
        String fechaEmbarque;
        String fechaCancelacion;

        public void fillFromTable(int nColumn, String value)
        {
            // Columns 0 to 7 fill the fields in order, and any other index is ignored.
            switch (nColumn)
            {
                case 0: ordenCompra = value; break;
                case 1: tipoMov = value; break;
                case 2: numEmbarque = value; break;
                case 3: factura = value; break;
                case 4: importeTotal = value; break;
                case 5: depto = value; break;
                case 6: fechaEmbarque = value; break;
                case 7: fechaCancelacion = value; break;
            }
            
        }
        
        public override String ToString()
        {
            // Fields are joined with " | " between a leading "|| " and a trailing " ||". Fields
            // never filled print as empty, since concatenating null adds nothing.
            String s = "|| ";
            s += this.ordenCompra + " | ";
            s += this.tipoMov + " | ";
            s += this.numEmbarque + " | ";
            s += this.factura + " | ";
            s += this.importeTotal + " | ";
            s += this.depto + " | ";
            s += this.fechaEmbarque + " | ";
            s += this.fechaCancelacion + " ||";
            return s;
        }
    }
}
