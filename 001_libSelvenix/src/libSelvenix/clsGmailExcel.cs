/*
 * Moves spreadsheet data between Gmail and Excel files for one user. descargarCorreos finds unread
 * inbox messages that have attachments and returns each matching attachment as bytes with its
 * sender, date and subject. leerArchivoExcelAdjunto then turns those bytes into tab-separated
 * text. The caller marks the messages read afterwards, except for files with no usable rows, which
 * are marked read during parsing. Outgoing mail is built from attachments made by archivoStream
 * and sent through enviarCorreo, while exportarArchivoExcel writes tables to disk. Every Gmail
 * call builds a new service through conectarApiGmail, which uses the instance's directorio and
 * nombreUsuario to find the client secrets and the per-user token.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Net.Mail;
using System.Threading;

using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using MimeKit;
using MessagePart = Google.Apis.Gmail.v1.Data.MessagePart;
using SpreadsheetLight;
using libSelvenix;
using System.Data.Common;

using System.Data;

using ClosedXML.Excel;
using App = ClosedXML.Excel.XLWorkbook;
using Excel = ClosedXML.Excel;
using XLWorkbook = ClosedXML.Excel.XLWorkbook;

using ICSharpCode.SharpZipLib.Zip;


namespace libSelvenix
{
    internal class clsGmailExcel
    {
        /// <summary>
        /// These are per instance, so each instance keeps its own directory and user.
        /// </summary>
        string directorio = string.Empty;
        string nombreUsuario = string.Empty;
        /// <summary>
        /// File paths are built by appending names directly to directorio, so any directory passed
        /// here must end with a backslash, as the default does.
        /// </summary>
        public clsGmailExcel(string _nombreUsuario, string _directorio = @"C:\Selvenix\Selvenix\")
        {  
            directorio = _directorio;            
            nombreUsuario = _nombreUsuario;
        }

        /// <summary>
        /// Descargar correos con archivos adjuntos de excel
        /// </summary>
        /// <returns></returns>
        public List<modCorreoLeido> descargarCorreos(string filtroAsuntoMensaje, string filtroExtensionAdjunto= ".xlsx", IProgress<string> progreso=null)
        {
            GmailService service = conectarApiGmail();

            // "me" refers to the account authorized in conectarApiGmail; the search is limited to
            // the INBOX label.
            UsersResource.MessagesResource.ListRequest request = service.Users.Messages.List("me");
            request.LabelIds = "INBOX";
            // Gmail search syntax: only unread messages that have an attachment and whose subject
            // matches the filter.
            request.Q = string.Format("subject:{0} label:unread has:attachment", filtroAsuntoMensaje);

            // For this one value the subject filter is dropped, so every unread message with an
            // attachment is considered.
            if (filtroAsuntoMensaje == "FacturaProveedor")
                request.Q = "label:unread has:attachment";


            try
            {
                // Only the first page of the list response is read; when there are no matches,
                // Messages is null and an exception is raised.
                ListMessagesResponse response = request.Execute();
                if (response == null || response.Messages == null)
                    throw new Exception(string.Format("No hay mensajes con Asunto: '{0}' ni archivo excel adjunto", filtroAsuntoMensaje));

                List<modCorreoLeido> correosLeidos = new List<modCorreoLeido>();
                foreach (Message message in response.Messages)
                {
                    // The list call returns only ids, so each message is fetched again to get its
                    // parts and headers.
                    UsersResource.MessagesResource.GetRequest requestMessage = service.Users.Messages.Get("me", message.Id);
                    Message messageGet = requestMessage.Execute();

                    if (messageGet != null)
                    {
                        if (messageGet.Payload.Parts != null)
                        {
                            foreach (MessagePart parte in messageGet.Payload.Parts)
                            {
                                if (!string.IsNullOrEmpty(parte.Filename))
                                {
                                    //si el archivo tiene la extension buscada
                                    if (parte.Filename.Contains(filtroExtensionAdjunto))
                                    {
                                        modCorreoLeido correoLeido = new modCorreoLeido();
                                        //obtenemos los datos del adjunto del correo
                                        MessagePartBody attachPart = service.Users.Messages.Attachments.Get("me", messageGet.Id, parte.Body.AttachmentId).Execute();

                                        correoLeido.NombreArchivo = parte.Filename;
                                        correoLeido.IdMensajeGmail = messageGet.Id;

                                        // Each match repeats the header scan, so all attachments
                                        // from one message share the same sender, date and
                                        // subject.
                                        foreach (MessagePartHeader head in messageGet.Payload.Headers)
                                        {
                                            if (head.Name == "From")
                                                correoLeido.CorreoEmisor = head.Value;
                                            if (head.Name == "Date")
                                                correoLeido.Fecha = head.Value;
                                            if (head.Name == "Subject")
                                                correoLeido.Asunto = head.Value;
                                        }

                                        int inicio = correoLeido.CorreoEmisor.IndexOf("<") + 1;
                                        int fin = correoLeido.CorreoEmisor.LastIndexOf(">");

                                        if (fin > 0)
                                        {
                                            int cuantos = -inicio + fin;
                                            string correo = correoLeido.CorreoEmisor.Substring(inicio, cuantos);
                                            correoLeido.CorreoEmisor = correo;
                                        }


                                        //guardamos el archivo adjunto del correo, en un arreglo de bytes
                                        correoLeido.ArchivoByte = Convert.FromBase64String(attachPart.Data.Replace('-', '+').Replace('_', '/'));
                                       
                                        correosLeidos.Add(correoLeido);
                                    }
                                }
                            }
                        }
                    }
                }
                if (progreso != null)
                {
                    progreso.Report("Correos descargados");
                }
                return correosLeidos;
            }
            catch (Exception ex)
            {                
                // Any failure, including the no-messages case above, reaches the caller as a plain
                // Exception carrying only the original message.
                throw new Exception(ex.Message);
            }            
        }


        /// <summary>
        /// Leemos los correos y descargamos el archivo adjunto(excel) para leer y copiar datos
        /// </summary>
        /// <param name="correos"></param>
        public void leerArchivoExcelAdjunto(List<modCorreoLeido> correos, IProgress<string> progreso = null)
        {

            //Recorremos la lista de correos
            foreach (modCorreoLeido correo in correos)
            {
                // The stored file name loses its ".xlsx" text here, which changes the object the
                // caller holds.
                correo.NombreArchivo = correo.NombreArchivo.Replace(".xlsx", "");

                MemoryStream archivoMemoriaStream = new MemoryStream(correo.ArchivoByte);
                SLDocument archivoExcel = new SLDocument(archivoMemoriaStream);

                string resultado = string.Empty;
                // Character 13 (carriage return) ends each copied row and character 9 (tab)
                // separates cells.
                char caracter = Convert.ToChar(13);
                char caracterTab = Convert.ToChar(9);

                string s1 = string.Empty, s2 = string.Empty, s3 = string.Empty;
                int columna = 1;
                // Column letters are derived from character codes starting at 65 ('A'), so a
                // header in the third column maps to "C".
                int codigoAscii = 65;
                int r = 1;
                int encontrado = -1;

                //recorremos las filas mientras la columna A tenga datos
                while (!string.IsNullOrEmpty(archivoExcel.GetCellValueAsString("A" + r.ToString())))
                {
                    // Only row 1 is scanned for headers. Afterwards columna is one past the last
                    // non-empty header cell.
                    if (r == 1)
                    {
                        //en la primera fila ubicamos la columna de cada encabezado
                        while (!string.IsNullOrEmpty(archivoExcel.GetCellValueAsString(r, columna)))
                        {
                            string encabezado = archivoExcel.GetCellValueAsString(r, columna);
                            if (encabezado == "IdArticulo")
                                s1 = Convert.ToChar(codigoAscii).ToString();
                            if (encabezado == "CantidadCapturada")
                                s2 = Convert.ToChar(codigoAscii).ToString();
                            if (encabezado == "PrecioCapturado")
                                s3 = Convert.ToChar(codigoAscii).ToString();

                            codigoAscii++;
                            columna++;
                        }
                    }

                    //solo copiamos las filas que tengan los tres datos
                    if (!string.IsNullOrEmpty(archivoExcel.GetCellValueAsString(s1 + r.ToString())) && !string.IsNullOrEmpty(archivoExcel.GetCellValueAsString(s2 + r.ToString())) && !string.IsNullOrEmpty(archivoExcel.GetCellValueAsString(s3 + r.ToString())))
                    {
                        int j = 1;
                        // Copies columns 1 through columna inclusive, one cell per column followed
                        // by a tab.
                        while (j <= columna)
                        {
                            resultado = resultado + archivoExcel.GetCellValueAsString(r, j) + caracterTab.ToString();
                            j++;
                        }
                        resultado += caracter.ToString();
                        encontrado++;
                    }
                    r++;
                }

                //Si no se encontró ningún dato
                if (!(encontrado > 0))
                {
                    // Messages with no usable rows are marked read here so they are not fetched
                    // again. Messages with data are left unread for the caller to handle.
                    marcarMensajesLeidos(correo);
                    correo.Observaciones = "Revisa las columnas 'IdArticulo,CantidadCapturada,PrecioCapturado', este correo no contiene articulos cotizados: " + correo.CorreoEmisor;
                }
                else
                    //Guardamos el texto que pegaremos en el objeto Documento
                    correo.textoCopiado = resultado;

                if (progreso != null)
                {
                    progreso.Report("Archivo del correo " + correo.CorreoEmisor + " leído");
                }
            }
        }
       
        /// <summary>
        /// Marcar el correo como leido
        /// </summary>
        /// <returns></returns>
        public bool marcarMensajesLeidos(modCorreoLeido correo)
        {

            // Removing the UNREAD label is what excludes the message from the "label:unread"
            // search in descargarCorreos.
            GmailService service = conectarApiGmail();
            var modifyRequest = new ModifyMessageRequest
            {
                RemoveLabelIds = new List<string> { "UNREAD" }
            };

            service.Users.Messages.Modify(modifyRequest, "me", correo.IdMensajeGmail).Execute();

            // Returns true on every completed path; errors from the Gmail call propagate as
            // exceptions.
            return true;
        }

        public bool marcarMensajesLeidos(List<modCorreoLeido> correos)
        {

            GmailService service = conectarApiGmail();
            // One modify request object is reused for every message, issuing one call per message.
            var modifyRequest = new ModifyMessageRequest
            {
                RemoveLabelIds = new List<string> { "UNREAD" }
            };

            foreach (modCorreoLeido correo in correos)
                service.Users.Messages.Modify(modifyRequest, "me", correo.IdMensajeGmail).Execute();

            return true;
        }

        public bool enviarCorreo(modCorreoElectronico mail, IProgress<string> progreso=null)
        {
            GmailService service = conectarApiGmail();

            MailMessage mensaje = new MailMessage();
            mensaje.Subject = mail.Asunto;
            mensaje.Body = mail.Cuerpo;
            // The body is sent as HTML, so Cuerpo is interpreted as markup.
            mensaje.IsBodyHtml = true;

            foreach (modArchivoAdjunto archivoAdjunto in mail.ArchivosAdjuntos)
            {
                mensaje.Attachments.Add(new Attachment(archivoAdjunto.Archivo, archivoAdjunto.Nombre));
            }

            // Semicolons become commas because the address collection accepts a comma-separated
            // list. All recipients go in Bcc, so they do not see each other.
            mail.Para = mail.Para.Replace(";", ",");
            mensaje.Bcc.Add(mail.Para);

            // MimeKit converts the System.Net.Mail message into MIME, and its text form is what
            // Gmail expects in Raw.
            var forSent = MimeMessage.CreateFromMailMessage(mensaje);

            Message mensajeEmayl = new Message();
            mensajeEmayl.Raw = Base64UrlEncode(forSent.ToString());
            Message messageSent = service.Users.Messages.Send(mensajeEmayl, "me").Execute();

            if (progreso != null)
            {
                // Progress is reported only after Send has returned.
                progreso.Report("Enviando correo a " + mail.Para);
            }

            if (messageSent != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Exportar datos a Excel
        /// </summary>
        /// <param name="nombreArchivo"></param>
        /// <param name="datos"></param>
        /// <returns></returns>
        public string exportarArchivoExcel(string nombreArchivo, DbDataReader datos, bool agregarAutofiltros)
        {
            DataTable tabla = clsHelpers.convertirDataReaderDataTable(datos);

            // The reader is materialized into a DataTable first, so the file is written in the
            // default ".xlsx" format.
            return exportarArchivoExcel(nombreArchivo, tabla, agregarAutofiltros);
        }

        public string exportarArchivoExcel(string nombreArchivo, DataTable datos, bool agregarAutofiltros, string formato = ".xlsx")
        {
            // The full path is directory, name and format concatenated, for example directorio +
            // "Ventas" + ".xlsx".
            string urlArchivoExcel = directorio + nombreArchivo + formato;
            SLDocument exceldoc = new SLDocument();
            // Column names go into row 1 and data starts in row 2.
            exceldoc.ImportDataTable(1, 1, datos, true);
            if (formato == ".xlsx")
            {
                exceldoc.AutoFitColumn(1, datos.Columns.Count);

                if (agregarAutofiltros)
                    exceldoc.Filter(1, 1, datos.Rows.Count + 1, datos.Columns.Count);
            }

            exceldoc.SaveAs(urlArchivoExcel);

            return urlArchivoExcel;
        }


        /// <summary>
        /// Builds one protected spreadsheet per data set, to be attached to outgoing mail.
        /// </summary>
        public List<modArchivoAdjunto> archivoStream( List<modDatosArchivoAdjunto> datos)
        {

            List<modArchivoAdjunto> archivos = new List<modArchivoAdjunto>();

            foreach (modDatosArchivoAdjunto archivo in datos)
            {
                DataTable tabla = clsHelpers.convertirDataReaderDataTable(archivo.Datos);

                modArchivoAdjunto adjunto = new modArchivoAdjunto();
                using (SLDocument exceldoc = new SLDocument())
                {
                    exceldoc.ImportDataTable(1, 1, tabla, true);

                    // The autofilter covers columns J and K down to row 2000, regardless of how
                    // many rows were imported.
                    exceldoc.Filter("J1", "K2000");
                    exceldoc.AutoFitColumn(1, 11);

                    // Once the sheet is protected, users can still insert rows, format cells and
                    // use the autofilter.
                    SLSheetProtection sp = new SLSheetProtection();
                    sp.AllowInsertRows = true;
                    sp.AllowFormatCells = true;
                    sp.AllowAutoFilter = true;

                    SLStyle style = new SLStyle();
                    style.Protection.Locked = false;
                    // Columns 5 and 6 (E and F) are unlocked before protection is applied, so they
                    // stay editable while the rest of the sheet is locked.
                    exceldoc.SetColumnStyle(5, 6, style);
                    exceldoc.ProtectWorksheet(sp);

                    // The workbook is saved into the object's Archivo member. enviarCorreo later
                    // passes that member to the Attachment constructor.
                    exceldoc.SaveAs(adjunto.Archivo);
                    adjunto.Nombre = archivo.Nombre;
                }
               
                archivos.Add(adjunto);

            }

            return archivos;

        }

        GmailService conectarApiGmail()
        {

            string clienteGmail = "clientegmail.json";
            string urlClienteGmail = directorio + clienteGmail;

            // The GmailModify scope covers reading, sending and changing labels, which all public
            // Gmail methods here need.
            string[] Scopes = { GmailService.Scope.GmailModify };
            try
            {
                // Opening the file is used only as an existence test; when the open fails, the
                // client secrets file is created.
                FileStream fs = new FileStream(urlClienteGmail, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                crearArchivoClienteGmail(clienteGmail);
            }

            using (var stream = new FileStream(urlClienteGmail, FileMode.Open, FileAccess.Read))
            {
                string tokenGmail = "tokengmail.json";
                // Tokens are kept in a folder per nombreUsuario under directorio, so each user
                // authorizes separately.
                string urlTokenGmail = directorio + nombreUsuario + "\\" + tokenGmail;

                var credDatos = GoogleClientSecrets.FromStream(stream).Secrets;

                // The true argument makes FileDataStore use urlTokenGmail as a full path. The
                // first run without a stored token prompts for consent in a browser, and .Result
                // blocks until authorization finishes.
                var cred = GoogleWebAuthorizationBroker.AuthorizeAsync(credDatos, Scopes, "user", CancellationToken.None, new FileDataStore(urlTokenGmail, true)).Result;

                var service = new GmailService(new BaseClientService.Initializer() { HttpClientInitializer = cred, ApplicationName = "correosopravy" });

                return service;
            }
        }


        /// <summary>
        /// Writes a client secrets file of the "installed" application type to directorio under the
        /// given name.
        /// </summary>
        private void crearArchivoClienteGmail(string nombreArchivo)
        {
            string URLcrearClienteGmail = directorio + nombreArchivo;

            string texto = "{\"installed\":{\"client_id\":\"YOUR_CLIENT_ID.apps.googleusercontent.com\",\"project_id\":\"YOUR_PROJECT_ID\",\"auth_uri\":\"https://accounts.google.com/o/oauth2/auth\",\"token_uri\":\"https://oauth2.googleapis.com/token\",\"auth_provider_x509_cert_url\":\"https://www.googleapis.com/oauth2/v1/certs\",\"client_secret\":\"YOUR_CLIENT_SECRET\",\"redirect_uris\":[\"http://localhost\"]}}";


            StreamWriter t = new StreamWriter(URLcrearClienteGmail);
            t.WriteLine(texto);
            t.Close();

        }

        /// <summary>
        /// The Gmail Raw field requires base64url. Standard base64 output has '+' and '/' swapped
        /// for '-' and '_', and the '=' padding is removed.
        /// </summary>
        private string Base64UrlEncode(string input)
        {
            var inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
            // Special "url-safe" base64 encode.
            return Convert.ToBase64String(inputBytes)
              .Replace('+', '-')
              .Replace('/', '_')
              .Replace("=", "");
        }
    }
}
