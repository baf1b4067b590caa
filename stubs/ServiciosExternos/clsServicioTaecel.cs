// Stands in for the Taecel top-up service that clsTaecel calls: POST {url}/getProducts, /RequestTXN
// and /StatusTXN with form fields key and nip. Accounts and their balance come from datos.json; a
// top-up is charged to the account's balance and kept under its transID; errors answer {detail}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ServiciosExternos
{
    public class clsServicioTaecel
    {
        private readonly JsonArray cuentas;
        private readonly clsProductos productos;
        private readonly Dictionary<string, JsonObject> transacciones = new Dictionary<string, JsonObject>();

        public clsServicioTaecel(JsonNode datos, clsProductos _productos)
        {
            cuentas = datos["cuentas"].DeepClone().AsArray();
            productos = _productos;
        }

        public void mapear(RouteGroupBuilder grupo)
        {
            grupo.MapPost("/getProducts", (HttpRequest r) => atender(r, (cuenta, f) =>
                Results.Json(new JsonObject { ["success"] = true, ["data"] = productos.listar(null) })));
            grupo.MapPost("/RequestTXN", (HttpRequest r) => atender(r, solicitar));
            grupo.MapPost("/StatusTXN", (HttpRequest r) => atender(r, (cuenta, f) =>
            {
                string id = f["transID"].ToString();
                if (!transacciones.TryGetValue(id, out JsonObject txn) || (string)txn["key"] != (string)cuenta["key"])
                    return error("Transaccion no existe: " + id, StatusCodes.Status404NotFound);
                JsonObject datos = (JsonObject)txn.DeepClone();
                datos.Remove("key");
                return Results.Json(new JsonObject { ["success"] = true, ["data"] = datos });
            }));
        }

        private IResult solicitar(JsonNode cuenta, IFormCollection f)
        {
            string producto = f["producto"].ToString(), referencia = f["referencia"].ToString();
            if (!decimal.TryParse(f["monto"], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal monto))
                return error("Monto no valido: " + f["monto"]);
            string motivo = productos.validar(producto, monto, out JsonNode datosProducto);
            if (motivo != null)
                return error(motivo);
            if ((string)datosProducto["tipo"] == "recarga" ? !(referencia.Length == 10 && referencia.All(char.IsDigit)) : referencia == "")
                return error("Referencia no valida: " + referencia);
            if ((decimal)cuenta["saldo"] < monto)
                return error("Saldo insuficiente");
            // The balance is taken from an in-memory copy of datos.json, so each restart sets it
            // back to the file's value. No top-up is sent to the number, whereas the real service
            // keeps the balance and delivers the top-up.
            cuenta["saldo"] = (decimal)cuenta["saldo"] - monto;
            string id = (transacciones.Count + 1).ToString("D8");
            transacciones[id] = new JsonObject
            {
                ["key"] = (string)cuenta["key"], ["transID"] = id, ["producto"] = producto, ["referencia"] = referencia,
                ["monto"] = monto, ["folio"] = "TC" + id, ["status"] = "Exitosa", ["fecha"] = DateTime.Now.ToString("s")
            };
            return Results.Json(new JsonObject
            {
                ["success"] = true, ["message"] = "Transaccion registrada",
                ["data"] = new JsonObject { ["transID"] = id, ["monto"] = monto, ["saldo"] = (decimal)cuenta["saldo"] }
            });
        }

        /// <summary>
        /// Every route takes the form and the account that key and nip name; a wrong pair is refused.
        /// </summary>
        private IResult atender(HttpRequest request, Func<JsonNode, IFormCollection, IResult> accion)
        {
            if (!request.HasFormContentType)
                return error("Se esperaba un formulario");
            IFormCollection f = request.ReadFormAsync().GetAwaiter().GetResult();
            lock (transacciones)
            {
                JsonNode cuenta = cuentas.FirstOrDefault(c => (string)c["key"] == f["key"] && (string)c["nip"] == f["nip"]);
                if (cuenta == null)
                    return error("key o nip incorrectos", StatusCodes.Status401Unauthorized);
                return accion(cuenta, f);
            }
        }

        private static IResult error(string mensaje, int codigo = StatusCodes.Status400BadRequest)
        {
            return Results.Json(new JsonObject { ["detail"] = mensaje }, statusCode: codigo);
        }
    }
}
