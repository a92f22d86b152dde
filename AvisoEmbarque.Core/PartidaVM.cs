/*
 * Holds one shipment line: nine strings and an integer quantity, behind plain get/set properties.
 * ArchivoSalida.getPartidas fills a default instance column by column. generarArchivo reads the
 * fields to write CN and DT records, and GetPartidasFromOC turns each line into a Domain.Partida.
 * The copy constructor produces the snapshot made by OrdenCompraVM.copyPartidasOriginales.
 * printPartida and getPartidaString build the same pipe-separated line; the first writes it to the
 * console and the second returns it.
 */
using System;

namespace AvisoEmbarque.Core
{
    public class PartidaVM
    {
        /// <summary>
        /// Set only by the two constructors with arguments, from the values at that moment. It
        /// stays null for a default instance.
        /// </summary>
        private AvisoEmbarque.Entity.PartidaVM _model;
        private String _noOrdenCompra;
        private String _lugarTienda;
        private String _sku;
        private String _modelo;
        private String _upcEan;
        private String _color;
        private String _talla;
        /// <summary>
        /// Defaults to 0. getPartidas also stores 0 when the quantity cell is an empty string.
        /// </summary>
        private int _cantidad;
        private String _tipoEntrega;
        private String _contenedor;

        public String NoOrdencompra
        {
            get { return _noOrdenCompra; }
            set { _noOrdenCompra = value; }
        }
        /// <summary>
        /// generarArchivo writes Substring(6) of this value when a container starts. The value must
        /// therefore be at least six characters long whenever Contenedor is not empty.
        /// </summary>
        public String LugarTienda
        {
            get { return _lugarTienda; }
            set { _lugarTienda = value; }
        }
        public String Sku
        {
            get { return _sku; }
            set { _sku = value; }
        }
        public String Modelo
        {
            get { return _modelo; }
            set { _modelo = value; }
        }
        public String UpcEan
        {
            get { return _upcEan; }
            set { _upcEan = value; }
        }
        public String Color
        {
            get { return _color; }
            set { _color = value; }
        }
        public String Talla
        {
            get { return _talla; }
            set { _talla = value; }
        }
        public int Cantidad
        {
            get { return _cantidad; }
            set { _cantidad = value; }
        }

        /// <summary>
        /// getPartidas sets "" when its source cell is blank. Otherwise it stores the text that
        /// XMLPersistance.GetStrTipoEntrega returns for a one-character code.
        /// </summary>
        public String TipoEntrega
        {
            get { return _tipoEntrega; }
            set { _tipoEntrega = value; }
        }

        /// <summary>
        /// generarArchivo sorts the lines by this value and writes a CN record each time it changes
        /// to a non-empty value. A line with an empty container gets only its DT record.
        /// </summary>
        public String Contenedor
        {
            get { return _contenedor; }
            set { _contenedor = value; }
        }

        public PartidaVM()
        {

        }

        public PartidaVM(String noOrdencompra, String lugarTienda, String sku, String modelo, String upcEan, String color, String talla, int cantidad, String tipoEntrega, String contenedor)
        {
            this.NoOrdencompra = noOrdencompra;
            this.LugarTienda = lugarTienda;
            this.Sku = sku;
            this.Modelo = modelo;
            this.UpcEan = upcEan;
            this.Color = color;
            this.Talla = talla;
            this.Cantidad = cantidad;
            this.TipoEntrega = tipoEntrega;
            this.Contenedor = contenedor;
            // This runs after every property is assigned, so the entity receives the values that
            // were passed in.
            _model = new AvisoEmbarque.Entity.PartidaVM(this.NoOrdencompra, this.LugarTienda, this.Sku, this.Modelo, this.UpcEan, this.Color, this.Talla, this.Cantidad, this.TipoEntrega, this.Contenedor);
        }

        /// <summary>
        /// Strings are shared and cannot change, and the integer is copied, so later sets on the
        /// copy leave the source unchanged. A null argument throws a NullReferenceException.
        /// </summary>
        public PartidaVM(PartidaVM partidaVM)
        {
            this.NoOrdencompra = partidaVM.NoOrdencompra;
            this.LugarTienda = partidaVM.LugarTienda;
            this.Sku = partidaVM.Sku;
            this.Modelo = partidaVM.Modelo;
            this.UpcEan = partidaVM.UpcEan;
            this.Color = partidaVM.Color;
            this.Talla = partidaVM.Talla;
            this.Cantidad = partidaVM.Cantidad;
            this.TipoEntrega = partidaVM.TipoEntrega;
            this.Contenedor = partidaVM.Contenedor;
            _model = new AvisoEmbarque.Entity.PartidaVM(this.NoOrdencompra, this.LugarTienda, this.Sku, this.Modelo, this.UpcEan, this.Color, this.Talla, this.Cantidad, this.TipoEntrega, this.Contenedor);
        }

        public void printPartida()
        {
            // Throws NullReferenceException if any string property is still null, for example on a
            // default instance. The PadLeft widths are minimums, so longer values push the later
            // columns to the right.
            Console.WriteLine(

                NoOrdencompra.PadLeft(10) + "|"
                + LugarTienda.PadLeft(14) + "|"
                + Sku.PadLeft(10) + "|"
                + Modelo.PadLeft(10) + "|"
                + UpcEan.PadLeft(10) + "|"
                + Color.PadLeft(8) + "|"
                + Talla.PadLeft(5) + "|"
                + Cantidad.ToString().PadLeft(5) + "|"
                + TipoEntrega.PadLeft(5) + "|"
                + Contenedor.PadLeft(15)
                );
        }

        public String getPartidaString()
        {
            // Returns the same text that printPartida writes. For example, a Cantidad of 7 appears
            // as four spaces followed by "7".
            var str =
                NoOrdencompra.PadLeft(10) + "|"
                + LugarTienda.PadLeft(14) + "|"
                + Sku.PadLeft(10) + "|"
                + Modelo.PadLeft(10) + "|"
                + UpcEan.PadLeft(10) + "|"
                + Color.PadLeft(8) + "|"
                + Talla.PadLeft(5) + "|"
                + Cantidad.ToString().PadLeft(5) + "|"
                + TipoEntrega.PadLeft(5) + "|"
                + Contenedor.PadLeft(15);
            return str;
        }
    }
}
