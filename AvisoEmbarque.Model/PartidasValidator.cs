using AvisoEmbarque.Core;
using AvisoEmbarque.Domain;
using AvisoEmbarque.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AvisoEmbarque.Model
{
    /// <summary>
    /// Reads the container catalog once at construction, so later catalog changes are not seen by
    /// this instance.
    /// </summary>
    public class PartidasValidator
    {
        public List<Contenedor> Contenedores { get; set; }

        public PartidasValidator()
        {
            XMLPersistance xp = new XMLPersistance();
            this.Contenedores = xp.GetContenedores();
        }

        /// <summary>
        /// Validate the data for Partida before its saved to the BindingList. 
        /// </summary>
        /// <param name="partida">Partida row that is being edited</param>
        /// <param name="columnName"></param>
        /// <param name="newValue"></param>
        /// <param name="partidas">List of all of the partidas on the form </param>
        /// <returns>An empty string if the data passed validation, otherwise the error message</returns>
        public string IsPartidaValid(Partida partida, string columnName, string newValue, List<Partida> partidas)
        {
            string result = string.Empty;
            switch (columnName)
            {
                case "Cantidad":
                    result = ValidateCantidad(newValue, partida, partidas);
                    break;
                case "Contenedor":
                    result = ValidateContenedor(newValue, partida, partidas);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Validates a cell of the column Contenedor. If the container type is all from the same stores
        /// and is all in the same delivery location
        /// </summary>
        /// <param name="newValue">Value to validate</param>
        /// <param name="partida">Partida row that is being edited</param>
        /// <param name="partidas">List of Partidas in the layout</param>
        /// <returns>An empty string if the value is valid, otherwise the error message</returns>
        private string ValidateContenedor(string newValue, Partida partida, List<Partida> partidas)
        {
            string result = ValidateContainerFormat(newValue);
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }
            result = ValidateContainerFirstLetter(newValue);
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }

            // Builds the list as it would be after the edit: the row's old value is dropped and a
            // copy with the new container takes its place.
            List<Partida> otherPartidas = partidas.Where(x => x.Id != partida.Id).ToList();
            Partida temp = new Partida(partida, 0);
            temp.Contenedor = newValue;
            otherPartidas.Add(temp);

            // Rows without a container would give area -1 and count as an extra delivery area, so
            // they are left out.
            List<Partida> lista = otherPartidas.Where(x => !string.IsNullOrWhiteSpace(x.Contenedor)).ToList();
            // Store check runs before the area check, so a row failing both shows only the store
            // message.
            result = ValidateContainerDifferentStores(newValue, partida, lista);
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }
            result = ValidateDistinctDeliveryAreas(partida, newValue, lista);
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }
            return result;
        }

        public string GetFirstColumnFromExcel(string excelRow)
        {
            // Tab splitting matches rows pasted from a spreadsheet; a row with no tab returns the
            // whole text.
            string[] columns = excelRow.Split('\t');
            return columns[0];
        }


        private string ValidateDistinctDeliveryAreas(Partida partida, string newValue, List<Partida> partidas)
        {
            string result = string.Empty;
            // Rows whose prefix is not in the catalog map to 0 via FirstOrDefault, which also
            // counts as a distinct area.
            var tipoMercancia = partidas.Select(x => getiTipoMercancia(x.Contenedor)).Distinct();
            string text = string.Empty;
            // The catalog listing is built on every call, even when validation passes.
            foreach (var tipoMerc in tipoMercancia)
            {
                text = text + "\nÁrea " + tipoMerc + ": ";
                var filtrados = Contenedores.Where(x => x.IdTipoMercancia == tipoMerc);
                int contador = 0;
                foreach (var container in filtrados)
                {
                    text = text + (contador++ == 0 ? "" : ", ") + container.Inicial;
                }
            }
            // More than one distinct area among all assigned containers fails, regardless of which
            // row holds which.
            if (tipoMercancia.Count() > 1)
            {
                // #Partida is left in the text as a placeholder for the row number.
                result = "Error en contenedor " + newValue + ", en la partida número #Partida. No se pueden utilizar contenedores de distintas áreas de entrega\n" + text;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Make sure the container that is being assigned to all of the other existing assignations to the same container
        /// </summary>
        /// <param name="contenedor"></param>
        /// <param name="partida"></param>
        /// <param name="partidas"></param>
        /// <returns>An empty string if the container goes to a single store, otherwise the error message</returns>
        private string ValidateContainerDifferentStores(string contenedor, Partida partida, List<Partida> partidas)
        {
            string result = string.Empty;
            // Grouping by container and store after filtering to one container means the group
            // count equals the number of stores using it.
            var distinctStores = partidas.Where(x => x.Contenedor.Equals(contenedor)).GroupBy(p => new { p.Contenedor, p.LugarTienda }).ToList();
            if (distinctStores.Count() > 1)
            {
                result = "Error en contenedor " + contenedor + ", en la partida número #Partida. No se puede enviar un contenedor a distintas tiendas";
                return result;
            }
            return result;
        }

        private string ValidateContainerFirstLetter(string contenedor)
        {
            string result = string.Empty;
            string contenedorLetters = string.Join(", ", Contenedores.Select(c => c.Inicial).ToArray());
            // Exactly one catalog entry must match the first letter; a duplicate prefix in the
            // catalog rejects every container with that letter.
            List<Contenedor> contenedoresComienzan = Contenedores.Where(c => c.Inicial.Equals(contenedor.Substring(0, 1))).ToList();
            if (!(contenedoresComienzan.Count() == 1))
            {
                result = "\nEl contenedor debe comenzar con " + contenedorLetters;
                return result;
            }
            return result;
        }

        private string ValidateContainerFormat(string contenedor)
        {
            string result = string.Empty;
            // A nine-character value starting lowercase gets the format message rather than the
            // letter-and-digits one.
            if (contenedor.Count() == 9)
            {
                char firstChar = contenedor.ToCharArray()[0];
                if (char.IsLower(firstChar))
                {
                    result = "Error en contenedor " + contenedor + ", en la partida número #Partida.\nFormato de contenedor inválido";
                    return result;
                }
            }
            // Not anchored at the end, so "A12345678X" matches; length is bounded by FixContenedor
            // cutting input to 9 characters.
            Regex rx = new Regex(@"^[A-Z]{1}[0-9]{8}");
            Match match = rx.Match(contenedor);
            if (!match.Success)
            {
                result = "El contenedor debe tener una letra y 8 dígitos.";
                return result;
            }
            return result;
        }

        /// <summary>
        /// Validates if a partida can be split into two separate rows
        /// </summary>
        /// <param name="partida">Current partida being evaluated</param>
        /// <param name="numArticulos">Minimum number of items needed to split, 2 when not given</param>
        /// <returns>An empty string if the selected row can be split, otherwise the error message</returns>
        public string IsPartidaSplittable(Partida partida, int? numArticulos)
        {
            string result = string.Empty;
            if (partida == null)
            {
                result = "No hay ninguna partida seleccionada para separar"; //If the grid for partidas is empty | there is no selected row
                return result;
            }
            // Default 2 means a row needs at least two items to be split into two rows of one or
            // more.
            int numArticulosPartida = numArticulos.HasValue ? numArticulos.Value : 2;
            if (partida.Cantidad < numArticulosPartida)
            {
                result = "No se puede dividir un SKU con " + partida.Cantidad + (partida.Cantidad == 1 ? " artículo" : " artículos");
                return result;
            }
            return result;
        }

        public string FixPartidaEdit(string newValue, string columnName)
        {
            string editedValue = newValue;
            switch (columnName)
            {
                case "Cantidad":
                    editedValue = FixCantidad(editedValue);
                    break;
                case "Contenedor":
                    editedValue = FixContenedor(editedValue);
                    break;
            }
            return editedValue;
        }

        private string FixCantidad(string cantidad)
        {
            string fixedValue = cantidad;
            // Strips only one leading zero: "007" becomes "07", and a lone "0" is kept.
            if (cantidad.StartsWith("0") && cantidad.Length > 1)
            {
                fixedValue = fixedValue.Substring(1);
            }
            return fixedValue;
        }

        private string FixContenedor(string newValue)
        {
            string returnValue = newValue.ToUpper();
            // Cuts to 9 characters, one letter plus eight digits; 8-character input is left as is.
            if (returnValue.Length > 8)
            {
                returnValue = returnValue.Substring(0, 9);
            }
            return returnValue;
        }

        /// <summary>
        /// Make sure that the cant of a specific partida is always less than its parent
        /// </summary>
        /// <param name="cantidad"></param>
        /// <param name="partida"></param>
        /// <param name="partidas"></param>
        /// <returns>An empty string if the quantity is valid, otherwise the error message</returns>
        private string ValidateCantidad(string cantidad, Partida partida, List<Partida> partidas)
        {
            string result = string.Empty;
            int cantidadInt;
            if (int.TryParse(cantidad, out cantidadInt))
            {
                if (cantidadInt < 0)
                {
                    result = "La cantidad no puede ser negativa";
                }
                else
                {
                    // Sum of siblings excludes the edited row, so its old quantity does not count
                    // against its new one.
                    int totalCantidadActual = TotalCantidadPadre(partidas, partida.Id, partida.IdPadre);
                    // Example: parent limit 10, siblings hold 6, so this row may take at most 4; a
                    // negative result rejects every non-negative value.
                    int cantidadMaxima = partida.CantMaxPadre - totalCantidadActual;
                    if (cantidadInt > cantidadMaxima)
                    {
                        result = "La cantidad no puede ser mayor que " + cantidadMaxima;
                    }
                }
            }
            else
            {
                result = String.Format("\"{0}\" no es un número válido.", cantidad);
            }
            return result;
        }

        private int TotalCantidadPadre(List<Partida> partidas, int idPartida, int idPadre)
        {
            int total;
            List<Partida> hijos = partidas.Where(p => p.IdPadre == idPadre && !(p.Id == idPartida)).ToList();
            total = hijos.Sum(i => i.Cantidad);
            return total;
        }

        public int getiTipoMercancia(string contenedor)
        {
            // -1 marks an empty container; an unknown prefix returns 0 instead.
            int result = -1;
            if (string.IsNullOrWhiteSpace(contenedor) || contenedor.Length < 1)
            {
                return result;
            }
            string prefijoContenedor = contenedor.Substring(0, 1);
            result = Contenedores.Where(c => c.Inicial.Equals(prefijoContenedor)).Select(c => c.IdTipoMercancia).FirstOrDefault();
            return result;
        }
    }
}
