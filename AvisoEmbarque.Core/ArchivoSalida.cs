using AvisoEmbarque.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using System.IO;
using System.Globalization;


namespace AvisoEmbarque.Core
{
    /// <summary>
    /// Builds purchase orders from two string tables, writes the fixed-width shipping-notice text,
    /// and saves or opens it through Windows Forms dialogs.
    /// </summary>
    public class ArchivoSalida
    {
        /// <summary>
        /// Static, so every instance shares this one list.
        /// </summary>
        public static List<OrdenCompraVM> OrdenesCompra = null;

        /// <summary>
        /// Holds the path chosen in the last save or open dialog; saveFileForm clears it to empty
        /// before showing its dialog.
        /// </summary>
        public String filepath;

        public ArchivoSalida()
        {

        }

        /**
        * El metodo siguiente obtiene una lista de OrdenesCompra a partir de los objetos almacenados
        * en arreglos de 2 dimensiones.

        * Existen dos arreglos de 2 dimensiones los cuales se identifican de la siguiente forma:
        * 1.-) Tabla de encabezados. Este arreglo bidimensional contiene la información referente
        * a encabezados de ordenes de compra. La información que se incluye en esta tabla es la siguiente:
        * Columna 0 = OrdenCompra
        * Columna 1 = TipoMov
        * Columna 2 = NumEmbarque
        * Columna 3 = FacturaRemision
        * Columna 4 = ImporteTotal
        * Columna 5 = Depto
        * Columna 6 = FechaEmbarque
        * Columna 7 = FechaCancelacion
        
        * 2.-) Tabla de Partidas. Este arreglo bidimensional contiene la información de las
        * entregas(Partidas) que tiene cada orden de compra. La información que se incluye en esta tabla es la siguiente:
        * Columna 1 = NoOrdenCompra
        * Columna 2 = LugarTienda
        * Columna 3 = Sku
        * Columna 4 = Modelo
        * Columna 5 = UpcEan
        * Columna 6 = Color
        * Columna 7 = Talla
        * Columna 8 = Cantidad
        * Columna 9 = TipoEntrega
        * Columna 10 = Contenedor

        * La estructura básica de este método es la siguiente.
        * 1.) Validar los parámetros de entrada del método. En este caso solo se valida el arreglo de encabezados.
        * 2.) Obtener el arreglo de encabezados.
        * 3.) Por cada encabezado obtenido se buscan sus respectivas partidas en el arreglo de partidas.
        * 4.) Se construye un objeto tipo OrdenCompraVM a partir del encabezado y las partidas obtenidas.
        * 5.) El objeto OrdenCompra es agregado a la lista para retornarse al final de la ejecución del método.
        * 6.) Se regresa la lista de los objetos OrdenCompraVM. 
        * @REQ 4.3
        
        */
        public List<OrdenCompraVM> getOrdenesCompra(String[,] tablaEncabezado, String[,] tablaPartidas)
        {
            // 1.) Se inicializa la lista para agregar las ordenes de compra.
            List<OrdenCompraVM> ordenesCompra = new List<OrdenCompraVM>();

            // 2.) Se valida que el parámetro que contiene los encabezados no sea nulo.
            if (tablaEncabezado == null)
            {
                // Only a null header table is rejected; an empty one returns an empty list, and a
                // null line-item table yields orders with no line items.
                throw new Exception("No hay órdenes de compra");
            }

            // 3.) Se obtiene la lista de encabezados que vienen en el arreglo bidimensional.
            List<EncabezadoVM> encabezados = this.getEncabezados(tablaEncabezado);

            // 4.) Por cada encabezado en la lista se buscan sus respectivas partidas
            // y se construye el objeto OrdenCompraVM.
            foreach (EncabezadoVM encabezado in encabezados)
            {
                // 5.) Se agrega el objeto OrdenCompraVM a la lista de ordenes de compra.
                ordenesCompra.Add(new OrdenCompraVM(encabezado, this.getPartidas(tablaPartidas, encabezado.OrdenCompra)));
            }

            // 6.) Se retorna la lista.
            return ordenesCompra;
        }

