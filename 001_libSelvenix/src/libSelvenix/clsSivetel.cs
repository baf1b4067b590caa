/*
 * Builds SOAP envelopes for a remote service's operations (product and service listings, and
 * reserving, processing and querying transactions), posts them over HTTP and returns either the
 * raw reply text or a piece cut from it. Each public method fills a verbatim template with
 * XML-escaped arguments through string.Format, then hands the envelope and its SOAPAction to
 * consumirWS, which sends it through one HttpClient shared by every instance. reservarTransaccion
 * and procesarTransaccion read their results by searching the reply text for known tags rather
 * than by parsing XML. StringWriterWithEncoding is a StringWriter that reports an encoding chosen
 * by the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using System.Xml.Serialization;

namespace libSelvenix
{
    public class clsSivetel
    {
        /// <summary>
        /// Endpoint URL that every operation posts to; each public method copies it into its own
        /// local before sending.
        /// </summary>
        private readonly string urlWS;
        /// <summary>
        /// Static, so one client and its connection pool are reused by every instance and every
        /// call instead of being created per request.
        /// </summary>
        private static readonly System.Net.Http.HttpClient clienteHttp = new System.Net.Http.HttpClient();

        private List<modConexiones> conexiones;
        private modSesion modeloSesion;

        /// <summary>
        /// The session's Usuario is lowercased and trimmed here, so a null Usuario throws
        /// NullReferenceException during construction.
        /// </summary>
        public clsSivetel(string urlWs, List<modConexiones> _conexiones, modSesion _sesion)
        {
            urlWS = urlWs;

            conexiones = _conexiones;
            modeloSesion = _sesion;
            
            //Poner en minusculas el usuario indica en session
            modeloSesion.Usuario = modeloSesion.Usuario.ToLower().Trim();
        }
        /// <summary>
        /// Returns the whole reply body unparsed, whatever the HTTP status, leaving interpretation
        /// to the caller.
        /// </summary>
        public string consultarProductos(string cuenta, string usuario, string password)
        {
            string endpoint = urlWS;
            // Sent as the SOAPAction header; the envelope body names the same operation element.
            string accion = "http://tempuri.org/urn:#ObtenerProductos";
            string soap = @"<soapenv:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:urn=""urn:WSDL_sivetel"">
                               <soapenv:Header/>
                               <soapenv:Body>
                                  <urn:ObtenerProductos soapenv:encodingStyle=""http://schemas.xmlsoap.org/soap/encoding/"">
                                     <request xsi:type=""urn:ObtenerProductos"">
                                        <cuenta xsi:type=""xsd:string"">{0}</cuenta>
                                        <usuario xsi:type=""xsd:string"">{1}</usuario>
                                        <password xsi:type=""xsd:string"">{2}</password>
                                     </request>
                                  </urn:ObtenerProductos>
                               </soapenv:Body>
                            </soapenv:Envelope>";

            // Escape turns <, >, &, " and ' into entities so a value cannot close its element or
            // break the envelope. A null argument comes back from Escape as null, which
            // string.Format writes as an empty element.
            soap = string.Format(soap, SecurityElement.Escape(cuenta), SecurityElement.Escape(usuario), SecurityElement.Escape(password));

            string response = consumirWS(endpoint, soap, accion);

            return response;
        }
        /// <summary>
        /// On success returns only the request id taken from the reply; otherwise returns the text
        /// of the &lt;message&gt; element, or the whole reply when that element is absent.
        /// </summary>
        public string reservarTransaccion(string cuenta, string usuario, string password, string numero, string producto, string referencia, string monto)
        {
            string endpoint = urlWS;
            string accion = "http://tempuri.org/urn:#ReservarTransaccion";
            string soap = @"<soapenv:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:urn=""urn:WSDL_sivetel"">
                               <soapenv:Header/>
                               <soapenv:Body>
                                  <urn:ReservarTransaccion soapenv:encodingStyle=""http://schemas.xmlsoap.org/soap/encoding/"">
                                     <request xsi:type=""urn:Reservar"">
                                        <cuenta xsi:type=""xsd:string"">{0}</cuenta>
                                        <usuario xsi:type=""xsd:string"">{1}</usuario>
                                        <password xsi:type=""xsd:string"">{2}</password>
                                        <numero xsi:type=""xsd:string"">{3}</numero>
                                        <producto xsi:type=""xsd:string"">{4}</producto>
                                        <referencia xsi:type=""xsd:string"">{5}</referencia>
                                        <monto xsi:type=""xsd:string"">{6}</monto>
                                     </request>
                                  </urn:ReservarTransaccion>
                               </soapenv:Body>
                            </soapenv:Envelope>";

            soap = string.Format(soap, SecurityElement.Escape(cuenta), SecurityElement.Escape(usuario), SecurityElement.Escape(password), SecurityElement.Escape(numero), SecurityElement.Escape(producto), SecurityElement.Escape(referencia), SecurityElement.Escape(monto));

            string response = consumirWS(endpoint, soap, accion);

            // Success is decided by this phrase appearing anywhere in the reply text, not by any
            // parsed status field.
            if (!response.Contains("RequestID Exitoso")) {
                string startTagMessage = "<message xsi:type=\"xsd:string\">";
                string endTagMessage = "</message>";
                // The closing tag is searched for only after the opening tag, so an earlier stray
                // </message> cannot cut the result. If either tag is missing the raw reply is
                // returned unchanged.
                int posStartMessage = response.IndexOf(startTagMessage);
                if (posStartMessage < 0) return response;
                int posEndMessage = response.IndexOf(endTagMessage, posStartMessage + startTagMessage.Length);
                if (posEndMessage < 0) return response;
                string resultMessage = response.Substring(posStartMessage + startTagMessage.Length, posEndMessage - (posStartMessage + startTagMessage.Length));
                // Removes the entity text without its semicolon, so "&quot;" leaves a bare ";".
                // For example, a message of &quot;saldo&quot; becomes ;saldo;.
                resultMessage = resultMessage.Replace("&quot", "");
                return resultMessage;
            } else {
                // On success the request id sits inside escaped JSON in <data>. For example, from
                // &quot;requestid&quot;:&quot;12345&quot;}</data> the cut runs from after the
                // opening quote entity to the ";}</data>" end tag, giving "12345&quot", and the
                // Replace below leaves "12345".
                string startTag = "&quot;requestid&quot;:&quot;";
                string endTag = ";}</data>";
                int posStart = response.IndexOf(startTag);
                int posEnd = response.IndexOf(endTag, posStart + startTag.Length);
                string result = response.Substring(posStart + startTag.Length, posEnd - (posStart + startTag.Length));
                result = result.Replace("&quot", "");
                return result;
            }
        }
        /// <summary>
        /// transaccion is sent as the requestid element, the value that reservarTransaccion returns
        /// on success, so a reservation comes before this call. The &lt;message&gt; text is
        /// extracted whether the processing succeeded or not.
        /// </summary>
        public string procesarTransaccion(string cuenta, string usuario, string password, string transaccion)
        {

            string endpoint = urlWS;
            string accion = "http://tempuri.org/urn:#ProcesarTransaccion";
            string soap = @"<soapenv:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:urn=""urn:WSDL_sivetel"">
                               <soapenv:Header/>
                               <soapenv:Body>
                                  <urn:ProcesarTransaccion soapenv:encodingStyle=""http://schemas.xmlsoap.org/soap/encoding/"">
                                     <request xsi:type=""urn:Procesar"">
                                        <cuenta xsi:type=""xsd:string"">{0}</cuenta>
                                        <usuario xsi:type=""xsd:string"">{1}</usuario>
                                        <password xsi:type=""xsd:string"">{2}</password>
                                        <requestid xsi:type=""xsd:string"">{3}</requestid>
                                     </request>
                                  </urn:ProcesarTransaccion>
                               </soapenv:Body>
                            </soapenv:Envelope>";

            soap = string.Format(soap, SecurityElement.Escape(cuenta), SecurityElement.Escape(usuario), SecurityElement.Escape(password), SecurityElement.Escape(transaccion));
            string response = consumirWS(endpoint, soap, accion);

            string startTagMessage = "<message xsi:type=\"xsd:string\">";
            string endTagMessage = "</message>";
            // Same extraction as the failure path of reservarTransaccion: text between the typed
            // <message> tag and the next </message>, falling back to the raw reply when either tag
            // is missing.
            int posStartMessage = response.IndexOf(startTagMessage);
            if (posStartMessage < 0) return response;
            int posEndMessage = response.IndexOf(endTagMessage, posStartMessage + startTagMessage.Length);
            if (posEndMessage < 0) return response;
            string resultMessage = response.Substring(posStartMessage + startTagMessage.Length, posEndMessage - (posStartMessage + startTagMessage.Length));
            resultMessage = resultMessage.Replace("&quot", "");
            return resultMessage;
            
        }
        /// <summary>
        /// Sends the request id like procesarTransaccion but returns the reply untouched, so
        /// callers parse the transaction status themselves.
        /// </summary>
        public string consultarTransaccion(string cuenta, string usuario, string password, string transaccion)
        {

            string endpoint = urlWS;
            string accion = "http://tempuri.org/urn:#ConsultarTransaccion";
            string soap = @"<soapenv:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:urn=""urn:WSDL_sivetel"">
                               <soapenv:Header/>
                               <soapenv:Body>
                                  <urn:ConsultarTransaccion soapenv:encodingStyle=""http://schemas.xmlsoap.org/soap/encoding/"">
                                     <request xsi:type=""urn:ConsultarTransaccion"">
                                        <cuenta xsi:type=""xsd:string"">{0}</cuenta>
                                        <usuario xsi:type=""xsd:string"">{1}</usuario>
                                        <password xsi:type=""xsd:string"">{2}</password>
                                        <requestid xsi:type=""xsd:string"">{3}</requestid>
                                     </request>
                                  </urn:ConsultarTransaccion>
                               </soapenv:Body>
                            </soapenv:Envelope>";

            soap = string.Format(soap, SecurityElement.Escape(cuenta), SecurityElement.Escape(usuario), SecurityElement.Escape(password), SecurityElement.Escape(transaccion));
            string response = consumirWS(endpoint, soap, accion);

            return response;
        }
        /// <summary>
        /// Same three credentials as consultarProductos but a different operation and SOAPAction;
        /// the request element keeps the xsi:type urn:ObtenerProductos. The reply is returned raw.
        /// </summary>
        public string obtenerServicios(string cuenta, string usuario, string password)
        {
            string endpoint = urlWS;
            string accion = "http://tempuri.org/urn:#ObtenerServicios";
            string soap = @"<soapenv:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:urn=""urn:WSDL_sivetel"">
                               <soapenv:Header/>
                               <soapenv:Body>
                                  <urn:ObtenerServicios soapenv:encodingStyle=""http://schemas.xmlsoap.org/soap/encoding/"">
                                     <request xsi:type=""urn:ObtenerProductos"">
                                        <cuenta xsi:type=""xsd:string"">{0}</cuenta>
                                        <usuario xsi:type=""xsd:string"">{1}</usuario>
                                        <password xsi:type=""xsd:string"">{2}</password>
                                     </request>
                                  </urn:ObtenerServicios>
                               </soapenv:Body>
                            </soapenv:Envelope>";

            soap = string.Format(soap, SecurityElement.Escape(cuenta), SecurityElement.Escape(usuario), SecurityElement.Escape(password));

            string response = consumirWS(endpoint, soap, accion);

            return response;
        }
        /// <summary>
        /// Blocks on the async HttpClient calls with .Result, so the calling thread waits for the
        /// whole round trip. No status check is made, so SOAP faults and HTTP error bodies come
        /// back as ordinary text for the callers' tag searches.
        /// </summary>
        private string consumirWS(string rutaWS, string soapXml = "", string soapAction = "")
        {
            string reqResult = string.Empty;

            // UTF-8 text/xml content, matching what a SOAP 1.1 endpoint expects alongside the
            // SOAPAction header.
            var httpContent = new System.Net.Http.StringContent(soapXml, System.Text.Encoding.UTF8, "text/xml");
            var httpRequestMessage = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, rutaWS);
            httpRequestMessage.Headers.Add("SOAPAction", soapAction);
            httpRequestMessage.Content = httpContent;

            try
            {
                // ResponseHeadersRead lets SendAsync complete once the headers arrive; the body is
                // read on the next line while the response is still open, and the using block
                // disposes it afterwards.
                using (var response = clienteHttp.SendAsync(httpRequestMessage, System.Net.Http.HttpCompletionOption.ResponseHeadersRead).Result)
                {
                    reqResult = response.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception carrying only the message. Failures surfacing
                // through .Result arrive wrapped in AggregateException, so the original exception
                // type and stack trace are not passed on to callers.
                throw new Exception(ex.Message);
            }

            return reqResult;
        }

    }
    /// <summary>
    /// StringWriter reports UTF-16 by default; overriding Encoding lets writers that emit an XML
    /// declaration, such as XmlSerializer through an XmlWriter, declare the encoding given here
    /// instead.
    /// </summary>
    public class StringWriterWithEncoding : System.IO.StringWriter
    {
        private readonly Encoding m_Encoding;

        public StringWriterWithEncoding(Encoding encoding)
        {
            m_Encoding = encoding;
        }

        public override Encoding Encoding
        {
            get { return m_Encoding; }
        }
    }
}
