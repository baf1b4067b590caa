/*
 * Calls an HTTP API at urlWS by posting form-encoded key, nip and operation fields to a path
 * appended to it. The synchronous methods block on .Result and call EnsureSuccessStatusCode. On a
 * failure status they throw an Exception whose message mensajeError takes from a JSON error body,
 * and on success they return the body text unparsed. getProducts is an async form of
 * obtenerProductos. The constructor lowercases and trims the session user, as clsSivetel does.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace libSelvenix
{
    public class clsTaecel
    {
        private readonly string urlWS;

        private List<modConexiones> conexiones;
        private modSesion modeloSesion;

        public clsTaecel(string urlWs, List<modConexiones> _conexiones, modSesion _sesion)
        {
            urlWS = urlWs;

            conexiones = _conexiones;
            modeloSesion = _sesion;

            modeloSesion.Usuario = modeloSesion.Usuario.ToLower().Trim();
        }
        public string obtenerProductos(string key, string nip)
        {
            var client = new HttpClient();

            // urlWS is joined without a separator check, so a base ending in "/" yields
            // "//getProducts".
            var url = string.Format("{0}/getProducts", urlWS);

            var content = new FormUrlEncodedContent(new[]
            {
                new System.Collections.Generic.KeyValuePair<string, string>("key", key),
                new System.Collections.Generic.KeyValuePair<string, string>("nip", nip)
            });
            var response = client.PostAsync(url, content).Result;

            try
            {
                response.EnsureSuccessStatusCode();
            }
            catch
            {
                // The body is read inside the catch so that the thrown message carries the
                // server's reason instead of the generic status text from EnsureSuccessStatusCode.
                // The original HttpRequestException is dropped.
                throw new Exception(mensajeError(response.Content.ReadAsStringAsync().Result));
            }

            return response.Content.ReadAsStringAsync().Result;
        }
        /// <summary>
        /// Posts to urlWS like the other calls. The status code is not checked, and an error body
        /// is returned as if it were data.
        /// </summary>
        public async Task<string> getProducts(string key, string nip)
        {
            HttpClient client = new HttpClient();
            // BaseAddress holds the full operation URL and is posted to directly, so this client
            // serves only this one request.
            client.BaseAddress = new Uri(string.Format("{0}/getProducts", urlWS));
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/x-www-form-urlencoded"));

            var content = new FormUrlEncodedContent(new[]
            {
                new System.Collections.Generic.KeyValuePair<string, string>("key", key),
                new System.Collections.Generic.KeyValuePair<string, string>("nip", nip)
            });
            HttpResponseMessage response = await client.PostAsync(client.BaseAddress, content);
            return response.Content.ReadAsStringAsync().Result;
        }
        /// <summary>
        /// Posts five fields, with referencia and monto sent as text exactly as passed; failure
        /// handling matches obtenerProductos.
        /// </summary>
        public string RequestTXN(string key, string nip, string producto, string referencia, string monto)
        {
            var client = new HttpClient();

            var url = string.Format("{0}/RequestTXN", urlWS);

            var content = new FormUrlEncodedContent(new[]
            {
                new System.Collections.Generic.KeyValuePair<string, string>("key", key),
                new System.Collections.Generic.KeyValuePair<string, string>("nip", nip),
                new System.Collections.Generic.KeyValuePair<string, string>("producto", producto),
                new System.Collections.Generic.KeyValuePair<string, string>("referencia", referencia),
                new System.Collections.Generic.KeyValuePair<string, string>("monto", monto)
            });
            var response = client.PostAsync(url, content).Result;

            try
            {
                response.EnsureSuccessStatusCode();
            }
            catch
            {
                throw new Exception(mensajeError(response.Content.ReadAsStringAsync().Result));
            }

            return response.Content.ReadAsStringAsync().Result;
        }
        public string StatusTXN(string key, string nip, string transId)
        {
            var client = new HttpClient();

            var url = string.Format("{0}/StatusTXN", urlWS);

            // The parameter transId is sent under the form field name transID.
            var content = new FormUrlEncodedContent(new[]
            {
                new System.Collections.Generic.KeyValuePair<string, string>("key", key),
                new System.Collections.Generic.KeyValuePair<string, string>("nip", nip),
                new System.Collections.Generic.KeyValuePair<string, string>("transID", transId)
            });
            var response = client.PostAsync(url, content).Result;

            try
            {
                response.EnsureSuccessStatusCode();
            }
            catch
            {
                throw new Exception(mensajeError(response.Content.ReadAsStringAsync().Result));
            }

            return response.Content.ReadAsStringAsync().Result;
        }
        public void cable()
        {
            var infoUser = new wsCable.InfoUser();
            infoUser.idUsuario = 0;
        }
        /// <summary>
        /// Newtonsoft returns null for an empty body, so the raw text comes back instead. A body
        /// that is not JSON makes DeserializeObject throw, and that exception leaves the caller's
        /// catch in place of the status error. For {"detail":"Saldo insuficiente"} the result is
        /// Saldo insuficiente.
        /// </summary>
        private string mensajeError(string errorJson)
        {
            var clase = JsonConvert.DeserializeObject<modErrorApi>(errorJson);
            if (clase != null)
                return clase.detail;
            return errorJson;
        }
    }
}