        /**
        * El método siguiente tiene la funcionalidad de transcribir la información almacenada
        * en los objetos del arreglo bidimensional hacia a objetos del tipo EncabezadoVM.
        * Objetos EncabezadoVM consiste en un encabezado de una de las órdenes de compra.
        *
        * La estructura básica del método es la siguiente:
        * 1.) Inicializar la lista de tipo EncabezadoVM la cuál será regresada al final del método.
        * 2.) Iterar en el arreglo bidimensional y construir los objetos EncabezadoVM
        * y agregarlos a la lista previamente inicializada.
        * 3.) Regresar la lista de Encabezados.
        * @REQ 4.2.2

        * @param String[,] tablaEncabezado El arreglo bidimensional el cuál contiene los encabezados de las OrdenesCompra.
        * @return List<EncabezadoVM> encabezados.
        
        */
        public List<EncabezadoVM> getEncabezados(String[,] tablaEncabezado)
        {
            // 1.) Se inicializa la lista que se va a retornar al final del método.
            List<EncabezadoVM> encabezados = new List<EncabezadoVM>();

            // 2.) Se iteran las filas del arreglo, y se construyen los objetos EncabezadoVM
            // a partir de los elementos de este.
            for (int i = 0; i < tablaEncabezado.GetLength(0); i++)
            {
                // 3.) Se crea un objeto de tipo EncabezadoVM ya que este objeto es el
                // que contiene los encabezados de las órdenes de compra.
                EncabezadoVM encabezado = new EncabezadoVM();

                // 4.) Se recorren las columnas del arreglo para recolectar la
                // información del encabezado.
                for (int j = 0; j < tablaEncabezado.GetLength(1); j++)
                {
                    // 5.) Dependiendo del número de la columna en el que se encuentre se
                    // utiliza un campo del EncabezadoVM en específico.
                    switch (j)
                    {
                        // Columns past 7 are ignored; a table with fewer columns leaves the later
                        // fields at their defaults.
                        case 0:
                            encabezado.OrdenCompra = tablaEncabezado[i, j];
                            break;
                        case 1:
                            // TipoMov's setter keeps only the first character and turns "P" into
                            // "M"; an empty cell throws there.
                            encabezado.TipoMov = tablaEncabezado[i, j];
                            break;
                        case 2:
                            encabezado.NumEmbarque = tablaEncabezado[i, j];
                            break;
                        case 3:
                            encabezado.FacturaRemision = tablaEncabezado[i, j];
                            break;
                        case 4:
                            encabezado.ImporteTotal = tablaEncabezado[i, j];
                            break;
                        case 5:
                            encabezado.Depto = tablaEncabezado[i, j];
                            break;
                        case 6:
                            DateTime fechaEmbarque;
                            //La cadena de la fecha se convierte a un objeto DateTime
                            //Si la conversión se hace sin error, se asigna al encabezado
                            bool fecha = DateTime.TryParseExact(tablaEncabezado[i, j], "dd/MM/yyyy", CultureInfo.InvariantCulture,
                                                           DateTimeStyles.None, out fechaEmbarque);
                            if (fecha)
                            {
                                encabezado.FechaEmbarque = fechaEmbarque;
                            }
                            else
                            {
                                // Any unreadable ship date aborts the whole table, not just that
                                // row.
                                throw new Exception("Error al leer la hora");
                            }
                            break;
                        case 7:
                            // The cancel date accepts one- or two-digit day and month with a
                            // two-digit year; setEncabezadoToTable writes it back as "dd/MM/yy",
                            // which this format also reads.
                            encabezado.FechaCancelacion = DateTime.ParseExact(tablaEncabezado[i, j], "d/M/yy", CultureInfo.InvariantCulture);
                            break;
                        default:
                            break;
                    }
                }

                // 6.) Después de recolectar la información del encabezado,
                // se agrega el encabezado a la lista de encabezados.
                encabezados.Add(encabezado);
            }

            // 7.) Se retorna la lista de encabezados.
            return encabezados;
        }




