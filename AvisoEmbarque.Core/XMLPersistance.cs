/*
 * Loads two XML resources from an rsc folder under the current directory, optionally behind a path
 * prefix. CajaContenedor.xml becomes a list of Contenedor entries, each linking a one-character
 * container prefix to a merchandise type id and a delivery type; every lookup method matches a
 * container by its first character only. DatosGenerales.xml is kept as an XDocument that
 * getDatosGenerales reads and saveDatosGenerales updates and writes back.
 */
using AvisoEmbarque.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace AvisoEmbarque.Core
{
    public class XMLPersistance
    {
        /// <summary>
        /// Static, so every instance shares one document: the most recently constructed instance
        /// decides what all instances read and save.
        /// </summary>
        private static XDocument _datosGenerales;

        public XDocument DatosGenerales
        {
            get { return _datosGenerales; }
            set { _datosGenerales = value; }
        }

        private List<Contenedor> Contenedores;

        /// <summary>
        /// The prefix the instance was loaded with, before "rsc"; empty for the current directory.
        /// </summary>
        private string ruta = "";

        public XMLPersistance()
        {
            XElement cajaContenedorElement = XElement.Load(Path.Combine(Environment.CurrentDirectory, @"rsc\CajaContenedor.xml"));
            this.Contenedores = getContenedoresFromXElement(cajaContenedorElement);

            DatosGenerales = XDocument.Load(Path.Combine(Environment.CurrentDirectory, @"rsc\DatosGenerales.xml"));
        }

        private List<Contenedor> getContenedoresFromXElement(XElement cajaContenedorElement)
        {
            List<Contenedor> contenedores = new List<Contenedor>();
            // Only direct "row" children are read. A missing child element throws
            // NullReferenceException, and a non-numeric id or type throws FormatException.
            List<XElement> rows = cajaContenedorElement.Elements("row").ToList();
            foreach(XElement row in rows)
            {
                Contenedor contenedor = new Contenedor();
                contenedor.Id = int.Parse(row.Element("kiidCajaCont").Value);
                contenedor.Inicial = row.Element("sContenedor").Value;
                contenedor.IdTipoMercancia = int.Parse(row.Element("iTipoMercancia").Value);
                contenedor.TipoEntrega = row.Element("sTipoEntrega").Value;
                contenedores.Add(contenedor);
            }

            return contenedores;
        }

        public XMLPersistance( string ruta)
        {
            this.ruta = ruta;
            // ruta is concatenated directly before "rsc\", so it needs its own trailing separator.
            // If the joined text is rooted, Path.Combine returns it as is and ignores the current
            // directory.
            XElement cajaContenedorElement = XElement.Load(Path.Combine(Environment.CurrentDirectory, ruta + @"rsc\CajaContenedor.xml"));
            this.Contenedores = getContenedoresFromXElement(cajaContenedorElement);

            DatosGenerales = XDocument.Load(Path.Combine(Environment.CurrentDirectory, ruta + @"rsc\DatosGenerales.xml"));
        }

        /// <summary>
        /// Matches on the first character only. A blank argument throws in Substring, and an
        /// unknown prefix throws with its container named.
        /// </summary>
        public int GetIdTipoMercancia(string sContenedor)
        {
            Contenedor contenedor = Contenedores.Where(c => c.Inicial.Equals(sContenedor.Substring(0, 1))).FirstOrDefault();
            if (contenedor == null)
            {
                throw new Exception("El contenedor " + sContenedor + " debe comenzar con " + string.Join(", ", Contenedores.Select(c => c.Inicial)));
            }
            return contenedor.IdTipoMercancia;
        }

        /// <summary>
        /// Unlike GetIdTipoMercancia, this never throws for an unknown prefix: null, empty or
        /// unmatched input returns the text "Error".
        /// </summary>
        public string GetStrTipoEntrega(string sContenedor)
        {
            string sTipoEntrega = null;
            if(sContenedor != null && sContenedor.Count() > 0)
            {
                Contenedor contenedor = Contenedores.Where(c => c.Inicial.Equals(sContenedor.Substring(0, 1))).FirstOrDefault();
                sTipoEntrega = contenedor == null ? "Error" : contenedor.TipoEntrega;
            }
            else
            {
                sTipoEntrega = "Error";
            }
            
            return sTipoEntrega;
        }

        public List<string> GetAreasEntrega()
        {
            return Contenedores.Select(c => c.IdTipoMercancia.ToString()).Distinct().ToList();
        }

        /// <summary>
        /// Returns the internal list itself, so changes by the caller affect every later lookup.
        /// </summary>
        public List<Contenedor> GetContenedores()
        {
            return Contenedores;
        }

        public List<string> GetContenedorFromArea(string area)
        {
            // area is parsed once per container. Non-numeric text throws FormatException, but only
            // when at least one container exists.
            return Contenedores.Where(c => c.IdTipoMercancia == int.Parse(area)).Select(c => c.Inicial).ToList();
        }

        /// <summary>
        /// Returns -1 for blank input and 0 (the int default from FirstOrDefault) for a prefix with
        /// no match, so "X123" with no "X" entry gives 0.
        /// </summary>
        public int getiTipoMercancia(string contenedor)
        {
            int iTipoMercancia = -1;
            if (string.IsNullOrWhiteSpace(contenedor) || contenedor.Length < 1)
            {
                return iTipoMercancia;
            }
            else
            {
                string prefijoContenedor = contenedor.Substring(0, 1);

                iTipoMercancia = Contenedores.Where(c => c.Inicial.Equals(prefijoContenedor)).Select(c => c.IdTipoMercancia).FirstOrDefault();
                return iTipoMercancia;
            }

        }
 
        /// <summary>
        /// Saves to the file the instance was loaded from, with its ruta prefix. Returns true or
        /// throws.
        /// </summary>
        public bool saveDatosGenerales(DatosGeneralesVM datosGeneralesVM)
        {
            bool isSaved = true;
            // Each element is changed in place on the shared document. A missing element throws
            // NullReferenceException, and a null value throws ArgumentNullException from SetValue.
            XElement numAplicacion = DatosGenerales.Element("DatosGenerales").Element("NumAplicacion");
            numAplicacion.SetValue(datosGeneralesVM.NumAplicacion);

            XElement numCliente = DatosGenerales.Element("DatosGenerales").Element("NumCliente");
            numCliente.SetValue(datosGeneralesVM.NumCliente);

            XElement sRFC = DatosGenerales.Element("DatosGenerales").Element("Rfc");
            sRFC.SetValue(datosGeneralesVM.Rfc);

            XElement numProv = DatosGenerales.Element("DatosGenerales").Element("NumProveedor");
            numProv.SetValue(datosGeneralesVM.NumProveedor);

            DatosGenerales.Save(Path.Combine(Environment.CurrentDirectory, ruta + @"rsc\DatosGenerales.xml"));
            return isSaved;
        }

        /// <summary>
        /// Copies the four element texts into a new view model; an empty element gives "" rather
        /// than null.
        /// </summary>
        public DatosGeneralesVM getDatosGenerales()
        {
            DatosGeneralesVM datosGenerales = new DatosGeneralesVM();
            string numAplicacion = DatosGenerales.Element("DatosGenerales").Element("NumAplicacion").Value;
            datosGenerales.NumAplicacion = numAplicacion;

            string numCliente = DatosGenerales.Element("DatosGenerales").Element("NumCliente").Value;
            datosGenerales.NumCliente = numCliente.Equals("")?"":numCliente;

            string rfc = DatosGenerales.Element("DatosGenerales").Element("Rfc").Value;
            datosGenerales.Rfc = rfc;

            string numProveedor = DatosGenerales.Element("DatosGenerales").Element("NumProveedor").Value;
            datosGenerales.NumProveedor = numProveedor.Equals("")?"":numProveedor;

            return datosGenerales;
        }
    }
}
