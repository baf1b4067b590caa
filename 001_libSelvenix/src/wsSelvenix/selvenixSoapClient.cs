namespace wsSelvenix {
    using System;
    using System.Diagnostics;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DebuggerStepThroughAttribute]
    public class selvenixSoapClient : System.ServiceModel.ClientBase<selvenixSoap>, selvenixSoap {
        
        public selvenixSoapClient(EndpointConfiguration endpointConfiguration) : 
                base(selvenixSoapClient.GetBindingForEndpoint(endpointConfiguration), selvenixSoapClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public selvenixSoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(selvenixSoapClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public selvenixSoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(selvenixSoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public selvenixSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public HolaMundoResponse HolaMundo(HolaMundoRequest request) {
            return base.Channel.HolaMundo(request);
        }
        
        public System.Threading.Tasks.Task<HolaMundoResponse> HolaMundoAsync(HolaMundoRequest request) {
            return base.Channel.HolaMundoAsync(request);
        }
        
        public HelloWorldResponse HelloWorld(HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public System.Threading.Tasks.Task<HelloWorldResponse> HelloWorldAsync(HelloWorldRequest request) {
            return base.Channel.HelloWorldAsync(request);
        }
        
        public DescargaEsquemaResponse DescargaEsquema(DescargaEsquemaRequest request) {
            return base.Channel.DescargaEsquema(request);
        }
        
        public System.Threading.Tasks.Task<DescargaEsquemaResponse> DescargaEsquemaAsync(DescargaEsquemaRequest request) {
            return base.Channel.DescargaEsquemaAsync(request);
        }
        
        public DescargaEsquemaLocalDBResponse DescargaEsquemaLocalDB(DescargaEsquemaLocalDBRequest request) {
            return base.Channel.DescargaEsquemaLocalDB(request);
        }
        
        public System.Threading.Tasks.Task<DescargaEsquemaLocalDBResponse> DescargaEsquemaLocalDBAsync(DescargaEsquemaLocalDBRequest request) {
            return base.Channel.DescargaEsquemaLocalDBAsync(request);
        }
        
        public DescargaEsquemaLocalDBEmpresaResponse DescargaEsquemaLocalDBEmpresa(DescargaEsquemaLocalDBEmpresaRequest request) {
            return base.Channel.DescargaEsquemaLocalDBEmpresa(request);
        }
        
        public System.Threading.Tasks.Task<DescargaEsquemaLocalDBEmpresaResponse> DescargaEsquemaLocalDBEmpresaAsync(DescargaEsquemaLocalDBEmpresaRequest request) {
            return base.Channel.DescargaEsquemaLocalDBEmpresaAsync(request);
        }
        
        public DescargaEsquemaGeneralResponse DescargaEsquemaGeneral(DescargaEsquemaGeneralRequest request) {
            return base.Channel.DescargaEsquemaGeneral(request);
        }
        
        public System.Threading.Tasks.Task<DescargaEsquemaGeneralResponse> DescargaEsquemaGeneralAsync(DescargaEsquemaGeneralRequest request) {
            return base.Channel.DescargaEsquemaGeneralAsync(request);
        }
        
        public DescargaEsquemaGeneralLocalDBResponse DescargaEsquemaGeneralLocalDB(DescargaEsquemaGeneralLocalDBRequest request) {
            return base.Channel.DescargaEsquemaGeneralLocalDB(request);
        }
        
        public System.Threading.Tasks.Task<DescargaEsquemaGeneralLocalDBResponse> DescargaEsquemaGeneralLocalDBAsync(DescargaEsquemaGeneralLocalDBRequest request) {
            return base.Channel.DescargaEsquemaGeneralLocalDBAsync(request);
        }
        
        public DescargaEsquemaSQLResponse DescargaEsquemaSQL(DescargaEsquemaSQLRequest request) {
            return base.Channel.DescargaEsquemaSQL(request);
        }
        
        public System.Threading.Tasks.Task<DescargaEsquemaSQLResponse> DescargaEsquemaSQLAsync(DescargaEsquemaSQLRequest request) {
            return base.Channel.DescargaEsquemaSQLAsync(request);
        }
        
        public DescargaEsquemaCampoResponse DescargaEsquemaCampo(DescargaEsquemaCampoRequest request) {
            return base.Channel.DescargaEsquemaCampo(request);
        }
        
        public System.Threading.Tasks.Task<DescargaEsquemaCampoResponse> DescargaEsquemaCampoAsync(DescargaEsquemaCampoRequest request) {
            return base.Channel.DescargaEsquemaCampoAsync(request);
        }
        
        public NombreServidorResponse NombreServidor(NombreServidorRequest request) {
            return base.Channel.NombreServidor(request);
        }
        
        public System.Threading.Tasks.Task<NombreServidorResponse> NombreServidorAsync(NombreServidorRequest request) {
            return base.Channel.NombreServidorAsync(request);
        }
        
        public CatalogosSATResponse CatalogosSAT(CatalogosSATRequest request) {
            return base.Channel.CatalogosSAT(request);
        }
        
        public System.Threading.Tasks.Task<CatalogosSATResponse> CatalogosSATAsync(CatalogosSATRequest request) {
            return base.Channel.CatalogosSATAsync(request);
        }
        
        public DescargarTablaGeneralResponse DescargarTablaGeneral(DescargarTablaGeneralRequest request) {
            return base.Channel.DescargarTablaGeneral(request);
        }
        
        public System.Threading.Tasks.Task<DescargarTablaGeneralResponse> DescargarTablaGeneralAsync(DescargarTablaGeneralRequest request) {
            return base.Channel.DescargarTablaGeneralAsync(request);
        }
        
        public DescargarTablaResponse DescargarTabla(DescargarTablaRequest request) {
            return base.Channel.DescargarTabla(request);
        }
        
        public System.Threading.Tasks.Task<DescargarTablaResponse> DescargarTablaAsync(DescargarTablaRequest request) {
            return base.Channel.DescargarTablaAsync(request);
        }
        
        public SubirDatosResponse SubirDatos(SubirDatosRequest request) {
            return base.Channel.SubirDatos(request);
        }
        
        public System.Threading.Tasks.Task<SubirDatosResponse> SubirDatosAsync(SubirDatosRequest request) {
            return base.Channel.SubirDatosAsync(request);
        }
        
        public ValidarDocumentoResponse ValidarDocumento(ValidarDocumentoRequest request) {
            return base.Channel.ValidarDocumento(request);
        }
        
        public System.Threading.Tasks.Task<ValidarDocumentoResponse> ValidarDocumentoAsync(ValidarDocumentoRequest request) {
            return base.Channel.ValidarDocumentoAsync(request);
        }
        
        public ValidarSinCrearDocumentoResponse ValidarSinCrearDocumento(ValidarSinCrearDocumentoRequest request) {
            return base.Channel.ValidarSinCrearDocumento(request);
        }
        
        public System.Threading.Tasks.Task<ValidarSinCrearDocumentoResponse> ValidarSinCrearDocumentoAsync(ValidarSinCrearDocumentoRequest request) {
            return base.Channel.ValidarSinCrearDocumentoAsync(request);
        }
        
        public VerificarUsuarioResponse VerificarUsuario(VerificarUsuarioRequest request) {
            return base.Channel.VerificarUsuario(request);
        }
        
        public System.Threading.Tasks.Task<VerificarUsuarioResponse> VerificarUsuarioAsync(VerificarUsuarioRequest request) {
            return base.Channel.VerificarUsuarioAsync(request);
        }
        
        public VerificarUsuarioEncResponse VerificarUsuarioEnc(VerificarUsuarioEncRequest request) {
            return base.Channel.VerificarUsuarioEnc(request);
        }
        
        public System.Threading.Tasks.Task<VerificarUsuarioEncResponse> VerificarUsuarioEncAsync(VerificarUsuarioEncRequest request) {
            return base.Channel.VerificarUsuarioEncAsync(request);
        }
        
        public VerificarPermisoResponse VerificarPermiso(VerificarPermisoRequest request) {
            return base.Channel.VerificarPermiso(request);
        }
        
        public System.Threading.Tasks.Task<VerificarPermisoResponse> VerificarPermisoAsync(VerificarPermisoRequest request) {
            return base.Channel.VerificarPermisoAsync(request);
        }
        
        public DescargarFormatosResponse DescargarFormatos(DescargarFormatosRequest request) {
            return base.Channel.DescargarFormatos(request);
        }
        
        public System.Threading.Tasks.Task<DescargarFormatosResponse> DescargarFormatosAsync(DescargarFormatosRequest request) {
            return base.Channel.DescargarFormatosAsync(request);
        }
        
        public ActualizarAplicacionResponse ActualizarAplicacion(ActualizarAplicacionRequest request) {
            return base.Channel.ActualizarAplicacion(request);
        }
        
        public System.Threading.Tasks.Task<ActualizarAplicacionResponse> ActualizarAplicacionAsync(ActualizarAplicacionRequest request) {
            return base.Channel.ActualizarAplicacionAsync(request);
        }
        
        public FechaActualResponse FechaActual(FechaActualRequest request) {
            return base.Channel.FechaActual(request);
        }
        
        public System.Threading.Tasks.Task<FechaActualResponse> FechaActualAsync(FechaActualRequest request) {
            return base.Channel.FechaActualAsync(request);
        }
        
        public VerificarCajaResponse VerificarCaja(VerificarCajaRequest request) {
            return base.Channel.VerificarCaja(request);
        }
        
        public System.Threading.Tasks.Task<VerificarCajaResponse> VerificarCajaAsync(VerificarCajaRequest request) {
            return base.Channel.VerificarCajaAsync(request);
        }
        
        public DescargarDocumentoResponse DescargarDocumento(DescargarDocumentoRequest request) {
            return base.Channel.DescargarDocumento(request);
        }
        
        public System.Threading.Tasks.Task<DescargarDocumentoResponse> DescargarDocumentoAsync(DescargarDocumentoRequest request) {
            return base.Channel.DescargarDocumentoAsync(request);
        }
        
        public VerificarCodigoClienteResponse VerificarCodigoCliente(VerificarCodigoClienteRequest request) {
            return base.Channel.VerificarCodigoCliente(request);
        }
        
        public System.Threading.Tasks.Task<VerificarCodigoClienteResponse> VerificarCodigoClienteAsync(VerificarCodigoClienteRequest request) {
            return base.Channel.VerificarCodigoClienteAsync(request);
        }
        
        public SubirEntradaResponse SubirEntrada(SubirEntradaRequest request) {
            return base.Channel.SubirEntrada(request);
        }
        
        public System.Threading.Tasks.Task<SubirEntradaResponse> SubirEntradaAsync(SubirEntradaRequest request) {
            return base.Channel.SubirEntradaAsync(request);
        }
        
        public ValidarCotizacionResponse ValidarCotizacion(ValidarCotizacionRequest request) {
            return base.Channel.ValidarCotizacion(request);
        }
        
        public System.Threading.Tasks.Task<ValidarCotizacionResponse> ValidarCotizacionAsync(ValidarCotizacionRequest request) {
            return base.Channel.ValidarCotizacionAsync(request);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.selvenixSoap)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.selvenixSoap12)) {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpsTransportBindingElement httpsBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
                httpsBindingElement.AllowCookies = true;
                httpsBindingElement.MaxBufferSize = int.MaxValue;
                httpsBindingElement.MaxReceivedMessageSize = 2147483647;
                result.Elements.Add(httpsBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("No se pudo encontrar un punto de conexión con el nombre \"{0}\".", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.selvenixSoap)) {
                return new System.ServiceModel.EndpointAddress("https://cfdi-service.example/ws/cfdi/servicio.asmx");
            }
            if ((endpointConfiguration == EndpointConfiguration.selvenixSoap12)) {
                return new System.ServiceModel.EndpointAddress("https://cfdi-service.example/ws/cfdi/servicio.asmx");
            }
            throw new System.InvalidOperationException(string.Format("No se pudo encontrar un punto de conexión con el nombre \"{0}\".", endpointConfiguration));
        }
        
        public enum EndpointConfiguration {
            
            selvenixSoap,
            
            selvenixSoap12,
        }
    }
}