        /**
        * Este método su funcionalidad principal es transformar un objeto de tipo List<OrdenCompraVM>
        * en un arreglo bidimensional con los encabezados de las órdenes de compra.
        
        * Los encabezados se guardan con el siguiente formato:
        * OrdenCompra|TipoMov|NumEmbarque|FacturaRemision|ImporteTotal|Depto|FechaEmbarque|FechaCancelacion

        * La estructura básica del método es la siguiente:
        * 1.) Validar que el parámetro de ordenesCompra tenga elementos.
        * En caso de que no tenga elementos se regresa el arreglo nulo.
        * 2.) Por cada OrdenCompraVM se extrae la información referente al encabezado dependiendo
        * de la posición en la que se encuentra la OrdenCompraVM en el arreglo.
        * 3.) Una vez que se genero todo el arreglo de 2 dimensiones se regresa como resultado.
       
        * @REQ 4.3.1
       

        */
        public String[,] setEncabezadoToTable(List<OrdenCompraVM> ordenesCompra)
        {
            // 1.) Se valida que la dimensión de las ordenes de compra sea mayor a 0 para
            // proceder con la conversión.
            if (ordenesCompra.Count == 0)
            {
                // Returns null rather than an empty array when the list is empty; callers must
                // check for it.
                return null;
            }
            // 2.) Se declaran las dimensiones del arreglo.
            int indexColumnOC = 8;
            // Eight columns, matching the header table read by getEncabezados.
            int size = ordenesCompra.Count;

            // 3.) Se declara el arreglo vacío.
            String[,] encabezados = new String[size, indexColumnOC];

            // 4.) Se recorren las ordenes de compra y se extraen los datos referentes a los encabezados de las ordenes de compra.
            for (int i = 0; i < size; i++)
            {
                // 5.) Se obtiene el encabezado para posteriormente extraer la información de este.
                EncabezadoVM encabezado = ordenesCompra.ElementAt(i).Header;
                
                encabezados[i, 0] = encabezado.OrdenCompra;
                encabezados[i, 1] = encabezado.TipoMov;
                encabezados[i, 2] = encabezado.NumEmbarque;
                encabezados[i, 3] = encabezado.FacturaRemision;
                encabezados[i, 4] = encabezado.ImporteTotal;
                encabezados[i, 5] = encabezado.Depto;
                // Written with the same format getEncabezados requires for column 6.
                encabezados[i, 6] = encabezado.FechaEmbarque.ToString("dd/MM/yyyy");
                encabezados[i, 7] = encabezado.FechaCancelacion.ToString("dd/MM/yy");

            }

            // 6.) Se retorna la tabla que contiene los encabezados.
            return encabezados;
        }


