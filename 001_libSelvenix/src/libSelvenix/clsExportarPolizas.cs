/*
 * Turns accounting rows held in DataTables into fixed-width text streams and mails such a stream
 * through clsGmailExcel. Each stream has a header line whenever Folio changes from the previous
 * row, followed by one movement line per row. The constructor decrypts the connection list and
 * picks one connection at random; for company connections it swaps in the company's own connection
 * string read through clsAD. The export methods use no database state. enviarPoliza depends on
 * sesion and directorioDatos, which only the three-argument constructor sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Web;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace libSelvenix
{
    public class clsExportarPolizas
    {
        /// <summary>
        /// Connection picked at random from the decrypted list and then possibly rewritten by
        /// asignarConexionDeEmpresa; its Admin value is what clsAD receives.
        /// </summary>
        readonly modConexiones conexionAleatoria;
        readonly List<modConexiones> listaConexiones;
        /// <summary>
        /// The list as received, still encrypted, kept alongside the decrypted copy in
        /// listaConexiones.
        /// </summary>
        readonly List<modConexiones> conexionesEncriptadas;
        readonly modSesion sesion;
        /// <summary>
        /// Base folder handed to clsGmailExcel when mailing; it locates the mail client and token
        /// files there.
        /// </summary>
        readonly string directorioDatos;

        public clsExportarPolizas(List<modConexiones> _listaConexiones, modSesion _sesion, string _directorio)
        {
            conexionesEncriptadas = _listaConexiones;
            listaConexiones = clsHelpers.desencriptarConexiones(_listaConexiones);
            conexionAleatoria = clsHelpers.conexionAleatoria(listaConexiones);
            // sesion is assigned first: asignarConexionDeEmpresa passes it to clsAD.
            sesion = _sesion;
            // Runs only after conexionAleatoria is assigned, because the method reads that field
            // as well as its argument. Here both are the same object, which is updated in place
            // and stored again.
            conexionAleatoria = asignarConexionDeEmpresa(conexionAleatoria);
            directorioDatos = _directorio;

        }       
        /// <summary>
        /// Leaves every field at its default, so sesion and directorioDatos are null. Such an
        /// instance can still build the text streams but cannot send them.
        /// </summary>
        public clsExportarPolizas()
        {
        }

        /// <summary>
        /// Expects the rows of one Folio to be contiguous: a header is written whenever Folio
        /// differs from the previous row, so a Folio that reappears later gets a second header.
        /// Each padded field is followed by one space, and the last space is cut off before
        /// writing. PadLeft and PadRight never truncate, so a value longer than its width widens
        /// the line and shifts every later column.
        /// </summary>
        public MemoryStream polizaDiario(DataTable tablaDiario)
        {
            MemoryStream memStream = new MemoryStream();
            // The writer is not disposed; disposing it would also close memStream, which the
            // caller still has to read.
            StreamWriter textWriter = new StreamWriter(memStream, Encoding.UTF8);
            string linea = "";
            // Folio of the header most recently written. Because it starts empty, the first row
            // gets a header unless its own Folio is empty.
            string folioAnalizar = "";

            foreach(DataRow row in tablaDiario.Rows)
            {
                // Header line for a new Folio, built from the same row whose movement line follows
                // it. Example: Folio 123 is right-aligned in its 9-character slot, so it becomes
                // six spaces followed by 123.
                if (folioAnalizar != row["Folio"].ToString())
                {
                    folioAnalizar = row["Folio"].ToString();
                    linea += row["poliza"].ToString().PadRight(2) + " ";
                    linea += row["Fecha"].ToString().PadRight(8) + " ";
                    linea += row["TipoPol"].ToString().PadLeft(4) + " ";
                    linea += row["Folio"].ToString().PadLeft(9) + " ";
                    linea += row["Clase"].ToString().PadRight(1) + " ";
                    linea += row["IdDiario"].ToString().PadRight(10) + " ";
                    // Concepto gets no trailing space, so SistOrig begins right after its 100
                    // characters.
                    linea += row["Concepto"].ToString().PadRight(100);
                    linea += row["SistOrig"].ToString().PadLeft(3) + " ";
                    linea += row["Impresa"].ToString().PadRight(1) + " ";
                    linea += row["Ajuste"].ToString().PadRight(1) + " ";
                    // Right-aligned here, whereas the movement line left-aligns Guid in the same
                    // 36-character width.
                    linea += row["Guid"].ToString().PadLeft(36) + " ";
                    linea = linea.Substring(0, linea.Length - 1);

                    textWriter.WriteLine(linea);

                    linea = "";
                }
                // A movement line is written for every row, including the one that triggered a
                // header.
                linea += row["movtopoliza"].ToString().PadRight(2) + " ";
                linea += row["IdCuenta"].ToString().PadRight(30) + " ";
                linea += row["Referencia"].ToString().PadRight(20) + " ";
                linea += row["TipoMovto"].ToString().PadRight(1) + " ";
                linea += row["Importe"].ToString().PadRight(20) + " ";
                linea += row["IdDiario"].ToString().PadRight(10) + " ";
                linea += row["ImporteME"].ToString().PadRight(20) + " ";
                linea += row["ConceptoM"].ToString().PadRight(100) + " ";
                linea += row["IdSegNeg"].ToString().PadRight(4) + " ";
                linea += row["Guid"].ToString().PadRight(36) + " ";

                linea = linea.Substring(0, linea.Length - 1);

                textWriter.WriteLine(linea);

                linea = "";
            }
            
             
            // Flush pushes the buffered text into memStream and Seek rewinds it, so the caller
            // reads from the first byte. Without both steps the stream would look empty or
            // partial.
            textWriter.Flush();
            memStream.Seek(0, SeekOrigin.Begin);
            return memStream;
        }

        /// <summary>
        /// Writes all cobros rows first and then all documentos rows, in the same layout as
        /// polizaDiario. folioAnalizar is not reset between the two loops. If the first documentos
        /// row has the same Folio as the last cobros row, no header is written for it.
        /// </summary>
        public MemoryStream polizaIngreso(DataTable documentos, DataTable cobros)
        {
            MemoryStream memStream = new MemoryStream();
            StreamWriter textWriter = new StreamWriter(memStream, Encoding.UTF8);
            string linea = "";
            string folioAnalizar = "";

            foreach (DataRow row in cobros.Rows)
            {
                if (folioAnalizar != row["Folio"].ToString())
                {
                    folioAnalizar = row["Folio"].ToString();
                    linea += row["poliza"].ToString().PadRight(2) + " ";
                    linea += row["Fecha"].ToString().PadRight(8) + " ";
                    linea += row["TipoPol"].ToString().PadLeft(4) + " ";
                    linea += row["Folio"].ToString().PadLeft(9) + " ";
                    linea += row["Clase"].ToString().PadRight(1) + " ";
                    linea += row["IdDiario"].ToString().PadRight(10) + " ";
                    linea += row["Concepto"].ToString().PadRight(100);
                    linea += row["SistOrig"].ToString().PadLeft(3) + " ";
                    linea += row["Impresa"].ToString().PadRight(1) + " ";
                    linea += row["Ajuste"].ToString().PadRight(1) + " ";
                    linea += row["Guid"].ToString().PadLeft(36) + " ";
                    linea = linea.Substring(0, linea.Length - 1);

                    textWriter.WriteLine(linea);

                    linea = "";
                }
                linea += row["movtopoliza"].ToString().PadRight(2) + " ";
                linea += row["IdCuenta"].ToString().PadRight(30) + " ";
                linea += row["Referencia"].ToString().PadRight(20) + " ";
                linea += row["TipoMovto"].ToString().PadRight(1) + " ";
                linea += row["Importe"].ToString().PadRight(20) + " ";
                linea += row["IdDiario"].ToString().PadRight(10) + " ";
                linea += row["ImporteME"].ToString().PadRight(20) + " ";
                linea += row["ConceptoM"].ToString().PadRight(100) + " ";
                linea += row["IdSegNeg"].ToString().PadRight(4) + " ";
                linea += row["Guid"].ToString().PadRight(36) + " ";

                linea = linea.Substring(0, linea.Length - 1);

                textWriter.WriteLine(linea);

                linea = "";
            }


            //Inicio Documentos  
            foreach (DataRow row in documentos.Rows)
            {
                if (folioAnalizar != row["Folio"].ToString())
                {
                    folioAnalizar = row["Folio"].ToString();
                    linea += row["poliza"].ToString().PadRight(2) + " ";
                    linea += row["Fecha"].ToString().PadRight(8) + " ";
                    linea += row["TipoPol"].ToString().PadLeft(4) + " ";
                    linea += row["Folio"].ToString().PadLeft(9) + " ";
                    linea += row["Clase"].ToString().PadRight(1) + " ";
                    linea += row["IdDiario"].ToString().PadRight(10) + " ";
                    linea += row["Concepto"].ToString().PadRight(100);
                    linea += row["SistOrig"].ToString().PadLeft(3) + " ";
                    linea += row["Impresa"].ToString().PadRight(1) + " ";
                    linea += row["Ajuste"].ToString().PadRight(1) + " ";
                    linea += row["Guid"].ToString().PadLeft(36) + " ";
                    linea = linea.Substring(0, linea.Length - 1);

                    textWriter.WriteLine(linea);

                    linea = "";
                }
                linea += row["movtopoliza"].ToString().PadRight(2) + " ";
                linea += row["IdCuenta"].ToString().PadRight(30) + " ";
                linea += row["Referencia"].ToString().PadRight(20) + " ";
                linea += row["TipoMovto"].ToString().PadRight(1) + " ";
                linea += row["Importe"].ToString().PadRight(20) + " ";
                linea += row["IdDiario"].ToString().PadRight(10) + " ";
                linea += row["ImporteME"].ToString().PadRight(20) + " ";
                linea += row["ConceptoM"].ToString().PadRight(100) + " ";
                linea += row["IdSegNeg"].ToString().PadRight(4) + " ";
                linea += row["Guid"].ToString().PadRight(36) + " ";

                linea = linea.Substring(0, linea.Length - 1);

                textWriter.WriteLine(linea);

                linea = "";
            }
            //Fin Documentos 
            
           
            textWriter.Flush();
            memStream.Seek(0, SeekOrigin.Begin);
            return memStream;
        }

        /// <summary>
        /// Same two-table layout as polizaIngreso, with pagos first and documentos second. Movement
        /// lines here pad Referencia to 10 characters instead of 20 and carry no Guid; header lines
        /// are unchanged.
        /// </summary>
        public MemoryStream polizaEgreso(DataTable documentos, DataTable pagos)
        {
            MemoryStream memStream = new MemoryStream();
            StreamWriter textWriter = new StreamWriter(memStream, Encoding.UTF8);
            string linea = "";
            string folioAnalizar = "";

            //Inicio Pagos
            foreach (DataRow row in pagos.Rows)
            {
                if (folioAnalizar != row["Folio"].ToString())
                {
                    folioAnalizar = row["Folio"].ToString();
                    linea += row["poliza"].ToString().PadRight(2) + " ";
                    linea += row["Fecha"].ToString().PadRight(8) + " ";
                    linea += row["TipoPol"].ToString().PadLeft(4) + " ";
                    linea += row["Folio"].ToString().PadLeft(9) + " ";
                    linea += row["Clase"].ToString().PadRight(1) + " ";
                    linea += row["IdDiario"].ToString().PadRight(10) + " ";
                    linea += row["Concepto"].ToString().PadRight(100);
                    linea += row["SistOrig"].ToString().PadLeft(3) + " ";
                    linea += row["Impresa"].ToString().PadRight(1) + " ";
                    linea += row["Ajuste"].ToString().PadRight(1) + " ";
                    linea += row["Guid"].ToString().PadLeft(36) + " ";
                    linea = linea.Substring(0, linea.Length - 1);

                    textWriter.WriteLine(linea);

                    linea = "";
                }
                linea += row["movtopoliza"].ToString().PadRight(2) + " ";
                linea += row["IdCuenta"].ToString().PadRight(30) + " ";
                linea += row["Referencia"].ToString().PadRight(10) + " ";
                linea += row["TipoMovto"].ToString().PadRight(1) + " ";
                linea += row["Importe"].ToString().PadRight(20) + " ";
                linea += row["IdDiario"].ToString().PadRight(10) + " ";
                linea += row["ImporteME"].ToString().PadRight(20) + " ";
                linea += row["ConceptoM"].ToString().PadRight(100) + " ";
                linea += row["IdSegNeg"].ToString().PadRight(4) + " ";
                linea = linea.Substring(0, linea.Length - 1);

                textWriter.WriteLine(linea);

                linea = "";
            }            
            //Fin Pagos


            //Inicio Documentos
            foreach (DataRow row in documentos.Rows)
            {
                if (folioAnalizar != row["Folio"].ToString())
                {
                    folioAnalizar = row["Folio"].ToString();
                    linea += row["poliza"].ToString().PadRight(2) + " ";
                    linea += row["Fecha"].ToString().PadRight(8) + " ";
                    linea += row["TipoPol"].ToString().PadLeft(4) + " ";
                    linea += row["Folio"].ToString().PadLeft(9) + " ";
                    linea += row["Clase"].ToString().PadRight(1) + " ";
                    linea += row["IdDiario"].ToString().PadRight(10) + " ";
                    linea += row["Concepto"].ToString().PadRight(100);
                    linea += row["SistOrig"].ToString().PadLeft(3) + " ";
                    linea += row["Impresa"].ToString().PadRight(1) + " ";
                    linea += row["Ajuste"].ToString().PadRight(1) + " ";
                    linea += row["Guid"].ToString().PadLeft(36) + " ";
                    linea = linea.Substring(0, linea.Length - 1);

                    textWriter.WriteLine(linea);

                    linea = "";
                }
                linea += row["movtopoliza"].ToString().PadRight(2) + " ";
                linea += row["IdCuenta"].ToString().PadRight(30) + " ";
                linea += row["Referencia"].ToString().PadRight(10) + " ";
                linea += row["TipoMovto"].ToString().PadRight(1) + " ";
                linea += row["Importe"].ToString().PadRight(20) + " ";
                linea += row["IdDiario"].ToString().PadRight(10) + " ";
                linea += row["ImporteME"].ToString().PadRight(20) + " ";
                linea += row["ConceptoM"].ToString().PadRight(100) + " ";
                linea += row["IdSegNeg"].ToString().PadRight(4) + " ";                
                linea = linea.Substring(0, linea.Length - 1);

                textWriter.WriteLine(linea);

                linea = "";
            }
            //Fin Documentos


            textWriter.Flush();
            memStream.Seek(0, SeekOrigin.Begin);
            return memStream;
        }

        /// <summary>
        /// Attaches archivo under the name polizas.zip whatever its content, and sends it with
        /// fixed subject and body text. The stream is passed as is, so it is read from its current
        /// position, which the export methods leave at the start. clsGmailExcel puts eMail in Bcc
        /// and accepts a semicolon-separated list.
        /// </summary>
        public void enviarPoliza(string eMail, MemoryStream archivo)
        {
            // The session user name selects the token folder, and directorioDatos is the base
            // folder.
            clsGmailExcel gmail = new clsGmailExcel(sesion.Usuario, directorioDatos);
            List<modArchivoAdjunto> archivosAdjuntos = new List<modArchivoAdjunto>();
            modArchivoAdjunto modAdjunto = new modArchivoAdjunto();            
            modAdjunto.Nombre = "polizas.zip";
            modAdjunto.Archivo = archivo;
            archivosAdjuntos.Add(modAdjunto);


            modCorreoElectronico modMail = new modCorreoElectronico();
            modMail.Para = eMail;
            modMail.Asunto = "Archivo Poliza ";
            modMail.Cuerpo = "Archivo Poliza ";
            modMail.ArchivosAdjuntos = archivosAdjuntos;                    

            gmail.enviarCorreo(modMail);
        }

        /// <summary>
        /// When a company is set and Usuario contains Initial Catalog, replaces the connection's
        /// Usuario with the company connection string; otherwise returns the connection untouched.
        /// The company row is looked up by IdEmpresa through the Admin value of conexionAleatoria,
        /// and its ConexionBD is decrypted with AES. The argument object is modified in place and
        /// also returned.
        /// </summary>
        modConexiones asignarConexionDeEmpresa(modConexiones conexion)
        {
            // The company check reads the field while the catalog check reads the argument; for
            // the constructor's call they are the same object.
            if (conexionAleatoria.IdEmpresa == "" || !conexion.Usuario.Contains("Initial Catalog"))
                return conexion;

            clsAD<efEmpresas> adEmpresas = new clsAD<efEmpresas>(conexionAleatoria.Admin, sesion);
            efEmpresas efEmpresa = adEmpresas.consultar(conexion.IdEmpresa);
            // A missing company row stops construction with an exception naming the IdEmpresa.
            if (efEmpresa == null)
                throw new Exception("No se encontro el registro en la tabla empresas: " + conexion.IdEmpresa);

            conexion.Usuario = clsHelpers.desEncriptarAES(efEmpresa.ConexionBD);
            return conexion;
        }
    }
}
