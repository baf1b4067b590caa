/*
 * Drives clsSivetel through the service under the base url: catalog queries first, then the
 * reservation, processing and lookup of a transaction. The id returned by reservarTransaccion is
 * passed to the later two calls. Failures are not thrown: the methods return the service's message
 * as their string result, and the tests compare it exactly.
 */
using libSelvenix;
using Xunit;

namespace ServiciosExternos.Tests
{
    public class pruebasSivetel : clsEntornoPrueba
    {
        private clsSivetel cliente()
        {
            return new clsSivetel(url + "/sivetel", conexiones(), sesion());
        }

        [Fact]
        public void TransaccionSeReservaProcesaYConsultaYUnaDesconocidaSeRechaza()
        {
            clsSivetel sivetel = cliente();
            Assert.Contains("Tiempo aire Telcel", sivetel.consultarProductos("SV001", "caja1", "clave-local"));
            Assert.Contains("Pago de luz CFE", sivetel.obtenerServicios("SV001", "caja1", "clave-local"));

            // Arguments after the credentials: phone number, product code, service reference
            // (empty for airtime) and amount as text; the id comes back as a string.
            string id = sivetel.reservarTransaccion("SV001", "caja1", "clave-local", "5512345678", "TEL", "", "100");
            string procesada = sivetel.procesarTransaccion("SV001", "caja1", "clave-local", id);
            string consulta = sivetel.consultarTransaccion("SV001", "caja1", "clave-local", id);

            Assert.Equal("1", id);
            Assert.Equal("Transaccion exitosa. Autorizacion AUT000001", procesada);
            // The lookup holds JSON whose quotes are HTML-encoded as &quot;, so the assertions
            // match the encoded text.
            Assert.Contains("&quot;estatus&quot;:&quot;Procesada&quot;", consulta);
            Assert.Contains("&quot;numero&quot;:&quot;5512345678&quot;", consulta);
            Assert.Equal("RequestID no existe: 99", sivetel.procesarTransaccion("SV001", "caja1", "clave-local", "99"));
        }

        [Fact]
        public void ReservasYProcesosQueNoProcedenDevuelvenElMensajeDelServicio()
        {
            clsSivetel sivetel = cliente();
            Assert.Equal("Credenciales no validas", sivetel.reservarTransaccion("SV001", "caja1", "otra", "5512345678", "TEL", "", "100"));
            Assert.Equal("Numero no valido: 12", sivetel.reservarTransaccion("SV001", "caja1", "clave-local", "12", "TEL", "", "100"));
            // This service product needs a reference instead of a phone number; the next call
            // supplies one and is accepted.
            Assert.Equal("Falta la referencia del servicio", sivetel.reservarTransaccion("SV001", "caja1", "clave-local", "", "CFE", "", "845.50"));
            string id = sivetel.reservarTransaccion("SV001", "caja1", "clave-local", "", "CFE", "123456789012", "845.50");
            sivetel.procesarTransaccion("SV001", "caja1", "clave-local", id);
            // Processing the same id a second time is refused with the service's message.
            Assert.Equal("La transaccion ya fue procesada", sivetel.procesarTransaccion("SV001", "caja1", "clave-local", id));
        }
    }
}
