// Contratos de mensaje del cliente generado (mismo patron). El cliente no tiene sobrecargas que digan
// los miembros de cada operacion, asi que los cuerpos van vacios.
namespace wsSelvenix {
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaRequest {
        
        /// <summary>
        /// With IsWrapped=false no element named after this class is written, so the SOAP body
        /// holds only the DescargaEsquema element in the tempuri namespace, built from Body.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquema", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaResponse {
        
        /// <summary>
        /// The reply is read by matching its body element against DescargaEsquemaResponse in the
        /// tempuri namespace. Each response contract here uses the request element's name plus the
        /// suffix Response.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaLocalDBRequest {
        
        /// <summary>
        /// Order=0 puts Body first. Because it is the only body member, its position would matter
        /// only if another MessageBodyMember were added; a member with a higher Order would then be
        /// written after it.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaLocalDB", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaLocalDBRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaLocalDBRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaLocalDBResponse {
        
        /// <summary>
        /// Body is a public field with no initializer, so it stays null until the caller or the
        /// deserializer assigns it.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaLocalDBResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaLocalDBResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaLocalDBResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaLocalDBEmpresaRequest {
        
        /// <summary>
        /// The element namespace set here and the DataContract namespace of the body type are both
        /// tempuri. Any child elements the body type gained would therefore share their parent's
        /// namespace.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaLocalDBEmpresa", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaLocalDBEmpresaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaLocalDBEmpresaRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaLocalDBEmpresaResponse {
        
        /// <summary>
        /// As shown, the body type declares no DataMember. DataContractSerializer therefore reads
        /// DescargaEsquemaLocalDBEmpresaResponse as an object with no data and skips any child
        /// elements the reply carries.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaLocalDBEmpresaResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaLocalDBEmpresaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaLocalDBEmpresaResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaGeneralRequest {
        
        /// <summary>
        /// The element name on the wire comes from Name, not from the field or class name. Renaming
        /// Body or DescargaEsquemaGeneralRequest would still send an element called
        /// DescargaEsquemaGeneral.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaGeneral", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaGeneralRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaGeneralRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaGeneralResponse {
        
        /// <summary>
        /// This follows the same layout as the other responses here: one unwrapped member whose
        /// element is named after the operation plus Response, here DescargaEsquemaGeneralResponse.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaGeneralResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaGeneralResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaGeneralResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaGeneralLocalDBRequest {
        
        /// <summary>
        /// The request body type is empty, so this message is written as a lone empty
        /// DescargaEsquemaGeneralLocalDB element with no values inside it.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaGeneralLocalDB", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaGeneralLocalDBRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaGeneralLocalDBRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaGeneralLocalDBResponse {
        
        /// <summary>
        /// The body classes are partial, so members can be added to
        /// DescargaEsquemaGeneralLocalDBResponseBody in another part without touching this
        /// attribute. Only members marked DataMember are read from the reply.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaGeneralLocalDBResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaGeneralLocalDBResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaGeneralLocalDBResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaSQLRequest {
        
        /// <summary>
        /// MessageBodyMember works on public fields as well as on properties, so Body needs no
        /// getter or setter for DescargaEsquemaSQL to be written.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaSQL", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaSQLRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaSQLRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaSQLResponse {
        
        /// <summary>
        /// This attribute sets only the outer element's name and namespace. Data read from
        /// DescargaEsquemaSQLResponse would have to come through DataMember members on the body
        /// type.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaSQLResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaSQLResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaSQLResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaCampoRequest {
        
        [MessageBodyMember(Name="DescargaEsquemaCampo", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaCampoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaCampoRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargaEsquemaCampoResponse {
        
        /// <summary>
        /// Every contract in this file has exactly one body member, so Order=0 here never ties with
        /// another member's order.
        /// </summary>
        [MessageBodyMember(Name="DescargaEsquemaCampoResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargaEsquemaCampoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargaEsquemaCampoResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class NombreServidorRequest {
        
        /// <summary>
        /// The element name is the bare operation name, NombreServidor, even though the class name
        /// adds the suffix Request; the class name does not reach the wire.
        /// </summary>
        [MessageBodyMember(Name="NombreServidor", Namespace="http://tempuri.org/", Order=0)]
        public NombreServidorRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class NombreServidorRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class NombreServidorResponse {
        
        /// <summary>
        /// With no fields on NombreServidorResponseBody, a caller that reads Body gets an object
        /// with nothing to inspect.
        /// </summary>
        [MessageBodyMember(Name="NombreServidorResponse", Namespace="http://tempuri.org/", Order=0)]
        public NombreServidorResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class NombreServidorResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class CatalogosSATRequest {
        
        /// <summary>
        /// Changing Namespace here alone would move the CatalogosSAT element out of tempuri while
        /// its body type's data contract, which governs any child elements, stayed in tempuri.
        /// </summary>
        [MessageBodyMember(Name="CatalogosSAT", Namespace="http://tempuri.org/", Order=0)]
        public CatalogosSATRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class CatalogosSATRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class CatalogosSATResponse {
        
        /// <summary>
        /// The reply element expected here is CatalogosSATResponse; an unwrapped body with a
        /// different element name would not match this member.
        /// </summary>
        [MessageBodyMember(Name="CatalogosSATResponse", Namespace="http://tempuri.org/", Order=0)]
        public CatalogosSATResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class CatalogosSATResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargarTablaGeneralRequest {
        
        /// <summary>
        /// The request carries a single empty element, DescargarTablaGeneral. The body type has no
        /// members to fill before sending.
        /// </summary>
        [MessageBodyMember(Name="DescargarTablaGeneral", Namespace="http://tempuri.org/", Order=0)]
        public DescargarTablaGeneralRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargarTablaGeneralRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargarTablaGeneralResponse {
        
        /// <summary>
        /// DescargarTablaGeneralResponse is bound to Body; as declared, its content gives the
        /// caller no values.
        /// </summary>
        [MessageBodyMember(Name="DescargarTablaGeneralResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargarTablaGeneralResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargarTablaGeneralResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargarTablaRequest {
        
        /// <summary>
        /// DescargarTabla uses its own element name, separate from DescargarTablaGeneral above, so
        /// the two requests produce different body elements even though both bodies are empty.
        /// </summary>
        [MessageBodyMember(Name="DescargarTabla", Namespace="http://tempuri.org/", Order=0)]
        public DescargarTablaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargarTablaRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargarTablaResponse {
        
        /// <summary>
        /// The element name DescargarTablaResponse pairs this reply with the DescargarTabla request
        /// above it through the shared prefix plus Response.
        /// </summary>
        [MessageBodyMember(Name="DescargarTablaResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargarTablaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargarTablaResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class SubirDatosRequest {
        
        /// <summary>
        /// SubirDatos is sent as an unwrapped, empty element. Any values to send would need
        /// DataMember members on SubirDatosRequestBody.
        /// </summary>
        [MessageBodyMember(Name="SubirDatos", Namespace="http://tempuri.org/", Order=0)]
        public SubirDatosRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SubirDatosRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class SubirDatosResponse {
        
        /// <summary>
        /// The SubirDatosResponse element is read into Body; DataContractSerializer creates the
        /// body object without running a constructor, and none is declared here.
        /// </summary>
        [MessageBodyMember(Name="SubirDatosResponse", Namespace="http://tempuri.org/", Order=0)]
        public SubirDatosResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SubirDatosResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class ValidarDocumentoRequest {
        
        /// <summary>
        /// The element is ValidarDocumento in tempuri; the body holds only this member, at Order 0.
        /// </summary>
        [MessageBodyMember(Name="ValidarDocumento", Namespace="http://tempuri.org/", Order=0)]
        public ValidarDocumentoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ValidarDocumentoRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class ValidarDocumentoResponse {
        
        /// <summary>
        /// The Name here, ValidarDocumentoResponse, is the only thing that ties this reply to its
        /// request contract; the class itself declares no link to it.
        /// </summary>
        [MessageBodyMember(Name="ValidarDocumentoResponse", Namespace="http://tempuri.org/", Order=0)]
        public ValidarDocumentoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ValidarDocumentoResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class ValidarSinCrearDocumentoRequest {
        
        /// <summary>
        /// ValidarSinCrearDocumento is written as its own element, distinct from ValidarDocumento,
        /// so the two contracts cannot be swapped without changing what is sent.
        /// </summary>
        [MessageBodyMember(Name="ValidarSinCrearDocumento", Namespace="http://tempuri.org/", Order=0)]
        public ValidarSinCrearDocumentoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ValidarSinCrearDocumentoRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class ValidarSinCrearDocumentoResponse {
        
        /// <summary>
        /// ValidarSinCrearDocumentoResponse follows the operation-plus-Response naming used by
        /// every reply in this file.
        /// </summary>
        [MessageBodyMember(Name="ValidarSinCrearDocumentoResponse", Namespace="http://tempuri.org/", Order=0)]
        public ValidarSinCrearDocumentoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ValidarSinCrearDocumentoResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarUsuarioRequest {
        
        /// <summary>
        /// The unwrapped body holds the VerificarUsuario element; its body type is empty, so
        /// nothing else is written inside it.
        /// </summary>
        [MessageBodyMember(Name="VerificarUsuario", Namespace="http://tempuri.org/", Order=0)]
        public VerificarUsuarioRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarUsuarioRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarUsuarioResponse {
        
        /// <summary>
        /// Body receives the VerificarUsuarioResponse element; as declared, the result offers no
        /// fields to check.
        /// </summary>
        [MessageBodyMember(Name="VerificarUsuarioResponse", Namespace="http://tempuri.org/", Order=0)]
        public VerificarUsuarioResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarUsuarioResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarUsuarioEncRequest {
        
        /// <summary>
        /// The element name VerificarUsuarioEnc is kept exactly as spelled; it differs from
        /// VerificarUsuario, so each contract produces its own body element.
        /// </summary>
        [MessageBodyMember(Name="VerificarUsuarioEnc", Namespace="http://tempuri.org/", Order=0)]
        public VerificarUsuarioEncRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarUsuarioEncRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarUsuarioEncResponse {
        
        /// <summary>
        /// The reply is bound through the element VerificarUsuarioEncResponse in tempuri.
        /// </summary>
        [MessageBodyMember(Name="VerificarUsuarioEncResponse", Namespace="http://tempuri.org/", Order=0)]
        public VerificarUsuarioEncResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarUsuarioEncResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarPermisoRequest {
        
        /// <summary>
        /// VerificarPermiso is sent as a single empty element in the SOAP body, with no wrapper
        /// around it.
        /// </summary>
        [MessageBodyMember(Name="VerificarPermiso", Namespace="http://tempuri.org/", Order=0)]
        public VerificarPermisoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarPermisoRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarPermisoResponse {
        
        /// <summary>
        /// The VerificarPermisoResponse element is mapped to Body; with no DataMember members,
        /// nothing inside it is kept.
        /// </summary>
        [MessageBodyMember(Name="VerificarPermisoResponse", Namespace="http://tempuri.org/", Order=0)]
        public VerificarPermisoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarPermisoResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargarFormatosRequest {
        
        /// <summary>
        /// DescargarFormatos uses the same tempuri namespace as every other body element in this
        /// file.
        /// </summary>
        [MessageBodyMember(Name="DescargarFormatos", Namespace="http://tempuri.org/", Order=0)]
        public DescargarFormatosRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargarFormatosRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargarFormatosResponse {
        
        /// <summary>
        /// The element DescargarFormatosResponse is read into Body, whose type, as declared, has no
        /// members to fill.
        /// </summary>
        [MessageBodyMember(Name="DescargarFormatosResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargarFormatosResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargarFormatosResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActualizarAplicacionRequest {
        
        /// <summary>
        /// ActualizarAplicacion is written as an empty element, so the request carries no values
        /// with it.
        /// </summary>
        [MessageBodyMember(Name="ActualizarAplicacion", Namespace="http://tempuri.org/", Order=0)]
        public ActualizarAplicacionRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActualizarAplicacionRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActualizarAplicacionResponse {
        
        /// <summary>
        /// Body binds to ActualizarAplicacionResponse at Order 0, the only position used in these
        /// contracts.
        /// </summary>
        [MessageBodyMember(Name="ActualizarAplicacionResponse", Namespace="http://tempuri.org/", Order=0)]
        public ActualizarAplicacionResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActualizarAplicacionResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class FechaActualRequest {
        
        /// <summary>
        /// The request element FechaActual is empty; no value travels from the caller with it.
        /// </summary>
        [MessageBodyMember(Name="FechaActual", Namespace="http://tempuri.org/", Order=0)]
        public FechaActualRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class FechaActualRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class FechaActualResponse {
        
        /// <summary>
        /// FechaActualResponse maps onto an empty body type, so no value from the reply reaches the
        /// caller through Body as declared.
        /// </summary>
        [MessageBodyMember(Name="FechaActualResponse", Namespace="http://tempuri.org/", Order=0)]
        public FechaActualResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class FechaActualResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarCajaRequest {
        
        /// <summary>
        /// VerificarCaja follows the request pattern: the element carries the operation name, and
        /// the class name adds Request.
        /// </summary>
        [MessageBodyMember(Name="VerificarCaja", Namespace="http://tempuri.org/", Order=0)]
        public VerificarCajaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarCajaRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarCajaResponse {
        
        /// <summary>
        /// The VerificarCajaResponse element is bound to Body; the unwrapped style means it is the
        /// direct child of the SOAP body.
        /// </summary>
        [MessageBodyMember(Name="VerificarCajaResponse", Namespace="http://tempuri.org/", Order=0)]
        public VerificarCajaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarCajaResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargarDocumentoRequest {
        
        /// <summary>
        /// DescargarDocumento is sent as one empty element; the request body type has no members to
        /// set first.
        /// </summary>
        [MessageBodyMember(Name="DescargarDocumento", Namespace="http://tempuri.org/", Order=0)]
        public DescargarDocumentoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargarDocumentoRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class DescargarDocumentoResponse {
        
        /// <summary>
        /// The DescargarDocumentoResponse element pairs with the request above through the Response
        /// suffix.
        /// </summary>
        [MessageBodyMember(Name="DescargarDocumentoResponse", Namespace="http://tempuri.org/", Order=0)]
        public DescargarDocumentoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DescargarDocumentoResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarCodigoClienteRequest {
        
        /// <summary>
        /// VerificarCodigoCliente is the element name; changing this string changes what is sent,
        /// while renaming the class does not.
        /// </summary>
        [MessageBodyMember(Name="VerificarCodigoCliente", Namespace="http://tempuri.org/", Order=0)]
        public VerificarCodigoClienteRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarCodigoClienteRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class VerificarCodigoClienteResponse {
        
        /// <summary>
        /// Body is read from VerificarCodigoClienteResponse; as declared, it keeps none of that
        /// element's content.
        /// </summary>
        [MessageBodyMember(Name="VerificarCodigoClienteResponse", Namespace="http://tempuri.org/", Order=0)]
        public VerificarCodigoClienteResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class VerificarCodigoClienteResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class SubirEntradaRequest {
        
        /// <summary>
        /// SubirEntrada is written as its own empty element, separate from SubirDatos.
        /// </summary>
        [MessageBodyMember(Name="SubirEntrada", Namespace="http://tempuri.org/", Order=0)]
        public SubirEntradaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SubirEntradaRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class SubirEntradaResponse {
        
        /// <summary>
        /// SubirEntradaResponse is the element this reply is matched on, in the tempuri namespace.
        /// </summary>
        [MessageBodyMember(Name="SubirEntradaResponse", Namespace="http://tempuri.org/", Order=0)]
        public SubirEntradaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SubirEntradaResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class ValidarCotizacionRequest {
        
        /// <summary>
        /// The ValidarCotizacion request body is empty, so the message holds only that single
        /// element.
        /// </summary>
        [MessageBodyMember(Name="ValidarCotizacion", Namespace="http://tempuri.org/", Order=0)]
        public ValidarCotizacionRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ValidarCotizacionRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class ValidarCotizacionResponse {
        
        /// <summary>
        /// ValidarCotizacionResponse is read into Body, which has no data members to receive its
        /// content.
        /// </summary>
        [MessageBodyMember(Name="ValidarCotizacionResponse", Namespace="http://tempuri.org/", Order=0)]
        public ValidarCotizacionResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ValidarCotizacionResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class HolaMundoRequest {
        
        /// <summary>
        /// HolaMundo and HelloWorld below are separate contracts with different element names, so
        /// each produces its own body element.
        /// </summary>
        [MessageBodyMember(Name="HolaMundo", Namespace="http://tempuri.org/", Order=0)]
        public HolaMundoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class HolaMundoRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class HolaMundoResponse {
        
        /// <summary>
        /// The reply element HolaMundoResponse is bound to Body under the same naming rule as the
        /// other responses.
        /// </summary>
        [MessageBodyMember(Name="HolaMundoResponse", Namespace="http://tempuri.org/", Order=0)]
        public HolaMundoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class HolaMundoResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class HelloWorldRequest {
        
        /// <summary>
        /// HelloWorld is written as an empty element in tempuri, the same shape as HolaMundo above
        /// but with a different name.
        /// </summary>
        [MessageBodyMember(Name="HelloWorld", Namespace="http://tempuri.org/", Order=0)]
        public HelloWorldRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class HelloWorldRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class HelloWorldResponse {
        
        /// <summary>
        /// HelloWorldResponse, the last reply contract, keeps the single-member, unwrapped layout
        /// used by every contract in this file.
        /// </summary>
        [MessageBodyMember(Name="HelloWorldResponse", Namespace="http://tempuri.org/", Order=0)]
        public HelloWorldResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class HelloWorldResponseBody {
    }
}
