/*
 * Moves data between DataGridView controls and two-dimensional string arrays. getTabla reads a
 * grid into an array. setTablaOrdenes and setTablaPartidas append rows from an array to a grid,
 * using GetRow to pull one row out as a flat array. The fill methods catch exceptions raised while
 * adding rows and return false.
 */
using System;
using System.Data.SqlClient;

using System.Windows.Forms;
using AvisoEmbarque.Core;
using AvisoEmbarque.Presenter;
using Newtonsoft.Json;
using System.Linq;

namespace AvisoEmbarque
{
    public class Tabla
    {
        public string[,] getTabla(System.Windows.Forms.DataGridView tabla)
        {
            string[,] matriz = null;
            int rowCont = tabla.Rows.Count;
            // An empty grid gives null, not an empty array.
            if (rowCont <= 0)
                return null;
            // The column count is taken from the first row and used for every row.
            int colCont = tabla.Rows[0].Cells.Count;
            matriz = new string[rowCont, colCont];
            for (int i = 0; i < rowCont; i++)
            {
                for (int j = 0; j < colCont; j++)
                {
                    object value = tabla.Rows[i].Cells[j].Value;
                    // Null cells become empty strings and line breaks are removed, so a cell
                    // holding "A\r\nB" is stored as "AB".
                    if (value == null)
                        matriz[i, j] = "";
                    else
                        matriz[i, j] = value.ToString().Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
                }
            }
            return matriz;
        }

        public Boolean setTablaOrdenes(DataGridView tabla, string[,] info)
        {
            Boolean sw = false;
            try
            {
                var totalRows = info.GetLength(0);
                for (int i = 0; i < totalRows; i++)
                {
                    string[] row = GetRow(info, i);
                    string tipoOrden = "";
                    // Column 1 holds a code: "A" becomes "Alta", "M" becomes "Pedido Múltiple",
                    // and anything else gives an empty type. Each row needs at least eight
                    // columns. A shorter row throws, and the method returns false while keeping
                    // the rows already added.
                    if (row[1].Equals("A"))
                    {
                        tipoOrden = "Alta";
                    }
                    if (row[1].Equals("M"))
                    {
                        tipoOrden = "Pedido Múltiple";
                    }
                    tabla.Rows.Add(row[0], tipoOrden, row[2], row[3], row[4], row[5], row[6], row[7]);
                }

                sw = true;
                tabla.Visible = true;

            }
            catch (Exception ex)
            {
                sw = false;
            }
            return sw;
        }

        //Regresa un arreglo en base al renglón que se epecifica
        public string[] GetRow(string[,] matrix, int rowNumber) 
        {
            // For a 2x3 matrix and rowNumber 1 this yields {m[1,0], m[1,1], m[1,2]}.
            return Enumerable.Range(0, matrix.GetLength(1)).Select(x => matrix[rowNumber, x]).ToArray();
        }

        internal bool setTablaPartidas(DataGridView gridDatos, string[,] tablaPartidas)
        {
            bool sw = false;
            // This call is outside the try, so a null array throws to the caller rather than
            // returning false.
            var totalRows = tablaPartidas.GetLength(0);
            try
            {
                for (int i = 0; i < totalRows; i++)
                {
                    var row = GetRow(tablaPartidas, i);
                    // The first column is blanked in the copied row before it is added, and the
                    // source array is left unchanged.
                    row[0] = "";
                    gridDatos.Rows.Add(row);
                }
                sw = true;
            }
            catch (Exception ex)
            {
                sw = false;
            }
            return sw;
        }
    }
}