        /**
        * El método tiene la funcionalidad de extraer las partidas que tiene una determinada OrdenCompra.

        * La estructura básica del método es la siguiente:
        * 1.) Se iteran las filas del arreglo bidimensional y se construyen los objetos de tipo
        * PartidaVM a partir de los elementos de este.
        * 2.) Verificar que el número de orden de compra de la fila del arreglo en la que se encuentra
        * sea el mismo que el número de la orden de compra que recibe por parámetro el método. En caso
        * de que si coincidan estos números se agrega la partida a la lista.
        * 3.) Se regresa la lista de partidas con las partidas que coinciden con el noOrdenCompra.

        * @param String[,] tablaPartidas Arreglo bidimensional que contiene las partidas.
        * @param String noOrdenCompra Número de la orden de compra.
        * @return List<PartidaVM> partidas.
        * @REQ 4.2.1.1

        */
        public List<PartidaVM> getPartidas(String[,] tablaPartidas, String noOrdenCompra)
        {
            // 1.) Se inicializa la lista la cuál se regresa como resultado de este método.
            List<PartidaVM> partidasDeOrden = new List<PartidaVM>();
            // Column 0 is never read; the order number comes from column 1.
            if (tablaPartidas != null)
            {
                // 2.) Se recorren los elementos del arreglo bidimensional de las partidas.
                for (int i = 0; i < tablaPartidas.GetLength(0); i++)
                {
                    // 3.) Se construye una partida a partir de los elementos del arreglo.
                    PartidaVM partida = new PartidaVM();
                    for (int j = 0; j < tablaPartidas.GetLength(1); j++)
                    {
                        switch (j)
                        {
                            case 1:
                                partida.NoOrdencompra = tablaPartidas[i, j];
                                break;
                            case 2:
                                partida.LugarTienda = tablaPartidas[i, j];
                                break;
                            case 3:
                                partida.Sku = tablaPartidas[i, j];
                                break;
                            case 4:
                                partida.Modelo = tablaPartidas[i, j];
                                break;
                            case 5:
                                partida.UpcEan = tablaPartidas[i, j];
                                break;
                            case 6:
                                partida.Color = tablaPartidas[i, j];
                                break;
                            case 7:
                                partida.Talla = tablaPartidas[i, j];
                                break;
                            case 8:
                                // Only an exactly empty cell becomes 0; whitespace or non-numeric
                                // text makes Convert.ToInt32 throw.
                                int cantidad = tablaPartidas[i, j].Equals("") ? 0 : Convert.ToInt32(tablaPartidas[i, j]);
                                partida.Cantidad = cantidad;
                                break;
                            case 9:
                                XMLPersistance persistance = new XMLPersistance();
                                // Delivery type comes from the next column (the container, column
                                // 10), not column 9, and only its first character is looked up;
                                // reading j + 1 throws IndexOutOfRange when the table has only 10
                                // columns.
                                if (String.IsNullOrWhiteSpace(tablaPartidas[i, j + 1]))
                                {
                                    partida.TipoEntrega = "";
                                }
                                else
                                {
                                    String codigoEntrega = tablaPartidas[i, j + 1].Substring(0, 1);
                                    partida.TipoEntrega = persistance.GetStrTipoEntrega(codigoEntrega);
                                }
                                break;
                            case 10:
                                partida.Contenedor = tablaPartidas[i, j];

                                break;
                           
                        }
                    }

                    // 4.) Se compara que la partida corresponda a la OC que se envio por parámetro.
                    if (partida.NoOrdencompra.Equals(noOrdenCompra))
                    {
                        // 5.) Se agrega la partida a la lista de partidas.
                        partidasDeOrden.Add(partida);
                    }
                }
            }

            // 6.) Se retorna la lista de partidas de la orden de compra especificada.
            return partidasDeOrden;
        }

        /**
       * Este método busca las partidas de una orden de compra.
       * Método utilizado para obtener todas las partidas de cada OC
       * @param String[,] tablaPartidas Arreglo bidimensional que contiene las partidas.
       * @param XMLPersistance persistance Objeto para obtener la equivalencia del codigo de entrega.
       * @return List<PartidaVM> partidas.
       * @REQ 4.2.1.1
       * @REQ 4.2.1.1.2
       */
        public List<PartidaVM> getPartidas(String[,] tablaPartidas, XMLPersistance persistance)
        {
            // 1.) Se inicializa la lista que se regresa como resultado.
            List<PartidaVM> partidasDeOrden = new List<PartidaVM>();
            // Same column mapping as the overload above, but returns every row without filtering
            // by order and reuses the caller's persistence object.
            for (int i = 0; i < tablaPartidas.GetLength(0); i++)
            {
                // 2.) Se crea un objeto PartidaVM para tomar la información del arreglo.
                PartidaVM partida = new PartidaVM();
                for (int j = 0; j < tablaPartidas.GetLength(1); j++)
                {
                    // 3.) Se valida a que campo corresponde y se asigna
                    switch (j)
                    {
                        case 1:
                            partida.NoOrdencompra = tablaPartidas[i, j];

                            break;
                        case 2:
                            partida.LugarTienda = tablaPartidas[i, j];

                            break;
                        case 3:
                            partida.Sku = tablaPartidas[i, j];

                            break;
                        case 4:
                            partida.Modelo = tablaPartidas[i, j];

                            break;
                        case 5:
                            partida.UpcEan = tablaPartidas[i, j];

                            break;
                        case 6:
                            partida.Color = tablaPartidas[i, j];

                            break;
                        case 7:
                            partida.Talla = tablaPartidas[i, j];

                            break;
                        case 8:
                            int cantidad = tablaPartidas[i, j].Equals("") ? 0 : Convert.ToInt32(tablaPartidas[i, j]);
                            partida.Cantidad = cantidad;

                            break;
                        case 9:
                            // Unlike the other overload, only the exact empty string counts as
                            // blank here, and a null cell throws.
                            if (tablaPartidas[i, j + 1].Equals(""))
                            {
                                partida.TipoEntrega = "";
                            }
                            else
                            {
                                //Convertiendo el codigo de tipo de entrega
                                String codigoEntrega = tablaPartidas[i, j + 1].Substring(0, 1);

                                partida.TipoEntrega = persistance.GetStrTipoEntrega(codigoEntrega);
                            }
                            break;
                        case 10:

                            partida.Contenedor = tablaPartidas[i, j];

                            break;
                    }
                }

                // 4.) Se agrega la partida a la lista de partidas.
                partidasDeOrden.Add(partida);
            }

            // 5.) Se regresa como resultado la lista de partidas.
            return partidasDeOrden;
        }


