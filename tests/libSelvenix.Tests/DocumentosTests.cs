/*
 * Drives catalogs and sale documents end to end. Articles are added and edited through
 * clsCatalogos; clsDocumentos then opens a point-of-sale document, turns articles into lines with
 * articuloSeleccionado, inserts them and takes payments. Each step is read back from the store,
 * which shows that totals, balances and promotions were saved and not only held on the objects in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using libSelvenix;
using Xunit;

namespace libSelvenix.Tests
{
    public class DocumentosTests
    {
        [Fact]
        public void UnArticuloSeAgregaEditaYLee()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            var catalogos = new clsCatalogos<efArticulos>(entorno.Conexiones, entorno.Sesion());
            // Articulo takes a code, a price and an optional barcode; this barcode is the one the
            // A2 insert below collides with.
            efArticulos articulo = entorno.Articulo("A1", 10m, "7501000000011");

            articulo.Precio1 = 12.5m;
            articulo.Descripcion = "Cafe molido";
            catalogos.editar(articulo);

            efArticulos leido = catalogos.consultar(articulo.Id);
            Assert.Equal("Cafe molido", leido.Descripcion);
            Assert.Equal(12.5m, leido.Precio1);
            // The editing user comes from the session, which this environment opens for cajero.
            Assert.Equal("cajero", leido.UsuarioModificacion);
            Assert.Throws<Exception>(() => entorno.Articulo("A2", 1m, "7501000000011"));
            // An article with only a code and a unit of measure is refused.
            Assert.Throws<Exception>(() => catalogos.agregar(new efArticulos { Codigo = "A3", UnidadMedida = "H87" }));

            // A group's new promotion moves down each article's own promotions.
            efArticulos te = entorno.Articulo("A4", 5m);
            // Both articles join the Bebidas group, each with a different first promotion, so the
            // shift can be seen on two rows.
            foreach ((efArticulos enGrupo, string promocion) in new[] { (leido, "P1"), (te, "P2") })
            {
                enGrupo.Grupo = "Bebidas";
                enGrupo.Promocion1 = promocion;
                catalogos.editar(enGrupo);
            }
            catalogos.agregarPromocionGrupoArticulo("P3", "Bebidas");
            Assert.Equal(("P3", "P1"), (catalogos.consultar(leido.Id).Promocion1, catalogos.consultar(leido.Id).Promocion2));
            Assert.Equal(("P3", "P2"), (catalogos.consultar(te.Id).Promocion1, catalogos.consultar(te.Id).Promocion2));

            // Inventory records added without an Id take the inventory table's next Id.
            var inventarios = new clsCatalogos<efArticulosInventario>(entorno.Conexiones, entorno.Sesion());
            // Two inserts of empty records return two different Ids.
            Assert.NotEqual(inventarios.agregar(new efArticulosInventario()), inventarios.agregar(new efArticulosInventario()));
        }

        [Fact]
        public void UnaVentaConDosLineasSumaSusTotales()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            efArticulos cafe = entorno.Articulo("A1", 10m, "7501000000011");
            efArticulos pan = entorno.Articulo("A2", 2.5m);
            var documentos = new clsDocumentos<efDocumento>(entorno.Conexiones, entorno.Sesion());

            modDocumento venta = documentos.inicializarDocumento(enumDocumento.PuntoVenta);
            // buscarArticulo finds the article by its barcode; articuloSeleccionado turns the
            // article into a line bound to this sale.
            efDesglose linea = documentos.articuloSeleccionado(documentos.buscarArticulo("7501000000011"), venta.documento);
            linea.CantidadCapturada = 3;
            // The weight does not enter the total: 3 x 10 plus 2 x 2.5 is 35.
            linea.PesoEnKg = 1.5m;
            documentos.insertarDesglose(linea, venta);
            linea = documentos.articuloSeleccionado(pan, venta.documento);
            linea.CantidadCapturada = 2;
            linea.IdDocumento = venta.documento.Id;
            documentos.insertarDesglose(linea, venta);

            // A PuntoVenta document is stored in the venta table, the same table consultar reads
            // back in the asserts below.
            Assert.Equal("venta", venta.documento.NombreTabla);
            Assert.Equal(2, venta.desgloses.Count);
            Assert.Equal(35m, venta.documento.Total);
            // Read back by Id, the total matches, so it was written to the store and not only kept
            // on venta.
            Assert.Equal(35m, documentos.consultar(venta.documento.Id, enumDocumento.venta).documento.Total);
            // A code that matches no article gives null rather than an exception.
            Assert.Null(documentos.buscarArticulo("0000"));
            // The waybill carries each line's weight, not its piece count.
            Assert.Equal(1.5m, documentos.ListadoMercancias(venta.documento).Single(m => m.Cantidad == 3).PesoEnKg);

            // Lines added together pair with the sale's own by article: one more cafe, and a new
            // jabon of 20 x 3 at 10 % off its pre-tax price, which totals 54.
            efDesglose jabon = documentos.articuloSeleccionado(entorno.Articulo("A3", 20m), venta.documento);
            jabon.CantidadCapturada = 3;
            jabon.TipoDescuento = enumTipoDescuento.Porcentaje.ToString();
            jabon.DescuentoCapturado = 10;
            // The stored sale rises from 35 by 54 for the jabon and by 10 for the extra cafe: 35 +
            // 54 + 10 = 99.
            documentos.verificarDesgloses(new List<efDesglose> { jabon, documentos.articuloSeleccionado(cafe, venta.documento) }, venta);
            Assert.Equal(54m, jabon.Total);
            Assert.Equal(99m, documentos.consultar(venta.documento.Id, enumDocumento.venta).documento.Total);

            // A 2 x 1 gives the second piece at its pre-tax price: two at 18.50 total 18.50.
            new clsCatalogos<efPromociones>(entorno.Conexiones, entorno.Sesion()).agregar(new efPromociones { Id = "P1", Codigo = "P1", TipoPromocion = enumtipoPromocion.dosporuno.ToString(),
                TipoDescuento = enumTipoDescuento.ImporteTotal.ToString(), TipoVenta = enumTipoVenta.pieza.ToString(), VentaRequerida = 2, DiaSemana = 7 });
            // P1 was saved just above, so this line can name it by Id when it is inserted.
            efDesglose refrescos = documentos.articuloSeleccionado(entorno.Articulo("A4", 18.5m), venta.documento);
            refrescos.CantidadCapturada = 2;
            refrescos.Promocion = "P1";
            documentos.insertarDesglose(refrescos, venta);
            Assert.Equal(18.5m, refrescos.Total);
        }

        [Fact]
        public void UnPagoEnEfectivoDaElCambioYSaldaLaVenta()
        {
            using var entorno = new Entorno().ConSucursalYUsuario();
            // 116 with VAT included is 100 plus 16 of VAT, so no rounding cent appears.
            efArticulos cafe = entorno.Articulo("A1", 116m);
            var documentos = new clsDocumentos<efDocumento>(entorno.Conexiones, entorno.Sesion());
            modDocumento venta = documentos.inicializarDocumento(enumDocumento.PuntoVenta);
            documentos.insertarDesglose(documentos.articuloSeleccionado(cafe, venta.documento), venta);

            (decimal cambio, string idPago) = documentos.crearPago(venta, "01-Efectivo", 120m, false, 120m, "");

            // Paying 120 against 116 leaves 120 - 116 = 4 of change, and the payment gets a
            // non-empty Id.
            Assert.Equal(116m, venta.documento.Total);
            Assert.Equal(4m, cambio);
            Assert.NotEqual("", idPago);
            Assert.Equal(0m, documentos.consultar(venta.documento.Id, enumDocumento.venta).documento.Saldo);
            // The credit is the 116 owed, not the 120 handed over, because the change is not
            // counted as paid.
            Assert.Equal(116m, documentos.consultar(venta.documento.Id, enumDocumento.venta).documento.Abono);
            // Nothing is left to pay: the whole amount comes back as change and nothing is saved.
            Assert.Equal((50m, ""), documentos.crearPago(venta, "01-Efectivo", 50m, false, 50m, ""));
        }
    }
}
