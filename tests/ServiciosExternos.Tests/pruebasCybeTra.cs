/*
 * Runs the CybeTra client against the service at /cybetra: sign-in, a contract's balance detail,
 * and a payment that needs the detail's clv_session. The first test traces one payment through the
 * balance and the detail lines. The second checks that the service's refusals reach the caller as
 * Exception messages.
 */
using System;
using System.Linq;
using libSelvenix;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using wsCable;
using Xunit;

namespace ServiciosExternos.Tests
{
    public class pruebasCybeTra : clsEntornoPrueba
    {
        private clsCybeTra cliente()
        {
            return new clsCybeTra(url + "/cybetra", conexiones(), sesion());
        }

        private static SaldoConDetalleEntity detalle(clsCybeTra cybetra, string contrato)
        {
            // The service answers with JSON text, parsed here into the balance entity with its
            // Total, desglose and clv_session.
            return JsonConvert.DeserializeObject<SaldoConDetalleEntity>(cybetra.detallesPago("cajero", "cable-local", contrato));
        }

        [Fact]
        public void DetalleDePagoSeLeePagoSeAplicaYElDetalleLoMuestra()
        {
            clsCybeTra cybetra = cliente();
            Assert.Equal(7, (int)JObject.Parse(cybetra.iniciarSesion("cajero", "cable-local"))["idUsuario"]);

            SaldoConDetalleEntity antes = detalle(cybetra, "1001-1");
            // The payment reply is itself a JSON string, so it is deserialized to string before
            // being compared.
            string pago = JsonConvert.DeserializeObject<string>(cybetra.actualizarPago("cajero", "cable-local", "1001-1", antes.clv_session.ToString(), "REF-77", "150"));
            SaldoConDetalleEntity despues = detalle(cybetra, "1001-1");

            // 400 less the 150 paid gives 250, and the payment appears as a -150 line. Contract
            // 1002-1 keeps its 280.
            Assert.Equal(400m, antes.Total);
            Assert.Equal("Pago aplicado P000001 al contrato 1001-1, saldo 250", pago);
            Assert.Equal(250m, despues.Total);
            Assert.Equal(-150m, despues.desglose.Single(d => d.Descripcion == "Pago P000001 ref. REF-77").Total);
            Assert.Equal(280m, detalle(cybetra, "1002-1").Total);
        }

        [Fact]
        public void PagosQueNoProcedenSeRechazanConElDetalleDelServicio()
        {
            clsCybeTra cybetra = cliente();
            Assert.Equal("Usuario o contraseña incorrectos", Assert.Throws<Exception>(() => cybetra.iniciarSesion("cajero", "otra")).Message);
            Assert.Equal("Contrato no encontrado: 9999", Assert.Throws<Exception>(() => cybetra.detallesPago("cajero", "cable-local", "9999")).Message);
            // The session comes from the detail of 1002-1, whose balance is 280, so 300 is over
            // the balance.
            string sesionPago = detalle(cybetra, "1002-1").clv_session.ToString();
            // More than the balance, or a session issued for another contract, is refused; a session pays once.
            Assert.StartsWith("Importe no valido", Assert.Throws<Exception>(() => cybetra.actualizarPago("cajero", "cable-local", "1002-1", sesionPago, "R1", "300")).Message);
            Assert.StartsWith("Sesion de pago no valida", Assert.Throws<Exception>(() => cybetra.actualizarPago("cajero", "cable-local", "1001-1", sesionPago, "R1", "100")).Message);
            // The refused attempts left the session usable: paying exactly 280 succeeds. After
            // that the same session is refused and the balance is 0.
            cybetra.actualizarPago("cajero", "cable-local", "1002-1", sesionPago, "R1", "280");
            Assert.StartsWith("Sesion de pago no valida", Assert.Throws<Exception>(() => cybetra.actualizarPago("cajero", "cable-local", "1002-1", sesionPago, "R2", "1")).Message);
            Assert.Equal(0m, detalle(cybetra, "1002-1").Total);
        }
    }
}
