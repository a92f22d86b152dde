/*
 * Groups one header with its list of lines. The constructor with arguments, used by
 * ArchivoSalida.getOrdenesCompra, copies the header and puts the same PartidaVM objects into a new
 * list. Because the objects are shared, editing a line also changes the caller's object, while
 * adding or removing lines does not change the caller's list. copyPartidasOriginales saves
 * independent copies of the lines as a snapshot.
 */
using System.Collections.Generic;

namespace AvisoEmbarque.Core
{
    /**
     * Esta clase es la representación de la orden de compra(con su encabezado y partidas)
     * Forma parte de la vista del negocio.
     */
    public class OrdenCompraVM
    {
        private EncabezadoVM _encabezado;
        private List<PartidaVM> _partidas;
        private List<PartidaVM> _partidasoriginales;

        public EncabezadoVM Header
        {
            get { return _encabezado; }
            set { _encabezado = value; }
        }

        public List<PartidaVM> Partidas
        {
            get { return _partidas; }
            set { _partidas = value; }
        }

        public List<PartidaVM> PartidasOriginales
        {
            get { return _partidasoriginales; }
            set { _partidasoriginales = value; }
        }

        public OrdenCompraVM()
        {

        }

        /// <summary>
        /// A null partidas argument throws when the foreach starts.
        /// </summary>
        public OrdenCompraVM(EncabezadoVM encabezado, List<PartidaVM> partidas)
        {
            this.Header = new EncabezadoVM(encabezado);
            this.Partidas = new List<PartidaVM>();
            foreach (PartidaVM partida in partidas)
            {
                this.Partidas.Add(partida);
            }
        }

        public void printOrdenCompra()
        {
            this.Header.printEncabezado();
            foreach (PartidaVM partida in this.Partidas)
            {
                partida.printPartida();
            }
        }

        public void copyPartidasOriginales()
        {
            // Each call replaces the previous snapshot. If Partidas is null, the snapshot becomes
            // an empty list.
            this.PartidasOriginales = new List<PartidaVM>();
            if (this.Partidas != null)
            {
                foreach (PartidaVM partidaVM in this.Partidas)
                {
                    // Each line is copied, so later edits to Partidas do not change the snapshot.
                    PartidaVM nuevaPartida = new PartidaVM(partidaVM);
                    this.PartidasOriginales.Add(nuevaPartida);
                }
            }
        }

        /**
         * Método que calcula la cantidad de piezas de partidas
         * @return La cantidad de piezas de las partidas
         */
        public int cantidadPiezas()
        {
            var cantidadPiezas = 0;
            // Throws if Partidas is null, as on a default instance. For example, quantities 5, 0
            // and 12 sum to 17.
            foreach (var partida in this.Partidas)
            {
                cantidadPiezas += partida.Cantidad;
            }

            return cantidadPiezas;
        }
    }
}
