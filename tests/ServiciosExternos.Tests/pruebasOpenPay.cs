/*
 * Runs clsOpenPay.procesarPago against the payment API under the base url and reads the failure it
 * throws. The exception message is JSON that deserializes into efErrorOpenPay. procesarPago first
 * obtains a token, kept in the charge's source_id, and then sends the charge; the two tests stop
 * at different steps.
 */
using System;
using libSelvenix;
using Newtonsoft.Json;
using Xunit;

namespace ServiciosExternos.Tests
{
    public class pruebasOpenPay : clsEntornoPrueba
    {
        private clsOpenPay cliente(string llave)
        {
            // llave becomes the API key; the endpoint and merchant id are fixed for both tests.
            return new clsOpenPay(conexiones(), sesion()) { APIEndpoint = url + "/openpay/v1/", APIKey = llave, MerchantId = "mcomercio01" };
        }

        private static modCargoOpenPay cargo()
        {
            return new modCargoOpenPay { customer = new efCustomer { name = "Cliente Uno" }, datosTarjeta = new efTarjeta { brand = "visa", type = "debit" } };
        }

        [Fact]
        public void CargoSeDeclinaConElMensajeDelServicio()
        {
            // Registers the company whose email the charge is expected to carry as customer.email.
            agregarEmpresa("000001", "empresa@correo.test");
            modCargoOpenPay datos = cargo();

            // GetAwaiter().GetResult() rethrows the task's own exception instead of an
            // AggregateException, so its message is the JSON error body.
            Exception ex = Assert.ThrowsAny<Exception>(() => cliente("sk_llave_local").procesarPago(datos).GetAwaiter().GetResult());
            efErrorOpenPay error = JsonConvert.DeserializeObject<efErrorOpenPay>(ex.Message);

            Assert.Equal(3001, error.error_code);
            Assert.Equal(402, error.http_code);
            Assert.Equal("La tarjeta fue declinada", error.description);
            // The token step went through and the charge carried the company's data.
            Assert.StartsWith("tok", datos.source_id);
            Assert.Equal("empresa@correo.test", datos.customer.email);
        }

        [Fact]
        public void SinLlavePrivadaNiSiquieraSeEmiteElToken()
        {
            modCargoOpenPay datos = cargo();
            Exception ex = Assert.ThrowsAny<Exception>(() => cliente("").procesarPago(datos).GetAwaiter().GetResult());
            Assert.Equal(1002, JsonConvert.DeserializeObject<efErrorOpenPay>(ex.Message).error_code);
            // After the refused token step source_id is the empty string rather than null.
            Assert.Equal("", datos.source_id);
        }
    }
}
