// Stand-in for the Google.Apis.Gmail.v1 package (not served on NuGet here): the local mail folder behind GmailService.
// Folder: setting SELVENIX_CARPETA_CORREO, or "correo" under the current directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Apis.Gmail.v1.Data;
using MimeKit;
using MessagePart = Google.Apis.Gmail.v1.Data.MessagePart;

namespace Google.Apis.Gmail.v1
{
    internal static class clsCarpetaCorreo
    {
        private static string carpeta(string subcarpeta)
        {
            string raiz = Environment.GetEnvironmentVariable("SELVENIX_CARPETA_CORREO");
            if (string.IsNullOrEmpty(raiz))
                raiz = Path.Combine(Directory.GetCurrentDirectory(), "correo");
            string ruta = Path.Combine(raiz, subcarpeta);
            Directory.CreateDirectory(ruta);
            return ruta;
        }

        private static string rutaMensaje(string id)
        {
            if (string.IsNullOrEmpty(id) || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || id.StartsWith("."))
                throw new GoogleApiException("gmail", "Invalid id value");
            string ruta = Path.Combine(carpeta("entrada"), id + ".eml");
            if (!File.Exists(ruta))
                throw new GoogleApiException("gmail", "Requested entity was not found.");
            return ruta;
        }

        private static List<string> etiquetas(string rutaMensaje)
        {
            string ruta = Path.ChangeExtension(rutaMensaje, ".etiquetas");
            if (!File.Exists(ruta))
                return new List<string> { "INBOX", "UNREAD" };
            return File.ReadAllLines(ruta).Select(e => e.Trim()).Where(e => e.Length > 0).ToList();
        }

        private static bool contiene(IEnumerable<string> lista, string valor)
        {
            return lista.Contains(valor, StringComparer.OrdinalIgnoreCase);
        }

        private static bool contieneTexto(string texto, string valor)
        {
            return texto != null && texto.IndexOf(valor, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static ListMessagesResponse listar(string etiqueta, string consulta)
        {
            List<Message> mensajes = new List<Message>();
            foreach (string ruta in Directory.GetFiles(carpeta("entrada"), "*.eml").OrderByDescending(File.GetLastWriteTimeUtc))
            {
                List<string> etiquetasMensaje = etiquetas(ruta);
                if (!string.IsNullOrEmpty(etiqueta) && !contiene(etiquetasMensaje, etiqueta))
                    continue;
                if (cumpleConsulta(MimeMessage.Load(ruta), etiquetasMensaje, consulta))
                    mensajes.Add(new Message { Id = Path.GetFileNameWithoutExtension(ruta) });
            }
            // Sin coincidencias la lista de mensajes queda nula, como en Gmail.
            return new ListMessagesResponse { Messages = mensajes.Count > 0 ? mensajes : null };
        }

        /// <summary>
        /// La parte de la sintaxis de busqueda de Gmail que usan los llamadores: subject:, label:, has:attachment
        /// y palabras sueltas (se buscan en el asunto y el texto). Todos los terminos deben cumplirse.
        /// </summary>
        private static bool cumpleConsulta(MimeMessage mensaje, List<string> etiquetasMensaje, string consulta)
        {
            foreach (string termino in (consulta ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                int dosPuntos = termino.IndexOf(':');
                string operador = dosPuntos > 0 ? termino.Substring(0, dosPuntos).ToLowerInvariant() : string.Empty;
                string valor = termino.Substring(dosPuntos + 1);
                bool cumple;
                if (operador == "subject")
                    cumple = contieneTexto(mensaje.Subject, valor);
                else if (operador == "label")
                    cumple = contiene(etiquetasMensaje, valor);
                else if (operador == "has" && valor.ToLowerInvariant() == "attachment")
                    cumple = mensaje.Attachments.Any();
                else if (operador == string.Empty)
                    cumple = contieneTexto(mensaje.Subject, valor) || contieneTexto(mensaje.TextBody, valor) || contieneTexto(mensaje.HtmlBody, valor);
                else
                    throw new NotSupportedException("Termino de busqueda no soportado: " + termino);
                if (!cumple)
                    return false;
            }
            return true;
        }

        public static Message obtener(string id)
        {
            MimeMessage mensaje = MimeMessage.Load(rutaMensaje(id));
            List<MimePart> hojas = mensaje.BodyParts.OfType<MimePart>().ToList();
            MessagePart payload = crearParte(mensaje.Body, hojas);
            payload.Headers = encabezados(mensaje.Headers).Concat(payload.Headers).ToList();
            return new Message { Id = id, Payload = payload };
        }

        private static MessagePart crearParte(MimeEntity entidad, List<MimePart> hojas)
        {
            // Body.Data stays empty for text parts, so message text can't be read from the payload
            // as with Gmail's full format; only named leaves get an AttachmentId.
            MessagePart parte = new MessagePart { Filename = string.Empty, Headers = encabezados(entidad.Headers), Body = new MessagePartBody() };
            if (entidad is Multipart multiparte)
                parte.Parts = multiparte.Select(e => crearParte(e, hojas)).ToList();
            else if (entidad is MimePart hoja && !string.IsNullOrEmpty(hoja.FileName))
            {
                // El id del adjunto es la posicion de la parte entre las partes del mensaje.
                parte.Filename = hoja.FileName;
                parte.Body.AttachmentId = hojas.IndexOf(hoja).ToString();
            }
            return parte;
        }

        private static List<MessagePartHeader> encabezados(HeaderList lista)
        {
            return lista.Select(h => new MessagePartHeader { Name = h.Field, Value = h.Value }).ToList();
        }

        public static MessagePartBody obtenerAdjunto(string idMensaje, string idAdjunto)
        {
            MimeMessage mensaje = MimeMessage.Load(rutaMensaje(idMensaje));
            List<MimePart> hojas = mensaje.BodyParts.OfType<MimePart>().ToList();
            if (!int.TryParse(idAdjunto, out int indice) || indice < 0 || indice >= hojas.Count)
                throw new GoogleApiException("gmail", "Invalid attachment id");
            using (MemoryStream datos = new MemoryStream())
            {
                hojas[indice].Content.DecodeTo(datos);
                // base64url, con relleno
                string data = Convert.ToBase64String(datos.ToArray()).Replace('+', '-').Replace('/', '_');
                return new MessagePartBody { AttachmentId = idAdjunto, Data = data };
            }
        }

        public static Message quitarEtiquetas(string id, IList<string> quitar)
        {
            string ruta = rutaMensaje(id);
            List<string> lista = etiquetas(ruta);
            if (quitar != null)
                lista.RemoveAll(e => contiene(quitar, e));
            File.WriteAllLines(Path.ChangeExtension(ruta, ".etiquetas"), lista);
            // Only the Id comes back, while Gmail returns the modified message with its labelIds.
            return new Message { Id = id };
        }

        public static Message enviar(string raw)
        {
            string base64 = raw.Replace('-', '+').Replace('_', '/');
            byte[] bytes = Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
            MimeMessage mensaje;
            using (MemoryStream flujo = new MemoryStream(bytes))
                mensaje = MimeMessage.Load(flujo);
            if (!mensaje.To.Concat(mensaje.Cc).Concat(mensaje.Bcc).Any())
                throw new GoogleApiException("gmail", "Recipient address required");
            // The id is a new GUID and the sent copy gets no labels or thread, unlike Gmail, which
            // files sent mail under SENT.
            string id = Guid.NewGuid().ToString("N");
            File.WriteAllBytes(Path.Combine(carpeta("enviados"), id + ".eml"), bytes);
            return new Message { Id = id };
        }
    }
}
