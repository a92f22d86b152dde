/*
 * Helper for reading input files and the connection text. AbrirArchivo shows a multi-select file
 * dialog and rejects a selection over the configured limit while the dialog is still open. It
 * returns one open StreamReader per chosen file, which the caller owns and must dispose.
 * Getconection reads the whole ConfigConection.cfg file from the executable's folder.
 */
using System;
using System.Data.SqlClient;

using System.Windows.Forms;
using AvisoEmbarque.Core;
using AvisoEmbarque.Presenter;
using Newtonsoft.Json;
using System.Linq;
using System.IO;
using System.Configuration;

namespace AvisoEmbarque
{
    class Utilerias
    {
        OpenFileDialog openFileDialog;

        public StreamReader[] AbrirArchivo()
        {
            
            StreamReader[] streamReader = null;
            Logs.EscribirLog("Entrando al explorador de archivos");
            openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.FileName = "*.inf";
            openFileDialog.Filter = "Archivo tipo inf|*.inf|Archivo de Texto |*.txt";
            // FileOk runs when the user confirms a selection. Setting Cancel keeps the dialog open
            // so another selection can be made.
            openFileDialog.FileOk += (s, ev) =>
            {
                int cantidadSeleccionada = openFileDialog.FileNames.Count();
                if (int.TryParse(ConfigurationManager.AppSettings.Get("numInfFilesImport"), out int max_files_permited))
                {
                    // The limit is the smaller of 10 and the numInfFilesImport setting. With a
                    // setting of 15, twelve files are rejected and the message says 10. With a
                    // setting of 4, five files are rejected.
                    if (cantidadSeleccionada > 10 || cantidadSeleccionada > max_files_permited)
                    {
                        MessageBox.Show("No se pueden consolidar más de " + (max_files_permited > 10 ? 10 : max_files_permited) + " archivos .inf");
                        ev.Cancel = true;
                    }
                }
                else
                {
                    // A missing or non-numeric setting rejects every selection.
                    MessageBox.Show("Error en configuración", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ev.Cancel = true;
                }
            };
            // If the dialog is cancelled, null is returned.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    streamReader = new StreamReader[openFileDialog.FileNames.Count()];
                    for (int i = 0; i < streamReader.Count(); i++)
                    {
                        streamReader[i] = new System.IO.StreamReader(openFileDialog.FileNames[i]);
                    }
                }
                catch (System.Security.SecurityException ex)
                {
                    // Here the error is only shown. The array is returned with the slots from the
                    // failing file onward left null.
                    Logs.EscribirLog("Error en método abrir Archivo" + ex.Message);
                    MessageBox.Show("Security error.\n\nError message: " + ex.Message +
                    "\n\nDetails:\n\n" + ex.StackTrace);
                }
                catch (Exception)
                {
                    // The readers already opened are closed before the error goes on to the caller.
                    foreach (StreamReader abierto in streamReader)
                    {
                        // The null check is needed because the slots after the failing file were
                        // never filled.
                        abierto?.Dispose();
                    }
                    throw;
                }
            }
            return streamReader;
        }

        public String Getconection()
        {
            string texto = "";
            //Cadena de conexion SQL 
            try
            {
                // The text is returned exactly as read, including any trailing line break. Null is
                // returned if the file cannot be read.
                texto = File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.
                Assembly.GetExecutingAssembly().Location) + @"\" + "ConfigConection.cfg", System.Text.Encoding.UTF8);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al leer el archivo ConfigConection.cfg");
                return null;
            }

            return texto;
        }
        
    }
}
