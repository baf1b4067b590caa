// Stands in for the MiveVio loyalty-card SOAP service (ASMX, document/literal, http://tempuri.org/)
// that clsMiveVio and the wsMiveVio proxy call: one POST address, the operation named by SOAPAction.
// It answers the operations clsMiveVio sends (Login, ActivateCardUser, GetInfoCard,
// GetStatementPatientProducts, GetBonusProductList, Create_Sales_Folio_Receta,
// GetPromocionesEspeciales) with the <Operation>Result shapes of the proxy's data contracts. Users and
// promotions ("buy N, get M free") come from datos.json; sessions, cards and sales folios are created
// by the requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Xml;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ServiciosExternos
{
    public class clsServicioMiveVio
    {
        private static readonly XNamespace tns = "http://tempuri.org/";
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly JsonArray usuarios;
        private readonly JsonArray promociones;
        private readonly Dictionary<string, JsonObject> sesiones = new Dictionary<string, JsonObject>();
        private readonly Dictionary<string, JsonObject> tarjetas = new Dictionary<string, JsonObject>();
        private readonly List<JsonObject> pedidos = new List<JsonObject>();

        public clsServicioMiveVio(JsonNode datos)
        {
            usuarios = datos["usuarios"].AsArray();
            promociones = datos["promociones"].AsArray();
        }

        public void mapear(RouteGroupBuilder grupo)
        {
            grupo.MapPost("", async (HttpRequest r) =>
            {
                string accion = r.Headers["SOAPAction"].ToString().Trim('"');
                accion = accion.Substring(accion.LastIndexOf('/') + 1);
                XElement op;
                try
                {
                    op = XDocument.Parse(await Program.leerCuerpo(r)).Descendants(soap + "Body").Elements().First();
                }
                catch (Exception ex) when (ex is XmlException || ex is InvalidOperationException)
                {
                    return falla("soap:Client", "Solicitud no valida: " + ex.Message);
                }
                lock (sesiones)
                {
                    switch (accion)
                    {
                        case "Login": return respuesta(accion, login(op));
                        case "GetPromocionesEspeciales": return respuesta(accion, promocionesVigentes(op.Element(tns + "request")));
                    }
                    JsonObject sesion = sesiones.GetValueOrDefault(valor(op, "Sesion"));
                    JsonObject tarjeta = tarjetas.GetValueOrDefault(valor(op, "NoTarjeta"));
                    string motivo = sesion == null ? "Sesion no valida" : null;
                    switch (accion)
                    {
                        case "ActivateCardUser": return respuesta(accion, motivo == null ? activar(op, sesion) : error(motivo, e("Activada", false)));
                        case "GetInfoCard":
                            motivo = motivo ?? (tarjeta == null ? "La tarjeta no existe: " + valor(op, "NoTarjeta") : null);
                            return respuesta(accion, motivo == null ? infoTarjeta(tarjeta) : error(motivo));
                        case "GetStatementPatientProducts":
                            motivo = motivo ?? (tarjeta == null ? "La tarjeta no existe: " + valor(op, "NoTarjeta") : null);
                            return respuesta(accion, motivo == null ? estadoCuenta(tarjeta) : new object[] { e("HayDetalles", false), e("Mensaje", motivo), e("IsError", true) });
                        case "GetBonusProductList":
                            motivo = motivo ?? (tarjeta == null ? "La tarjeta no existe: " + valor(op, "NoTarjeta") : null);
                            return respuesta(accion, motivo == null ? bonificaciones(op, tarjeta) : e("ResponseBonusList", error(motivo)));
                        case "Create_Sales_Folio_Receta":
                            tarjeta = tarjetas.GetValueOrDefault(valor(op.Element(tns + "Pedido"), "NoTarjeta"));
                            motivo = motivo ?? (tarjeta == null ? "La tarjeta no existe: " + valor(op.Element(tns + "Pedido"), "NoTarjeta") : null);
                            return respuesta(accion, motivo == null ? crearPedido(op, sesion, tarjeta) : error(motivo));
                    }
                    return falla("soap:Client", "Operacion no definida: " + accion);
                }
            });
        }

        private object[] login(XElement op)
        {
            JsonNode usuario = usuarios.FirstOrDefault(u => (string)u["usuario"] == valor(op, "Usuario") && (string)u["password"] == valor(op, "Password") && (string)u["cadena"] == valor(op, "CodigoCadena"));
            if (usuario == null)
                return error("Usuario o contraseña incorrectos", e("Sesion", ""));
            string token = Guid.NewGuid().ToString("N");
            sesiones[token] = new JsonObject { ["usuario"] = (string)usuario["usuario"], ["cadena"] = (string)usuario["cadena"], ["sucursal"] = valor(op, "CodigoSucursal") };
            // MensajeError goes before Sesion, as in the service's ResponseLogin.
            return new object[] { e("HuboError", false), e("MensajeError", ""), e("Sesion", token) };
        }

        private object[] activar(XElement op, JsonObject sesion)
        {
            string numero = valor(op, "NoTarjeta");
            if (numero.Length < 8 || numero.Length > 16 || !numero.All(char.IsDigit))
                return error("Numero de tarjeta no valido: " + numero, e("Activada", false));
            if (tarjetas.ContainsKey(numero))
                return error("La tarjeta ya esta activada: " + numero, e("Activada", false));
            if (valor(op, "Nombre") == "" || valor(op, "ApellidoPaterno") == "")
                return error("Faltan el nombre o el apellido paterno", e("Activada", false));
            DateTime ahora = DateTime.Now;
            tarjetas[numero] = new JsonObject
            {
                ["id"] = tarjetas.Count + 1, ["folio"] = numero, ["folio_codigo"] = sesion["cadena"] + "-" + numero, ["fecha"] = ahora,
                ["id_usuario"] = valor(op, "Usuario"), ["Nombre"] = valor(op, "Nombre"), ["ApellidoPaterno"] = valor(op, "ApellidoPaterno"),
                ["ApellidoMaterno"] = valor(op, "ApellidoMaterno"), ["Telefono"] = valor(op, "Telefono"), ["Email"] = valor(op, "Email"),
                ["compras"] = new JsonArray()
            };
            return new object[] { e("HuboError", false), e("MensajeError", ""), e("Activada", true) };
        }

        private static object[] infoTarjeta(JsonObject t)
        {
            DateTime fecha = (DateTime)t["fecha"];
            return new object[]
            {
                e("id", (int)t["id"]), e("folio", (string)t["folio"]), e("folio_codigo", (string)t["folio_codigo"]),
                e("fecha_registro", fecha), e("fecha_asignacion", fecha), e("fecha_activacion", fecha), e("fecha_vigencia", fecha.AddYears(1)),
                e("id_usuario", (string)t["id_usuario"]),
                e("cliente", e("Nombre", (string)t["Nombre"]), e("ApellidoMaterno", (string)t["ApellidoMaterno"]), e("ApellidoPaterno", (string)t["ApellidoPaterno"])),
                e("HuboError", false), e("MensajeError", "")
            };
        }

        private object[] estadoCuenta(JsonObject tarjeta)
        {
            JsonArray compras = tarjeta["compras"].AsArray();
            return new object[]
            {
                e("Detalles", compras.Select(c => e("DetalleCompras",
                    e("Fecha", (string)c["Fecha"]), e("Farmacia", (string)c["Farmacia"]), e("Codigo", (string)c["Sku"]),
                    e("Presentacion", (string)promocion((string)c["Sku"], false)?["Presentacion"] ?? ""),
                    e("PiezasCompradas", (long)c["PiezasPagadas"]), e("ObsequiosEntregados", (long)c["PiezasGratis"]),
                    e("ObsequiosPendientes", (long)c["ObsequiosPendientes"]), e("DescuentosMonto", (decimal)c["MontoDescuento"]),
                    e("DescuentosPorcentaje", (decimal)c["PorcentajeDescuento"]), e("Programa", (string)promocion((string)c["Sku"], false)?["NombrePromocion"] ?? "")))),
                e("HayDetalles", compras.Count > 0), e("Mensaje", ""), e("IsError", false)
            };
        }

        private object bonificaciones(XElement op, JsonObject tarjeta)
        {
            return op.Descendants(tns + "BonusProductList").Select(p =>
            {
                string sku = valor(p, "Sku");
                JsonNode promo = promocion(sku, true);
                if (promo == null || !long.TryParse(valor(p, "Piezas"), out long piezas) || piezas < 0)
                    return e("ResponseBonusList", e("Sku", sku), error("El producto no participa en el programa o las piezas no son validas: " + sku));
                long[] cuenta = acumulado(tarjeta, sku);
                long porComprar = (long)promo["PiezasPorComprar"], total = cuenta[0] + piezas;
                return e("ResponseBonusList", e("Sku", sku), e("PiezasPorComprar", porComprar),
                    e("PiezasGratis", Math.Max(0, total / porComprar * (long)promo["PiezasGratis"] - cuenta[1])),
                    e("PiezasAcumuladas", cuenta[0]), e("PiezasPendientes", porComprar - total % porComprar),
                    e("PorcentajeDescuento", 0), e("MontoDescuento", 0), e("TipoPrecioDescuento", 0), e("PrecioFijo", 0),
                    e("PorcentajePuntos", 0), e("EfectivoxPunto", 0), e("HuboError", false), e("MensajeError", ""));
            }).ToArray();
        }

        /// <summary>
        /// Records the sale on the card. Refused when the ticket was already sent for the chain, or when
        /// it hands out more free pieces than the card has earned with this sale.
        /// </summary>
        private object[] crearPedido(XElement op, JsonObject sesion, JsonObject tarjeta)
        {
            XElement pedido = op.Element(tns + "Pedido");
            string ticket = valor(pedido, "NoTicket");
            if (ticket == "" || pedidos.Any(p => (string)p["NoTicket"] == ticket && (string)p["cadena"] == (string)sesion["cadena"]))
                return error("El ticket ya fue registrado o esta vacio: " + ticket);
            List<JsonObject> lineas = new List<JsonObject>();
            Dictionary<string, long[]> cuentas = new Dictionary<string, long[]>();
            foreach (XElement a in op.Descendants(tns + "PedidoArticulos"))
            {
                string sku = valor(a, "Sku");
                long pagadas = (long)numero(a, "PiezasPagadas"), gratis = (long)numero(a, "PiezasGratis");
                long[] cuenta = cuentas.TryGetValue(sku, out long[] c) ? c : cuentas[sku] = acumulado(tarjeta, sku);
                cuenta[0] += pagadas;
                cuenta[1] += gratis;
                JsonNode promo = promocion(sku, true);
                long ganadas = promo == null ? 0 : cuenta[0] / (long)promo["PiezasPorComprar"] * (long)promo["PiezasGratis"];
                if (cuenta[1] > ganadas)
                    return error("Piezas gratis no ganadas para " + sku + ": " + cuenta[1] + " de " + ganadas);
                lineas.Add(new JsonObject
                {
                    ["Fecha"] = DateTime.Now.ToString("yyyy-MM-dd"), ["Farmacia"] = (string)sesion["sucursal"], ["Sku"] = sku,
                    ["PiezasPagadas"] = pagadas, ["PiezasGratis"] = gratis, ["ObsequiosPendientes"] = ganadas - cuenta[1],
                    ["MontoDescuento"] = numero(a, "MontoDescuento"), ["PorcentajeDescuento"] = numero(a, "PorcentajeDescuento")
                });
            }
            string folio = "MV" + (pedidos.Count + 1).ToString("D6");
            decimal total = numero(pedido, "Total");
            pedidos.Add(new JsonObject { ["Pedido"] = folio, ["NoTicket"] = ticket, ["cadena"] = (string)sesion["cadena"], ["NoTarjeta"] = (string)tarjeta["folio"], ["Total"] = total });
            foreach (JsonObject linea in lineas)
            {
                linea["Pedido"] = folio;
                tarjeta["compras"].AsArray().Add(linea);
            }
            List<XElement> pendientes = cuentas.Where(c => promocion(c.Key, true) != null).Select(c =>
            {
                long porComprar = (long)promocion(c.Key, true)["PiezasPorComprar"];
                return e("ResponseSalesArticulos", e("Sku", c.Key), e("PiezasPendientes", porComprar - c.Value[0] % porComprar));
            }).ToList();
            // One point for every 10 of the sale's total.
            return new object[] { e("Pedido", folio), e("PuntosGenerados", (long)Math.Floor(total / 10)), e("HuboError", false), e("MensajeError", ""), e("ArticulosPendientes", pendientes) };
        }

        private object[] promocionesVigentes(XElement request)
        {
            if (request == null || !usuarios.Any(u => (string)u["usuario"] == valor(request, "Usuario") && (string)u["password"] == valor(request, "Password") && (string)u["cadena"] == valor(request, "CodigoCadena")))
                return new object[] { e("HuboError", true), e("ErrorMessage", "Usuario o contraseña incorrectos") };
            return new object[]
            {
                e("HuboError", false), e("ErrorMessage", ""),
                e("Promociones", promociones.Where(vigente).Select(p => e("Promocion",
                    new[] { "Sku", "Presentacion", "NombrePromocion", "FechaFin", "TipoPromocion", "Politicas" }.Select(c => e(c, (string)p[c])))))
            };
        }

        private static bool vigente(JsonNode promo)
        {
            return DateTime.ParseExact((string)promo["FechaFin"], "yyyy-MM-dd", CultureInfo.InvariantCulture) >= DateTime.Today;
        }

        private JsonNode promocion(string sku, bool soloVigente)
        {
            return promociones.FirstOrDefault(p => (string)p["Sku"] == sku && (!soloVigente || vigente(p)));
        }

        /// <summary>
        /// Paid and free pieces of one product already recorded on the card.
        /// </summary>
        private static long[] acumulado(JsonObject tarjeta, string sku)
        {
            JsonNode[] compras = tarjeta["compras"].AsArray().Where(c => (string)c["Sku"] == sku).ToArray();
            return new[] { compras.Sum(c => (long)c["PiezasPagadas"]), compras.Sum(c => (long)c["PiezasGratis"]) };
        }

        private static XElement e(string nombre, params object[] contenido)
        {
            return new XElement(tns + nombre, contenido);
        }

        private static object[] error(string mensaje, params object[] otros)
        {
            return new object[] { e("HuboError", true), e("MensajeError", mensaje) }.Concat(otros).ToArray();
        }

        private static string valor(XElement padre, string nombre)
        {
            return padre?.Element(tns + nombre)?.Value.Trim() ?? "";
        }

        private static decimal numero(XElement padre, string nombre)
        {
            return decimal.TryParse(valor(padre, nombre), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal n) ? n : 0;
        }

        private static IResult respuesta(string accion, object resultado)
        {
            XElement sobre = new XElement(soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", soap.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                new XElement(soap + "Body", e(accion + "Response", e(accion + "Result", resultado))));
            return Results.Content("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + sobre.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8");
        }

        private static IResult falla(string codigo, string texto)
        {
            XElement sobre = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap.NamespaceName),
                new XElement(soap + "Body", new XElement(soap + "Fault", new XElement("faultcode", codigo), new XElement("faultstring", texto))));
            return Results.Content("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + sobre.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8", null, StatusCodes.Status500InternalServerError);
        }
    }
}
