// Stands in for the Sivetel SOAP service (rpc/encoded, urn:WSDL_sivetel) that clsSivetel calls: one
// POST address, the operation named by the SOAPAction header (".../urn:#Operacion"). Every reply is a
// <return> with code, message and data (escaped JSON), the shape clsSivetel cuts its values from.
// Accounts come from datos.json; transactions are reserved, processed and looked up by requestid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ServiciosExternos
{
    public class clsServicioSivetel
    {
        private readonly JsonArray cuentas;
        private readonly clsProductos productos;
        /// <summary>
        /// Transactions are kept only in this process's memory, so a restart forgets every
        /// requestid, while the real Sivetel service keeps them on its side.
        /// </summary>
        private readonly Dictionary<string, JsonObject> transacciones = new Dictionary<string, JsonObject>();

        public clsServicioSivetel(JsonNode datos, clsProductos _productos)
        {
            cuentas = datos["cuentas"].AsArray();
            productos = _productos;
        }

        public void mapear(RouteGroupBuilder grupo)
        {
            grupo.MapPost("", async (HttpRequest r) =>
            {
                string operacion = r.Headers["SOAPAction"].ToString().Trim('"');
                operacion = operacion.Substring(operacion.LastIndexOf('#') + 1);
                Dictionary<string, string> campos;
                try
                {
                    campos = XDocument.Parse(await Program.leerCuerpo(r)).Descendants()
                        .Where(e => e.Name.LocalName == "request").SelectMany(e => e.Elements())
                        .ToDictionary(e => e.Name.LocalName, e => e.Value);
                }
                catch (XmlException ex)
                {
                    return falla("SOAP-ENV:Client", ex.Message);
                }
                lock (transacciones)
                    return atender(operacion, campos);
            });
        }

        private IResult atender(string operacion, Dictionary<string, string> c)
        {
            string[] operaciones = { "ObtenerProductos", "ObtenerServicios", "ReservarTransaccion", "ProcesarTransaccion", "ConsultarTransaccion" };
            if (!operaciones.Contains(operacion))
                return falla("SOAP-ENV:Client", "Operacion no definida: " + operacion);
            string cuenta = valor(c, "cuenta");
            if (!cuentas.Any(a => (string)a["cuenta"] == cuenta && (string)a["usuario"] == valor(c, "usuario") && (string)a["password"] == valor(c, "password")))
                return respuesta(operacion, 401, "Credenciales no validas", "");
            if (operacion == "ObtenerProductos" || operacion == "ObtenerServicios")
                return respuesta(operacion, 0, "Consulta exitosa", productos.listar(operacion == "ObtenerProductos" ? "recarga" : "servicio").ToJsonString());
            if (operacion == "ReservarTransaccion")
                return reservar(cuenta, c);

            if (!transacciones.TryGetValue(valor(c, "requestid"), out JsonObject txn) || (string)txn["cuenta"] != cuenta)
                return respuesta(operacion, 404, "RequestID no existe: " + valor(c, "requestid"), "");
            if (operacion == "ConsultarTransaccion")
            {
                JsonObject datos = (JsonObject)txn.DeepClone();
                datos.Remove("cuenta");
                return respuesta(operacion, 0, "Consulta exitosa", datos.ToJsonString());
            }
            if ((string)txn["estatus"] != "Reservada")
                return respuesta(operacion, 409, "La transaccion ya fue procesada", "");
            // Processing here only changes the status and builds the authorization from the
            // requestid (id 7 gives AUT000007). No top-up or bill payment reaches any carrier or
            // biller, as it would through the real service.
            txn["estatus"] = "Procesada";
            txn["autorizacion"] = "AUT" + ((string)txn["requestid"]).PadLeft(6, '0');
            return respuesta(operacion, 0, "Transaccion exitosa. Autorizacion " + txn["autorizacion"], "");
        }

        private IResult reservar(string cuenta, Dictionary<string, string> c)
        {
            string producto = valor(c, "producto"), numero = valor(c, "numero");
            if (!decimal.TryParse(valor(c, "monto"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal monto))
                return respuesta("ReservarTransaccion", 400, "Monto no valido: " + valor(c, "monto"), "");
            string motivo = productos.validar(producto, monto, out JsonNode datosProducto);
            if (motivo == null && (string)datosProducto["tipo"] == "recarga" && !(numero.Length == 10 && numero.All(char.IsDigit)))
                motivo = "Numero no valido: " + numero;
            if (motivo == null && (string)datosProducto["tipo"] == "servicio" && valor(c, "referencia") == "")
                motivo = "Falta la referencia del servicio";
            if (motivo != null)
                return respuesta("ReservarTransaccion", 400, motivo, "");
            string id = (transacciones.Count + 1).ToString();
            // requestid goes last: the caller cuts it out up to the closing brace of the data.
            transacciones[id] = new JsonObject
            {
                ["cuenta"] = cuenta, ["producto"] = producto, ["numero"] = numero, ["referencia"] = valor(c, "referencia"),
                ["monto"] = monto, ["estatus"] = "Reservada", ["requestid"] = id
            };
            return respuesta("ReservarTransaccion", 0, "RequestID Exitoso", new JsonObject { ["monto"] = monto, ["requestid"] = id }.ToJsonString());
        }

        private static string valor(Dictionary<string, string> campos, string nombre)
        {
            return campos.TryGetValue(nombre, out string texto) ? texto.Trim() : "";
        }

        private static IResult respuesta(string operacion, int codigo, string mensaje, string datos)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" " +
                "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:ns1=\"urn:WSDL_sivetel\" SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">" +
                "<SOAP-ENV:Body><ns1:" + operacion + "Response><return xsi:type=\"ns1:Respuesta\">" +
                "<code xsi:type=\"xsd:int\">" + codigo + "</code>" +
                "<message xsi:type=\"xsd:string\">" + SecurityElement.Escape(mensaje) + "</message>" +
                "<data xsi:type=\"xsd:string\">" + SecurityElement.Escape(datos) + "</data>" +
                "</return></ns1:" + operacion + "Response></SOAP-ENV:Body></SOAP-ENV:Envelope>";
            return Results.Content(xml, "text/xml; charset=utf-8");
        }

        private static IResult falla(string codigo, string texto)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Body><SOAP-ENV:Fault>" +
                "<faultcode>" + codigo + "</faultcode><faultstring>" + SecurityElement.Escape(texto) + "</faultstring>" +
                "</SOAP-ENV:Fault></SOAP-ENV:Body></SOAP-ENV:Envelope>";
            return Results.Content(xml, "text/xml; charset=utf-8", null, StatusCodes.Status500InternalServerError);
        }
    }
}
