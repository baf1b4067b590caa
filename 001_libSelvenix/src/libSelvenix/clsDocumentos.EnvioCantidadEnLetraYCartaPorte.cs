/*
 * Helpers on the generic document class that e-mail rendered documents, spell amounts out in
 * Spanish words, gather the newest timestamps of documents for synchronization, and build the
 * goods and location lists of a Carta Porte waybill from stored document lines, branch and
 * customer records. CantidadEnLetra relies on NumeroAtexto for the integer part and on Formato for
 * the two cent digits. The Carta Porte builders map database entities onto catalog enums with
 * Enum.Parse, so every stored code must match an enum member name exactly.
 * consultarFechaSincronizacion and llenarUltimaCartaPorte build SQL whose table name is a fixed
 * prefix followed by the document's table suffix.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Selvenix.Codigo.EFDb.SATCatalogos;

namespace libSelvenix
{
    public partial class clsDocumentos<T> : clsHelpersDatos_Interfaz<T> where T : class
    {
        /// <summary>
        /// Sends one HTML message per entry of datos. idsDocumentos and correos are read at the
        /// same position, so both must hold at least as many items as datos or the indexing throws.
        /// The subject pattern gets nombreDocumento as {0}, the matching id as {1} and an empty
        /// {2}. The body pattern gets the document text as {0}.
        /// </summary>
        private void enviarDocumentos(List<string> datos, List<string> idsDocumentos, List<string> correos, string nombreDocumento, string nombreReporte)
        {
            var email = new clsEmailAws(sesion.Usuario, "");
            // One message object is reused and overwritten on each pass; only Asunto, Cuerpo and
            // Para change between sends.
            var mail = new modCorreoElectronico();
            var asunto = consultarConfiguracion("Asunto" + nombreReporte, "{0}:{1} {2}", true);
            var cuerpo = consultarConfiguracion("Cuerpo" + nombreReporte, "{0}", true);

            var contador = 0;
            foreach (var documento in datos)
            {
                mail.Asunto = string.Format(asunto, nombreDocumento, idsDocumentos[contador], "");
                mail.Cuerpo = string.Format(cuerpo, documento);
                mail.Para = correos[contador];
                // An address rejected by esEmail is skipped without error. The counter below still
                // advances, so the three lists stay aligned.
                if (clsHelpers.esEmail(mail.Para))
                    email.enviarCorreoHtml(mail);
                contador++;
            }
        }

        /// <summary>
        /// Returns the absolute amount in words, followed by the currency and the cents. For
        /// example, 1234.56 with "MXN" gives "MIL DOSCIENTOS TREINTA Y CUATRO PESOS 56/100 MXN".
        /// Moneda is matched by substring, so "USD" or "EUR" anywhere in it picks dollars or euros.
        /// Any other text, including the empty default, gives pesos.
        /// </summary>
        private string CantidadEnLetra(decimal Cantidad, string Moneda = "")
        {
            if (Cantidad < 0)
                Cantidad *= -1;
            decimal decimales;
            // The cast truncates toward zero, so after the sign flip above decimales stays in the
            // range [0, 1).
            var entero = (long)Cantidad;
            decimales = Cantidad - entero;
            var txtLetras = NumeroAtexto(entero);
            // Formato renders the fraction as "0.xx" (0.56 becomes "0.56"), so Substring(2, 2)
            // takes the two cent digits after the leading zero and the separator.
            if (Moneda.Contains("USD"))
                txtLetras = txtLetras + " DOLARES " + Formato(decimales, "Moneda").Substring(2, 2) + "/100 USD";
            else if (Moneda.Contains("EUR"))
                txtLetras = txtLetras + " EUROS " + Formato(decimales, "Moneda").Substring(2, 2) + "/100 EUR";
            else
                txtLetras = txtLetras + " PESOS " + Formato(decimales, "Moneda").Substring(2, 2) + "/100 MXN";
            return txtLetras;
        }

        /// <summary>
        /// Picks the pattern by Tipo: "Moneda" and any unknown type give two decimals, "Cantidad"
        /// gives none and "Porcentaje" gives one. For example, 12.346 becomes "12.35", "12" or
        /// "12.3". The decimal separator follows the current culture.
        /// </summary>
        private string Formato(decimal Numero, string Tipo)
        {
            var formato = "";
            if (Tipo == "Moneda")
            {
                formato = string.Format("{0:0.00}", Numero);
            }
            else if (Tipo == "Cantidad")
            {
                formato = string.Format("{0:0}", Numero);
            }
            else if (Tipo == "Porcentaje")
            {
                formato = string.Format("{0:0.0}", Numero);
            }
            else
            {
                formato = string.Format("{0:0.00}", Numero);
            }

            return formato;
        }

        /// <summary>
        /// Spells a non-negative integer in upper-case Spanish by recursion. Exact words are
        /// checked before the range branches that contain them, so 100 yields "CIEN" rather than
        /// "CIENTO CERO", and 1000 yields "MIL" rather than "MIL CERO". Values of 10^12 or more
        /// match no branch and return an empty string. CantidadEnLetra flips the sign before
        /// calling, so it only passes non-negative values.
        /// </summary>
        private string NumeroAtexto(long Entero)
        {
            var Letras = "";
            if (Entero == 0)
            {
                Letras = "CERO";
            }
            else if (Entero == 1)
            {
                Letras = "UN";
            }
            else if (Entero == 2)
            {
                Letras = "DOS";
            }
            else if (Entero == 3)
            {
                Letras = "TRES";
            }
            else if (Entero == 4)
            {
                Letras = "CUATRO";
            }
            else if (Entero == 5)
            {
                Letras = "CINCO";
            }
            else if (Entero == 6)
            {
                Letras = "SEIS";
            }
            else if (Entero == 7)
            {
                Letras = "SIETE";
            }
            else if (Entero == 8)
            {
                Letras = "OCHO";
            }
            else if (Entero == 9)
            {
                Letras = "NUEVE";
            }
            else if (Entero == 10)
            {
                Letras = "DIEZ";
            }
            else if (Entero == 11)
            {
                Letras = "ONCE";
            }
            else if (Entero == 12)
            {
                Letras = "DOCE";
            }
            else if (Entero == 13)
            {
                Letras = "TRECE";
            }
            else if (Entero == 14)
            {
                Letras = "CATORCE";
            }
            else if (Entero == 15)
            {
                Letras = "QUINCE";
            }
            else if (Entero < 20)
            {
                // The numbers 16 to 19 join the prefix to the unit word, so 17 becomes
                // "DIECISIETE".
                Letras = "DIECI" + NumeroAtexto(Entero - 10);
            }
            else if (Entero == 20)
            {
                Letras = "VEINTE";
            }
            else if (Entero < 30)
            {
                // The numbers 21 to 29 work the same way, so 21 becomes "VEINTIUN".
                Letras = "VEINTI" + NumeroAtexto(Entero - 20);
            }
            else if (Entero == 30)
            {
                Letras = "TREINTA";
            }
            else if (Entero == 40)
            {
                Letras = "CUARENTA";
            }
            else if (Entero == 50)
            {
                Letras = "CINCUENTA";
            }
            else if (Entero == 60)
            {
                Letras = "SESENTA";
            }
            else if (Entero == 70)
            {
                Letras = "SETENTA";
            }
            else if (Entero == 80)
            {
                Letras = "OCHENTA";
            }
            else if (Entero == 90)
            {
                Letras = "NOVENTA";
            }
            else if (Entero < 100)
            {
                // Non-round tens split into the round ten and the unit, so 47 becomes "CUARENTA Y
                // SIETE". Round tens were matched exactly above.
                Letras = NumeroAtexto(Entero / 10 * 10) + " Y " + NumeroAtexto(Entero % 10);
            }
            else if (Entero == 100)
            {
                Letras = "CIEN";
            }
            else if (Entero < 200)
            {
                // The numbers 101 to 199 use "CIENTO", so 115 becomes "CIENTO QUINCE".
                Letras = "CIENTO " + NumeroAtexto(Entero - 100);
            }
            else if (Entero == 200)
            {
                Letras = "DOSCIENTOS";
            }
            else if (Entero == 300)
            {
                Letras = "TRESCIENTOS";
            }
            else if (Entero == 400)
            {
                Letras = "CUATROCIENTOS";
            }
            else if (Entero == 500)
            {
                Letras = "QUINIENTOS";
            }
            else if (Entero == 600)
            {
                Letras = "SEISCIENTOS";
            }
            else if (Entero == 700)
            {
                Letras = "SETECIENTOS";
            }
            else if (Entero == 800)
            {
                Letras = "OCHOCIENTOS";
            }
            else if (Entero == 900)
            {
                Letras = "NOVECIENTOS";
            }
            else if (Entero < 1000)
            {
                // Other hundreds split into the round hundred and the remainder, so 234 becomes
                // "DOSCIENTOS TREINTA Y CUATRO".
                Letras = NumeroAtexto(Entero / 100 * 100) + " " + NumeroAtexto(Entero % 100);
            }
            else if (Entero == 1000)
            {
                Letras = "MIL";
            }
            else if (Entero < 2000)
            {
                // The numbers 1001 to 1999 have no leading count, so 1001 becomes "MIL UN".
                Letras = "MIL " + NumeroAtexto(Entero % 1000);
            }
            else if (Entero < 1000000)
            {
                // The count of thousands is spelled first, so 2500 gives "DOS MIL QUINIENTOS". An
                // exact multiple such as 2000 stops at "DOS MIL", because the remainder check
                // skips "CERO".
                Letras = NumeroAtexto(Entero / 1000) + " MIL";
                if (Entero % 1000 > 0)
                {
                    Letras = Letras + " " + NumeroAtexto(Entero % 1000);
                }
            }
            else if (Entero == 1000000)
            {
                // The trailing "DE" lets the currency word follow, as in "UN MILLON DE PESOS".
                Letras = "UN MILLON DE";
            }
            else if (Entero < 2000000)
            {
                Letras = "UN MILLON " + NumeroAtexto(Entero % 1000000);
            }
            else if (Entero < 1000000000000)
            {
                // The count of millions is spelled first, so 3,250,000 gives "TRES MILLONES"
                // followed by "DOSCIENTOS CINCUENTA MIL". The subtraction computes the remainder
                // below one million. An exact multiple appends "DE " instead of a remainder.
                Letras = NumeroAtexto(Entero / 1000000) + " MILLONES ";
                if (Entero - Entero / 1000000 * 1000000 > 0)
                {
                    Letras = Letras + " " + NumeroAtexto(Entero - Entero / 1000000 * 1000000);
                }
                else Letras += "DE ";
            }
            return Letras;
        }

        /// <summary>
        /// Builds one sync record per id, holding the newest creation, modification and update
        /// dates found across the document row, its CFDI row and, when descargarDesgloses is set,
        /// its lines. The records keep the order of ids, and duplicate ids produce duplicate
        /// records.
        /// </summary>
        private List<modFechasSincronizacion> fechasSincronizacionDocumento(List<string> ids, enumDocumento nombreDocumento, bool descargarDesgloses, bool forzarDescargaCompleta = false)
        {
            var fechas = new List<modFechasSincronizacion>();

            foreach (var id in ids)
            {
                var fechaSincronizacion = new modFechasSincronizacion();
                fechaSincronizacion.Id = id;
                fechaSincronizacion.NombreTabla = nombreDocumento.ToString();

                // A forced full download returns the record with only Id and NombreTabla set,
                // leaving its dates at their defaults. So does a request for lines when the
                // document has none, checked below.
                if (forzarDescargaCompleta)
                {
                    fechas.Add(fechaSincronizacion);
                    continue;
                }

                // Each id costs one consultar call unless a full download is forced.
                var datos = this.consultar(id, nombreDocumento, true);

                if (descargarDesgloses && datos.desgloses.Count == 0)
                {
                    fechas.Add(fechaSincronizacion);
                    continue;
                }

                // The document row's dates are the starting values. The CFDI row and the lines
                // below replace a date only when theirs is later, so each field ends as the
                // maximum.
                if (datos.documento != null)
                {
                    fechaSincronizacion.FechaCreacion = datos.documento.FechaCreacion;
                    fechaSincronizacion.FechaModificacion = datos.documento.FechaModificacion;
                    fechaSincronizacion.FechaActualizacion = datos.documento.FechaActualizacion;
                }

                if (datos.documentocfdi != null)
                {
                    if (datos.documentocfdi.FechaCreacion > fechaSincronizacion.FechaCreacion)
                        fechaSincronizacion.FechaCreacion = datos.documentocfdi.FechaCreacion;
                    if (datos.documentocfdi.FechaModificacion > fechaSincronizacion.FechaModificacion)
                        fechaSincronizacion.FechaModificacion = datos.documentocfdi.FechaModificacion;
                    if (datos.documentocfdi.FechaActualizacion > fechaSincronizacion.FechaActualizacion)
                        fechaSincronizacion.FechaActualizacion = datos.documentocfdi.FechaActualizacion;
                }

                if (descargarDesgloses && datos.desgloses != null)
                {
                    foreach (var desglose in datos.desgloses)
                    {
                        if (desglose.FechaCreacion > fechaSincronizacion.FechaCreacion)
                            fechaSincronizacion.FechaCreacion = desglose.FechaCreacion;
                        if (desglose.FechaModificacion > fechaSincronizacion.FechaModificacion)
                            fechaSincronizacion.FechaModificacion = desglose.FechaModificacion;
                        if (desglose.FechaActualizacion > fechaSincronizacion.FechaActualizacion)
                            fechaSincronizacion.FechaActualizacion = desglose.FechaActualizacion;
                    }
                }

                fechas.Add(fechaSincronizacion);
            }

            return fechas;
        }

        private void asignarIdFactura(List<efDocumentoFacturaCompra> datos)
        {
            var clsDocCompra = new clsAD<efDocumentoCompra>(this.conexionAleatoria.Usuario, this.sesion, false);

            foreach (efDocumentoFacturaCompra dato in datos)
            {
            }
        }

        private void asignarIdFactura(List<efDocumentoFacturaVenta> datos)
        {
            var clsDocVenta = new clsAD<efDocumentoVenta>(this.conexionAleatoria.Usuario, this.sesion, false);

            foreach (efDocumentoFacturaVenta dato in datos)
            {
            }
        }

        /// <summary>
        /// Returns the Id of the first validation row, by ascending Id, whose NombreDocumento is
        /// 'pago'. At least one such row must exist for the [0] index to succeed.
        /// </summary>
        private string idValidacionEnviadoPago()
        {
            var cltValidaciones = new clsCatalogos<efValidaciones>(this.conexionesEncriptadas, this.sesion);
            var result = cltValidaciones.consultar("validaciones", "NombreDocumento = 'pago'", "Id ASC");

            return result[0].Id;
        }

        /// <summary>
        /// Asks a fresh document-class instance, sharing this connection set and session, for the
        /// validation in the last position for cobro documents.
        /// </summary>
        private string idValidacionCobro()
        {
            clsDocumentos<efDocumento> cltDocumentos = new clsDocumentos<efDocumento>(this.conexionesEncriptadas, this.sesion);
            var result = cltDocumentos.consultarValidacion(enumDocumento.cobro, enumPosicionValidacion.Ultima, "");
            return result;
        }

        private string idValidacionCotizacion()
        {
            var cltValidaciones = new clsCatalogos<efValidaciones>(this.conexionesEncriptadas, this.sesion);
            var result = cltValidaciones.consultar("validaciones", "NombreDocumento = 'cobro'", "Id ASC");

            return result[0].Id;
        }

        /// <summary>
        /// Turns each line of the given document into a Carta Porte goods entry. The lines are
        /// fetched by the document's Id and NombreTabla and kept in the order consultarDesgloses
        /// returns them. Description, unit, product key, value, quantity and weight are copied from
        /// each line. The currency comes from the document header, so all entries share it.
        /// </summary>
        public List<CartaPorteMercanciasMercancia> ListadoMercancias(efDocumento documentoActual)
        {
            List<CartaPorteMercanciasMercancia> lstmercancia = new List<CartaPorteMercanciasMercancia>();
            clsDocumentos<efDesglose> cltDesgloses = new clsDocumentos<efDesglose>(this.conexionesEncriptadas, this.sesion);

            efDesglose filtroDesglose = new efDesglose();
            filtroDesglose.IdDocumento = documentoActual.Id;
            filtroDesglose.NombreTabla = documentoActual.NombreTabla;

            var listado = cltDesgloses.consultarDesgloses(filtroDesglose, false);

            foreach (var item in listado)
            {
                CartaPorteMercanciasMercancia mercancia = new CartaPorteMercanciasMercancia();
                mercancia.Descripcion = item.Descripcion;
                // UnidadMedidaPiezaUsa reads "KEY-Name" ("H87-Pieza"); the unit key is its first
                // part and must be a c_ClaveUnidad name, otherwise Enum.Parse throws.
                string[] x = item.UnidadMedidaPiezaUsa.Split('-');
                mercancia.ClaveUnidad = (c_ClaveUnidad)Enum.Parse(typeof(c_ClaveUnidad), x[0].ToString());
                mercancia.Unidad = item.UnidadMedida;
                try
                {
                    mercancia.BienesTransp = item.ClaveProductosServicios;
                }
                catch { };
                mercancia.ValorMercancia = item.Total;
                mercancia.Cantidad = item.Cantidad;
                // The weight in kilograms is the line's own waybill weight.
                mercancia.PesoEnKg = item.PesoEnKg;
                // CodigoMoneda must be an exact c_Moneda member name; otherwise Enum.Parse throws
                // and no list is returned.
                mercancia.Moneda = (c_Moneda)Enum.Parse(typeof(c_Moneda), documentoActual.CodigoMoneda);
                // Every entry starts as not hazardous. Only the exact stored text "Sí" switches it
                // and fills the packaging fields and the hazardous-material key; any other value
                // keeps "No" and leaves those fields unset.
                mercancia.MaterialPeligroso = (CartaPorteMercanciasMercanciaMaterialPeligroso)Enum.Parse(typeof(CartaPorteMercanciasMercanciaMaterialPeligroso), "No");
                if (item.MaterialPeligroso == "Sí")
                {
                    mercancia.MaterialPeligroso = (CartaPorteMercanciasMercanciaMaterialPeligroso)Enum.Parse(typeof(CartaPorteMercanciasMercanciaMaterialPeligroso), item.MaterialPeligroso);
                    mercancia.Embalaje = item.Embalaje;
                    mercancia.DescripEmbalaje = item.DescripcionEmbalaje;
                    mercancia.CveMaterialPeligroso = item.CveMaterialPeligroso;
                }
                lstmercancia.Add(mercancia);
            }

            return lstmercancia;
        }

        /// <summary>
        /// Returns a list with exactly one location. Only the exact value "origen" builds the
        /// origin, using the session branch's RFC, business name and address. Any other value
        /// builds the destination: RFC and name come from the customer linked to the document, and
        /// the address comes from the document's own fields.
        /// </summary>
        public List<CartaPorteUbicacion> ListadoUbicaciones(efDocumento documentoActual, string TipoUbicacion = "origen")
        {
            List<CartaPorteUbicacion> lstUbicacion = new List<CartaPorteUbicacion>();
            CartaPorteUbicacion cartaPorteUbicacion = new CartaPorteUbicacion();
            CartaPorteUbicacionDomicilio cartaPorteUbicacionDomicilio = new CartaPorteUbicacionDomicilio();
            clsCuentasUsuarioEmpresas<efSucursales> cltSucursales = new clsCuentasUsuarioEmpresas<efSucursales>(this.conexionesEncriptadas, this.sesion, false);
            efSucursales sucursalActual = cltSucursales.consultarSucursal(sesion.IdSucursal);

            if (TipoUbicacion == "origen")
            {
                cartaPorteUbicacion.TipoUbicacion = (CartaPorteUbicacionTipoUbicacion)Enum.Parse(typeof(CartaPorteUbicacionTipoUbicacion), "Origen");
                cartaPorteUbicacion.RFCRemitenteDestinatario = sucursalActual.Rfc;
                cartaPorteUbicacion.NombreRemitenteDestinatario = sucursalActual.RazonSocial;
                cartaPorteUbicacionDomicilio.Calle = sucursalActual.Calle;
                cartaPorteUbicacionDomicilio.NumeroExterior = sucursalActual.NumeroExterior;
                cartaPorteUbicacionDomicilio.NumeroInterior = sucursalActual.NumeroInterior;
                cartaPorteUbicacionDomicilio.Referencia = sucursalActual.Referencia;
                cartaPorteUbicacionDomicilio.CodigoPostal = sucursalActual.CodigoPostal;
                cartaPorteUbicacionDomicilio.Municipio = sucursalActual.Municipio;
                cartaPorteUbicacionDomicilio.Localidad = sucursalActual.Localidad;
                cartaPorteUbicacionDomicilio.Estado = sucursalActual.EntidadFederativa;
                // The country defaults to MEX and is replaced by the branch's Pais only when that
                // is neither null nor empty. A non-empty value must be a c_Pais member name.
                cartaPorteUbicacionDomicilio.Pais = (c_Pais)Enum.Parse(typeof(c_Pais), "MEX");
                if (sucursalActual.Pais != "" && sucursalActual.Pais != null)
                    cartaPorteUbicacionDomicilio.Pais = (c_Pais)Enum.Parse(typeof(c_Pais), sucursalActual.Pais);
                cartaPorteUbicacion.Domicilio = cartaPorteUbicacionDomicilio;
            }
            else
            {
                clsDocumentos<efDocumento> cltDocumentos = new clsDocumentos<efDocumento>(this.conexionesEncriptadas, this.sesion);
                // The address and IdEmpresa are read from the document returned by consultar, not
                // from the argument.
                efDocumento documento = cltDocumentos.consultar(documentoActual);
                clsAD<efClientes> cltCliente = new clsAD<efClientes>(this.conexionAleatoria.Usuario, this.sesion, true);
                efClientes Cliente = cltCliente.consultar(documento.IdEmpresa);

                cartaPorteUbicacion.TipoUbicacion = (CartaPorteUbicacionTipoUbicacion)Enum.Parse(typeof(CartaPorteUbicacionTipoUbicacion), "Destino");
                cartaPorteUbicacion.RFCRemitenteDestinatario = Cliente.Rfc;
                cartaPorteUbicacion.NombreRemitenteDestinatario = Cliente.RazonSocial;
                cartaPorteUbicacionDomicilio.Calle = documento.Calle;
                cartaPorteUbicacionDomicilio.NumeroExterior = documento.NumeroExterior;
                cartaPorteUbicacionDomicilio.NumeroInterior = documento.NumeroInterior;
                cartaPorteUbicacionDomicilio.Referencia = documento.Referencia;
                cartaPorteUbicacionDomicilio.CodigoPostal = documento.CodigoPostal;
                cartaPorteUbicacionDomicilio.Municipio = documento.Municipio;
                cartaPorteUbicacionDomicilio.Localidad = documento.Localidad;
                cartaPorteUbicacionDomicilio.Estado = documento.EntidadFederativa;
                cartaPorteUbicacionDomicilio.Pais = (c_Pais)Enum.Parse(typeof(c_Pais), "MEX");
                if (sucursalActual.Pais != "" && sucursalActual.Pais != null)
                    cartaPorteUbicacionDomicilio.Pais = (c_Pais)Enum.Parse(typeof(c_Pais), sucursalActual.Pais);
                cartaPorteUbicacion.Domicilio = cartaPorteUbicacionDomicilio;
            }

            lstUbicacion.Add(cartaPorteUbicacion);
            return lstUbicacion;
        }

        /// <summary>
        /// Reads the stamped CFDI XML stored for the document customer's RFC, from the
        /// documentocfdi table with the document's suffix, ordered by FechaCreacion descending. The
        /// XML is then deserialized into a CartaPorte through modeloDeUnXml.
        /// </summary>
        public CartaPorte llenarUltimaCartaPorte(efDocumento documentoActual)
        {
            clsAD<efClientes> cltClaustomers = new clsAD<efClientes>(this.conexionAleatoria.Usuario, this.sesion);
            efClientes customers = cltClaustomers.consultar(documentoActual.IdEmpresa);//Receptor
            // Single quotes are doubled so the RFC stays inside the SQL string literal. A null RFC
            // formats as an empty string, so the query then matches Rfc = ''.
            var rfcSeguro = customers.Rfc == null ? null : customers.Rfc.Replace("'", "''");
            string sqlSelectCfdi = string.Format("SELECT XmlCfdiTimbrado FROM Tabla.documentocfdi{0} WHERE Rfc = '{1}' ORDER BY FechaCreacion DESC", documentoActual.NombreTabla, rfcSeguro);
            var xmlcfdi = cltClaustomers.lectura(sqlSelectCfdi, "XmlCfdiTimbrado");
            CartaPorte cartaPorte = clsHelpers.modeloDeUnXml<CartaPorte>(xmlcfdi);
            return cartaPorte;
        }

        /// <summary>
        /// Returns false when any of the given documents has a sync date earlier than any of its
        /// creation, modification and update dates.
        /// </summary>
        public bool consultarFechaSincronizacion(List<string> Ids, enumDocumento nombreDocumento)
        {
            bool reliable = true;
            // Each id has its quotes doubled before the join. For ids 7 and 9, the pattern IN
            // ('{1}') becomes IN ('7','9'). An empty list gives IN (''), and null ids become empty
            // entries.
            var cadenaId = string.Join("','", Ids.Select(id => id == null ? null : id.Replace("'", "''")));
            var sqlSelect = string.Format("SELECT * FROM Tabla.documento{0} WHERE Id IN ('{1}')  AND (FechaSincronizacion < FechaCreacion OR FechaSincronizacion < FechaModificacion OR FechaSincronizacion < FechaActualizacion)", nombreDocumento, cadenaId);
            var resultado = helper.leer(sqlSelect, true);
            var datos = resultado.valoresTabla();
            // Any returned row means at least one document was changed after its last sync.
            if (datos.Count() > 0)
                reliable = false;
            return reliable;
        }

    }
}
