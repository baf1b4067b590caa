// Stands in for the OpenPay card-payment API that clsOpenPay calls: POST {APIEndpoint}{MerchantId}/tokens
// and /charges with Basic auth (the key as user). A payment stand-in answers unpaid: a token is issued
// for the card posted, but every charge is declined with the error body clsOpenPay reads
// (category, error_code, description, http_code, request_id). Nothing is ever charged.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ServiciosExternos
{
    public class clsServicioOpenPay
    {
        // token id -> merchant that asked for it; a token is used by one charge only.
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();

        public void mapear(RouteGroupBuilder grupo)
        {
            grupo.MapPost("/v1/{comercio}/tokens", (string comercio, HttpRequest r) => atender(r, tarjeta =>
            {
                string id = "tok" + Guid.NewGuid().ToString("N").Substring(0, 17);
                tokens[id] = comercio;
                return Results.Json(new JsonObject
                {
                    ["id"] = id,
                    ["card"] = new JsonObject { ["brand"] = tarjeta?["brand"]?.DeepClone(), ["type"] = tarjeta?["type"]?.DeepClone() }
                }, statusCode: StatusCodes.Status201Created);
            }));
            grupo.MapPost("/v1/{comercio}/charges", (string comercio, HttpRequest r) => atender(r, cargo =>
            {
                string token = cargo?["source_id"]?.ToString() ?? "";
                if (!tokens.TryGetValue(token, out string deComercio) || deComercio != comercio)
                    return error(StatusCodes.Status404NotFound, "request", 1005, "El token no existe: " + token);
                tokens.Remove(token);
                if (cargo["method"]?.ToString() != "card" || string.IsNullOrEmpty(cargo["customer"]?["name"]?.ToString()))
                    return error(StatusCodes.Status400BadRequest, "request", 1001, "Faltan el metodo card o el nombre del cliente");
                return error(StatusCodes.Status402PaymentRequired, "gateway", 3001, "La tarjeta fue declinada");
            }));
        }

        private IResult atender(HttpRequest request, Func<JsonNode, IResult> accion)
        {
            string[] credenciales = Program.credencialesBasic(request);
            if (credenciales == null || credenciales[0] == "")
                return error(StatusCodes.Status401Unauthorized, "request", 1002, "Falta la llave privada");
            JsonNode cuerpo;
            try
            {
                cuerpo = JsonNode.Parse(Program.leerCuerpo(request).GetAwaiter().GetResult());
            }
            catch (JsonException ex)
            {
                return error(StatusCodes.Status400BadRequest, "request", 1001, "Cuerpo no valido: " + ex.Message);
            }
            lock (tokens)
                return accion(cuerpo);
        }

        private static IResult error(int codigoHttp, string categoria, int codigo, string descripcion)
        {
            return Results.Json(new JsonObject
            {
                ["category"] = categoria, ["error_code"] = codigo, ["description"] = descripcion,
                ["http_code"] = codigoHttp, ["request_id"] = Guid.NewGuid().ToString()
            }, statusCode: codigoHttp);
        }
    }
}
