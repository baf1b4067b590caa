// Contratos de mensaje del cliente generado (mismo patron): los miembros de cada Request salen de las
// sobrecargas del cliente; el tipo de cada OpResult se deduce del nombre de las clases de datos.
namespace wsMiveVio {
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [MessageContract(IsWrapped=false)]
    public partial class LoginRequest {
        
        /// <summary>
        /// With IsWrapped=false the message adds no wrapper of its own. This member is the only
        /// child of the SOAP body, and its element is named Login, so that name, not the class
        /// name, must match the operation the service expects.
        /// </summary>
        [MessageBodyMember(Name="Login", Namespace="http://tempuri.org/", Order=0)]
        public LoginRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class LoginRequestBody {
        /// <summary>
        /// No Name is given, so the element is called Usuario, spelled exactly as the field.
        /// EmitDefaultValue=false leaves out a null string, but an empty string is still written as
        /// an empty element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Usuario;
        /// <summary>
        /// Order fixes the element sequence as Usuario, Password, CodigoCadena, CodigoSucursal. The
        /// data contract serializer writes members in that order and reads them back only in that
        /// order; an element out of place is not read into its member.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Password;
        /// <summary>
        /// A null here is omitted like the other strings, so the request can go out carrying only
        /// some of the four values.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string CodigoCadena;
        /// <summary>
        /// A member added to this body needs an Order above 3 to keep the current elements in their
        /// positions.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string CodigoSucursal;
    }

    [MessageContract(IsWrapped=false)]
    public partial class LoginResponse {
        