        /**
        * Este método genera el contenido del archivo en el cual se guardaran las órdenes de compras realizadas
        * por el usuario. Este archivo ya se encuentra en formato EDI.

        * La estructura básica del método es la siguiente:
        * 1.) Se validan los datos que se utilizan para generar el archivo. En caso de que los datos no sean validos
        * se regresa excepción.
        * 2.) Se obtiene la lista de Ordenes de Compra.
        * 3.) Por cada orden de compra se generan sus registros respectivos correspondientes a cada uno de
        * los segmentos de datos del archivo EDI.
        
        * @param Sesion sesion información del usuario.
        * @return  String archivo contenido del archivo de salida.
        
        * @REQ 4.4
        */
        public String generarArchivo(Sesion sesion)
        {
            // 1.) Validaciones.
            ValidacionInformacion.validaArchivoSalida(sesion);

            // 2.) Inicialización de variables.
            StringBuilder archivo = new StringBuilder();
            // Used for both container type ids and delivery-type lookups across all orders.
            XMLPersistance persistance = new XMLPersistance();
            List<OrdenCompraVM> ordenesCompra = sesion.OrdenesCompra;

            // 3.) Inicialización de variables donde las fechas de entrega y hora de entrega.
            DateTime fechaEntrega = Convert.ToDateTime(sesion.FechaEntrega);
            // Only the hour and minute of this value are written to the file.
            DateTime horaEntrega = Convert.ToDateTime(sesion.HoraEntrega);

            // 4.) Se itera la lista de órdenes de compra y para cada orden de compra se
            // guarda su información en la variable de tipo StringBuilder.
            foreach (OrdenCompraVM ordenCompra in ordenesCompra)
            {
                // 5.) Se almacena la información del segmento de encabezado.
                archivo.Append(
                    String.Format(
                        "HD{0}{1:0000}{2:yyyyMMdd}{3:yyyyMMdd}{4}{5}{6}{7}{8}{9}{10}{11}00090\r\n",
                        ordenCompra.Header.TipoMov.Substring(0, 1) == "P" ? "M" : ordenCompra.Header.TipoMov.Substring(0, 1),
                        Convert.ToInt32(ordenCompra.Header.NumEmbarque),
                        DateTime.Today,
                        ordenCompra.Header.FechaEmbarque.ToString("yyyyMMdd"),
                        fechaEntrega.ToString("yyyMMdd"),
                        horaEntrega.ToString("HHmm"),
                        LimitarTamaño(sesion.DatosGenerales.NumProveedor.PadRight(10, ' '), 10),
                        rfcLengthAdjust(sesion.DatosGenerales.Rfc),
                        LimitarTamaño(ordenCompra.Header.OrdenCompra.PadLeft(9, ' '), 9),
                        LimitarTamaño(ordenCompra.Header.FacturaRemision.PadRight(13, ' '), 13),
                        Convert.ToDouble(ordenCompra.Header.ImporteTotal).ToString("000000000.00").Replace(".", ""),
                        LimitarTamaño(ordenCompra.Header.Depto.PadLeft(4, '0'), 4)
                        )
                    );
                String contenedorAnterior = "";

                // Sorting by container groups each container's items together, so one CN line is
                // emitted per container run; items with an empty container sort first and get no
                // CN line.
                foreach (PartidaVM partida in ordenCompra.Partidas.OrderBy(p => p.Contenedor))
                {
                    // A null Contenedor throws here, since Equals is called on it.
                    if (contenedorAnterior != partida.Contenedor && !partida.Contenedor.Equals(""))
                    {
                        // Tipo de contenedor que corresponde
                        String tipoContenedor = persistance.GetIdTipoMercancia(partida.Contenedor).ToString();

                        // La locación destino con el formato
                        // solicitado para el segmento específico
                        archivo.Append(
                            String.Format(
                                "CN{0}{1}{2}\r\n",
                                partida.LugarTienda.Substring(6),
                                tipoContenedor,
                                partida.Contenedor
                                )
                            );

                        contenedorAnterior = partida.Contenedor;
                    }
                    archivo.Append(
                        String.Format(
                            "DT{0}{1}{2}{3}{4}{5}{6}PZ 000001\r\n",
                            
                            // UpcEan con padding solicitado y formato
                            partida.UpcEan.PadLeft(13, ' '),
                            "EAN",

                            // Sku con padding solicitado y formato
                            LimitarTamaño(partida.Sku.PadLeft(8, '0').PadRight(10, ' '), 10),

                            // Modelo con padding solicitado y formato
                            LimitarTamaño(partida.Modelo.PadRight(20, ' ').Replace(
                                ".", " ").Replace(
                                    "-", " ").Replace(
                                        "/", " "), 20),

                            // Talla con padding solicitado y formato
                            LimitarTamaño(partida.Talla.PadRight(10, ' '), 10),

                            // Color con padding solicitado y formato
                            LimitarTamaño(partida.Color.PadRight(20, ' '), 20),

                            // Cantidad con formato solicitado
                            partida.Cantidad.ToString("00000000.00").Replace(".", "")
                            )
                        );
                }

                // Blank line separates one order's records from the next.
                archivo.Append("\r\n");
            }
            // 6.) Se retorna el archivo el cuál es un objeto que contiene todo el contenido del archivo que se guardará después.
            return archivo.ToString();
        }
        /**
         * Realiza la correccion del RFC cuando la primera particion separada por guiones
         * tiene 4 caracteres.
         * @param String rfc RFC a ajustar.
         * @return String RFC ajustado.
         */
        public string rfcLengthAdjust(string rfc)
        {
            //separando por guiones
            string[] rfcArrayPartition = rfc.Split(new char[] { '-'});

            //si la longuitud de la primera particion es 4 se unen las dos primeras
            //particiones y se conserva el guion antes de la ultima
            if (rfcArrayPartition[0].Length == 4)
            {
                // Turns "ABCD-123456-XY1" into "ABCD123456-XY1"; a four-character first part with
                // fewer than three hyphen-separated parts throws.
                return rfcArrayPartition[0] + rfcArrayPartition[1] + "-" + rfcArrayPartition[2] ;
            }
            else
            {
                return rfc;
            }
                

            
        }

