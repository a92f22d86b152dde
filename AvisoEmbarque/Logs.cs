/*
 * Appends one timestamped line to a per-day file in a Logs folder next to the running assembly,
 * creating the folder and the file when they are missing. The file name is built from today's
 * month, day and year. Any failure is shown in a message box instead of being thrown to the
 * caller.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

public static class Logs
{
    /// logs 
    public static void EscribirLog(string Text)
        {
            try
            {
                string PathLog = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + "Logs" + "\\";
                StreamWriter SWriter;
                FileStream sFileStream = null;
                DirectoryInfo dInfo = null;

                PathLog = PathLog+"Log-" + DateTime.Today.ToString("MM-dd-yyyy")   + ".log";

                FileInfo fInfo = new FileInfo(PathLog);
                dInfo = new DirectoryInfo(fInfo.DirectoryName);

                if (!dInfo.Exists)
                    dInfo.Create();

                if (!fInfo.Exists)
                {
                    sFileStream = fInfo.Create();
                }
                else
                {
                    sFileStream = new FileStream(PathLog, FileMode.Append);
                }
                SWriter = new StreamWriter(sFileStream);
                // Closing the writer also closes the underlying file stream, so the file is
                // released after every call.
                SWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + " ----> " + Text);
                SWriter.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error en la escritura del log: " + e.Message);
            }
        }
}
