/*
 * Charges a card through the Openpay REST API in the order procesarPago drives: tokenize the card,
 * fill the charge with customer and fixed fields, then post it. APIEndpoint, MerchantId and APIKey
 * must be set before that call, since every request URI and the Basic authorization header come
 * from them. Posts go through consumirApiPoint, which blocks on the response and throws with the
 * service's error body on a non-success status.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;

namespace libSelvenix
{
    public class clsOpenPay
    {

        private List<modConexiones> conexiones;
        private modSesion modeloSesion;

        private static String api_endpoint = "https://api.openpay.mx/v1/";
        private static String api_endpoint_sandbox = "https://sandbox-api.openpay.mx/v1/";

        public int TimeoutSeconds { get; set; }
        public string MerchantId { get; set; }
        public String APIEndpoint { get; set; }
        public String APIKey { get; set; }

        private static readonly String user_agent = "Openpay .NET v1";
        private static readonly Encoding encoding = Encoding.UTF8;
        private Boolean _isProduction = false;

        public clsOpenPay(List<modConexiones> _conexiones, modSesion _sesion)
        {
            conexiones = _conexiones;
            modeloSesion = _sesion;
            // Lowercases and trims the user name on the session object the caller passed in.
            modeloSesion.Usuario = modeloSesion.Usuario.ToLower().Trim();
        }

        /// <summary>
        /// The token id from the first step becomes the charge's source_id. Returns OK for a
        /// completed charge, otherwise the status text.
        /// </summary>
        public async Task <String> procesarPago(modCargoOpenPay cargo)
        {
            string tokenId = await crearToken(cargo.datosTarjeta);
            await llenarDatosCargo(cargo,tokenId);
            string respuesta = await crearCargo(cargo);

            return respuesta;
        }

        private async Task<String> crearToken(efTarjeta tarjeta)
        {
            string requestUri = APIEndpoint + MerchantId + "/tokens";
            string apiKey = APIKey;
            var json = JsonConvert.SerializeObject(tarjeta);
            var resp = consumirApiPoint(apiKey, requestUri, json);
            string responseString = await resp.ReadAsStringAsync();
            efRespuestaToken token = JsonConvert.DeserializeObject<efRespuestaToken>(responseString);
            // Brand and type from the response are written back onto the caller's card object.
            tarjeta.brand = token.card.brand;
            tarjeta.type = token.card.type;
            return token.id;
        }

        /// <summary>
        /// Contains no await, so it completes synchronously. The customer is replaced, keeping only
        /// the given name; phone and e-mail come from the company of the session's IdEmpresa.
        /// </summary>
        private async Task llenarDatosCargo(modCargoOpenPay cargo, string tokenId)
        {
           clsCuentasUsuarioEmpresas<efEmpresas> cEmpresa = new clsCuentasUsuarioEmpresas<efEmpresas>(conexiones, modeloSesion, false);
           efEmpresas empresa = cEmpresa.consultarEmpresa(modeloSesion.IdEmpresa);
            efCustomer cliente = new efCustomer();
            cliente.name = cargo.customer.name;
            cliente.phone_number = empresa.Telefono;
            cliente.email = empresa.Correo;
            cargo.customer = cliente;
            cargo.source_id = tokenId;
            cargo.currency = "MXN";
            cargo.method = "card";
            // A fresh GUID without hyphens, 32 lowercase hex characters.
            cargo.device_session_id = Guid.NewGuid().ToString().ToLower().Replace("-","");

        }
         
        private async Task<String> crearCargo(modCargoOpenPay cargo)
        {
            string requestUri = APIEndpoint + MerchantId + "/charges";
            string apiKey = APIKey;
            var jsonPayload = JsonConvert.SerializeObject(cargo);
            var resp = consumirApiPoint(apiKey, requestUri, jsonPayload);

            string responseString = await resp.ReadAsStringAsync();
            efRespuestaCargo respuesta = JsonConvert.DeserializeObject<efRespuestaCargo>(responseString);
            string idRespuesta = respuesta.status;
            if (respuesta.status == "completed")
                idRespuesta = "OK";

            return idRespuesta;
        }

        private HttpContent consumirApiPoint(string token, string rutaApi, string json="")
        {

            // A new client per call with a fixed 200-second timeout; TimeoutSeconds isn't read
            // here.
            HttpClient client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(200);
            // Sent only when no JSON is given: a form body with one empty key and value.
            var Content = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("", ""),
            });
            var stringContent = new StringContent(json, Encoding.UTF8, "application/json");


            // The API key is the user name with an empty password, sent as key: in Base64.
            byte[] authBytes = Encoding.ASCII.GetBytes(token + ":");
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(authBytes));
            client.BaseAddress = new Uri(rutaApi);
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));


            HttpResponseMessage Resp;
            if (json == "")
                Resp = client.PostAsync(client.BaseAddress, Content).Result;
            else
                Resp = client.PostAsync(client.BaseAddress, stringContent).Result;

            try
            {
                Resp.EnsureSuccessStatusCode();


            }catch(Exception e)
            {
                // The message is the error body re-serialized through efErrorOpenPay, so only the
                // fields that type keeps appear.
                throw new Exception(mensajeError(Resp));
            }
            return Resp.Content;
        }

        /// <summary>
        /// Same Basic scheme, here encoded with Encoding.Default; the timeout is TimeoutSeconds in
        /// milliseconds, so zero gives a zero timeout.
        /// </summary>
        protected virtual WebRequest SetupRequest(string method, string url)
        {
            WebRequest httpWebRequest = System.Net.WebRequest.Create(url);
            httpWebRequest.Method = method;

            if (httpWebRequest is HttpWebRequest)
            {
                ((HttpWebRequest)httpWebRequest).UserAgent = user_agent;
            }

            String authInfo = this.APIKey + ":";
            authInfo = Convert.ToBase64String(Encoding.Default.GetBytes(authInfo));
            httpWebRequest.Headers["Authorization"] = "Basic " + authInfo;
            httpWebRequest.PreAuthenticate = false;
            httpWebRequest.Timeout = TimeoutSeconds * 1000;

            if (method == "POST" || method == "PUT")
                httpWebRequest.ContentType = "application/json";

            return httpWebRequest;
        }

        private string mensajeError(HttpResponseMessage respuesta)
        {
            string responseString = respuesta.Content.ReadAsStringAsync().Result;
            efErrorOpenPay error = JsonConvert.DeserializeObject<efErrorOpenPay>(responseString);
            var mensaje = JsonConvert.SerializeObject(error);
            return mensaje;
        }
    }
}