        private String LimitarTamaño(String valor, int longitud)
        {
            // Cuts or pads to exactly longitud characters, keeping fields fixed-width.
            if (valor.Length > longitud) return valor.Substring(0, longitud);
            return valor.PadRight(longitud, ' ');
        }
        /**
         * Este método es el encargado de guardar el archivo de salida generado por el método
         * generarArchivo en la máquina del usuario, con codificación windows-1252.
       
        * @param String archivo Contenido del archivo a guardar.
        * @param String filePath Ruta absoluta en el que se guardará el archivo.
        
        * @REQ 4.1

        */

        public void guardarArchivoSalida(String archivo, String filePath)
        {
            byte[] fileBytes = UTF8Encoding.UTF8.GetBytes(archivo);
            // Written as windows-1252 with no byte-order mark; characters outside that code page
            // are replaced during conversion.
            byte[] converted = Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding("windows-1252"), fileBytes);
            File.WriteAllBytes(filePath, converted);
        }

        public bool saveFileForm(String ext, String fileContent)
        {
            bool result = false;
            filepath = String.Empty;
            using (SaveFileDialog sf = new SaveFileDialog())
            {

                // The given extension is the first filter and the default added when the user
                // types none.
                sf.Filter = "Data Files (*." + ext + ")|*." + ext + "|txt files (*.txt)|*.txt|All files (*.*)|*.*";
                sf.DefaultExt = ext;
                sf.AddExtension = true;
                sf.RestoreDirectory = true;
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    filepath = sf.FileName;
                    // The file is written only when the user confirms the dialog; a cancel returns
                    // false and leaves filepath empty.
                    guardarArchivoSalida(fileContent, filepath);
                    result = true;
                }
            }

