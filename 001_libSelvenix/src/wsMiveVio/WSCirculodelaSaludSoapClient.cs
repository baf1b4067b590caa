namespace wsMiveVio {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class WSCirculodelaSaludSoapClient : System.ServiceModel.ClientBase<wsMiveVio.WSCirculodelaSaludSoap>, wsMiveVio.WSCirculodelaSaludSoap {
        public WSCirculodelaSaludSoapClient(EndpointConfiguration endpointConfiguration) : 
                base(WSCirculodelaSaludSoapClient.GetBindingForEndpoint(endpointConfiguration), WSCirculodelaSaludSoapClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public WSCirculodelaSaludSoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(WSCirculodelaSaludSoapClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public WSCirculodelaSaludSoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(WSCirculodelaSaludSoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public WSCirculodelaSaludSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.LoginResponse> wsMiveVio.WSCirculodelaSaludSoap.LoginAsync(wsMiveVio.LoginRequest request) {
            return base.Channel.LoginAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.LoginResponse> LoginAsync(string Usuario, string Password, string CodigoCadena, string CodigoSucursal) {
            wsMiveVio.LoginRequest inValue = new wsMiveVio.LoginRequest();
            inValue.Body = new wsMiveVio.LoginRequestBody();
            inValue.Body.Usuario = Usuario;
            inValue.Body.Password = Password;
            inValue.Body.CodigoCadena = CodigoCadena;
            inValue.Body.CodigoSucursal = CodigoSucursal;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).LoginAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.LogoutResponse> wsMiveVio.WSCirculodelaSaludSoap.LogoutAsync(wsMiveVio.LogoutRequest request) {
            return base.Channel.LogoutAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.LogoutResponse> LogoutAsync(string Sesion) {
            wsMiveVio.LogoutRequest inValue = new wsMiveVio.LogoutRequest();
            inValue.Body = new wsMiveVio.LogoutRequestBody();
            inValue.Body.Sesion = Sesion;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).LogoutAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.ActivateCardUserResponse> wsMiveVio.WSCirculodelaSaludSoap.ActivateCardUserAsync(wsMiveVio.ActivateCardUserRequest request) {
            return base.Channel.ActivateCardUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.ActivateCardUserResponse> ActivateCardUserAsync(string Sesion, string Usuario, string NoTarjeta, string Nombre, string ApellidoPaterno, string ApellidoMaterno, string Telefono, string Email, 
                string Sexo, System.DateTime FechaNacimiento, string CP) {
            wsMiveVio.ActivateCardUserRequest inValue = new wsMiveVio.ActivateCardUserRequest();
            inValue.Body = new wsMiveVio.ActivateCardUserRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Usuario = Usuario;
            inValue.Body.NoTarjeta = NoTarjeta;
            inValue.Body.Nombre = Nombre;
            inValue.Body.ApellidoPaterno = ApellidoPaterno;
            inValue.Body.ApellidoMaterno = ApellidoMaterno;
            inValue.Body.Telefono = Telefono;
            inValue.Body.Email = Email;
            inValue.Body.Sexo = Sexo;
            inValue.Body.FechaNacimiento = FechaNacimiento;
            inValue.Body.CP = CP;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).ActivateCardUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.ActivateCardUserWebResponse> wsMiveVio.WSCirculodelaSaludSoap.ActivateCardUserWebAsync(wsMiveVio.ActivateCardUserWebRequest request) {
            return base.Channel.ActivateCardUserWebAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.ActivateCardUserWebResponse> ActivateCardUserWebAsync(string Sesion, string Usuario, string NoTarjeta, string Nombre, string ApellidoPaterno, string ApellidoMaterno, string Telefono, string Email, 
                string Sexo, System.DateTime FechaNacimiento, string CP, string Password) {
            wsMiveVio.ActivateCardUserWebRequest inValue = new wsMiveVio.ActivateCardUserWebRequest();
            inValue.Body = new wsMiveVio.ActivateCardUserWebRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Usuario = Usuario;
            inValue.Body.NoTarjeta = NoTarjeta;
            inValue.Body.Nombre = Nombre;
            inValue.Body.ApellidoPaterno = ApellidoPaterno;
            inValue.Body.ApellidoMaterno = ApellidoMaterno;
            inValue.Body.Telefono = Telefono;
            inValue.Body.Email = Email;
            inValue.Body.Sexo = Sexo;
            inValue.Body.FechaNacimiento = FechaNacimiento;
            inValue.Body.CP = CP;
            inValue.Body.Password = Password;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).ActivateCardUserWebAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.ValidDataUserRFPResponse> wsMiveVio.WSCirculodelaSaludSoap.ValidDataUserRFPAsync(wsMiveVio.ValidDataUserRFPRequest request) {
            return base.Channel.ValidDataUserRFPAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.ValidDataUserRFPResponse> ValidDataUserRFPAsync(string Sesion, string Nombre, string ApellidoPaterno, string ApellidoMaterno, string Telefono, string Email, string Sexo, 
                System.DateTime FechaNacimiento, string CP) {
            wsMiveVio.ValidDataUserRFPRequest inValue = new wsMiveVio.ValidDataUserRFPRequest();
            inValue.Body = new wsMiveVio.ValidDataUserRFPRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Nombre = Nombre;
            inValue.Body.ApellidoPaterno = ApellidoPaterno;
            inValue.Body.ApellidoMaterno = ApellidoMaterno;
            inValue.Body.Telefono = Telefono;
            inValue.Body.Email = Email;
            inValue.Body.Sexo = Sexo;
            inValue.Body.FechaNacimiento = FechaNacimiento;
            inValue.Body.CP = CP;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).ValidDataUserRFPAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.ActivateMedicoResponse> wsMiveVio.WSCirculodelaSaludSoap.ActivateMedicoAsync(wsMiveVio.ActivateMedicoRequest request) {
            return base.Channel.ActivateMedicoAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.ActivateMedicoResponse> ActivateMedicoAsync(string sesion, wsMiveVio.RequestActivarMedico medico) {
            wsMiveVio.ActivateMedicoRequest inValue = new wsMiveVio.ActivateMedicoRequest();
            inValue.Body = new wsMiveVio.ActivateMedicoRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.medico = medico;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).ActivateMedicoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.ActivateCardUserPremiumResponse> wsMiveVio.WSCirculodelaSaludSoap.ActivateCardUserPremiumAsync(wsMiveVio.ActivateCardUserPremiumRequest request) {
            return base.Channel.ActivateCardUserPremiumAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.ActivateCardUserPremiumResponse> ActivateCardUserPremiumAsync(string Sesion, string Usuario, string NoTarjeta, string Nombre) {
            wsMiveVio.ActivateCardUserPremiumRequest inValue = new wsMiveVio.ActivateCardUserPremiumRequest();
            inValue.Body = new wsMiveVio.ActivateCardUserPremiumRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Usuario = Usuario;
            inValue.Body.NoTarjeta = NoTarjeta;
            inValue.Body.Nombre = Nombre;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).ActivateCardUserPremiumAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoProductCardResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoProductCardAsync(wsMiveVio.GetInfoProductCardRequest request) {
            return base.Channel.GetInfoProductCardAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoProductCardResponse> GetInfoProductCardAsync(string Sesion, string NoTarjeta) {
            wsMiveVio.GetInfoProductCardRequest inValue = new wsMiveVio.GetInfoProductCardRequest();
            inValue.Body = new wsMiveVio.GetInfoProductCardRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoProductCardAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoCardResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoCardAsync(wsMiveVio.GetInfoCardRequest request) {
            return base.Channel.GetInfoCardAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoCardResponse> GetInfoCardAsync(string Sesion, string NoTarjeta) {
            wsMiveVio.GetInfoCardRequest inValue = new wsMiveVio.GetInfoCardRequest();
            inValue.Body = new wsMiveVio.GetInfoCardRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoCardAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoCardCountVentaResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoCardCountVentaAsync(wsMiveVio.GetInfoCardCountVentaRequest request) {
            return base.Channel.GetInfoCardCountVentaAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoCardCountVentaResponse> GetInfoCardCountVentaAsync(string Sesion, string NoTarjeta) {
            wsMiveVio.GetInfoCardCountVentaRequest inValue = new wsMiveVio.GetInfoCardCountVentaRequest();
            inValue.Body = new wsMiveVio.GetInfoCardCountVentaRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoCardCountVentaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoCardPremiumResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoCardPremiumAsync(wsMiveVio.GetInfoCardPremiumRequest request) {
            return base.Channel.GetInfoCardPremiumAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoCardPremiumResponse> GetInfoCardPremiumAsync(string Sesion, string NoTarjeta) {
            wsMiveVio.GetInfoCardPremiumRequest inValue = new wsMiveVio.GetInfoCardPremiumRequest();
            inValue.Body = new wsMiveVio.GetInfoCardPremiumRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoCardPremiumAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoTelefonoResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoTelefonoAsync(wsMiveVio.GetInfoTelefonoRequest request) {
            return base.Channel.GetInfoTelefonoAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoTelefonoResponse> GetInfoTelefonoAsync(string Sesion, string telefono) {
            wsMiveVio.GetInfoTelefonoRequest inValue = new wsMiveVio.GetInfoTelefonoRequest();
            inValue.Body = new wsMiveVio.GetInfoTelefonoRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.telefono = telefono;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoTelefonoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.ActivateCardCodigoResponse> wsMiveVio.WSCirculodelaSaludSoap.ActivateCardCodigoAsync(wsMiveVio.ActivateCardCodigoRequest request) {
            return base.Channel.ActivateCardCodigoAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.ActivateCardCodigoResponse> ActivateCardCodigoAsync(string Sesion, string Usuario, string NoTarjeta, string Nombre, string ApellidoPaterno, string ApellidoMaterno, string Telefono, string Email, 
                string Sexo, System.DateTime FechaNacimiento, string CP, string CodigoSMS) {
            wsMiveVio.ActivateCardCodigoRequest inValue = new wsMiveVio.ActivateCardCodigoRequest();
            inValue.Body = new wsMiveVio.ActivateCardCodigoRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Usuario = Usuario;
            inValue.Body.NoTarjeta = NoTarjeta;
            inValue.Body.Nombre = Nombre;
            inValue.Body.ApellidoPaterno = ApellidoPaterno;
            inValue.Body.ApellidoMaterno = ApellidoMaterno;
            inValue.Body.Telefono = Telefono;
            inValue.Body.Email = Email;
            inValue.Body.Sexo = Sexo;
            inValue.Body.FechaNacimiento = FechaNacimiento;
            inValue.Body.CP = CP;
            inValue.Body.CodigoSMS = CodigoSMS;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).ActivateCardCodigoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.SendCodigoSMSResponse> wsMiveVio.WSCirculodelaSaludSoap.SendCodigoSMSAsync(wsMiveVio.SendCodigoSMSRequest request) {
            return base.Channel.SendCodigoSMSAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.SendCodigoSMSResponse> SendCodigoSMSAsync(string Sesion, string Telefono, string Email) {
            wsMiveVio.SendCodigoSMSRequest inValue = new wsMiveVio.SendCodigoSMSRequest();
            inValue.Body = new wsMiveVio.SendCodigoSMSRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Telefono = Telefono;
            inValue.Body.Email = Email;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).SendCodigoSMSAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoPatientResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoPatientAsync(wsMiveVio.GetInfoPatientRequest request) {
            return base.Channel.GetInfoPatientAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoPatientResponse> GetInfoPatientAsync(string Sesion, string NoTarjeta) {
            wsMiveVio.GetInfoPatientRequest inValue = new wsMiveVio.GetInfoPatientRequest();
            inValue.Body = new wsMiveVio.GetInfoPatientRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoPatientAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.UpdatePatientResponse> wsMiveVio.WSCirculodelaSaludSoap.UpdatePatientAsync(wsMiveVio.UpdatePatientRequest request) {
            return base.Channel.UpdatePatientAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.UpdatePatientResponse> UpdatePatientAsync(string sesion, wsMiveVio.RequestUpdatePatient paciente) {
            wsMiveVio.UpdatePatientRequest inValue = new wsMiveVio.UpdatePatientRequest();
            inValue.Body = new wsMiveVio.UpdatePatientRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.paciente = paciente;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).UpdatePatientAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.UpdatePatientPremiumResponse> wsMiveVio.WSCirculodelaSaludSoap.UpdatePatientPremiumAsync(wsMiveVio.UpdatePatientPremiumRequest request) {
            return base.Channel.UpdatePatientPremiumAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.UpdatePatientPremiumResponse> UpdatePatientPremiumAsync(string sesion, wsMiveVio.RequestUpdatePatient paciente) {
            wsMiveVio.UpdatePatientPremiumRequest inValue = new wsMiveVio.UpdatePatientPremiumRequest();
            inValue.Body = new wsMiveVio.UpdatePatientPremiumRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.paciente = paciente;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).UpdatePatientPremiumAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.UpdatePatientWebResponse> wsMiveVio.WSCirculodelaSaludSoap.UpdatePatientWebAsync(wsMiveVio.UpdatePatientWebRequest request) {
            return base.Channel.UpdatePatientWebAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.UpdatePatientWebResponse> UpdatePatientWebAsync(string sesion, wsMiveVio.RequestUpdatePatient paciente) {
            wsMiveVio.UpdatePatientWebRequest inValue = new wsMiveVio.UpdatePatientWebRequest();
            inValue.Body = new wsMiveVio.UpdatePatientWebRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.paciente = paciente;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).UpdatePatientWebAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetStatementPatientProductsResponse> wsMiveVio.WSCirculodelaSaludSoap.GetStatementPatientProductsAsync(wsMiveVio.GetStatementPatientProductsRequest request) {
            return base.Channel.GetStatementPatientProductsAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetStatementPatientProductsResponse> GetStatementPatientProductsAsync(string Sesion, string NoTarjeta) {
            wsMiveVio.GetStatementPatientProductsRequest inValue = new wsMiveVio.GetStatementPatientProductsRequest();
            inValue.Body = new wsMiveVio.GetStatementPatientProductsRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetStatementPatientProductsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetStatementGralPatientResponse> wsMiveVio.WSCirculodelaSaludSoap.GetStatementGralPatientAsync(wsMiveVio.GetStatementGralPatientRequest request) {
            return base.Channel.GetStatementGralPatientAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetStatementGralPatientResponse> GetStatementGralPatientAsync(string Sesion, string NoTarjeta) {
            wsMiveVio.GetStatementGralPatientRequest inValue = new wsMiveVio.GetStatementGralPatientRequest();
            inValue.Body = new wsMiveVio.GetStatementGralPatientRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetStatementGralPatientAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetBonusProductResponse> wsMiveVio.WSCirculodelaSaludSoap.GetBonusProductAsync(wsMiveVio.GetBonusProductRequest request) {
            return base.Channel.GetBonusProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetBonusProductResponse> GetBonusProductAsync(string Sesion, string NoTarjeta, string Sku, long Piezas) {
            wsMiveVio.GetBonusProductRequest inValue = new wsMiveVio.GetBonusProductRequest();
            inValue.Body = new wsMiveVio.GetBonusProductRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            inValue.Body.Sku = Sku;
            inValue.Body.Piezas = Piezas;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetBonusProductAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetBonusProductListResponse> wsMiveVio.WSCirculodelaSaludSoap.GetBonusProductListAsync(wsMiveVio.GetBonusProductListRequest request) {
            return base.Channel.GetBonusProductListAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetBonusProductListResponse> GetBonusProductListAsync(string Sesion, string NoTarjeta, wsMiveVio.BonusProductList[] Productos) {
            wsMiveVio.GetBonusProductListRequest inValue = new wsMiveVio.GetBonusProductListRequest();
            inValue.Body = new wsMiveVio.GetBonusProductListRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            inValue.Body.Productos = Productos;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetBonusProductListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoProductResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoProductAsync(wsMiveVio.GetInfoProductRequest request) {
            return base.Channel.GetInfoProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoProductResponse> GetInfoProductAsync(string Sesion, string Sku, long PiezasCompradas) {
            wsMiveVio.GetInfoProductRequest inValue = new wsMiveVio.GetInfoProductRequest();
            inValue.Body = new wsMiveVio.GetInfoProductRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Sku = Sku;
            inValue.Body.PiezasCompradas = PiezasCompradas;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoProductAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.getVersionResponse> wsMiveVio.WSCirculodelaSaludSoap.getVersionAsync(wsMiveVio.getVersionRequest request) {
            return base.Channel.getVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.getVersionResponse> getVersionAsync() {
            wsMiveVio.getVersionRequest inValue = new wsMiveVio.getVersionRequest();
            inValue.Body = new wsMiveVio.getVersionRequestBody();
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).getVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetPromocionesEspecialesVigentesResponse> wsMiveVio.WSCirculodelaSaludSoap.GetPromocionesEspecialesVigentesAsync(wsMiveVio.GetPromocionesEspecialesVigentesRequest request) {
            return base.Channel.GetPromocionesEspecialesVigentesAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetPromocionesEspecialesVigentesResponse> GetPromocionesEspecialesVigentesAsync(wsMiveVio.GetPromocionesRequest request) {
            wsMiveVio.GetPromocionesEspecialesVigentesRequest inValue = new wsMiveVio.GetPromocionesEspecialesVigentesRequest();
            inValue.Body = new wsMiveVio.GetPromocionesEspecialesVigentesRequestBody();
            inValue.Body.request = request;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetPromocionesEspecialesVigentesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetPromocionesEspecialesResponse> wsMiveVio.WSCirculodelaSaludSoap.GetPromocionesEspecialesAsync(wsMiveVio.GetPromocionesEspecialesRequest request) {
            return base.Channel.GetPromocionesEspecialesAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetPromocionesEspecialesResponse> GetPromocionesEspecialesAsync(wsMiveVio.GetPromocionesRequest request) {
            wsMiveVio.GetPromocionesEspecialesRequest inValue = new wsMiveVio.GetPromocionesEspecialesRequest();
            inValue.Body = new wsMiveVio.GetPromocionesEspecialesRequestBody();
            inValue.Body.request = request;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetPromocionesEspecialesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoFarmaciaResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoFarmaciaAsync(wsMiveVio.GetInfoFarmaciaRequest request) {
            return base.Channel.GetInfoFarmaciaAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoFarmaciaResponse> GetInfoFarmaciaAsync(string Sesion, string longitud, string latitud, string radio) {
            wsMiveVio.GetInfoFarmaciaRequest inValue = new wsMiveVio.GetInfoFarmaciaRequest();
            inValue.Body = new wsMiveVio.GetInfoFarmaciaRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.longitud = longitud;
            inValue.Body.latitud = latitud;
            inValue.Body.radio = radio;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoFarmaciaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoEstadoCtaResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoEstadoCtaAsync(wsMiveVio.GetInfoEstadoCtaRequest request) {
            return base.Channel.GetInfoEstadoCtaAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoEstadoCtaResponse> GetInfoEstadoCtaAsync(string Sesion, string membresia) {
            wsMiveVio.GetInfoEstadoCtaRequest inValue = new wsMiveVio.GetInfoEstadoCtaRequest();
            inValue.Body = new wsMiveVio.GetInfoEstadoCtaRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.membresia = membresia;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoEstadoCtaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoPromocionProductResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoPromocionProductAsync(wsMiveVio.GetInfoPromocionProductRequest request) {
            return base.Channel.GetInfoPromocionProductAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoPromocionProductResponse> GetInfoPromocionProductAsync(string Sesion, string Sku) {
            wsMiveVio.GetInfoPromocionProductRequest inValue = new wsMiveVio.GetInfoPromocionProductRequest();
            inValue.Body = new wsMiveVio.GetInfoPromocionProductRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Sku = Sku;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoPromocionProductAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.Create_Sales_Folio_RecetaResponse> wsMiveVio.WSCirculodelaSaludSoap.Create_Sales_Folio_RecetaAsync(wsMiveVio.Create_Sales_Folio_RecetaRequest request) {
            return base.Channel.Create_Sales_Folio_RecetaAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.Create_Sales_Folio_RecetaResponse> Create_Sales_Folio_RecetaAsync(string Sesion, wsMiveVio.Pedido Pedido, wsMiveVio.PedidoArticulos[] Articulos, string FolioReceta) {
            wsMiveVio.Create_Sales_Folio_RecetaRequest inValue = new wsMiveVio.Create_Sales_Folio_RecetaRequest();
            inValue.Body = new wsMiveVio.Create_Sales_Folio_RecetaRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Pedido = Pedido;
            inValue.Body.Articulos = Articulos;
            inValue.Body.FolioReceta = FolioReceta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).Create_Sales_Folio_RecetaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.UpdateMedicoCompletoResponse> wsMiveVio.WSCirculodelaSaludSoap.UpdateMedicoCompletoAsync(wsMiveVio.UpdateMedicoCompletoRequest request) {
            return base.Channel.UpdateMedicoCompletoAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.UpdateMedicoCompletoResponse> UpdateMedicoCompletoAsync(string sesion, wsMiveVio.RequestActivarMedico medico) {
            wsMiveVio.UpdateMedicoCompletoRequest inValue = new wsMiveVio.UpdateMedicoCompletoRequest();
            inValue.Body = new wsMiveVio.UpdateMedicoCompletoRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.medico = medico;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).UpdateMedicoCompletoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.DesactiveCardResponse> wsMiveVio.WSCirculodelaSaludSoap.DesactiveCardAsync(wsMiveVio.DesactiveCardRequest request) {
            return base.Channel.DesactiveCardAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.DesactiveCardResponse> DesactiveCardAsync(string sesion, string tarjetapremium, string idpacpremium, string tarjetaoro, string idpacoro) {
            wsMiveVio.DesactiveCardRequest inValue = new wsMiveVio.DesactiveCardRequest();
            inValue.Body = new wsMiveVio.DesactiveCardRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.tarjetapremium = tarjetapremium;
            inValue.Body.idpacpremium = idpacpremium;
            inValue.Body.tarjetaoro = tarjetaoro;
            inValue.Body.idpacoro = idpacoro;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).DesactiveCardAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetTarjetaVirtualResponse> wsMiveVio.WSCirculodelaSaludSoap.GetTarjetaVirtualAsync(wsMiveVio.GetTarjetaVirtualRequest request) {
            return base.Channel.GetTarjetaVirtualAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetTarjetaVirtualResponse> GetTarjetaVirtualAsync(string Sesion) {
            wsMiveVio.GetTarjetaVirtualRequest inValue = new wsMiveVio.GetTarjetaVirtualRequest();
            inValue.Body = new wsMiveVio.GetTarjetaVirtualRequestBody();
            inValue.Body.Sesion = Sesion;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetTarjetaVirtualAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetNotificacionMailResponse> wsMiveVio.WSCirculodelaSaludSoap.GetNotificacionMailAsync(wsMiveVio.GetNotificacionMailRequest request) {
            return base.Channel.GetNotificacionMailAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetNotificacionMailResponse> GetNotificacionMailAsync(string Sesion, string Modulo) {
            wsMiveVio.GetNotificacionMailRequest inValue = new wsMiveVio.GetNotificacionMailRequest();
            inValue.Body = new wsMiveVio.GetNotificacionMailRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Modulo = Modulo;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetNotificacionMailAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.Cancel_Sales_DetailsResponse> wsMiveVio.WSCirculodelaSaludSoap.Cancel_Sales_DetailsAsync(wsMiveVio.Cancel_Sales_DetailsRequest request) {
            return base.Channel.Cancel_Sales_DetailsAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.Cancel_Sales_DetailsResponse> Cancel_Sales_DetailsAsync(string Sesion, wsMiveVio.CancelaPedido Pedido, wsMiveVio.CancelProductList[] Productos) {
            wsMiveVio.Cancel_Sales_DetailsRequest inValue = new wsMiveVio.Cancel_Sales_DetailsRequest();
            inValue.Body = new wsMiveVio.Cancel_Sales_DetailsRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Pedido = Pedido;
            inValue.Body.Productos = Productos;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).Cancel_Sales_DetailsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.Cancel_Sales_FolioResponse> wsMiveVio.WSCirculodelaSaludSoap.Cancel_Sales_FolioAsync(wsMiveVio.Cancel_Sales_FolioRequest request) {
            return base.Channel.Cancel_Sales_FolioAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.Cancel_Sales_FolioResponse> Cancel_Sales_FolioAsync(string Sesion, wsMiveVio.CancelaPedido Pedido) {
            wsMiveVio.Cancel_Sales_FolioRequest inValue = new wsMiveVio.Cancel_Sales_FolioRequest();
            inValue.Body = new wsMiveVio.Cancel_Sales_FolioRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Pedido = Pedido;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).Cancel_Sales_FolioAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.PreCancel_SalesRFPResponse> wsMiveVio.WSCirculodelaSaludSoap.PreCancel_SalesRFPAsync(wsMiveVio.PreCancel_SalesRFPRequest request) {
            return base.Channel.PreCancel_SalesRFPAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.PreCancel_SalesRFPResponse> PreCancel_SalesRFPAsync(string Sesion, wsMiveVio.CancelaPedido Pedido) {
            wsMiveVio.PreCancel_SalesRFPRequest inValue = new wsMiveVio.PreCancel_SalesRFPRequest();
            inValue.Body = new wsMiveVio.PreCancel_SalesRFPRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Pedido = Pedido;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).PreCancel_SalesRFPAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.Reversa_CardRFPResponse> wsMiveVio.WSCirculodelaSaludSoap.Reversa_CardRFPAsync(wsMiveVio.Reversa_CardRFPRequest request) {
            return base.Channel.Reversa_CardRFPAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.Reversa_CardRFPResponse> Reversa_CardRFPAsync(string Sesion, string NoTarjeta) {
            wsMiveVio.Reversa_CardRFPRequest inValue = new wsMiveVio.Reversa_CardRFPRequest();
            inValue.Body = new wsMiveVio.Reversa_CardRFPRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).Reversa_CardRFPAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoDevolucionProductosResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoDevolucionProductosAsync(wsMiveVio.GetInfoDevolucionProductosRequest request) {
            return base.Channel.GetInfoDevolucionProductosAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoDevolucionProductosResponse> GetInfoDevolucionProductosAsync(string sesion, wsMiveVio.ArrayOfString skuProductos) {
            wsMiveVio.GetInfoDevolucionProductosRequest inValue = new wsMiveVio.GetInfoDevolucionProductosRequest();
            inValue.Body = new wsMiveVio.GetInfoDevolucionProductosRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.skuProductos = skuProductos;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoDevolucionProductosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoMessagesResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoMessagesAsync(wsMiveVio.GetInfoMessagesRequest request) {
            return base.Channel.GetInfoMessagesAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoMessagesResponse> GetInfoMessagesAsync(string sesion) {
            wsMiveVio.GetInfoMessagesRequest inValue = new wsMiveVio.GetInfoMessagesRequest();
            inValue.Body = new wsMiveVio.GetInfoMessagesRequestBody();
            inValue.Body.sesion = sesion;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoMessagesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetReposicionesCadenaResponse> wsMiveVio.WSCirculodelaSaludSoap.GetReposicionesCadenaAsync(wsMiveVio.GetReposicionesCadenaRequest request) {
            return base.Channel.GetReposicionesCadenaAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetReposicionesCadenaResponse> GetReposicionesCadenaAsync(string Sesion) {
            wsMiveVio.GetReposicionesCadenaRequest inValue = new wsMiveVio.GetReposicionesCadenaRequest();
            inValue.Body = new wsMiveVio.GetReposicionesCadenaRequestBody();
            inValue.Body.Sesion = Sesion;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetReposicionesCadenaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetReposicionesSucursalResponse> wsMiveVio.WSCirculodelaSaludSoap.GetReposicionesSucursalAsync(wsMiveVio.GetReposicionesSucursalRequest request) {
            return base.Channel.GetReposicionesSucursalAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetReposicionesSucursalResponse> GetReposicionesSucursalAsync(string Sesion) {
            wsMiveVio.GetReposicionesSucursalRequest inValue = new wsMiveVio.GetReposicionesSucursalRequest();
            inValue.Body = new wsMiveVio.GetReposicionesSucursalRequestBody();
            inValue.Body.Sesion = Sesion;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetReposicionesSucursalAsync(inValue);
        }
        
        public System.Threading.Tasks.Task<bool> TestConnectAsync() {
            return base.Channel.TestConnectAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetCurpListResponse> wsMiveVio.WSCirculodelaSaludSoap.GetCurpListAsync(wsMiveVio.GetCurpListRequest request) {
            return base.Channel.GetCurpListAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetCurpListResponse> GetCurpListAsync(string Sesion, string Nombres, string ApellidoPaterno, string ApellidoMaterno, string Genero, System.DateTime Fecha_Nacimiento, string Estado) {
            wsMiveVio.GetCurpListRequest inValue = new wsMiveVio.GetCurpListRequest();
            inValue.Body = new wsMiveVio.GetCurpListRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Nombres = Nombres;
            inValue.Body.ApellidoPaterno = ApellidoPaterno;
            inValue.Body.ApellidoMaterno = ApellidoMaterno;
            inValue.Body.Genero = Genero;
            inValue.Body.Fecha_Nacimiento = Fecha_Nacimiento;
            inValue.Body.Estado = Estado;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetCurpListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.Get_MedicoCedulaResponse> wsMiveVio.WSCirculodelaSaludSoap.Get_MedicoCedulaAsync(wsMiveVio.Get_MedicoCedulaRequest request) {
            return base.Channel.Get_MedicoCedulaAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.Get_MedicoCedulaResponse> Get_MedicoCedulaAsync(string Sesion, string Cedula) {
            wsMiveVio.Get_MedicoCedulaRequest inValue = new wsMiveVio.Get_MedicoCedulaRequest();
            inValue.Body = new wsMiveVio.Get_MedicoCedulaRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Cedula = Cedula;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).Get_MedicoCedulaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.IngresarMedicoResponse> wsMiveVio.WSCirculodelaSaludSoap.IngresarMedicoAsync(wsMiveVio.IngresarMedicoRequest request) {
            return base.Channel.IngresarMedicoAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.IngresarMedicoResponse> IngresarMedicoAsync(string sesion, wsMiveVio.RequestActivarMedico medico) {
            wsMiveVio.IngresarMedicoRequest inValue = new wsMiveVio.IngresarMedicoRequest();
            inValue.Body = new wsMiveVio.IngresarMedicoRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.medico = medico;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).IngresarMedicoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.TransferBenefResponse> wsMiveVio.WSCirculodelaSaludSoap.TransferBenefAsync(wsMiveVio.TransferBenefRequest request) {
            return base.Channel.TransferBenefAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.TransferBenefResponse> TransferBenefAsync(string sesion, string tarjetapremium, string idpacpremium, string tarjetaoro, string idpacoro) {
            wsMiveVio.TransferBenefRequest inValue = new wsMiveVio.TransferBenefRequest();
            inValue.Body = new wsMiveVio.TransferBenefRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.tarjetapremium = tarjetapremium;
            inValue.Body.idpacpremium = idpacpremium;
            inValue.Body.tarjetaoro = tarjetaoro;
            inValue.Body.idpacoro = idpacoro;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).TransferBenefAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.TransferVentasResponse> wsMiveVio.WSCirculodelaSaludSoap.TransferVentasAsync(wsMiveVio.TransferVentasRequest request) {
            return base.Channel.TransferVentasAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.TransferVentasResponse> TransferVentasAsync(string sesion, string tarjetapremium, string idpacpremium, string tarjetaoro, string idpacoro) {
            wsMiveVio.TransferVentasRequest inValue = new wsMiveVio.TransferVentasRequest();
            inValue.Body = new wsMiveVio.TransferVentasRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.tarjetapremium = tarjetapremium;
            inValue.Body.idpacpremium = idpacpremium;
            inValue.Body.tarjetaoro = tarjetaoro;
            inValue.Body.idpacoro = idpacoro;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).TransferVentasAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.Get_CATMEDICOSResponse> wsMiveVio.WSCirculodelaSaludSoap.Get_CATMEDICOSAsync(wsMiveVio.Get_CATMEDICOSRequest request) {
            return base.Channel.Get_CATMEDICOSAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.Get_CATMEDICOSResponse> Get_CATMEDICOSAsync(string Sesion, string Cedula) {
            wsMiveVio.Get_CATMEDICOSRequest inValue = new wsMiveVio.Get_CATMEDICOSRequest();
            inValue.Body = new wsMiveVio.Get_CATMEDICOSRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Cedula = Cedula;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).Get_CATMEDICOSAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.Get_CedulasMedicoResponse> wsMiveVio.WSCirculodelaSaludSoap.Get_CedulasMedicoAsync(wsMiveVio.Get_CedulasMedicoRequest request) {
            return base.Channel.Get_CedulasMedicoAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.Get_CedulasMedicoResponse> Get_CedulasMedicoAsync(string Sesion, string Cedula) {
            wsMiveVio.Get_CedulasMedicoRequest inValue = new wsMiveVio.Get_CedulasMedicoRequest();
            inValue.Body = new wsMiveVio.Get_CedulasMedicoRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Cedula = Cedula;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).Get_CedulasMedicoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetColoniasListResponse> wsMiveVio.WSCirculodelaSaludSoap.GetColoniasListAsync(wsMiveVio.GetColoniasListRequest request) {
            return base.Channel.GetColoniasListAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetColoniasListResponse> GetColoniasListAsync(string Sesion, string cp) {
            wsMiveVio.GetColoniasListRequest inValue = new wsMiveVio.GetColoniasListRequest();
            inValue.Body = new wsMiveVio.GetColoniasListRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.cp = cp;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetColoniasListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetDireccionListResponse> wsMiveVio.WSCirculodelaSaludSoap.GetDireccionListAsync(wsMiveVio.GetDireccionListRequest request) {
            return base.Channel.GetDireccionListAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetDireccionListResponse> GetDireccionListAsync(string Sesion, string cp) {
            wsMiveVio.GetDireccionListRequest inValue = new wsMiveVio.GetDireccionListRequest();
            inValue.Body = new wsMiveVio.GetDireccionListRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.cp = cp;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetDireccionListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetEstadosListResponse> wsMiveVio.WSCirculodelaSaludSoap.GetEstadosListAsync(wsMiveVio.GetEstadosListRequest request) {
            return base.Channel.GetEstadosListAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetEstadosListResponse> GetEstadosListAsync(string Sesion) {
            wsMiveVio.GetEstadosListRequest inValue = new wsMiveVio.GetEstadosListRequest();
            inValue.Body = new wsMiveVio.GetEstadosListRequestBody();
            inValue.Body.Sesion = Sesion;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetEstadosListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.TransferBenefitsResponse> wsMiveVio.WSCirculodelaSaludSoap.TransferBenefitsAsync(wsMiveVio.TransferBenefitsRequest request) {
            return base.Channel.TransferBenefitsAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.TransferBenefitsResponse> TransferBenefitsAsync(string sesion, wsMiveVio.RequestTransferCard paciente) {
            wsMiveVio.TransferBenefitsRequest inValue = new wsMiveVio.TransferBenefitsRequest();
            inValue.Body = new wsMiveVio.TransferBenefitsRequestBody();
            inValue.Body.sesion = sesion;
            inValue.Body.paciente = paciente;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).TransferBenefitsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetPatientPointsResponse> wsMiveVio.WSCirculodelaSaludSoap.GetPatientPointsAsync(wsMiveVio.GetPatientPointsRequest request) {
            return base.Channel.GetPatientPointsAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetPatientPointsResponse> GetPatientPointsAsync(string Sesion, string NoTarjeta) {
            wsMiveVio.GetPatientPointsRequest inValue = new wsMiveVio.GetPatientPointsRequest();
            inValue.Body = new wsMiveVio.GetPatientPointsRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetPatientPointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetProgramaPointsResponse> wsMiveVio.WSCirculodelaSaludSoap.GetProgramaPointsAsync(wsMiveVio.GetProgramaPointsRequest request) {
            return base.Channel.GetProgramaPointsAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetProgramaPointsResponse> GetProgramaPointsAsync(string Sesion) {
            wsMiveVio.GetProgramaPointsRequest inValue = new wsMiveVio.GetProgramaPointsRequest();
            inValue.Body = new wsMiveVio.GetProgramaPointsRequestBody();
            inValue.Body.Sesion = Sesion;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetProgramaPointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetProductoAcumulanResponse> wsMiveVio.WSCirculodelaSaludSoap.GetProductoAcumulanAsync(wsMiveVio.GetProductoAcumulanRequest request) {
            return base.Channel.GetProductoAcumulanAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetProductoAcumulanResponse> GetProductoAcumulanAsync(string Sesion) {
            wsMiveVio.GetProductoAcumulanRequest inValue = new wsMiveVio.GetProductoAcumulanRequest();
            inValue.Body = new wsMiveVio.GetProductoAcumulanRequestBody();
            inValue.Body.Sesion = Sesion;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetProductoAcumulanAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetProductoRedimenResponse> wsMiveVio.WSCirculodelaSaludSoap.GetProductoRedimenAsync(wsMiveVio.GetProductoRedimenRequest request) {
            return base.Channel.GetProductoRedimenAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetProductoRedimenResponse> GetProductoRedimenAsync(string Sesion) {
            wsMiveVio.GetProductoRedimenRequest inValue = new wsMiveVio.GetProductoRedimenRequest();
            inValue.Body = new wsMiveVio.GetProductoRedimenRequestBody();
            inValue.Body.Sesion = Sesion;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetProductoRedimenAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetInfoProductoProgramaResponse> wsMiveVio.WSCirculodelaSaludSoap.GetInfoProductoProgramaAsync(wsMiveVio.GetInfoProductoProgramaRequest request) {
            return base.Channel.GetInfoProductoProgramaAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetInfoProductoProgramaResponse> GetInfoProductoProgramaAsync(string Sesion, string Sku) {
            wsMiveVio.GetInfoProductoProgramaRequest inValue = new wsMiveVio.GetInfoProductoProgramaRequest();
            inValue.Body = new wsMiveVio.GetInfoProductoProgramaRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.Sku = Sku;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetInfoProductoProgramaAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetBonusRFPResponse> wsMiveVio.WSCirculodelaSaludSoap.GetBonusRFPAsync(wsMiveVio.GetBonusRFPRequest request) {
            return base.Channel.GetBonusRFPAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetBonusRFPResponse> GetBonusRFPAsync(string Sesion, string NoTarjeta, string Sku, long Piezas) {
            wsMiveVio.GetBonusRFPRequest inValue = new wsMiveVio.GetBonusRFPRequest();
            inValue.Body = new wsMiveVio.GetBonusRFPRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            inValue.Body.Sku = Sku;
            inValue.Body.Piezas = Piezas;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetBonusRFPAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsMiveVio.GetBonusRFPListResponse> wsMiveVio.WSCirculodelaSaludSoap.GetBonusRFPListAsync(wsMiveVio.GetBonusRFPListRequest request) {
            return base.Channel.GetBonusRFPListAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsMiveVio.GetBonusRFPListResponse> GetBonusRFPListAsync(string Sesion, string NoTarjeta, wsMiveVio.BonusProductList[] Productos) {
            wsMiveVio.GetBonusRFPListRequest inValue = new wsMiveVio.GetBonusRFPListRequest();
            inValue.Body = new wsMiveVio.GetBonusRFPListRequestBody();
            inValue.Body.Sesion = Sesion;
            inValue.Body.NoTarjeta = NoTarjeta;
            inValue.Body.Productos = Productos;
            return ((wsMiveVio.WSCirculodelaSaludSoap)(this)).GetBonusRFPListAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.WSCirculodelaSaludSoap)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.WSCirculodelaSaludSoap12)) {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpTransportBindingElement httpBindingElement = new System.ServiceModel.Channels.HttpTransportBindingElement();
                httpBindingElement.AllowCookies = true;
                httpBindingElement.MaxBufferSize = int.MaxValue;
                httpBindingElement.MaxReceivedMessageSize = 2147483647;
                result.Elements.Add(httpBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("No se pudo encontrar un punto de conexión con el nombre \"{0}\".", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.WSCirculodelaSaludSoap)) {
                return new System.ServiceModel.EndpointAddress("http://203.0.113.10/pruebas/WSCirculodelasalud.asmx");
            }
            if ((endpointConfiguration == EndpointConfiguration.WSCirculodelaSaludSoap12)) {
                return new System.ServiceModel.EndpointAddress("http://203.0.113.10/pruebas/WSCirculodelasalud.asmx");
            }
            throw new System.InvalidOperationException(string.Format("No se pudo encontrar un punto de conexión con el nombre \"{0}\".", endpointConfiguration));
        }
        
        public enum EndpointConfiguration {
            
            WSCirculodelaSaludSoap,
            
            WSCirculodelaSaludSoap12,
        }
    }
}
