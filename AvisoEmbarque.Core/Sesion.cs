/*
 * Holds one shipment-notice session: its purchase orders, general data and delivery date and time,
 * and turns it into XML with XmlSerializer. Each order keeps a working list of partidas (Partidas)
 * and a kept list (PartidasOriginales); the helpers either flatten one of those lists across all
 * orders or refresh the kept list from the working list or from another session.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace AvisoEmbarque.Core
{
    public class Sesion
    {
        public List<OrdenCompraVM> OrdenesCompra { get; set; }

        public DatosGeneralesVM DatosGenerales { get; set; }

        public string FechaEntrega { get; set; }

        public string HoraEntrega { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild a Sesion from XML; it
        /// leaves every property null.
        /// </summary>
        public Sesion()
        { 
        }

        public Sesion(List<OrdenCompraVM> ordenesCompra, DatosGeneralesVM datosGenerales, string fechaEntrega, string horaEntrega)
        {
            // A new list with the same order objects: adding or removing orders here leaves the
            // caller's list alone, but changes to an order are shared. A null ordenesCompra throws
            // in the foreach.
            this.OrdenesCompra = new List<OrdenCompraVM>();
            foreach(OrdenCompraVM o in ordenesCompra) {
                this.OrdenesCompra.Add(o);
            }
            this.DatosGenerales = new DatosGeneralesVM(datosGenerales);
            this.FechaEntrega = fechaEntrega;
            this.HoraEntrega = horaEntrega;
        }

        public string toXML()
        {
            string xml;
            using(StringWriter sw = new StringWriter())
            {
                // Serializes the runtime type, so a derived session keeps its extra public
                // properties.
                XmlSerializer xs = new XmlSerializer(this.GetType());
                xs.Serialize(sw, this);
                sw.Flush();
                sw.Close();
                // Read after Close: the text stays in the writer's buffer.
                xml = sw.ToString();
            }

            return xml;
        }

        /// <summary>
        /// Adds cantidadPiezas() of each order; no orders gives 0.
        /// </summary>
        public int cantPiezas()
        {
            int total = 0;
            foreach(OrdenCompraVM ordenCompra in this.OrdenesCompra)
            {
                total += ordenCompra.cantidadPiezas();
            }

            return total;
        }

        public List<PartidaVM> getPartidaOriginalBy(string sku, string tienda)
        {
            List<PartidaVM> partidas = new List<PartidaVM>();
            foreach(OrdenCompraVM ordenCompra in this.OrdenesCompra)
            {
                foreach (PartidaVM partida in ordenCompra.PartidasOriginales)
                {
                    partidas.Add(partida);
                }
            }

            // Can return several partidas from different orders, or an empty list; the comparison
            // is ordinal and case-sensitive.
            List<PartidaVM> resultado = partidas.Where(i => i.Sku.Equals(sku) && i.LugarTienda.Equals(tienda)).ToList();
            return resultado;
        }

        public void removePartidaBy(string[,] tablaDatos, string ordenCompra, string sku, string tienda)
        {
            List<PartidaVM> todasPartidas = new List<PartidaVM>();
            ArchivoSalida aFileResult = new ArchivoSalida();
            List<PartidaVM> partidas = aFileResult.getPartidas(tablaDatos, ordenCompra);
            todasPartidas = partidas.Where(p => p.Sku.Equals(sku) && p.LugarTienda.Equals(tienda)).ToList();
            // Removes only when the table gives exactly one row for this order, sku and store.
            // With zero or two such rows (same sku in the same store twice) nothing is removed.
            if(todasPartidas.Count() == 1)
            {
                OrdenCompraVM oc = this.OrdenesCompra.Where(o => o.Header.OrdenCompra.Equals(ordenCompra)).FirstOrDefault();
                PartidaVM partidaAEliminar = oc.Partidas.Where(p => p.LugarTienda.Equals(tienda) && p.Sku.Equals(sku)).FirstOrDefault();
                oc.Partidas.Remove(partidaAEliminar);
            }

        }
       
        
        public List<PartidaVM> getPartidas()
        {
            List<PartidaVM> partidas = new List<PartidaVM>();
            foreach (OrdenCompraVM ordenCompra in this.OrdenesCompra)
            {
                foreach (PartidaVM partida in ordenCompra.Partidas)
                {
                    partidas.Add(partida);
                }
            }

            return partidas;
        }

        public void copyPartidasOriginalesFromPartidas()
        {
            foreach(OrdenCompraVM ordenCompra in this.OrdenesCompra)
            {
                ordenCompra.copyPartidasOriginales();
            }
        }

        /// <summary>
        /// Every order here must have an order with the same number in sesion, because the lookup
        /// result is used directly. The kept list is replaced, not merged.
        /// </summary>
        public void setPartidasOriginales(Sesion sesion)
        {
            foreach (OrdenCompraVM ordenCompra in this.OrdenesCompra)
            {
                ordenCompra.PartidasOriginales = new List<PartidaVM>();
                OrdenCompraVM oc = sesion.OrdenesCompra.Where(o => o.Header.OrdenCompra.Equals(ordenCompra.Header.OrdenCompra)).FirstOrDefault();
                ordenCompra.PartidasOriginales.AddRange(oc.PartidasOriginales);
            }
        }
    }
}
