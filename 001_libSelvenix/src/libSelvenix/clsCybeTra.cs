using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace libSelvenix
{
    /// <summary>
    /// Client for the provider's web service; every call opens its own HttpClient and blocks on
    /// .Result, so callers wait synchronously and a failed call surfaces as an Exception carrying
    /// the service's message.
    /// </summary>
    public class clsCybeTra
    {
        private readonly string urlWS;
        private List<modConexiones> conexiones;
        private modSesion modeloSesion;
        public clsCybeTra(string urlWs, List<modConexiones> _conexiones, modSesion _sesion)
        {
            this.urlWS = urlWs;
            this.conexiones = _conexiones;
            this.modeloSesion = _sesion;
            // Normalizes the stored session user to lower case without surrounding spaces; a null
            // session or null Usuario throws here, before any call is made.
            this.modeloSesion.Usuario = this.modeloSesion.Usuario.ToLower().Trim();
        }

        /// <summary>
        /// Posts the contract as JSON and returns the raw JSON response text; any non-success
        /// status becomes an Exception.
        /// </summary>
        public string detallesPago(string usuario, string password, string contrato)
        {
            HttpClient httpClient = new HttpClient();

            // Construir la URL del endpoint.
            string url = $"{this.urlWS}/Extra/Get_DetallesDePago";

            var parametro = new { contrato = contrato };
            string content = JsonConvert.SerializeObject(parametro);
            // Basic credentials are "usuario:password" encoded as UTF-8 before Base64.
            string authKey = string.Format("{0}:{1}", usuario, password);
            string encodedAuth = Convert.ToBase64String(Encoding.UTF8.GetBytes(authKey));

            // Construir el cuerpo de la petición para enviar los datos como x-www-form-urlencoded.
            FormUrlEncodedContent? formContent = new FormUrlEncodedContent(new KeyValuePair<string, string>[] {
          new KeyValuePair<string, string>("",""),
        });



            // This JSON body is the one sent in practice, since a serialized anonymous object is
            // never an empty string.
            StringContent httpContent = new StringContent(content, System.Text.Encoding.UTF8, "application/json");

            // Especificar la URL del endpoint.
            httpClient.BaseAddress = new Uri(url);
            // Mencionar que deseamos respuestas en formato JSON.
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Headers are set on this client instance only, which is why each method builds a
            // fresh client rather than sharing one.
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", encodedAuth);
            HttpResponseMessage result;
            // Enviar la petición al servidor usando el método POST y los parámetros indicados.
            if (content == "")
                result = httpClient.PostAsync(httpClient.BaseAddress, formContent).Result;
            else
                result = httpClient.PostAsync(httpClient.BaseAddress, httpContent).Result;

            // EnsureSuccessStatusCode throws on any non-2xx status; the catch replaces that
            // exception with one built from the response body, so the status code itself is lost.
            try
            {
                // Revisar que la llamada haya sido exitosa.
                result.EnsureSuccessStatusCode();
            }
            catch
            {
                // The body is read again here because the original exception does not carry it.
                throw new Exception(mensajeError(result.Content.ReadAsStringAsync().Result));
            }

            // Leer el resultado de la invocación, el cual viene en formato JSON, y devolver el contenido del mismo.
            return result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Sends contract, amount, session key and reference as JSON; importe travels as a string
        /// exactly as passed in, with no numeric formatting applied here.
        /// </summary>
        public string actualizarPago(string usuario, string password, string contratoReal, string clvSesion, string referencia, string importe)
        {
            HttpClient httpClient = new HttpClient();

            // Construir la URL del endpoint.
            string url = $"{this.urlWS}/Extra/Get_ActualizarPago ";

            // Property names become the JSON keys, so renaming these variables changes the request
            // the service receives.
            var parametro = new { contrato = contratoReal, importe, sesion = clvSesion, referencia };
            string content = JsonConvert.SerializeObject(parametro);
            string authKey = string.Format("{0}:{1}", usuario, password);
            string encodedAuth = Convert.ToBase64String(Encoding.UTF8.GetBytes(authKey));

            // Construir el cuerpo de la petición para enviar los datos como x-www-form-urlencoded.
            FormUrlEncodedContent? formContent = new FormUrlEncodedContent(new KeyValuePair<string, string>[] {
          new KeyValuePair<string, string>("",""),
        });



            StringContent httpContent = new StringContent(content, System.Text.Encoding.UTF8, "application/json");

            // Especificar la URL del endpoint.
            httpClient.BaseAddress = new Uri(url);
            // Mencionar que deseamos respuestas en formato JSON.
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", encodedAuth);
            HttpResponseMessage result;
            // Enviar la petición al servidor usando el método POST y los parámetros indicados.
            if (content == "")
                result = httpClient.PostAsync(httpClient.BaseAddress, formContent).Result;
            else
                result = httpClient.PostAsync(httpClient.BaseAddress, httpContent).Result;

            try
            {
                // Revisar que la llamada haya sido exitosa.
                result.EnsureSuccessStatusCode();
            }
            catch
            {
                throw new Exception(mensajeError(result.Content.ReadAsStringAsync().Result));
            }

            // Leer el resultado de la invocación, el cual viene en formato JSON, y devolver el contenido del mismo.
            return result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Signs in with Basic credentials and an empty form body; the returned JSON is handed back
        /// unparsed for the caller to read.
        /// </summary>
        public string iniciarSesion(string usuario, string password)
        {
            HttpClient httpClient = new HttpClient();

            // Construir la URL del endpoint.
            string url = $"{this.urlWS}/SessionWeb/Autenticacion";
            string authKey = string.Format("{0}:{1}", usuario, password);
            string encodedAuth = Convert.ToBase64String(Encoding.UTF8.GetBytes(authKey));

            // Construir el cuerpo de la petición para enviar los datos como x-www-form-urlencoded.
            var formContent = new FormUrlEncodedContent(new KeyValuePair<string, string>[] {
          new KeyValuePair<string, string>("",""),
        });

            // Especificar la URL del endpoint.
            httpClient.BaseAddress = new Uri(url);
            // Mencionar que deseamos respuestas en formato JSON.
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", encodedAuth);
            // Enviar la petición al servidor usando el método POST y los parámetros indicados.
            var result = httpClient.PostAsync(httpClient.BaseAddress, formContent).Result;

            try
            {
                // Revisar que la llamada haya sido exitosa.
                result.EnsureSuccessStatusCode();
            }
            catch
            {
                throw new Exception(mensajeError(result.Content.ReadAsStringAsync().Result));
            }

            // Leer el resultado de la invocación, el cual viene en formato JSON, y devolver el contenido del mismo.
            return result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Prefers the "detail" field of an error body; when the body deserializes to null the raw
        /// text is returned, and a body that is not valid JSON makes the deserializer throw.
        /// </summary>
        private string mensajeError(string errorJson)
        {
            var error = JsonConvert.DeserializeObject<modErrorApi>(errorJson);
            if (error != null)
                return error.detail;
            else
                return errorJson;
        }
    }
}
