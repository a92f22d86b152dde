/*
 * Order line item used as a grid row. The System.ComponentModel attributes set the column captions
 * and hide Id, IdPadre and CantMaxPadre from components that read that metadata. Every constructor
 * except the parameterless one draws Id from a counter shared by all instances, while the
 * parameterless one leaves every field at its default, so Id is 0. Only Cantidad raises
 * PropertyChanged, and only when its value actually changes.
 */
using System;
using System.ComponentModel;

namespace AvisoEmbarque.Domain
{
    public class Partida : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances. Each numbered constructor reads the value and then increments
        /// it, so the first item gets 0 and the next gets 1.
        /// </summary>
        private static int ID = 0;
        private int _Id;
        private string _NoOrdenCompra;
        private string _LugarTienda;
        private string _Sku;
        private string _Modelo;
        private string _UpcEan;
        private string _Color;
        private string _Talla;
        private int _Cantidad;
        private string _TipoEntrega;
        private string _Contenedor;
        private int _IdPadre;
        private int _CantMaxPadre;


        [Browsable(false)]
        public int Id { get { return _Id; } set { _Id = value; } }
        [DisplayName("Orden de compra")]
        public string NoOrdenCompra { get { return _NoOrdenCompra; } set { _NoOrdenCompra = value;} }
        [DisplayName("Lugar-Tienda")]
        public string LugarTienda { get { return _LugarTienda; } set { _LugarTienda = value;} }
        [DisplayName("SKU")]
        public string Sku { get { return _Sku; } set { _Sku = value;} }
        public string Modelo { get { return _Modelo; } set { _Modelo = value;} }
        [DisplayName("UPC/EAN")]
        public string UpcEan { get { return _UpcEan; } set { _UpcEan = value;} }
        public string Color { get { return _Color; } set { _Color = value;} }
        public string Talla { get { return _Talla; } set { _Talla = value; } }
        /// <summary>
        /// No other setter raises PropertyChanged, so bound views refresh automatically only for
        /// the quantity.
        /// </summary>
        public int Cantidad { get { return _Cantidad; } set {
                if(value != _Cantidad)
                {
                    _Cantidad = value;
                    NotifyPropertyChanged();
                }    
            }
        }
        [DisplayName("Tipo de entrega")]
        public string TipoEntrega { get { return _TipoEntrega; } set { _TipoEntrega = value;} }
        public string Contenedor { get { return _Contenedor; } set { _Contenedor = value;} }
        [Browsable(false)]
        public int IdPadre { get { return _IdPadre; }  set { _IdPadre = value; } }
        [Browsable(false)]
        public int CantMaxPadre { get { return _CantMaxPadre; } set { _CantMaxPadre = value; } }


        public Partida() { }
        /// <summary>
        /// Builds a root item whose IdPadre is its own Id and whose CantMaxPadre is the parsed
        /// quantity, so "12" gives 12 for both. Int32.Parse throws on null, non-numeric or
        /// out-of-range text.
        /// </summary>
        public Partida(string noOrdenCompra, string lugarTienda, string sku, string modelo, string upcEan, string color, string talla, string cantidad)
        {
            Id = ID++;
            NoOrdenCompra = noOrdenCompra;
            LugarTienda = lugarTienda;
            Sku = sku;
            Modelo = modelo;
            UpcEan = upcEan;
            Color = color;
            Talla = talla;
            Cantidad = Int32.Parse(cantidad);
            TipoEntrega = null;
            Contenedor = null;
            IdPadre = Id;
            CantMaxPadre = Cantidad;
        }

        /// <summary>
        /// Same as the previous constructor, but also sets the delivery type and container.
        /// </summary>
        public Partida(string noOrdenCompra, string lugarTienda, string sku, string modelo, string upcEan, string color, string talla, string cantidad, string tipoEntrega, string contenedor)
        {
            Id = ID++;
            NoOrdenCompra = noOrdenCompra;
            LugarTienda = lugarTienda;
            Sku = sku;
            Modelo = modelo;
            UpcEan = upcEan;
            Color = color;
            Talla = talla;
            Cantidad = Int32.Parse(cantidad);
            TipoEntrega = tipoEntrega;
            Contenedor = contenedor;
            IdPadre = Id;
            CantMaxPadre = Cantidad;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling property's name, "Cantidad" here. The null check
        /// skips raising when no handler is attached.
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Creates a split piece with a fresh Id but the source's IdPadre and CantMaxPadre, so
        /// every piece points to the same root and its original quantity. For example, root 5
        /// holding 10 units, split into 4 and 6, gives two new Ids, each with IdPadre 5 and
        /// CantMaxPadre 10. Nothing here checks cantidad against CantMaxPadre.
        /// </summary>
        public Partida(Partida partida, int cantidad)
        {
            Id = ID++;
            NoOrdenCompra = partida.NoOrdenCompra;
            LugarTienda = partida.LugarTienda;
            Sku = partida.Sku;
            Modelo = partida.Modelo;
            UpcEan = partida.UpcEan;
            Color = partida.Color;
            Talla = partida.Talla;
            Cantidad = cantidad;
            TipoEntrega = partida.TipoEntrega;
            Contenedor = partida.Contenedor;
            IdPadre = partida.IdPadre;
            CantMaxPadre = partida.CantMaxPadre;
        }
    }
}