            return result;
        }


        public String openFileForm(String ext)
        {
            String result = String.Empty;
            using (OpenFileDialog sf = new OpenFileDialog())
            {
                sf.Filter = "Data Files (*." + ext + ")|*." + ext + "|txt files (*.txt)|*.txt|All files (*.*)|*.*";
                sf.DefaultExt = ext;
                sf.AddExtension = true;

                if (sf.ShowDialog() == DialogResult.OK)
                {
                    filepath = sf.FileName;

                    // Read as windows-1252, the encoding guardarArchivoSalida writes, so accented
                    // characters come back as written.
                    Stream s = sf.OpenFile();
                    using (StreamReader sr = new StreamReader(s, Encoding.GetEncoding("windows-1252")))
                    {
                        result = sr.ReadToEnd();
                    }                        

                    s.Close();                        
                }
            }
            return result;
        }

        /**
         * Este método tiene la funcionalidad de transformar la lista de OrdenesCompraVM
         * en una lista de objetos Partida.

        * La estructura básica de este método es la siguiente:
        * 1.) Inicializar la lista de partidas la cuál será retornada al final de la ejecución del método.
        * 2.) Se itera cada OrdenCompraVM y se extrae su lista de Partidas correspondiente. A partir
        * de estos datos se construye un objeto de tipo Partida.
        * 3.) Se agrega el objeto Partida a la lista para después retornarla.
       
        * @param  List<OrdenCompraVM> ordenesCompra Ordenes de compra a exportar.
        * @return List<Partida> partidas.
        * @REQ 5.0
        
        */
        public List<Domain.Partida> GetPartidasFromOC(List<OrdenCompraVM> ordenesCompra)
        {
            // 1.) Se inicializa la lista que será retornada al final de la ejecución del método.
            List<Domain.Partida> partidas = new List<Domain.Partida>();
            // Flattens every order's line items in order, converting the cantidad back to text.
            foreach (OrdenCompraVM ordenCompra in ordenesCompra)
            {
                // 2.) Se itera las partidas de cada OrdenCompra y se construyen en objetos
                // Partida que se agregan a la lista.
                foreach (PartidaVM partidaVM in ordenCompra.Partidas)
                {
                    // 3.) Se construye un objeto Partida a partir de los datos de una OrdenCompraVM
                    // y se agrega a la lista de partidas.
                    Domain.Partida partida = new Domain.Partida(
                        partidaVM.NoOrdencompra,
                        partidaVM.LugarTienda,
                        partidaVM.Sku,
                        partidaVM.Modelo,
                        partidaVM.UpcEan,
                        partidaVM.Color,
                        partidaVM.Talla,
                        partidaVM.Cantidad.ToString(),
                        partidaVM.TipoEntrega,
                        partidaVM.Contenedor
                        );
                    partidas.Add(partida);
                }
            }
            // 4.) Se regresa la lista de partidas.
            return partidas;
        }

    }
}
