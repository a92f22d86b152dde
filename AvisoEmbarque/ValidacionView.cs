/*
 * Static checks that the views run on containers and invoices, each returning true when the value
 * passes. They look at session items, grid cells, XMLPersistance lookups or the text of the
 * container code itself.
 */
using AvisoEmbarque.Core;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AvisoEmbarque
{
    public static class ValidacionView
    {
        public static bool ValidaContenedores(DataGridView gridDatos, int rowContenedor, Sesion sesion, string Contenedor, XMLPersistance persist)
        {
            bool sw = true;
            List<PartidaVM> partidasSesion = sesion.getPartidas();

            // Items with this container are grouped by container and store location. More than one
            // group means the container is used at different locations. Container X at stores 100
            // and 200 gives two groups and false, while twice at 100 gives one group and true.
            var repetidos =
                    partidasSesion.Where(x => !(x.Contenedor.Equals("")) && x.Contenedor.Equals(Contenedor)).GroupBy(p => new { p.Contenedor, p.LugarTienda })
                    .ToList();
            if (repetidos.Count() > 1)
            {
                sw = false;
            }
            return sw;
        }

        public static bool validaCadenaContenedor(string contenedor)
        {
            // A wrong length throws instead of returning false. For nine characters the pattern
            // then needs one uppercase letter and eight digits, so "A12345678" passes and
            // "a12345678" or "AB1234567" fail.
            if (contenedor.Count() != 9)
            {
                    throw new Exception("El contenedor debe tener una letra y 8 dígitos");
            }
            Regex rgx = new Regex("^[A-Z]{1}[0-9]{8}");
            Match m = rgx.Match(contenedor);
            return m.Success;
        }

        internal static bool ValidaFactura(DataGridView gridInfo, int rowOrdenCompra)
        {
            bool sw = true;
            int RowCount = gridInfo.RowCount;
            string txtFactura;
            // The invoice is in column 3, and an empty cell is compared as an empty string.
            if (gridInfo.Rows[rowOrdenCompra].Cells[3].Value != null)
            {
                txtFactura = gridInfo.Rows[rowOrdenCompra].Cells[3].Value.ToString();
            }
            else
            {
                txtFactura = "";
            }
            for (int i = 0; i < RowCount; i++)
            {
                string facturActual = gridInfo.Rows[i].Cells[3].Value?.ToString();
                // Rows with an empty cell are skipped, and the row being checked is excluded. If
                // rows 0 and 2 both hold "F100", checking row 0 returns false.
                if (facturActual != null)
                    if (facturActual.Equals(txtFactura) && !(rowOrdenCompra == i))
                    {
                        sw = false;
                    }
            }
            
            return sw;
        }

        internal static bool ValidaContenedorAreaEntrega(List<PartidaVM> partidasSesion, string contenedor, XMLPersistance persistance)
        {
            bool result = true;

            foreach (PartidaVM partida in partidasSesion)
            {
                if(!string.IsNullOrWhiteSpace(partida.Contenedor))
                {
                    int areaOfNewContenedor = persistance.getiTipoMercancia(contenedor);
                    int areaOfContenedorInList = persistance.getiTipoMercancia(partida.Contenedor);
                    // An area of -1 for the new container lets every item pass. Otherwise the
                    // first listed container in another area, for example area 2 against 3, ends
                    // the loop with false. An empty list returns true.
                    if(areaOfNewContenedor != -1 && areaOfNewContenedor != areaOfContenedorInList)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        internal static bool validaInicialContenedor(string contenedor, string iniciales)
        {
            bool result = false;
            XMLPersistance persistance = new XMLPersistance();
            // An empty string throws here. The check is case-sensitive, so "C12345678" passes with
            // initials "CM".
            string contenedorInicial = contenedor.ElementAt(0).ToString();
            if (iniciales.Contains(contenedorInicial))
            {
                result = true;
            }

            return result;
        }
    }
}
