/*
 * Drives clsTaecel against the service under the base url: product listing, a top-up request and
 * its status lookup, each taking key and nip as its first two arguments. Successful calls return
 * JSON text, which is parsed with JObject. Refusals are thrown as exceptions whose message is the
 * service's detail. The transID from the request is passed on to StatusTXN.
 */
using System;
using libSelvenix;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ServiciosExternos.Tests
{
    public class pruebasTaecel : clsEntornoPrueba
    {
        private clsTaecel cliente()
        {
            return new clsTaecel(url + "/taecel", conexiones(), sesion());
        }

        [Fact]
        public void RecargaSeSolicitaYSuEstadoSeLee()
        {
            clsTaecel taecel = cliente();
            Assert.Contains("\"codigo\":\"TEL\"", taecel.obtenerProductos("taecel-local", "1234"));
            // The synchronous listing and the awaited getProducts result return the same text.
            Assert.Equal(taecel.obtenerProductos("taecel-local", "1234"), taecel.getProducts("taecel-local", "1234").Result);

            JObject solicitud = JObject.Parse(taecel.RequestTXN("taecel-local", "1234", "TEL", "5512345678", "50"));
            string transId = (string)solicitud["data"]["transID"];
            JObject estado = JObject.Parse(taecel.StatusTXN("taecel-local", "1234", transId));

            // The balance starts at 500, and the top-up of 50 leaves 450.
            Assert.Equal(450m, (decimal)solicitud["data"]["saldo"]);
            Assert.Equal("Exitosa", (string)estado["data"]["status"]);
            Assert.Equal("5512345678", (string)estado["data"]["referencia"]);
            Assert.Equal(50m, (decimal)estado["data"]["monto"]);
        }

        [Fact]
        public void RecargasQueNoProcedenSeRechazanConElDetalleDelServicio()
        {
            clsTaecel taecel = cliente();
            Assert.Equal("key o nip incorrectos", Assert.Throws<Exception>(() => taecel.RequestTXN("taecel-local", "0000", "TEL", "5512345678", "50")).Message);
            // 35 is refused as an amount, and a five-digit reference is refused as well.
            Assert.StartsWith("Monto no permitido", Assert.Throws<Exception>(() => taecel.RequestTXN("taecel-local", "1234", "TEL", "5512345678", "35")).Message);
            Assert.StartsWith("Referencia no valida", Assert.Throws<Exception>(() => taecel.RequestTXN("taecel-local", "1234", "TEL", "55123", "50")).Message);
            // The balance of 500 pays 200; another 500 is more than what is left.
            taecel.RequestTXN("taecel-local", "1234", "TEL", "5512345678", "200");
            Assert.Equal("Saldo insuficiente", Assert.Throws<Exception>(() => taecel.RequestTXN("taecel-local", "1234", "TEL", "5512345678", "500")).Message);
            Assert.StartsWith("Transaccion no existe", Assert.Throws<Exception>(() => taecel.StatusTXN("taecel-local", "1234", "99999999")).Message);
        }
    }
}
