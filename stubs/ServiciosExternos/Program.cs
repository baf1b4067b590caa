// Stands in for the outside services that the library's clients call and that cannot be had here:
// MiveVio (clsMiveVio), Taecel (clsTaecel), Sivetel (clsSivetel), CybeTra (clsCybeTra) and OpenPay
// (clsOpenPay). One ASP.NET Core host on 127.0.0.1 (default http://127.0.0.1:5190, or --urls), one
// route group per service; each answer is computed from the request and the host's in-memory state,
// which starts from the data file datos.json shipped with it.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace ServiciosExternos
{
    public class Program
    {
        public static void Main(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            if (builder.Configuration["urls"] == null)
                builder.WebHost.UseUrls("http://127.0.0.1:5190");
            WebApplication app = builder.Build();
            mapearServicios(app);
            app.Run();
        }

        /// <summary>
        /// Builds and starts the host on the given address (port 0 takes a free port; app.Urls tells
        /// which). Each host has its own state. The caller stops it with StopAsync/DisposeAsync.
        /// </summary>
        public static WebApplication iniciar(string url)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls(url);
            builder.Logging.ClearProviders();
            WebApplication app = builder.Build();
            mapearServicios(app);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        private static void mapearServicios(WebApplication app)
        {
            JsonNode datos;
            using (Stream flujo = typeof(Program).Assembly.GetManifestResourceStream("datos.json"))
                datos = JsonNode.Parse(flujo);
            clsProductos productos = new clsProductos(datos["productos"].AsArray());
            new clsServicioMiveVio(datos["mivevio"]).mapear(app.MapGroup("/mivevio"));
            new clsServicioTaecel(datos["taecel"], productos).mapear(app.MapGroup("/taecel"));
            new clsServicioSivetel(datos["sivetel"], productos).mapear(app.MapGroup("/sivetel"));
            new clsServicioCybeTra(datos["cybetra"]).mapear(app.MapGroup("/cybetra"));
            new clsServicioOpenPay().mapear(app.MapGroup("/openpay"));
        }

        public static readonly JsonSerializerOptions opcionesJson = new JsonSerializerOptions();

        public static async Task<string> leerCuerpo(HttpRequest request)
        {
            using (StreamReader lector = new StreamReader(request.Body, Encoding.UTF8))
                return await lector.ReadToEndAsync();
        }

        /// <summary>
        /// User and password of a Basic Authorization header, or null when there is none.
        /// </summary>
        public static string[] credencialesBasic(HttpRequest request)
        {
            string encabezado = request.Headers.Authorization.ToString();
            if (!encabezado.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return null;
            try
            {
                string texto = Encoding.UTF8.GetString(Convert.FromBase64String(encabezado.Substring(6).Trim()));
                int dosPuntos = texto.IndexOf(':');
                return dosPuntos < 0 ? null : new[] { texto.Substring(0, dosPuntos), texto.Substring(dosPuntos + 1) };
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The top-up and bill-payment products that Taecel and Sivetel sell (datos.json): a "recarga" is
    /// sold only in its listed amounts, a "servicio" in any amount from 1 to 10,000.
    /// </summary>
    public class clsProductos
    {
        private readonly JsonArray lista;

        public clsProductos(JsonArray _lista)
        {
            lista = _lista;
        }

        public JsonArray listar(string tipo)
        {
            return new JsonArray(lista.Where(p => tipo == null || (string)p["tipo"] == tipo).Select(p => p.DeepClone()).ToArray());
        }

        /// <summary>
        /// The reason an amount cannot be sold for the product, or null when it can.
        /// </summary>
        public string validar(string codigo, decimal monto, out JsonNode producto)
        {
            producto = lista.FirstOrDefault(p => (string)p["codigo"] == codigo);
            if (producto == null)
                return "Producto no existe: " + codigo;
            decimal[] montos = producto["montos"].AsArray().Select(m => (decimal)m).ToArray();
            if (monto <= 0 || (montos.Length > 0 && !montos.Contains(monto)) || (montos.Length == 0 && monto > 10000))
                return "Monto no permitido para " + codigo + ": " + monto;
            return null;
        }
    }
}
