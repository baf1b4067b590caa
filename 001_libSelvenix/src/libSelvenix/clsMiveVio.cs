/*
 * Builds SOAP 1.1 envelopes by filling text templates with string.Format, posts them to one
 * web-service address through consumirWS, and turns the XML replies into a session string,
 * DataSets or raw text. login obtains the session value, and the other calls pass it back in their
 * Sesion element. Each call checks for failure by searching the raw reply for a literal HuboError
 * marker, except getBonusProductList and create_Sales_Folio_Receta, which return the reply
 * unchecked. The constructor's connection list and session are used only to look up promotions
 * while sale lines are built.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Data;
using System.Collections.Generic;
using System.Security;
using System.Text;


namespace libSelvenix
{
    /// <summary>
    /// Each public call is independent and holds no per-call state, so the one instance can be
    /// reused across requests.
    /// </summary>
    public class clsMiveVio
    {

        /// <summary>
        /// Endpoint address that every request is posted to; each operation is chosen only by its
        /// SOAPAction header and body element.
        /// </summary>
        private readonly string urlWS;
        /// <summary>
        /// Passed only to the promotions catalog in create_Sales_Folio_Receta.
        /// </summary>
        List<modConexiones> conexiones;
        /// <summary>
        /// Session model handed to the promotions catalog together with the connection list.
        /// </summary>
        modSesion modeloSesion;

        /// <summary>
        /// A null session or a null Usuario throws NullReferenceException here, before any service
        /// call is made.
        /// </summary>
        public clsMiveVio(string urlMiveVio, List<modConexiones> _conexiones, modSesion _sesion)
        {
           
            urlWS = urlMiveVio;
            this.conexiones = _conexiones;
            this.modeloSesion = _sesion;
            // Usuario is normalized in place, so "  Ana " becomes "ana" on the stored session
            // object.
            this.modeloSesion.Usuario = this.modeloSesion.Usuario.ToLower().Trim();
            
        }

        /// <summary>
        /// Returns the session value that the card, product and sale calls expect as their sesion
        /// argument.
        /// </summary>
        public string login(string usuario, string contrasena, string codigoCadena, string codigoSucursal)
        {
            string rutaSOAP = urlWS;
            string accionSoap = "http://tempuri.org/Login";
            string soapXml =
                        @"<?xml version=""1.0"" encoding=""utf-8""?>
                                    <soap:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"">
                                        <soap:Body>
                                            <Login xmlns=""http://tempuri.org/"">
                                                <Usuario>{0}</Usuario>
                                                <Password>{1}</Password>
                                                <CodigoCadena>{2}</CodigoCadena>
                                                <CodigoSucursal>{3}</CodigoSucursal>
                                            </Login>
                                        </soap:Body>
                                    </soap:Envelope>";

            // SecurityElement.Escape turns &, <, >, quotes and apostrophes into entities, so
            // values such as "a<b" cannot break the envelope. The templates must contain no braces
            // other than the numbered placeholders, or string.Format throws FormatException.
            soapXml = string.Format(soapXml, SecurityElement.Escape(usuario), SecurityElement.Escape(contrasena),
                SecurityElement.Escape(codigoCadena), SecurityElement.Escape(codigoSucursal));

            string salida = consumirWS(rutaSOAP, soapXml, accionSoap);

            // The marker is matched as exact text, so a reply that reports errors in any other
            // form gets past this check.
            if (salida.Contains("<HuboError>true</HuboError>"))
                throw new Exception(salida);

            System.Data.DataSet dt = new System.Data.DataSet();
            dt.ReadXml(new StringReader(salida));
            // Reads the third column of the first row of the third table that ReadXml infers from
            // the reply. If the reply infers fewer tables or rows, this throws an index exception
            // instead of returning.
            string sesion = dt.Tables[2].Rows[0][2].ToString();


            return sesion;
        }
        
        /// <summary>
        /// Returns true whenever no error marker is found; any other failure shows up only as an
        /// exception.
        /// </summary>
        public bool activeCardUser(string sesion, string usuario, string tarjeta, string nombre, string paterno, string materno,
                                   string telefono, string email, string genero, string fechaNacimiento, string cp)
        {
            string rutaSOAP = urlWS;
            string accionSoap = "http://tempuri.org/ActivateCardUser";
            string soapXml =
                                @"<?xml version=""1.0"" encoding=""utf-8""?>
                                    <s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/""> 
                                    <s:Body xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""> 
                                    <ActivateCardUser xmlns=""http://tempuri.org/""> 
                                    <Sesion>{0}</Sesion> 
                                    <Usuario>{1}</Usuario> 
                                    <NoTarjeta>{2}</NoTarjeta> 
                                    <Nombre>{3}</Nombre> 
                                    <ApellidoPaterno>{4}</ApellidoPaterno> 
                                    <ApellidoMaterno>{5}</ApellidoMaterno> 
                                    <Telefono>{6}</Telefono> 
                                    <Email>{7}</Email> 
                                    <Sexo>{8}</Sexo> 
                                    <FechaNacimiento>{9}</FechaNacimiento> 
                                    <CP>{10}</CP> 
                                    </ActivateCardUser> 
                                    </s:Body> 
                                    </s:Envelope>";

            soapXml = string.Format(soapXml, SecurityElement.Escape(sesion), SecurityElement.Escape(usuario), SecurityElement.Escape(tarjeta),
                SecurityElement.Escape(nombre), SecurityElement.Escape(paterno), SecurityElement.Escape(materno),
                SecurityElement.Escape(telefono), SecurityElement.Escape(email), SecurityElement.Escape(genero),
                SecurityElement.Escape(fechaNacimiento), SecurityElement.Escape(cp));

            string salida = consumirWS(rutaSOAP, soapXml, accionSoap);

            // The exception message is the whole raw SOAP reply, so callers can log or parse it.
            if (salida.Contains("<HuboError>true</HuboError>"))
            {
                throw new Exception(salida);
            }
          

            // The reply body is not read beyond the marker check.
            return true;
        }

        /// <summary>
        /// Returns every table that DataSet.ReadXml infers from the full envelope, SOAP wrapper
        /// elements included, so callers must pick the right table themselves.
        /// </summary>
        public DataSet GetStatementPatientProducts(string sesion,string tarjeta)
        {
            string rutaSOAP = urlWS;
            string accionSoap = "http://tempuri.org/GetStatementPatientProducts";
            string soapXml =
                            @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/""> 
                                    <s:Body xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""> 
                                    <GetStatementPatientProducts xmlns=""http://tempuri.org/""> 
                                    <Sesion>{0}</Sesion> 
                                    <NoTarjeta>{1}</NoTarjeta> 
                                    </GetStatementPatientProducts> 
                                    </s:Body> 
                                    </s:Envelope>";

            soapXml = string.Format(soapXml, SecurityElement.Escape(sesion), SecurityElement.Escape(tarjeta));

            string salida = consumirWS(rutaSOAP, soapXml, accionSoap);

            // Same literal-marker check as in login; the DataSet is built only when the marker is
            // absent.
            if (salida.Contains("<HuboError>true</HuboError>"))
            {
                throw new Exception(salida);
            }

            // ReadXml infers the table layout from the reply, so the table indexes and names can
            // change with the shape of the reply.
            DataSet dt = new DataSet();
            dt.ReadXml(new StringReader(salida));
          

            return dt;
        }

        /// <summary>
        /// Same request shape as GetStatementPatientProducts, but a different action and element
        /// name, with the whole reply loaded as a DataSet.
        /// </summary>
        public DataSet getInfoCard(string sesion, string tarjeta)
        {
            string rutaSOAP = urlWS;
            string accionSoap = "http://tempuri.org/GetInfoCard";
            string soapXml =
                             @"<?xml version=""1.0"" encoding=""utf-8""?> 
                                <s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/""> 
                                <s:Body xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""> 
                                <GetInfoCard xmlns=""http://tempuri.org/""> 
                                <Sesion>{0}</Sesion> 
                                <NoTarjeta>{1}</NoTarjeta> 
                                </GetInfoCard> 
                                </s:Body> 
                                </s:Envelope>";

            soapXml = string.Format(soapXml, SecurityElement.Escape(sesion), SecurityElement.Escape(tarjeta));

            string salida = consumirWS(rutaSOAP, soapXml, accionSoap);

            // An error reply throws here, before any DataSet is built.
            if (salida.Contains("<HuboError>true</HuboError>"))
            {
                throw new Exception(salida);
            }

            DataSet dt = new DataSet();
            dt.ReadXml(new StringReader(salida));
            return dt;
        }

        /// <summary>
        /// Returns the raw reply text without checking for errors, so callers must look for failure
        /// markers themselves.
        /// </summary>
        public string getBonusProductList(string sesion, string tarjeta, List<efDesglose> desgloses)
        {
            string rutaSOAP = urlWS;
            string accionSoap = "http://tempuri.org/GetBonusProductList";
            string soapXml =
                @"<?xml version=""1.0"" encoding=""utf-8""?>
                                    <s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/""> 
                                    <s:Body xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""> 
                                    <GetBonusProductList xmlns=""http://tempuri.org/""> 
                                    <Sesion>{0}</Sesion> 
                                    <NoTarjeta>{1}</NoTarjeta> 
                                    <Productos> 
                                    {2}
                                    </Productos> 
                                    </GetBonusProductList> 
                                    </s:Body> 
                                    </s:Envelope> ";

            // One product element per breakdown line, inserted into the Productos element in list
            // order.
            string soapXml2 = @"      <BonusProductList> 
                                    <Sku>{0}</Sku> 
                                    <Piezas>{1}</Piezas> 
                                    </BonusProductList>
                                    ";
            List<string> articulos = new List<string>();
            foreach (var des in desgloses)
            {
                string xml = string.Empty;
                // Convert.ToInt32 rounds decimal quantities to the nearest even integer on ties,
                // so 2.5 pieces are sent as 2 and 3.5 as 4.
                xml = string.Format(soapXml2, SecurityElement.Escape(des.CodigoBarras), Convert.ToInt32(des.Cantidad));
                articulos.Add(xml);
            }
            // An empty list leaves combinacion empty and sends an empty Productos element. The
            // product fragments are not escaped again in the next step, because they were escaped
            // as they were built.
            string combinacion = string.Empty;
            foreach(var art in articulos)
                combinacion += art;
           

            // The session and card are escaped here; combinacion is inserted as finished XML.
            soapXml = string.Format(soapXml, SecurityElement.Escape(sesion), SecurityElement.Escape(tarjeta), combinacion);

            string salida = consumirWS(rutaSOAP, soapXml, accionSoap);

            // The reply is returned raw, even when it carries an error marker.
            return salida;
        }

        /// <summary>
        /// Builds one sale order with a line element for each breakdown line and returns the raw
        /// reply without checking for errors.
        /// </summary>
        public string create_Sales_Folio_Receta(string sesion, string tarjeta, string usuario, efDocumento documento,
            List<efDesglose> desgloses)
        {
            // The catalog is built from the constructor's connections and session and is queried
            // once for each line that names a promotion.
            clsCatalogos<efPromociones> c_catalogoPromociones = new clsCatalogos<efPromociones>(conexiones, modeloSesion);
            efPromociones e_objetoPromocion = new efPromociones();
            // monto and porcentaje hold the discount of the current line only and are reset at the
            // end of each loop pass.
            decimal monto = 0;
            decimal porcentaje = 0;

            string rutaSOAP = urlWS;
            string accionSoap = "http://tempuri.org/Create_Sales_Folio_Receta";
            string soapXml =
                            @"<?xml version=""1.0"" encoding=""utf-8""?>
                            <soap:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"">
                              <soap:Body>
                                <Create_Sales_Folio_Receta xmlns=""http://tempuri.org/"">
                                  <Sesion>{0}</Sesion>
                                  <Pedido>
                                    <NoTarjeta>{1}</NoTarjeta>
                                    <CedulaProfesionalMedico></CedulaProfesionalMedico>
                                    <Usuario>{2}</Usuario>
                                    <Total>{3}</Total>
                                    <NoTicket>{4}</NoTicket>
                                  </Pedido>
                                  <Articulos>
                                    {5}
                                    </Articulos>
                                      <FolioReceta></FolioReceta>
                                    </Create_Sales_Folio_Receta>
                                  </soap:Body>
                                </soap:Envelope>";
            // Precio and PrecioPOS both receive the unit price; PrecioFijo, IVA and PorcentajeIVA
            // are always zero.
            string soapXml2 =
                             @"<PedidoArticulos> 
                                    <Sku>{0}</Sku> 
                                    <Precio>{1}</Precio> 
                                    <PrecioPOS>{2}</PrecioPOS> 
                                    <PrecioFijo>{3}</PrecioFijo> 
                                    <PorcentajeDescuento>{4}</PorcentajeDescuento> 
                                    <MontoDescuento>{5}</MontoDescuento> 
                                    <PiezasPagadas>{6}</PiezasPagadas> 
                                    <PiezasGratis>{7}</PiezasGratis>
                                    <IVA>0</IVA> 
                                    <PorcentajeIVA>0</PorcentajeIVA> 
                                    </PedidoArticulos>";
            List<string> articulos = new List<string>();
            // Lines are emitted in list order, and each one depends on its own promotion lookup.
            foreach (var des in desgloses)
            {
                // If Promocion is empty, e_objetoPromocion stays the fresh instance from the
                // previous reset, and none of the discount branches match its type fields.
                if(des.Promocion!="")
                {
                    try
                    {
                        e_objetoPromocion = c_catalogoPromociones.consultar(des.Promocion);
                    }
                    catch(Exception)
                    {

                    }
                }
               
                string xml = string.Empty;
                // Sent as PiezasPagadas unless the line qualifies as free pieces below.
                int cantidad = Convert.ToInt32(des.Cantidad);
                int bono = 0;
                // A line total of exactly 0.01 with a positive quantity is sent as free pieces.
                // For example, Cantidad 3 gives PiezasPagadas 0 and PiezasGratis 3, with no
                // discount.
                if(des.Total ==  Convert.ToDecimal(0.01) && des.Cantidad > 0)
                {
                    cantidad = 0;
                    bono = Convert.ToInt32(des.Cantidad);
                }
                else
                {
                    // A worked example of the percentage case: Descuento 20, PrecioUnitario 50 and
                    // Cantidad 2 give 20 / 100 * 100, so 20 is sent.
                    if (des.Descuento > 0)
                    {
                        // The percentage sent is the discount over the gross line amount, times 100.
                        if (e_objetoPromocion.TipoPromocion.Contains("Descuento") && e_objetoPromocion.TipoDescuento == "Porcentaje")
                            porcentaje = (des.Descuento / (des.PrecioUnitario * des.Cantidad)) * 100;
                        // For this promotion type the promotion's DescuentoOtorgado is copied as
                        // is, not multiplied by the quantity.
                        if (e_objetoPromocion.TipoPromocion.Contains("Descuento") && e_objetoPromocion.TipoDescuento == "ImportePieza")
                            monto = e_objetoPromocion.DescuentoOtorgado;
                    }
                }
                // The decimal values are formatted with the current culture, because string.Format
                // is called without a format provider.
                xml = string.Format(soapXml2, SecurityElement.Escape(des.CodigoBarras), des.PrecioUnitario, des.PrecioUnitario, 0, porcentaje, monto, cantidad,bono);
                articulos.Add(xml);
                // Resetting here keeps a promotion found for one line from applying to the next
                // line.
                e_objetoPromocion = new efPromociones();
                monto = 0;
                porcentaje = 0;
            }
            string combinacion = string.Empty;
            foreach (var art in articulos)
                combinacion += art;


            // The document Id is sent as NoTicket and its Total is formatted with the current
            // culture.
            soapXml = string.Format(soapXml, SecurityElement.Escape(sesion), SecurityElement.Escape(tarjeta), SecurityElement.Escape(usuario),
                documento.Total.ToString(), SecurityElement.Escape(Convert.ToString(documento.Id)), combinacion);

            // The reply is returned to the caller unchecked.
            string salida = consumirWS(rutaSOAP, soapXml, accionSoap);

            return salida;
        }

        /// <summary>
        /// Authenticates with credentials inside the request itself instead of a session value.
        /// </summary>
        public DataSet getPromocionesEspeciales(string usuario, string contrasena, string codigoCadena)
        {
            string rutaSOAP = urlWS;
            string accionSoap = "http://tempuri.org/GetPromocionesEspeciales";
            string soapXml =
                                   @"<?xml version=""1.0"" encoding=""utf-8""?>
                                <soap:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"">
                                  <soap:Body>
                                    <GetPromocionesEspeciales xmlns=""http://tempuri.org/"">
                                      <request>
                                        <Usuario>{0}</Usuario>
                                        <Password>{1}</Password>
                                        <CodigoCadena>{2}</CodigoCadena>
                                      </request>
                                    </GetPromocionesEspeciales>
                                  </soap:Body>
                                </soap:Envelope>";

            soapXml = string.Format(soapXml, SecurityElement.Escape(usuario), SecurityElement.Escape(contrasena), SecurityElement.Escape(codigoCadena));

            string salida = consumirWS(rutaSOAP, soapXml, accionSoap);

            // This call also treats a SOAP server fault as a failure, not only the HuboError
            // marker.
            if (salida.Contains("<HuboError>true</HuboError>") || salida.Contains("<faultcode>soap:Server</faultcode>"))
                throw new Exception(salida);

            var dataSet = new DataSet();
            dataSet.ReadXml(new StringReader(salida));

            return dataSet;
        }

        /// <summary>
        /// Makes no network call and always returns true.
        /// </summary>
        public bool testConnect()
        {             
            return true;
        }

        /// <summary>
        /// Posts soapXml as UTF-8 text/xml to rutaWS with the given SOAPAction header, blocks until
        /// the reply arrives, and returns its body whatever the HTTP status. Callers therefore
        /// detect errors from the content alone.
        /// </summary>
        string consumirWS(string rutaWS, string soapXml = "", string soapAction ="")
        {
            HttpClient client = new HttpClient();
            string resultContent = string.Empty;
            // StringContent sets the Content-Type to text/xml with a UTF-8 charset, which matches
            // the encoding declared in most of the envelopes.
            HttpContent httpContent = new StringContent(soapXml, Encoding.UTF8, "text/xml");

            HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, rutaWS);
            
            // The header carries the action URI unchanged, which is how the service tells the
            // operations apart on the single endpoint.
            requestMessage.Headers.Add("SOAPAction", soapAction);

            requestMessage.Content = httpContent;

            try
            {
                // ResponseHeadersRead lets SendAsync complete once the headers arrive; the body is
                // read inside the using block, before the response is disposed.
                using (HttpResponseMessage response = client.SendAsync(requestMessage, HttpCompletionOption.ResponseHeadersRead).Result)
                {                   
                    resultContent = response.Content.ReadAsStringAsync().Result;                    
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception with only the original message, so
                // callers cannot catch HttpRequestException or AggregateException by type.
                throw new Exception(ex.Message);
            }

            // An empty string is returned only when the service sends an empty body.
            return resultContent;
        }



    }
}
