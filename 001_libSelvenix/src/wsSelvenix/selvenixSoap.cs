namespace wsSelvenix {
    using System.ServiceModel;
    using System.Net.Mail;
    /// <summary>
    /// Comentarios del Web Service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "wsSelvenix.selvenixSoap")]
    public interface selvenixSoap {        
        /// <summary>
        /// Metodo que descarga el esquema. No incluye la tabla Empresa
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquema", ReplyAction="*")]
        DescargaEsquemaResponse DescargaEsquema(DescargaEsquemaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquema", ReplyAction="*")]
        System.Threading.Tasks.Task<DescargaEsquemaResponse> DescargaEsquemaAsync(DescargaEsquemaRequest request);

        /// <summary>
        /// Metodo que descarga el esquema de la BD en LocalDB. No incluye la tabla Empresa
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquemaLocalDB", ReplyAction="*")]
        DescargaEsquemaLocalDBResponse DescargaEsquemaLocalDB(DescargaEsquemaLocalDBRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquemaLocalDB", ReplyAction="*")]
        System.Threading.Tasks.Task<DescargaEsquemaLocalDBResponse> DescargaEsquemaLocalDBAsync(DescargaEsquemaLocalDBRequest request);
        
        /// <summary>
        /// Descarga la tabla Empresa.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquemaLocalDBEmpresa", ReplyAction="*")]
        DescargaEsquemaLocalDBEmpresaResponse DescargaEsquemaLocalDBEmpresa(DescargaEsquemaLocalDBEmpresaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquemaLocalDBEmpresa", ReplyAction="*")]
        System.Threading.Tasks.Task<DescargaEsquemaLocalDBEmpresaResponse> DescargaEsquemaLocalDBEmpresaAsync(DescargaEsquemaLocalDBEmpresaRequest request);
        
        /// <summary>
        /// Metodo que descarga el esquema general. 
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquemaGeneral", ReplyAction="*")]
        DescargaEsquemaGeneralResponse DescargaEsquemaGeneral(DescargaEsquemaGeneralRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquemaGeneral", ReplyAction="*")]
        System.Threading.Tasks.Task<DescargaEsquemaGeneralResponse> DescargaEsquemaGeneralAsync(DescargaEsquemaGeneralRequest request);
        
        /// <summary>
        /// Metodo que descarga el esquema general de la BD en LocalDB. 
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquemaGeneralLocalDB", ReplyAction="*")]
        DescargaEsquemaGeneralLocalDBResponse DescargaEsquemaGeneralLocalDB(DescargaEsquemaGeneralLocalDBRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargaEsquemaGeneralLocalDB", ReplyAction="*")]
        System.Threading.Tasks.Task<DescargaEsquemaGeneralLocalDBResponse> DescargaEsquemaGeneralLocalDBAsync(DescargaEsquemaGeneralLocalDBRequest request);

        /// <summary>
        /// Metodo que descarga el esquema general.
        /// </summary>
        [OperationContractAttribute(Action = "http://tempuri.org/DescargaEsquemaSQL", ReplyAction = "*")]
        DescargaEsquemaSQLResponse DescargaEsquemaSQL(DescargaEsquemaSQLRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/DescargaEsquemaSQL", ReplyAction = "*")]
        System.Threading.Tasks.Task<DescargaEsquemaSQLResponse> DescargaEsquemaSQLAsync(DescargaEsquemaSQLRequest request);

        /// <summary>
        /// Regresa el esquema del campo de una tabla
        /// </summary>
        [OperationContractAttribute(Action = "http://tempuri.org/DescargaEsquemaCampo", ReplyAction = "*")]
        DescargaEsquemaCampoResponse DescargaEsquemaCampo(DescargaEsquemaCampoRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/DescargaEsquemaCampo", ReplyAction = "*")]
        System.Threading.Tasks.Task<DescargaEsquemaCampoResponse> DescargaEsquemaCampoAsync(DescargaEsquemaCampoRequest request);
        
        /// <summary>
        /// Metodo que regresa el nombre del servidor
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/NombreServidor", ReplyAction="*")]
        NombreServidorResponse NombreServidor(NombreServidorRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/NombreServidor", ReplyAction="*")]
        System.Threading.Tasks.Task<NombreServidorResponse> NombreServidorAsync(NombreServidorRequest request);

        /// <summary>
        /// Descarga los catalogos del SAT
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/CatalogosSAT", ReplyAction = "*")]
        CatalogosSATResponse CatalogosSAT(CatalogosSATRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/CatalogosSAT", ReplyAction = "*")]
        System.Threading.Tasks.Task<CatalogosSATResponse> CatalogosSATAsync(CatalogosSATRequest request);

        /// <summary>
        /// Metodo que descarga una tabla general
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargarTablaGeneral", ReplyAction="*")]
        DescargarTablaGeneralResponse DescargarTablaGeneral(DescargarTablaGeneralRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargarTablaGeneral", ReplyAction="*")]
        System.Threading.Tasks.Task<DescargarTablaGeneralResponse> DescargarTablaGeneralAsync(DescargarTablaGeneralRequest request);

        /// <summary>
        /// Descarga los datos de una tabla.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargarTabla", ReplyAction="*")]
        DescargarTablaResponse DescargarTabla(DescargarTablaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargarTabla", ReplyAction="*")]
        System.Threading.Tasks.Task<DescargarTablaResponse> DescargarTablaAsync(DescargarTablaRequest request);

        /// <summary>
        /// Método para actualizar datos en las tablas.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubirDatos", ReplyAction="*")]
        SubirDatosResponse SubirDatos(SubirDatosRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubirDatos", ReplyAction="*")]
        System.Threading.Tasks.Task<SubirDatosResponse> SubirDatosAsync(SubirDatosRequest request);

        /// <summary>
        /// Método para validar un documento. 
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidarDocumento", ReplyAction="*")]
        ValidarDocumentoResponse ValidarDocumento(ValidarDocumentoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidarDocumento", ReplyAction="*")]
        System.Threading.Tasks.Task<ValidarDocumentoResponse> ValidarDocumentoAsync(ValidarDocumentoRequest request);

        /// <summary>
        /// Método para validar un documento sin crearlo. 
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidarSinCrearDocumento", ReplyAction="*")]
        ValidarSinCrearDocumentoResponse ValidarSinCrearDocumento(ValidarSinCrearDocumentoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidarSinCrearDocumento", ReplyAction="*")]
        System.Threading.Tasks.Task<ValidarSinCrearDocumentoResponse> ValidarSinCrearDocumentoAsync(ValidarSinCrearDocumentoRequest request);

        /// <summary>
        /// Verificar usuario para login
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarUsuario", ReplyAction="*")]
        VerificarUsuarioResponse VerificarUsuario(VerificarUsuarioRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarUsuario", ReplyAction="*")]
        System.Threading.Tasks.Task<VerificarUsuarioResponse> VerificarUsuarioAsync(VerificarUsuarioRequest request);

        /// <summary>
        /// Verificar usuario para login
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarUsuarioEnc", ReplyAction="*")]
        VerificarUsuarioEncResponse VerificarUsuarioEnc(VerificarUsuarioEncRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarUsuarioEnc", ReplyAction="*")]
        System.Threading.Tasks.Task<VerificarUsuarioEncResponse> VerificarUsuarioEncAsync(VerificarUsuarioEncRequest request);
        
        /// <summary>
        /// Verificar permiso a modulo.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarPermiso", ReplyAction="*")]
        VerificarPermisoResponse VerificarPermiso(VerificarPermisoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarPermiso", ReplyAction="*")]
        System.Threading.Tasks.Task<VerificarPermisoResponse> VerificarPermisoAsync(VerificarPermisoRequest request);
        
        /// <summary>
        /// Descargar formatos.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargarFormatos", ReplyAction="*")]
        DescargarFormatosResponse DescargarFormatos(DescargarFormatosRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargarFormatos", ReplyAction="*")]
        System.Threading.Tasks.Task<DescargarFormatosResponse> DescargarFormatosAsync(DescargarFormatosRequest request);
        
        /// <summary>
        /// Actualizar aplicación
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActualizarAplicacion", ReplyAction="*")]
        ActualizarAplicacionResponse ActualizarAplicacion(ActualizarAplicacionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActualizarAplicacion", ReplyAction="*")]
        System.Threading.Tasks.Task<ActualizarAplicacionResponse> ActualizarAplicacionAsync(ActualizarAplicacionRequest request);

        /// <summary>
        /// Regresa la fecha actual del servidor.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FechaActual", ReplyAction="*")]
        FechaActualResponse FechaActual(FechaActualRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FechaActual", ReplyAction="*")]
        System.Threading.Tasks.Task<FechaActualResponse> FechaActualAsync(FechaActualRequest request);
        
        /// <summary>
        /// Verificar caja.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarCaja", ReplyAction="*")]
        VerificarCajaResponse VerificarCaja(VerificarCajaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarCaja", ReplyAction="*")]
        System.Threading.Tasks.Task<VerificarCajaResponse> VerificarCajaAsync(VerificarCajaRequest request);
        
        /// <summary>
        /// Descargar documento.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargarDocumento", ReplyAction="*")]
        DescargarDocumentoResponse DescargarDocumento(DescargarDocumentoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DescargarDocumento", ReplyAction="*")]
        System.Threading.Tasks.Task<DescargarDocumentoResponse> DescargarDocumentoAsync(DescargarDocumentoRequest request);

        /// <summary>
        /// Verificar código de cliente.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarCodigoCliente", ReplyAction="*")]
        VerificarCodigoClienteResponse VerificarCodigoCliente(VerificarCodigoClienteRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificarCodigoCliente", ReplyAction="*")]
        System.Threading.Tasks.Task<VerificarCodigoClienteResponse> VerificarCodigoClienteAsync(VerificarCodigoClienteRequest request);

        /// <summary>
        /// Sube una entrada.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubirEntrada", ReplyAction="*")]
        SubirEntradaResponse SubirEntrada(SubirEntradaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubirEntrada", ReplyAction="*")]
        System.Threading.Tasks.Task<SubirEntradaResponse> SubirEntradaAsync(SubirEntradaRequest request);

        /// <summary>
        /// Método para validar una cotizacion. 
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidarCotizacion", ReplyAction="*")]
        ValidarCotizacionResponse ValidarCotizacion(ValidarCotizacionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidarCotizacion", ReplyAction="*")]
        System.Threading.Tasks.Task<ValidarCotizacionResponse> ValidarCotizacionAsync(ValidarCotizacionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HolaMundo", ReplyAction="*")]
        HolaMundoResponse HolaMundo(HolaMundoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HolaMundo", ReplyAction="*")]
        System.Threading.Tasks.Task<HolaMundoResponse> HolaMundoAsync(HolaMundoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        System.Threading.Tasks.Task<HelloWorldResponse> HelloWorldAsync(HelloWorldRequest request);
    }
}