        /// <summary>
        /// The reply element is LoginResponse, the operation name with Response appended; every
        /// reply in this file follows that pattern.
        /// </summary>
        [MessageBodyMember(Name="LoginResponse", Namespace="http://tempuri.org/", Order=0)]
        public LoginResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class LoginResponseBody {
        /// <summary>
        /// This member is not marked IsRequired, so a reply without the LoginResult element still
        /// deserializes and leaves the field null; callers must check it before use.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseLogin LoginResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class LogoutRequest {
        
        /// <summary>
        /// The Logout body element carries a single Sesion element.
        /// </summary>
        [MessageBodyMember(Name="Logout", Namespace="http://tempuri.org/", Order=0)]
        public LogoutRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class LogoutRequestBody {
        /// <summary>
        /// The session string is sent as given; a null value is dropped from the message instead of
        /// being sent empty.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class LogoutResponse {
        
        /// <summary>
        /// The reply element is LogoutResponse, and its body reuses the ResponseLogin type of the
        /// login reply.
        /// </summary>
        [MessageBodyMember(Name="LogoutResponse", Namespace="http://tempuri.org/", Order=0)]
        public LogoutResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class LogoutResponseBody {
        /// <summary>
        /// Shares its type with LoginResult but is read from the element LogoutResult, so the two
        /// replies cannot be read through each other's body class.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseLogin LogoutResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateCardUserRequest {
        
        /// <summary>
        /// The ActivateCardUser body element carries eleven members, ordered 0 to 10.
        /// </summary>
        [MessageBodyMember(Name="ActivateCardUser", Namespace="http://tempuri.org/", Order=0)]
        public ActivateCardUserRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateCardUserRequestBody {
        /// <summary>
        /// Sesion comes first in the element order, as in most requests in this file.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// Usuario follows Sesion; if it is null, only the session comes ahead of NoTarjeta in the
        /// message.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Usuario;
        /// <summary>
        /// Kept as a string, so the card number goes out exactly as typed, with leading zeros
        /// intact.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string NoTarjeta;
        /// <summary>
        /// Nombre and the two surnames travel as three separate elements; nothing here joins or
        /// splits them.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string Nombre;
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string ApellidoPaterno;
        [DataMember(EmitDefaultValue=false, Order=5)]
        public string ApellidoMaterno;
        /// <summary>
        /// Telefono is text, so any formatting the caller uses is sent unchanged.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=6)]
        public string Telefono;
        /// <summary>
        /// Email is not checked here; the string goes out as given.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=7)]
        public string Email;
        /// <summary>
        /// Sent as written; this contract fixes no set of allowed values.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=8)]
        public string Sexo;
        /// <summary>
        /// IsRequired=true without EmitDefaultValue=false means the date is always written. An
        /// unset field goes out as DateTime.MinValue instead of being left out.
        /// </summary>
        [DataMember(IsRequired=true, Order=9)]
        public System.DateTime FechaNacimiento;
        /// <summary>
        /// The element name is CP in capitals. GetColoniasList and GetDireccionList name their
        /// field cp, and each body must keep its own casing.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=10)]
        public string CP;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateCardUserResponse {
        
        /// <summary>
        /// The reply element is ActivateCardUserResponse. Its ResponseActivateCard result type is
        /// shared with the Premium and Codigo activations.
        /// </summary>
        [MessageBodyMember(Name="ActivateCardUserResponse", Namespace="http://tempuri.org/", Order=0)]
        public ActivateCardUserResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateCardUserResponseBody {
        /// <summary>
        /// Null when the reply carries no ActivateCardUserResult element, because the member is not
        /// required.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseActivateCard ActivateCardUserResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateCardUserWebRequest {
        
        /// <summary>
        /// ActivateCardUserWeb repeats the ActivateCardUser members with the same order numbers and
        /// adds Password as member 11.
        /// </summary>
        [MessageBodyMember(Name="ActivateCardUserWeb", Namespace="http://tempuri.org/", Order=0)]
        public ActivateCardUserWebRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateCardUserWebRequestBody {
        /// <summary>
        /// The element name is Sesion with a capital S, the same as in ActivateCardUser.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Usuario;
        /// <summary>
        /// NoTarjeta has order 2 in the plain, Web, Premium and Codigo activation bodies, so all
        /// four line up up to this member.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string NoTarjeta;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string Nombre;
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string ApellidoPaterno;
        [DataMember(EmitDefaultValue=false, Order=5)]
        public string ApellidoMaterno;
        [DataMember(EmitDefaultValue=false, Order=6)]
        public string Telefono;
        [DataMember(EmitDefaultValue=false, Order=7)]
        public string Email;
        [DataMember(EmitDefaultValue=false, Order=8)]
        public string Sexo;
        /// <summary>
        /// This is a value type marked IsRequired, so it is always serialized. Set it before
        /// sending, or MinValue is sent.
        /// </summary>
        [DataMember(IsRequired=true, Order=9)]
        public System.DateTime FechaNacimiento;
        [DataMember(EmitDefaultValue=false, Order=10)]
        public string CP;
        /// <summary>
        /// Last in the order, so the first eleven elements match ActivateCardUser position for
        /// position.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=11)]
        public string Password;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateCardUserWebResponse {
        
        /// <summary>
        /// The reply element is ActivateCardUserWebResponse. Its result type,
        /// ResponseActivateCardWeb, differs from the ResponseActivateCard returned by the plain
        /// activation.
        /// </summary>
        [MessageBodyMember(Name="ActivateCardUserWebResponse", Namespace="http://tempuri.org/", Order=0)]
        public ActivateCardUserWebResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateCardUserWebResponseBody {
        /// <summary>
        /// A missing result element leaves this field null instead of raising an error.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseActivateCardWeb ActivateCardUserWebResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ValidDataUserRFPRequest {
        
        /// <summary>
        /// ValidDataUserRFP takes the personal data of the activation requests, without Usuario and
        /// NoTarjeta, renumbered from 0.
        /// </summary>
        [MessageBodyMember(Name="ValidDataUserRFP", Namespace="http://tempuri.org/", Order=0)]
        public ValidDataUserRFPRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ValidDataUserRFPRequestBody {
        /// <summary>
        /// Sesion is order 0 here as well, followed directly by Nombre.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Nombre;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string ApellidoPaterno;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string ApellidoMaterno;
        /// <summary>
        /// Telefono is member 4 here but member 6 in the activation bodies.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string Telefono;
        [DataMember(EmitDefaultValue=false, Order=5)]
        public string Email;
        [DataMember(EmitDefaultValue=false, Order=6)]
        public string Sexo;
        /// <summary>
        /// Order 7 here, not 9 as in the activation bodies, because two members ahead of it are
        /// absent. Copy values between these bodies by name, not by position. DateTime values are
        /// written with their Kind: a local time carries the machine's offset, a UTC time a Z, and
        /// an unspecified one neither.
        /// </summary>
        [DataMember(IsRequired=true, Order=7)]
        public System.DateTime FechaNacimiento;
        /// <summary>
        /// CP closes the body as member 8.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=8)]
        public string CP;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ValidDataUserRFPResponse {
        
        /// <summary>
        /// The reply element is ValidDataUserRFPResponse, holding a ResponseValidateData result.
        /// </summary>
        [MessageBodyMember(Name="ValidDataUserRFPResponse", Namespace="http://tempuri.org/", Order=0)]
        public ValidDataUserRFPResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ValidDataUserRFPResponseBody {
        /// <summary>
        /// Null when the element is absent from the reply.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseValidateData ValidDataUserRFPResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateMedicoRequest {
        
        /// <summary>
        /// ActivateMedico sends the session and one RequestActivarMedico object instead of flat
        /// fields.
        /// </summary>
        [MessageBodyMember(Name="ActivateMedico", Namespace="http://tempuri.org/", Order=0)]
        public ActivateMedicoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateMedicoRequestBody {
        /// <summary>
        /// Lower-case sesion: the element name follows the field exactly, so this operation's
        /// element differs from the Sesion used elsewhere.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        /// <summary>
        /// The object is written through its own data contract; a null medico is left out of the
        /// message entirely.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public RequestActivarMedico medico;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateMedicoResponse {
        
        /// <summary>
        /// The reply element is ActivateMedicoResponse. UpdateMedicoCompleto and IngresarMedico
        /// send the same body shape and get the same ResponseActivaMedico type back.
        /// </summary>
        [MessageBodyMember(Name="ActivateMedicoResponse", Namespace="http://tempuri.org/", Order=0)]
        public ActivateMedicoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateMedicoResponseBody {
        /// <summary>
        /// Stays null if the reply omits ActivateMedicoResult.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseActivaMedico ActivateMedicoResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateCardUserPremiumRequest {
        
        /// <summary>
        /// ActivateCardUserPremium needs only four members, the first four of ActivateCardUser with
        /// the same order numbers.
        /// </summary>
        [MessageBodyMember(Name="ActivateCardUserPremium", Namespace="http://tempuri.org/", Order=0)]
        public ActivateCardUserPremiumRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateCardUserPremiumRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Usuario;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string NoTarjeta;
        /// <summary>
        /// The last member; no date, phone or address travels with this activation.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string Nombre;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateCardUserPremiumResponse {
        
        /// <summary>
        /// The reply element is ActivateCardUserPremiumResponse, with the same ResponseActivateCard
        /// type as the plain activation.
        /// </summary>
        [MessageBodyMember(Name="ActivateCardUserPremiumResponse", Namespace="http://tempuri.org/", Order=0)]
        public ActivateCardUserPremiumResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateCardUserPremiumResponseBody {
        /// <summary>
        /// Read from ActivateCardUserPremiumResult; null if that element is missing.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseActivateCard ActivateCardUserPremiumResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoProductCardRequest {
        
        /// <summary>
        /// GetInfoProductCard sends only the session and the card number.
        /// </summary>
        [MessageBodyMember(Name="GetInfoProductCard", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoProductCardRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoProductCardRequestBody {
        /// <summary>
        /// Sesion comes first; every card query in this file puts the session ahead of NoTarjeta.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// A null omits the element, while an empty string sends an empty one, so the two produce
        /// different requests.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoProductCardResponse {
        
        /// <summary>
        /// The reply element is GetInfoProductCardResponse. It is one of three results in this file
        /// that is an array.
        /// </summary>
        [MessageBodyMember(Name="GetInfoProductCardResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoProductCardResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoProductCardResponseBody {
        /// <summary>
        /// Array result: items are read as ResponseInfoProductCard elements inside this one. An
        /// absent element gives null, and an empty one gives a zero-length array.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseInfoProductCard[] GetInfoProductCardResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoCardRequest {
        
        /// <summary>
        /// GetInfoCard, GetInfoCardCountVenta and GetInfoCardPremium all send the same two
        /// elements, Sesion then NoTarjeta.
        /// </summary>
        [MessageBodyMember(Name="GetInfoCard", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoCardRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoCardRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// Order 1, right after the session.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoCardResponse {
        
        /// <summary>
        /// The reply element is GetInfoCardResponse and carries a Tarjeta.
        /// </summary>
        [MessageBodyMember(Name="GetInfoCardResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoCardResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoCardResponseBody {
        /// <summary>
        /// Same Tarjeta type as the Premium query; only the element name, GetInfoCardResult, tells
        /// the two replies apart.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Tarjeta GetInfoCardResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoCardCountVentaRequest {
        
        /// <summary>
        /// Request element GetInfoCardCountVenta; the body has the same shape as GetInfoCard.
        /// </summary>
        [MessageBodyMember(Name="GetInfoCardCountVenta", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoCardCountVentaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoCardCountVentaRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// A null card number leaves the request with the session alone.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoCardCountVentaResponse {
        
        /// <summary>
        /// Reply element GetInfoCardCountVentaResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoCardCountVentaResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoCardCountVentaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoCardCountVentaResponseBody {
        /// <summary>
        /// Typed TarjetaVenta, not Tarjeta, unlike the other two card queries.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public TarjetaVenta GetInfoCardCountVentaResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoCardPremiumRequest {
        
        /// <summary>
        /// Request element GetInfoCardPremium, with the same Sesion and NoTarjeta pair.
        /// </summary>
        [MessageBodyMember(Name="GetInfoCardPremium", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoCardPremiumRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoCardPremiumRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoCardPremiumResponse {
        
        /// <summary>
        /// Reply element GetInfoCardPremiumResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoCardPremiumResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoCardPremiumResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoCardPremiumResponseBody {
        /// <summary>
        /// Null when GetInfoCardPremiumResult is absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Tarjeta GetInfoCardPremiumResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoTelefonoRequest {
        
        /// <summary>
        /// GetInfoTelefono sends a phone number where the card queries send a card number.
        /// </summary>
        [MessageBodyMember(Name="GetInfoTelefono", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoTelefonoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoTelefonoRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// Lower-case telefono, unlike the Telefono of the activation bodies; the element name
        /// keeps this casing.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string telefono;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoTelefonoResponse {
        
        /// <summary>
        /// Reply element GetInfoTelefonoResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoTelefonoResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoTelefonoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoTelefonoResponseBody {
        /// <summary>
        /// A TelefonoInfo result, null if the element is missing.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public TelefonoInfo GetInfoTelefonoResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateCardCodigoRequest {
        
        /// <summary>
        /// ActivateCardCodigo has the eleven ActivateCardUser members in the same order and adds
        /// CodigoSMS as member 11.
        /// </summary>
        [MessageBodyMember(Name="ActivateCardCodigo", Namespace="http://tempuri.org/", Order=0)]
        public ActivateCardCodigoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateCardCodigoRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Usuario;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string NoTarjeta;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string Nombre;
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string ApellidoPaterno;
        [DataMember(EmitDefaultValue=false, Order=5)]
        public string ApellidoMaterno;
        [DataMember(EmitDefaultValue=false, Order=6)]
        public string Telefono;
        [DataMember(EmitDefaultValue=false, Order=7)]
        public string Email;
        [DataMember(EmitDefaultValue=false, Order=8)]
        public string Sexo;
        /// <summary>
        /// A required date: written on every call, as DateTime.MinValue if never set.
        /// </summary>
        [DataMember(IsRequired=true, Order=9)]
        public System.DateTime FechaNacimiento;
        [DataMember(EmitDefaultValue=false, Order=10)]
        public string CP;
        /// <summary>
        /// Order 11, the slot Password takes in the Web activation; the two bodies differ only in
        /// this last member.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=11)]
        public string CodigoSMS;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ActivateCardCodigoResponse {
        
        /// <summary>
        /// Reply element ActivateCardCodigoResponse.
        /// </summary>
        [MessageBodyMember(Name="ActivateCardCodigoResponse", Namespace="http://tempuri.org/", Order=0)]
        public ActivateCardCodigoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ActivateCardCodigoResponseBody {
        /// <summary>
        /// Shares ResponseActivateCard with the plain and Premium activations.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseActivateCard ActivateCardCodigoResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SendCodigoSMSRequest {
        
        /// <summary>
        /// SendCodigoSMS sends the session, a phone number and an e-mail address.
        /// </summary>
        [MessageBodyMember(Name="SendCodigoSMS", Namespace="http://tempuri.org/", Order=0)]
        public SendCodigoSMSRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SendCodigoSMSRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// Capital Telefono here, against the lower-case telefono of GetInfoTelefono.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Telefono;
        /// <summary>
        /// Either contact field may be null and is then left out; nothing here requires both.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string Email;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SendCodigoSMSResponse {
        
        /// <summary>
        /// Reply element SendCodigoSMSResponse.
        /// </summary>
        [MessageBodyMember(Name="SendCodigoSMSResponse", Namespace="http://tempuri.org/", Order=0)]
        public SendCodigoSMSResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SendCodigoSMSResponseBody {
        /// <summary>
        /// A ResponseCodigoSMS result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseCodigoSMS SendCodigoSMSResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoPatientRequest {
        
        /// <summary>
        /// GetInfoPatient sends the session and a card number.
        /// </summary>
        [MessageBodyMember(Name="GetInfoPatient", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoPatientRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoPatientRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoPatientResponse {
        
        /// <summary>
        /// Reply element GetInfoPatientResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoPatientResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoPatientResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoPatientResponseBody {
        /// <summary>
        /// An InfoPaciente result, null when the reply omits it.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public InfoPaciente GetInfoPatientResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdatePatientRequest {
        
        /// <summary>
        /// UpdatePatient, UpdatePatientPremium and UpdatePatientWeb share one body shape: a
        /// lower-case sesion and a RequestUpdatePatient named paciente. Only the wrapper element
        /// names differ.
        /// </summary>
        [MessageBodyMember(Name="UpdatePatient", Namespace="http://tempuri.org/", Order=0)]
        public UpdatePatientRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdatePatientRequestBody {
        /// <summary>
        /// Element name sesion in lower case, as in the other requests built around an object.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        /// <summary>
        /// Written through RequestUpdatePatient's own contract; a null leaves the paciente element
        /// out.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public RequestUpdatePatient paciente;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdatePatientResponse {
        
        /// <summary>
        /// Reply element UpdatePatientResponse.
        /// </summary>
        [MessageBodyMember(Name="UpdatePatientResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpdatePatientResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdatePatientResponseBody {
        /// <summary>
        /// ResponseUpdatePatient, the type all three patient updates return.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseUpdatePatient UpdatePatientResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdatePatientPremiumRequest {
        
        /// <summary>
        /// Only this element name, UpdatePatientPremium, separates the call from UpdatePatient,
        /// since the body classes have the same members.
        /// </summary>
        [MessageBodyMember(Name="UpdatePatientPremium", Namespace="http://tempuri.org/", Order=0)]
        public UpdatePatientPremiumRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdatePatientPremiumRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public RequestUpdatePatient paciente;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdatePatientPremiumResponse {
        
        /// <summary>
        /// Reply element UpdatePatientPremiumResponse.
        /// </summary>
        [MessageBodyMember(Name="UpdatePatientPremiumResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpdatePatientPremiumResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdatePatientPremiumResponseBody {
        /// <summary>
        /// Null when UpdatePatientPremiumResult is missing.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseUpdatePatient UpdatePatientPremiumResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdatePatientWebRequest {
        
        /// <summary>
        /// Request element UpdatePatientWeb, the third of the same-shaped patient updates.
        /// </summary>
        [MessageBodyMember(Name="UpdatePatientWeb", Namespace="http://tempuri.org/", Order=0)]
        public UpdatePatientWebRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdatePatientWebRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public RequestUpdatePatient paciente;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdatePatientWebResponse {
        
        /// <summary>
        /// Reply element UpdatePatientWebResponse.
        /// </summary>
        [MessageBodyMember(Name="UpdatePatientWebResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpdatePatientWebResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdatePatientWebResponseBody {
        /// <summary>
        /// Same result type as the other two updates.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseUpdatePatient UpdatePatientWebResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetStatementPatientProductsRequest {
        
        /// <summary>
        /// GetStatementPatientProducts and GetStatementGralPatient both send Sesion then NoTarjeta.
        /// </summary>
        [MessageBodyMember(Name="GetStatementPatientProducts", Namespace="http://tempuri.org/", Order=0)]
        public GetStatementPatientProductsRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetStatementPatientProductsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetStatementPatientProductsResponse {
        
        /// <summary>
        /// Reply element GetStatementPatientProductsResponse.
        /// </summary>
        [MessageBodyMember(Name="GetStatementPatientProductsResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetStatementPatientProductsResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetStatementPatientProductsResponseBody {
        /// <summary>
        /// A ResponseStatementPatientProducts result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseStatementPatientProducts GetStatementPatientProductsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetStatementGralPatientRequest {
        
        /// <summary>
        /// Request element GetStatementGralPatient.
        /// </summary>
        [MessageBodyMember(Name="GetStatementGralPatient", Namespace="http://tempuri.org/", Order=0)]
        public GetStatementGralPatientRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetStatementGralPatientRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetStatementGralPatientResponse {
        
        /// <summary>
        /// Reply element GetStatementGralPatientResponse.
        /// </summary>
        [MessageBodyMember(Name="GetStatementGralPatientResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetStatementGralPatientResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetStatementGralPatientResponseBody {
        /// <summary>
        /// ResponseStatementGralPatient, a different type from the products statement.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseStatementGralPatient GetStatementGralPatientResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetBonusProductRequest {
        
        /// <summary>
        /// GetBonusProduct sends a card number, one Sku and a piece count.
        /// </summary>
        [MessageBodyMember(Name="GetBonusProduct", Namespace="http://tempuri.org/", Order=0)]
        public GetBonusProductRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetBonusProductRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
        /// <summary>
        /// Sku is text; a null Sku is omitted like the other strings.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string Sku;
        /// <summary>
        /// A long marked IsRequired: always written, 0 when unset, and never left out the way null
        /// strings are.
        /// </summary>
        [DataMember(IsRequired=true, Order=3)]
        public long Piezas;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetBonusProductResponse {
        
        /// <summary>
        /// Reply element GetBonusProductResponse.
        /// </summary>
        [MessageBodyMember(Name="GetBonusProductResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetBonusProductResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetBonusProductResponseBody {
        /// <summary>
        /// A single ResponseBonus; the list variant below returns an array instead.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseBonus GetBonusProductResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetBonusProductListRequest {
        
        /// <summary>
        /// GetBonusProductList replaces the single Sku and Piezas with an array of
        /// BonusProductList.
        /// </summary>
        [MessageBodyMember(Name="GetBonusProductList", Namespace="http://tempuri.org/", Order=0)]
        public GetBonusProductListRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetBonusProductListRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
        /// <summary>
        /// Array member: a null array is left out and an empty one is written as an empty Productos
        /// element, so the two calls differ on the wire.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public BonusProductList[] Productos;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetBonusProductListResponse {
        
        /// <summary>
        /// Reply element GetBonusProductListResponse.
        /// </summary>
        [MessageBodyMember(Name="GetBonusProductListResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetBonusProductListResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetBonusProductListResponseBody {
        /// <summary>
        /// An array of ResponseBonusList; null when the element is absent, empty when present with
        /// no items.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseBonusList[] GetBonusProductListResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoProductRequest {
        
        /// <summary>
        /// GetInfoProduct sends no card, only the session, Sku and pieces bought.
        /// </summary>
        [MessageBodyMember(Name="GetInfoProduct", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoProductRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoProductRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Sku;
        /// <summary>
        /// A required long, always sent; 0 if the caller leaves it unset.
        /// </summary>
        [DataMember(IsRequired=true, Order=2)]
        public long PiezasCompradas;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoProductResponse {
        
        /// <summary>
        /// Reply element GetInfoProductResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoProductResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoProductResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoProductResponseBody {
        /// <summary>
        /// An OferteoProducto result, null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public OferteoProducto GetInfoProductResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class getVersionRequest {
        
        /// <summary>
        /// getVersion starts with a lower-case g, and the element name must keep it. Its body has
        /// no members, so the request is just an empty getVersion element.
        /// </summary>
        [MessageBodyMember(Name="getVersion", Namespace="http://tempuri.org/", Order=0)]
        public getVersionRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class getVersionRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class getVersionResponse {
        
        /// <summary>
        /// Reply element getVersionResponse, also lower-case.
        /// </summary>
        [MessageBodyMember(Name="getVersionResponse", Namespace="http://tempuri.org/", Order=0)]
        public getVersionResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class getVersionResponseBody {
        /// <summary>
        /// A plain string; null when the element is missing.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string getVersionResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPromocionesEspecialesVigentesRequest {
        
        /// <summary>
        /// GetPromocionesEspecialesVigentes wraps a GetPromocionesRequest object named request,
        /// with no separate session element.
        /// </summary>
        [MessageBodyMember(Name="GetPromocionesEspecialesVigentes", Namespace="http://tempuri.org/", Order=0)]
        public GetPromocionesEspecialesVigentesRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetPromocionesEspecialesVigentesRequestBody {
        /// <summary>
        /// Lower-case request is the element name; a null omits it and sends an empty operation
        /// element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public GetPromocionesRequest request;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPromocionesEspecialesVigentesResponse {
        
        /// <summary>
        /// Reply element GetPromocionesEspecialesVigentesResponse.
        /// </summary>
        [MessageBodyMember(Name="GetPromocionesEspecialesVigentesResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetPromocionesEspecialesVigentesResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetPromocionesEspecialesVigentesResponseBody {
        /// <summary>
        /// Typed GetPromocionesResponse0, not the GetPromocionesResponse of the sibling operation,
        /// so the two results cannot be swapped.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public GetPromocionesResponse0 GetPromocionesEspecialesVigentesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPromocionesEspecialesRequest {
        
        /// <summary>
        /// GetPromocionesEspeciales sends the same GetPromocionesRequest body under its own element
        /// name.
        /// </summary>
        [MessageBodyMember(Name="GetPromocionesEspeciales", Namespace="http://tempuri.org/", Order=0)]
        public GetPromocionesEspecialesRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetPromocionesEspecialesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public GetPromocionesRequest request;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPromocionesEspecialesResponse {
        
        /// <summary>
        /// Reply element GetPromocionesEspecialesResponse.
        /// </summary>
        [MessageBodyMember(Name="GetPromocionesEspecialesResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetPromocionesEspecialesResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetPromocionesEspecialesResponseBody {
        /// <summary>
        /// A GetPromocionesResponse result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public GetPromocionesResponse GetPromocionesEspecialesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoFarmaciaRequest {
        
        /// <summary>
        /// GetInfoFarmacia sends coordinates and a radius, all as strings.
        /// </summary>
        [MessageBodyMember(Name="GetInfoFarmacia", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoFarmaciaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoFarmaciaRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// longitud is member 1 and latitud member 2, so longitud comes first on the wire. Swapped
        /// values are not caught here, since both are strings.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string longitud;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string latitud;
        /// <summary>
        /// The radius is text; this contract fixes no unit or format for it.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string radio;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoFarmaciaResponse {
        
        /// <summary>
        /// Reply element GetInfoFarmaciaResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoFarmaciaResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoFarmaciaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoFarmaciaResponseBody {
        /// <summary>
        /// A ResponseFarmacia result, null when absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseFarmacia GetInfoFarmaciaResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoEstadoCtaRequest {
        
        /// <summary>
        /// GetInfoEstadoCta sends a membresia value instead of a card number.
        /// </summary>
        [MessageBodyMember(Name="GetInfoEstadoCta", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoEstadoCtaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoEstadoCtaRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// Lower-case membresia is the element name.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string membresia;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoEstadoCtaResponse {
        
        /// <summary>
        /// Reply element GetInfoEstadoCtaResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoEstadoCtaResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoEstadoCtaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoEstadoCtaResponseBody {
        /// <summary>
        /// A ResponseEstadoCuentaP result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseEstadoCuentaP GetInfoEstadoCtaResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoPromocionProductRequest {
        
        /// <summary>
        /// GetInfoPromocionProduct sends the session and a Sku.
        /// </summary>
        [MessageBodyMember(Name="GetInfoPromocionProduct", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoPromocionProductRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoPromocionProductRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Sku;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoPromocionProductResponse {
        
        /// <summary>
        /// Reply element GetInfoPromocionProductResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoPromocionProductResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoPromocionProductResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoPromocionProductResponseBody {
        /// <summary>
        /// A GetPromocionCurrentResponse result, null when the element is missing.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public GetPromocionCurrentResponse GetInfoPromocionProductResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Create_Sales_Folio_RecetaRequest {
        
        /// <summary>
        /// Create_Sales_Folio_Receta sends an order header, its lines and a folio, in that order
        /// after the session.
        /// </summary>
        [MessageBodyMember(Name="Create_Sales_Folio_Receta", Namespace="http://tempuri.org/", Order=0)]
        public Create_Sales_Folio_RecetaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Create_Sales_Folio_RecetaRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// The field and the element are both named Pedido, the same as the type.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public Pedido Pedido;
        /// <summary>
        /// An array of PedidoArticulos; a null omits the element, and an empty array sends it with
        /// no items.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public PedidoArticulos[] Articulos;
        /// <summary>
        /// The last element, written after the lines; a null leaves it out.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string FolioReceta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Create_Sales_Folio_RecetaResponse {
        
        /// <summary>
        /// Reply element Create_Sales_Folio_RecetaResponse.
        /// </summary>
        [MessageBodyMember(Name="Create_Sales_Folio_RecetaResponse", Namespace="http://tempuri.org/", Order=0)]
        public Create_Sales_Folio_RecetaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Create_Sales_Folio_RecetaResponseBody {
        /// <summary>
        /// A ResponseSales result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseSales Create_Sales_Folio_RecetaResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateMedicoCompletoRequest {
        
        /// <summary>
        /// UpdateMedicoCompleto sends the same lower-case sesion and RequestActivarMedico pair as
        /// ActivateMedico.
        /// </summary>
        [MessageBodyMember(Name="UpdateMedicoCompleto", Namespace="http://tempuri.org/", Order=0)]
        public UpdateMedicoCompletoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdateMedicoCompletoRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public RequestActivarMedico medico;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateMedicoCompletoResponse {
        
        /// <summary>
        /// Reply element UpdateMedicoCompletoResponse.
        /// </summary>
        [MessageBodyMember(Name="UpdateMedicoCompletoResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpdateMedicoCompletoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdateMedicoCompletoResponseBody {
        /// <summary>
        /// Same ResponseActivaMedico type as ActivateMedico.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseActivaMedico UpdateMedicoCompletoResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DesactiveCardRequest {
        
        /// <summary>
        /// DesactiveCard sends two card numbers with the idpacpremium and idpacoro values, all
        /// under lower-case element names.
        /// </summary>
        [MessageBodyMember(Name="DesactiveCard", Namespace="http://tempuri.org/", Order=0)]
        public DesactiveCardRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DesactiveCardRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        /// <summary>
        /// tarjetapremium and idpacpremium come first, tarjetaoro and idpacoro after; TransferBenef
        /// and TransferVentas use the same four names in the same order.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string tarjetapremium;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string idpacpremium;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string tarjetaoro;
        /// <summary>
        /// All four strings are optional on the wire: each null is left out on its own.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string idpacoro;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DesactiveCardResponse {
        
        /// <summary>
        /// Reply element DesactiveCardResponse.
        /// </summary>
        [MessageBodyMember(Name="DesactiveCardResponse", Namespace="http://tempuri.org/", Order=0)]
        public DesactiveCardResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DesactiveCardResponseBody {
        /// <summary>
        /// Typed ResponseTranferCard, spelled as the type is, and shared with the transfer
        /// operations.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseTranferCard DesactiveCardResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetTarjetaVirtualRequest {
        
        /// <summary>
        /// GetTarjetaVirtual sends only the session.
        /// </summary>
        [MessageBodyMember(Name="GetTarjetaVirtual", Namespace="http://tempuri.org/", Order=0)]
        public GetTarjetaVirtualRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetTarjetaVirtualRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetTarjetaVirtualResponse {
        
        /// <summary>
        /// Reply element GetTarjetaVirtualResponse.
        /// </summary>
        [MessageBodyMember(Name="GetTarjetaVirtualResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetTarjetaVirtualResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetTarjetaVirtualResponseBody {
        /// <summary>
        /// A ResponseTarjetaV result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseTarjetaV GetTarjetaVirtualResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetNotificacionMailRequest {
        
        /// <summary>
        /// GetNotificacionMail sends the session and a Modulo string.
        /// </summary>
        [MessageBodyMember(Name="GetNotificacionMail", Namespace="http://tempuri.org/", Order=0)]
        public GetNotificacionMailRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetNotificacionMailRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Modulo;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetNotificacionMailResponse {
        
        /// <summary>
        /// Reply element GetNotificacionMailResponse.
        /// </summary>
        [MessageBodyMember(Name="GetNotificacionMailResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetNotificacionMailResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetNotificacionMailResponseBody {
        /// <summary>
        /// A ResponseMailMod result, null when the element is missing.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseMailMod GetNotificacionMailResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Cancel_Sales_DetailsRequest {
        
        /// <summary>
        /// Cancel_Sales_Details sends a CancelaPedido header and a CancelProductList array.
        /// </summary>
        [MessageBodyMember(Name="Cancel_Sales_Details", Namespace="http://tempuri.org/", Order=0)]
        public Cancel_Sales_DetailsRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Cancel_Sales_DetailsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// The Pedido element holds a CancelaPedido here, not the Pedido type of the sale request.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public CancelaPedido Pedido;
        /// <summary>
        /// An array of CancelProductList; a null omits it, and an empty array writes an empty
        /// element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public CancelProductList[] Productos;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Cancel_Sales_DetailsResponse {
        
        /// <summary>
        /// Reply element Cancel_Sales_DetailsResponse.
        /// </summary>
        [MessageBodyMember(Name="Cancel_Sales_DetailsResponse", Namespace="http://tempuri.org/", Order=0)]
        public Cancel_Sales_DetailsResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Cancel_Sales_DetailsResponseBody {
        /// <summary>
        /// ResponseCancela, shared with Cancel_Sales_Folio and PreCancel_SalesRFP.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseCancela Cancel_Sales_DetailsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Cancel_Sales_FolioRequest {
        
        /// <summary>
        /// Cancel_Sales_Folio sends the CancelaPedido header without any line array.
        /// </summary>
        [MessageBodyMember(Name="Cancel_Sales_Folio", Namespace="http://tempuri.org/", Order=0)]
        public Cancel_Sales_FolioRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Cancel_Sales_FolioRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public CancelaPedido Pedido;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Cancel_Sales_FolioResponse {
        
        /// <summary>
        /// Reply element Cancel_Sales_FolioResponse.
        /// </summary>
        [MessageBodyMember(Name="Cancel_Sales_FolioResponse", Namespace="http://tempuri.org/", Order=0)]
        public Cancel_Sales_FolioResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Cancel_Sales_FolioResponseBody {
        /// <summary>
        /// Null if Cancel_Sales_FolioResult is absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseCancela Cancel_Sales_FolioResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class PreCancel_SalesRFPRequest {
        
        /// <summary>
        /// PreCancel_SalesRFP has the same two members as Cancel_Sales_Folio; the element name
        /// alone picks the operation.
        /// </summary>
        [MessageBodyMember(Name="PreCancel_SalesRFP", Namespace="http://tempuri.org/", Order=0)]
        public PreCancel_SalesRFPRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class PreCancel_SalesRFPRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public CancelaPedido Pedido;
    }

    [MessageContract(IsWrapped=false)]
    public partial class PreCancel_SalesRFPResponse {
        
        /// <summary>
        /// Reply element PreCancel_SalesRFPResponse.
        /// </summary>
        [MessageBodyMember(Name="PreCancel_SalesRFPResponse", Namespace="http://tempuri.org/", Order=0)]
        public PreCancel_SalesRFPResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class PreCancel_SalesRFPResponseBody {
        /// <summary>
        /// A ResponseCancela result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseCancela PreCancel_SalesRFPResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Reversa_CardRFPRequest {
        
        /// <summary>
        /// Reversa_CardRFP sends the session and a card number.
        /// </summary>
        [MessageBodyMember(Name="Reversa_CardRFP", Namespace="http://tempuri.org/", Order=0)]
        public Reversa_CardRFPRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Reversa_CardRFPRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Reversa_CardRFPResponse {
        
        /// <summary>
        /// Reply element Reversa_CardRFPResponse.
        /// </summary>
        [MessageBodyMember(Name="Reversa_CardRFPResponse", Namespace="http://tempuri.org/", Order=0)]
        public Reversa_CardRFPResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Reversa_CardRFPResponseBody {
        /// <summary>
        /// A ResponseReversa result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseReversa Reversa_CardRFPResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoDevolucionProductosRequest {
        
        /// <summary>
        /// GetInfoDevolucionProductos sends a lower-case sesion and an ArrayOfString named
        /// skuProductos.
        /// </summary>
        [MessageBodyMember(Name="GetInfoDevolucionProductos", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoDevolucionProductosRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoDevolucionProductosRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        /// <summary>
        /// Typed ArrayOfString rather than string[], so its XML follows that type's own contract.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public ArrayOfString skuProductos;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoDevolucionProductosResponse {
        
        /// <summary>
        /// Reply element GetInfoDevolucionProductosResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoDevolucionProductosResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoDevolucionProductosResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoDevolucionProductosResponseBody {
        /// <summary>
        /// A ResponseGetInfoDevolucionesProductos result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseGetInfoDevolucionesProductos GetInfoDevolucionProductosResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoMessagesRequest {
        
        /// <summary>
        /// GetInfoMessages sends only a lower-case sesion element.
        /// </summary>
        [MessageBodyMember(Name="GetInfoMessages", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoMessagesRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoMessagesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoMessagesResponse {
        
        /// <summary>
        /// Reply element GetInfoMessagesResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoMessagesResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoMessagesResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoMessagesResponseBody {
        /// <summary>
        /// A ResponseGetInfoMessages result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseGetInfoMessages GetInfoMessagesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetReposicionesCadenaRequest {
        
        /// <summary>
        /// GetReposicionesCadena and GetReposicionesSucursal each send only Sesion and return the
        /// same ResponseReposiciones type.
        /// </summary>
        [MessageBodyMember(Name="GetReposicionesCadena", Namespace="http://tempuri.org/", Order=0)]
        public GetReposicionesCadenaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetReposicionesCadenaRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetReposicionesCadenaResponse {
        
        /// <summary>
        /// Reply element GetReposicionesCadenaResponse.
        /// </summary>
        [MessageBodyMember(Name="GetReposicionesCadenaResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetReposicionesCadenaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetReposicionesCadenaResponseBody {
        /// <summary>
        /// Null if GetReposicionesCadenaResult is absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseReposiciones GetReposicionesCadenaResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetReposicionesSucursalRequest {
        
        /// <summary>
        /// Request element GetReposicionesSucursal.
        /// </summary>
        [MessageBodyMember(Name="GetReposicionesSucursal", Namespace="http://tempuri.org/", Order=0)]
        public GetReposicionesSucursalRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetReposicionesSucursalRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetReposicionesSucursalResponse {
        
        /// <summary>
        /// Reply element GetReposicionesSucursalResponse.
        /// </summary>
        [MessageBodyMember(Name="GetReposicionesSucursalResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetReposicionesSucursalResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetReposicionesSucursalResponseBody {
        /// <summary>
        /// Same ResponseReposiciones type as GetReposicionesCadena.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseReposiciones GetReposicionesSucursalResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetCurpListRequest {
        
        /// <summary>
        /// GetCurpList sends Nombres, the two surnames, Genero, Fecha_Nacimiento and Estado.
        /// </summary>
        [MessageBodyMember(Name="GetCurpList", Namespace="http://tempuri.org/", Order=0)]
        public GetCurpListRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetCurpListRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// Plural Nombres here, where the activation bodies use Nombre.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Nombres;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string ApellidoPaterno;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string ApellidoMaterno;
        /// <summary>
        /// Genero here, Sexo in the other personal-data bodies; each keeps its own element name.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string Genero;
        /// <summary>
        /// Fecha_Nacimiento has an underscore, unlike FechaNacimiento elsewhere. It is required, so
        /// it is always sent, as MinValue if unset.
        /// </summary>
        [DataMember(IsRequired=true, Order=5)]
        public System.DateTime Fecha_Nacimiento;
        /// <summary>
        /// The state goes as text after the date, as member 6.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=6)]
        public string Estado;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetCurpListResponse {
        
        /// <summary>
        /// Reply element GetCurpListResponse.
        /// </summary>
        [MessageBodyMember(Name="GetCurpListResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetCurpListResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetCurpListResponseBody {
        /// <summary>
        /// A ResponseCurpList result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseCurpList GetCurpListResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Get_MedicoCedulaRequest {
        
        /// <summary>
        /// Get_MedicoCedula, Get_CATMEDICOS and Get_CedulasMedico all send Sesion then Cedula.
        /// </summary>
        [MessageBodyMember(Name="Get_MedicoCedula", Namespace="http://tempuri.org/", Order=0)]
        public Get_MedicoCedulaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Get_MedicoCedulaRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// Cedula is text, member 1.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Cedula;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Get_MedicoCedulaResponse {
        
        /// <summary>
        /// Reply element Get_MedicoCedulaResponse.
        /// </summary>
        [MessageBodyMember(Name="Get_MedicoCedulaResponse", Namespace="http://tempuri.org/", Order=0)]
        public Get_MedicoCedulaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Get_MedicoCedulaResponseBody {
        /// <summary>
        /// MedicosCedulas, the type Get_CATMEDICOS also returns.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public MedicosCedulas Get_MedicoCedulaResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class IngresarMedicoRequest {
        
        /// <summary>
        /// IngresarMedico sends a lower-case sesion and a RequestActivarMedico, like
        /// ActivateMedico.
        /// </summary>
        [MessageBodyMember(Name="IngresarMedico", Namespace="http://tempuri.org/", Order=0)]
        public IngresarMedicoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class IngresarMedicoRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        /// <summary>
        /// A null medico leaves the element out.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public RequestActivarMedico medico;
    }

    [MessageContract(IsWrapped=false)]
    public partial class IngresarMedicoResponse {
        
        /// <summary>
        /// Reply element IngresarMedicoResponse.
        /// </summary>
        [MessageBodyMember(Name="IngresarMedicoResponse", Namespace="http://tempuri.org/", Order=0)]
        public IngresarMedicoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class IngresarMedicoResponseBody {
        /// <summary>
        /// A ResponseActivaMedico result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseActivaMedico IngresarMedicoResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class TransferBenefRequest {
        
        /// <summary>
        /// TransferBenef sends the same four card and idpac strings as DesactiveCard.
        /// </summary>
        [MessageBodyMember(Name="TransferBenef", Namespace="http://tempuri.org/", Order=0)]
        public TransferBenefRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class TransferBenefRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        /// <summary>
        /// The element names and order match DesactiveCard and TransferVentas.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string tarjetapremium;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string idpacpremium;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string tarjetaoro;
        /// <summary>
        /// Each null string here is dropped on its own.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string idpacoro;
    }

    [MessageContract(IsWrapped=false)]
    public partial class TransferBenefResponse {
        
        /// <summary>
        /// Reply element TransferBenefResponse.
        /// </summary>
        [MessageBodyMember(Name="TransferBenefResponse", Namespace="http://tempuri.org/", Order=0)]
        public TransferBenefResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class TransferBenefResponseBody {
        /// <summary>
        /// A ResponseTranferCard result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseTranferCard TransferBenefResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class TransferVentasRequest {
        
        /// <summary>
        /// TransferVentas has the same body as TransferBenef under its own element name.
        /// </summary>
        [MessageBodyMember(Name="TransferVentas", Namespace="http://tempuri.org/", Order=0)]
        public TransferVentasRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class TransferVentasRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string tarjetapremium;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string idpacpremium;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string tarjetaoro;
        /// <summary>
        /// The last of the four, order 4.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string idpacoro;
    }

    [MessageContract(IsWrapped=false)]
    public partial class TransferVentasResponse {
        
        /// <summary>
        /// Reply element TransferVentasResponse.
        /// </summary>
        [MessageBodyMember(Name="TransferVentasResponse", Namespace="http://tempuri.org/", Order=0)]
        public TransferVentasResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class TransferVentasResponseBody {
        /// <summary>
        /// A ResponseTranferCard result; null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseTranferCard TransferVentasResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Get_CATMEDICOSRequest {
        
        /// <summary>
        /// Request element Get_CATMEDICOS, its name kept in capitals.
        /// </summary>
        [MessageBodyMember(Name="Get_CATMEDICOS", Namespace="http://tempuri.org/", Order=0)]
        public Get_CATMEDICOSRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Get_CATMEDICOSRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Cedula;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Get_CATMEDICOSResponse {
        
        /// <summary>
        /// Reply element Get_CATMEDICOSResponse.
        /// </summary>
        [MessageBodyMember(Name="Get_CATMEDICOSResponse", Namespace="http://tempuri.org/", Order=0)]
        public Get_CATMEDICOSResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Get_CATMEDICOSResponseBody {
        /// <summary>
        /// Same MedicosCedulas type as Get_MedicoCedula.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public MedicosCedulas Get_CATMEDICOSResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Get_CedulasMedicoRequest {
        
        /// <summary>
        /// Request element Get_CedulasMedico, with Sesion and Cedula.
        /// </summary>
        [MessageBodyMember(Name="Get_CedulasMedico", Namespace="http://tempuri.org/", Order=0)]
        public Get_CedulasMedicoRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Get_CedulasMedicoRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Cedula;
    }

    [MessageContract(IsWrapped=false)]
    public partial class Get_CedulasMedicoResponse {
        
        /// <summary>
        /// Reply element Get_CedulasMedicoResponse.
        /// </summary>
        [MessageBodyMember(Name="Get_CedulasMedicoResponse", Namespace="http://tempuri.org/", Order=0)]
        public Get_CedulasMedicoResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Get_CedulasMedicoResponseBody {
        /// <summary>
        /// A CedulasMedicos result, a different type from MedicosCedulas.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public CedulasMedicos Get_CedulasMedicoResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetColoniasListRequest {
        
        /// <summary>
        /// GetColoniasList and GetDireccionList send the session and a lower-case cp.
        /// </summary>
        [MessageBodyMember(Name="GetColoniasList", Namespace="http://tempuri.org/", Order=0)]
        public GetColoniasListRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetColoniasListRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        /// <summary>
        /// Element cp in lower case, unlike CP in the activation bodies.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string cp;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetColoniasListResponse {
        
        /// <summary>
        /// Reply element GetColoniasListResponse.
        /// </summary>
        [MessageBodyMember(Name="GetColoniasListResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetColoniasListResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetColoniasListResponseBody {
        /// <summary>
        /// A ResponseColoniasList result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseColoniasList GetColoniasListResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDireccionListRequest {
        
        /// <summary>
        /// Request element GetDireccionList, with the same body as GetColoniasList.
        /// </summary>
        [MessageBodyMember(Name="GetDireccionList", Namespace="http://tempuri.org/", Order=0)]
        public GetDireccionListRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetDireccionListRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string cp;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDireccionListResponse {
        
        /// <summary>
        /// Reply element GetDireccionListResponse.
        /// </summary>
        [MessageBodyMember(Name="GetDireccionListResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetDireccionListResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetDireccionListResponseBody {
        /// <summary>
        /// Typed InfoPacientecp, not the InfoPaciente of GetInfoPatient.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public InfoPacientecp GetDireccionListResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetEstadosListRequest {
        
        /// <summary>
        /// GetEstadosList sends only the session.
        /// </summary>
        [MessageBodyMember(Name="GetEstadosList", Namespace="http://tempuri.org/", Order=0)]
        public GetEstadosListRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetEstadosListRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetEstadosListResponse {
        
        /// <summary>
        /// Reply element GetEstadosListResponse.
        /// </summary>
        [MessageBodyMember(Name="GetEstadosListResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetEstadosListResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetEstadosListResponseBody {
        /// <summary>
        /// A ResponseEstadosList result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseEstadosList GetEstadosListResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class TransferBenefitsRequest {
        
        /// <summary>
        /// TransferBenefits sends a lower-case sesion and a RequestTransferCard object, not the
        /// four strings of TransferBenef.
        /// </summary>
        [MessageBodyMember(Name="TransferBenefits", Namespace="http://tempuri.org/", Order=0)]
        public TransferBenefitsRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class TransferBenefitsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string sesion;
        /// <summary>
        /// The element is named paciente, as in the patient updates, but holds a
        /// RequestTransferCard.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public RequestTransferCard paciente;
    }

    [MessageContract(IsWrapped=false)]
    public partial class TransferBenefitsResponse {
        
        /// <summary>
        /// Reply element TransferBenefitsResponse.
        /// </summary>
        [MessageBodyMember(Name="TransferBenefitsResponse", Namespace="http://tempuri.org/", Order=0)]
        public TransferBenefitsResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class TransferBenefitsResponseBody {
        /// <summary>
        /// Same ResponseTranferCard type as TransferBenef.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseTranferCard TransferBenefitsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPatientPointsRequest {
        
        /// <summary>
        /// GetPatientPoints sends Sesion and NoTarjeta.
        /// </summary>
        [MessageBodyMember(Name="GetPatientPoints", Namespace="http://tempuri.org/", Order=0)]
        public GetPatientPointsRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetPatientPointsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPatientPointsResponse {
        
        /// <summary>
        /// Reply element GetPatientPointsResponse.
        /// </summary>
        [MessageBodyMember(Name="GetPatientPointsResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetPatientPointsResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetPatientPointsResponseBody {
        /// <summary>
        /// A ResponsePoints result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponsePoints GetPatientPointsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetProgramaPointsRequest {
        
        /// <summary>
        /// GetProgramaPoints sends only Sesion.
        /// </summary>
        [MessageBodyMember(Name="GetProgramaPoints", Namespace="http://tempuri.org/", Order=0)]
        public GetProgramaPointsRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetProgramaPointsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetProgramaPointsResponse {
        
        /// <summary>
        /// Reply element GetProgramaPointsResponse.
        /// </summary>
        [MessageBodyMember(Name="GetProgramaPointsResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetProgramaPointsResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetProgramaPointsResponseBody {
        /// <summary>
        /// A ResponseProgramasPoint result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseProgramasPoint GetProgramaPointsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetProductoAcumulanRequest {
        
        /// <summary>
        /// GetProductoAcumulan and GetProductoRedimen each send only Sesion.
        /// </summary>
        [MessageBodyMember(Name="GetProductoAcumulan", Namespace="http://tempuri.org/", Order=0)]
        public GetProductoAcumulanRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetProductoAcumulanRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetProductoAcumulanResponse {
        
        /// <summary>
        /// Reply element GetProductoAcumulanResponse.
        /// </summary>
        [MessageBodyMember(Name="GetProductoAcumulanResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetProductoAcumulanResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetProductoAcumulanResponseBody {
        /// <summary>
        /// A ResponseProductosSuman result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseProductosSuman GetProductoAcumulanResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetProductoRedimenRequest {
        
        /// <summary>
        /// Request element GetProductoRedimen.
        /// </summary>
        [MessageBodyMember(Name="GetProductoRedimen", Namespace="http://tempuri.org/", Order=0)]
        public GetProductoRedimenRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetProductoRedimenRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetProductoRedimenResponse {
        
        /// <summary>
        /// Reply element GetProductoRedimenResponse.
        /// </summary>
        [MessageBodyMember(Name="GetProductoRedimenResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetProductoRedimenResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetProductoRedimenResponseBody {
        /// <summary>
        /// A ResponseProductosRedimen result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseProductosRedimen GetProductoRedimenResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoProductoProgramaRequest {
        
        /// <summary>
        /// GetInfoProductoPrograma sends Sesion and a Sku.
        /// </summary>
        [MessageBodyMember(Name="GetInfoProductoPrograma", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoProductoProgramaRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoProductoProgramaRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Sku;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetInfoProductoProgramaResponse {
        
        /// <summary>
        /// Reply element GetInfoProductoProgramaResponse.
        /// </summary>
        [MessageBodyMember(Name="GetInfoProductoProgramaResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetInfoProductoProgramaResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetInfoProductoProgramaResponseBody {
        /// <summary>
        /// A ResponseInfoProductosPrograma result.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseInfoProductosPrograma GetInfoProductoProgramaResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetBonusRFPRequest {
        
        /// <summary>
        /// GetBonusRFP has the same four members, in the same order, as GetBonusProduct, under its
        /// own element name.
        /// </summary>
        [MessageBodyMember(Name="GetBonusRFP", Namespace="http://tempuri.org/", Order=0)]
        public GetBonusRFPRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetBonusRFPRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string Sku;
        /// <summary>
        /// A required long: written every time, 0 when unset.
        /// </summary>
        [DataMember(IsRequired=true, Order=3)]
        public long Piezas;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetBonusRFPResponse {
        
        /// <summary>
        /// Reply element GetBonusRFPResponse.
        /// </summary>
        [MessageBodyMember(Name="GetBonusRFPResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetBonusRFPResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetBonusRFPResponseBody {
        /// <summary>
        /// Typed GetPromocionResponseRFP, not the ResponseBonus of GetBonusProduct.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public GetPromocionResponseRFP GetBonusRFPResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetBonusRFPListRequest {
        
        /// <summary>
        /// GetBonusRFPList mirrors GetBonusProductList: a card number plus a BonusProductList
        /// array.
        /// </summary>
        [MessageBodyMember(Name="GetBonusRFPList", Namespace="http://tempuri.org/", Order=0)]
        public GetBonusRFPListRequestBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetBonusRFPListRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Sesion;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string NoTarjeta;
        /// <summary>
        /// A null omits Productos; an empty array writes an empty element.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public BonusProductList[] Productos;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetBonusRFPListResponse {
        
        /// <summary>
        /// Reply element GetBonusRFPListResponse.
        /// </summary>
        [MessageBodyMember(Name="GetBonusRFPListResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetBonusRFPListResponseBody Body;
    }
    
    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetBonusRFPListResponseBody {
        /// <summary>
        /// An array of ResponseBonusRFPList; null if the element is absent, empty when it is
        /// present with no items.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public ResponseBonusRFPList[] GetBonusRFPListResult;
    }
}
