// Stands in for the CybeTra cable-billing service (the REST face of the wsCable service) that
// clsCybeTra calls with Basic auth and JSON: POST {url}/SessionWeb/Autenticacion (InfoUser),
// /Extra/Get_DetallesDePago (SaldoConDetalleEntity) and /Extra/Get_ActualizarPago (a string).
// Users and contracts with their charges come from datos.json; a detail issues the payment session
// (clv_session) that one payment then uses, and a payment lowers the contract's balance.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ServiciosExternos
{
    public class clsServicioCybeTra
    {
        private readonly JsonArray usuarios;
        private readonly JsonArray contratos;
        private readonly Dictionary<long, string> sesionesPago = new Dictionary<long, string>();
        private long ultimaSesion = 5000;

        public clsServicioCybeTra(JsonNode datos)
        {
            usuarios = datos["usuarios"].AsArray();
            contratos = datos["contratos"].DeepClone().AsArray();
        }

        public void mapear(RouteGroupBuilder grupo)
        {
            grupo.MapPost("/SessionWeb/Autenticacion", (HttpRequest r) => atender(r, (usuario, cuerpo) =>
                Results.Json(new JsonObject { ["idUsuario"] = (int)usuario["idUsuario"] })));
            grupo.MapPost("/Extra/Get_DetallesDePago", (HttpRequest r) => atender(r, (usuario, cuerpo) =>
            {
                JsonNode contrato = buscar(cuerpo?["contrato"]?.ToString());
                if (contrato == null)
                    return error("Contrato no encontrado: " + cuerpo?["contrato"], StatusCodes.Status404NotFound);
                sesionesPago[++ultimaSesion] = (string)contrato["ContratoComp"];
                return Results.Json(detalle(contrato, ultimaSesion), Program.opcionesJson);
            }));
            grupo.MapPost("/Extra/Get_ActualizarPago", (HttpRequest r) => atender(r, pagar));
        }

        private IResult pagar(JsonNode usuario, JsonNode cuerpo)
        {
            JsonNode contrato = buscar(cuerpo?["contrato"]?.ToString());
            if (contrato == null)
                return error("Contrato no encontrado: " + cuerpo?["contrato"], StatusCodes.Status404NotFound);
            // A payment needs the clv_session that a detail of this same contract issued; each one pays once.
            if (!long.TryParse(cuerpo["sesion"]?.ToString(), out long sesion) || !sesionesPago.TryGetValue(sesion, out string deContrato) || deContrato != (string)contrato["ContratoComp"])
                return error("Sesion de pago no valida: " + cuerpo["sesion"]);
            string referencia = cuerpo["referencia"]?.ToString() ?? "";
            decimal saldo = (decimal)detalle(contrato, sesion)["Total"];
            if (!decimal.TryParse(cuerpo["importe"]?.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal importe) || importe <= 0 || importe > saldo)
                return error("Importe no valido: " + cuerpo["importe"] + " (saldo " + saldo + ")");
            if (referencia == "")
                return error("Falta la referencia del pago");
            sesionesPago.Remove(sesion);
            JsonArray pagos = (contrato["pagos"] ??= new JsonArray()).AsArray();
            string folio = "P" + (pagos.Count + 1).ToString("D6");
            pagos.Add(new JsonObject { ["folio"] = folio, ["referencia"] = referencia, ["importe"] = importe, ["idUsuario"] = (int)usuario["idUsuario"] });
            return Results.Json("Pago aplicado " + folio + " al contrato " + contrato["ContratoComp"] + ", saldo " + (saldo - importe).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The contract's charges plus one negative line per payment; Total is what is left to pay.
        /// </summary>
        private static JsonObject detalle(JsonNode contrato, long sesion)
        {
            JsonArray desglose = new JsonArray(contrato["cargos"].AsArray().Select(c => c.DeepClone()).ToArray());
            foreach (JsonNode pago in contrato["pagos"]?.AsArray() ?? new JsonArray())
                desglose.Add(new JsonObject { ["Descripcion"] = "Pago " + pago["folio"] + " ref. " + pago["referencia"], ["Id"] = desglose.Count + 1, ["Total"] = -(decimal)pago["importe"] });
            return new JsonObject
            {
                ["Contrato"] = (long)contrato["Contrato"], ["ContratoComp"] = (string)contrato["ContratoComp"], ["Nombre"] = (string)contrato["Nombre"],
                ["Total"] = desglose.Sum(d => (decimal)d["Total"]), ["clv_session"] = sesion, ["desglose"] = desglose
            };
        }

        private JsonNode buscar(string contrato)
        {
            return contratos.FirstOrDefault(c => (string)c["ContratoComp"] == contrato || c["Contrato"].ToString() == contrato);
        }

        private IResult atender(HttpRequest request, Func<JsonNode, JsonNode, IResult> accion)
        {
            string[] credenciales = Program.credencialesBasic(request);
            JsonNode usuario = credenciales == null ? null : usuarios.FirstOrDefault(u => (string)u["usuario"] == credenciales[0] && (string)u["password"] == credenciales[1]);
            if (usuario == null)
                return error("Usuario o contraseña incorrectos", StatusCodes.Status401Unauthorized);
            JsonNode cuerpo = null;
            if (request.HasJsonContentType())
            {
                try
                {
                    cuerpo = JsonNode.Parse(Program.leerCuerpo(request).GetAwaiter().GetResult());
                }
                catch (JsonException ex)
                {
                    return error("Cuerpo no valido: " + ex.Message);
                }
            }
            lock (sesionesPago)
                return accion(usuario, cuerpo);
        }

        private static IResult error(string mensaje, int codigo = StatusCodes.Status400BadRequest)
        {
            return Results.Json(new JsonObject { ["detail"] = mensaje }, statusCode: codigo);
        }
    }
}
