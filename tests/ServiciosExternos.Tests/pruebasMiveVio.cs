/*
 * Exercises clsMiveVio, a client for the card service that the test environment serves at url +
 * "/mivevio", and the generated wsMiveVio SOAP proxy against the same endpoint. Each test logs in
 * and activates the same card through entrarYActivar, then sells, reads statements and bonuses, or
 * probes refusals. lineas builds a one-line detail for the fixed SKU.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using libSelvenix;
using Xunit;

namespace ServiciosExternos.Tests
{
    public class pruebasMiveVio : clsEntornoPrueba
    {
        private const string tarjeta = "5012345678";
        private const string sku = "7501000000011";   // datos.json: buy 3, get 1 free

        private clsMiveVio cliente()
        {
            return new clsMiveVio(url + "/mivevio", conexiones(), sesion());
        }

        private string entrarYActivar(clsMiveVio mivevio)
        {
            // Login returns the session string that every later card call takes first.
            string sesionMiveVio = mivevio.login("farmacia01", "clave-local", "CAD01", "SUC07");
            // Activation must succeed once per test; a second activation of the card throws, as
            // ReglasDelProgramaRechazanLoQueNoProcede checks.
            Assert.True(mivevio.activeCardUser(sesionMiveVio, "farmacia01", tarjeta, "Ana", "Lopez", "Ruiz", "5512345678", "ana@correo.test", "F", "1990-05-01", "01000"));
            return sesionMiveVio;
        }

        private static List<efDesglose> lineas(decimal cantidad, decimal total)
        {
            // The unit price is fixed at 50 while quantity and total come from the caller, so
            // lineas(3, 150) is 3 x 50.
            return new List<efDesglose> { new efDesglose { CodigoBarras = sku, Cantidad = cantidad, PrecioUnitario = 50, Total = total } };
        }

        [Fact]
        public void LoginDaLaSesionYLaTarjetaActivadaDevuelveSusDatos()
        {
            clsMiveVio mivevio = cliente();
            string sesionMiveVio = entrarYActivar(mivevio);
            Assert.Matches("^[0-9a-f]{32}$", sesionMiveVio);

            DataSet datos = mivevio.getInfoCard(sesionMiveVio, tarjeta);

            Assert.Equal(tarjeta, datos.Tables["GetInfoCardResult"].Rows[0]["folio"]);
            Assert.Equal("CAD01-" + tarjeta, datos.Tables["GetInfoCardResult"].Rows[0]["folio_codigo"]);
            Assert.Equal("Ana", datos.Tables["cliente"].Rows[0]["Nombre"]);
            Assert.Equal("Lopez", datos.Tables["cliente"].Rows[0]["ApellidoPaterno"]);
        }

        [Fact]
        public void FolioDeVentaSeCreaYSeListaEnElEstadoDeCuenta()
        {
            clsMiveVio mivevio = cliente();
            string sesionMiveVio = entrarYActivar(mivevio);

            // Three pieces at 50 make 150; the service answers with an XML order number and 15
            // points.
            string respuesta = mivevio.create_Sales_Folio_Receta(sesionMiveVio, tarjeta, "farmacia01", new efDocumento { Id = "V000101", Total = 150 }, lineas(3, 150));
            DataSet estado = mivevio.GetStatementPatientProducts(sesionMiveVio, tarjeta);

            Assert.Contains("<Pedido>MV000001</Pedido>", respuesta);
            Assert.Contains("<PuntosGenerados>15</PuntosGenerados>", respuesta);
            // Single requires exactly one purchase row after one sale.
            DataRow compra = estado.Tables["DetalleCompras"].Rows.Cast<DataRow>().Single();
            Assert.Equal(sku, compra["Codigo"]);
            Assert.Equal("3", compra["PiezasCompradas"]);
            Assert.Equal("SUC07", compra["Farmacia"]);
            // The three paid pieces earned one free piece, which the bonus list now offers.
            Assert.Contains("<PiezasGratis>1</PiezasGratis>", mivevio.getBonusProductList(sesionMiveVio, tarjeta, lineas(0, 0)));
            // A 40 discount on 2 x 80 under a percentage promotion is sent as 25 %.
            new clsCatalogos<efPromociones>(conexiones(), sesion()).agregar(new List<efPromociones> { new efPromociones { Id = "P1", TipoPromocion = "Descuento", TipoDescuento = "Porcentaje" } });
            mivevio.create_Sales_Folio_Receta(sesionMiveVio, tarjeta, "farmacia01", new efDocumento { Id = "V000102", Total = 120 },
                new List<efDesglose> { new efDesglose { CodigoBarras = sku, Cantidad = 2, PrecioUnitario = 80, Descuento = 40, Total = 120, Promocion = "P1" } });
            // 2 x 80 = 160, and 40 off 160 is 25 %. Rows[1] is this second purchase, and the value
            // is parsed with the invariant culture.
            Assert.Equal(25m, Convert.ToDecimal(mivevio.GetStatementPatientProducts(sesionMiveVio, tarjeta).Tables["DetalleCompras"].Rows[1]["DescuentosPorcentaje"], CultureInfo.InvariantCulture));
        }

        [Fact]
        public async System.Threading.Tasks.Task ElProxyGeneradoHaceLoginContraElServicio()
        {
            var proxy = new wsMiveVio.WSCirculodelaSaludSoapClient(wsMiveVio.WSCirculodelaSaludSoapClient.EndpointConfiguration.WSCirculodelaSaludSoap, url + "/mivevio");

            // Each call returns a wrapper whose Body.LoginResult holds HuboError and the session.
            wsMiveVio.ResponseLogin respuesta = (await proxy.LoginAsync("farmacia01", "clave-local", "CAD01", "SUC07")).Body.LoginResult;
            wsMiveVio.ResponseLogin rechazo = (await proxy.LoginAsync("farmacia01", "otra", "CAD01", "SUC07")).Body.LoginResult;

            Assert.False(respuesta.HuboError);
            Assert.Matches("^[0-9a-f]{32}$", respuesta.Sesion);
            Assert.True(rechazo.HuboError);
        }

        [Fact]
        public void ReglasDelProgramaRechazanLoQueNoProcede()
        {
            clsMiveVio mivevio = cliente();
            Assert.Contains("Usuario o contraseña incorrectos", Assert.Throws<Exception>(() => mivevio.login("farmacia01", "otra", "CAD01", "SUC07")).Message);
            string sesionMiveVio = entrarYActivar(mivevio);

            // A card is activated once; an unknown session is refused.
            Assert.Contains("ya esta activada", Assert.Throws<Exception>(() => mivevio.activeCardUser(sesionMiveVio, "farmacia01", tarjeta, "Ana", "Lopez", "", "", "", "F", "", "")).Message);
            // An invented session makes the client throw, and the service's refusal is carried in
            // the exception message.
            Assert.Contains("Sesion no valida", Assert.Throws<Exception>(() => mivevio.getInfoCard("sesion-inventada", tarjeta)).Message);
            // A free piece (a line of 0.01) that the card has not earned is refused; the same ticket twice too.
            Assert.Contains("Piezas gratis no ganadas", mivevio.create_Sales_Folio_Receta(sesionMiveVio, tarjeta, "farmacia01", new efDocumento { Id = "V1", Total = 0.01m }, lineas(1, 0.01m)));
            Assert.Contains("<HuboError>false</HuboError>", mivevio.create_Sales_Folio_Receta(sesionMiveVio, tarjeta, "farmacia01", new efDocumento { Id = "V2", Total = 50 }, lineas(1, 50)));
            // Reusing the Id V2 is refused even though the earlier V2 was accepted.
            Assert.Contains("El ticket ya fue registrado", mivevio.create_Sales_Folio_Receta(sesionMiveVio, tarjeta, "farmacia01", new efDocumento { Id = "V2", Total = 50 }, lineas(1, 50)));
            // Only promotions still in force are listed.
            DataTable promociones = mivevio.getPromocionesEspeciales("farmacia01", "clave-local", "CAD01").Tables["Promocion"];
            Assert.Equal(new[] { "7501000000011", "7501000000028" }, promociones.Rows.Cast<DataRow>().Select(r => (string)r["Sku"]));
        }
    }
}
