namespace wsMiveVio
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsMiveVio.WSCirculodelaSaludSoap")]
    public interface WSCirculodelaSaludSoap
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Login", ReplyAction="*")]
        System.Threading.Tasks.Task<LoginResponse> LoginAsync(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Logout", ReplyAction="*")]
        System.Threading.Tasks.Task<LogoutResponse> LogoutAsync(LogoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateCardUser", ReplyAction="*")]
        System.Threading.Tasks.Task<ActivateCardUserResponse> ActivateCardUserAsync(ActivateCardUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateCardUserWeb", ReplyAction="*")]
        System.Threading.Tasks.Task<ActivateCardUserWebResponse> ActivateCardUserWebAsync(ActivateCardUserWebRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidDataUserRFP", ReplyAction="*")]
        System.Threading.Tasks.Task<ValidDataUserRFPResponse> ValidDataUserRFPAsync(ValidDataUserRFPRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateMedico", ReplyAction="*")]
        System.Threading.Tasks.Task<ActivateMedicoResponse> ActivateMedicoAsync(ActivateMedicoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateCardUserPremium", ReplyAction="*")]
        System.Threading.Tasks.Task<ActivateCardUserPremiumResponse> ActivateCardUserPremiumAsync(ActivateCardUserPremiumRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoProductCard", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoProductCardResponse> GetInfoProductCardAsync(GetInfoProductCardRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoCard", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoCardResponse> GetInfoCardAsync(GetInfoCardRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoCardCountVenta", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoCardCountVentaResponse> GetInfoCardCountVentaAsync(GetInfoCardCountVentaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoCardPremium", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoCardPremiumResponse> GetInfoCardPremiumAsync(GetInfoCardPremiumRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoTelefono", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoTelefonoResponse> GetInfoTelefonoAsync(GetInfoTelefonoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateCardCodigo", ReplyAction="*")]
        System.Threading.Tasks.Task<ActivateCardCodigoResponse> ActivateCardCodigoAsync(ActivateCardCodigoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendCodigoSMS", ReplyAction="*")]
        System.Threading.Tasks.Task<SendCodigoSMSResponse> SendCodigoSMSAsync(SendCodigoSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoPatient", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoPatientResponse> GetInfoPatientAsync(GetInfoPatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdatePatient", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdatePatientResponse> UpdatePatientAsync(UpdatePatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdatePatientPremium", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdatePatientPremiumResponse> UpdatePatientPremiumAsync(UpdatePatientPremiumRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdatePatientWeb", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdatePatientWebResponse> UpdatePatientWebAsync(UpdatePatientWebRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetStatementPatientProducts", ReplyAction="*")]
        System.Threading.Tasks.Task<GetStatementPatientProductsResponse> GetStatementPatientProductsAsync(GetStatementPatientProductsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetStatementGralPatient", ReplyAction="*")]
        System.Threading.Tasks.Task<GetStatementGralPatientResponse> GetStatementGralPatientAsync(GetStatementGralPatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBonusProduct", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBonusProductResponse> GetBonusProductAsync(GetBonusProductRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBonusProductList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBonusProductListResponse> GetBonusProductListAsync(GetBonusProductListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoProduct", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoProductResponse> GetInfoProductAsync(GetInfoProductRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<getVersionResponse> getVersionAsync(getVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPromocionesEspecialesVigentes", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPromocionesEspecialesVigentesResponse> GetPromocionesEspecialesVigentesAsync(GetPromocionesEspecialesVigentesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPromocionesEspeciales", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPromocionesEspecialesResponse> GetPromocionesEspecialesAsync(GetPromocionesEspecialesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoFarmacia", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoFarmaciaResponse> GetInfoFarmaciaAsync(GetInfoFarmaciaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoEstadoCta", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoEstadoCtaResponse> GetInfoEstadoCtaAsync(GetInfoEstadoCtaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoPromocionProduct", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoPromocionProductResponse> GetInfoPromocionProductAsync(GetInfoPromocionProductRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Create_Sales_Folio_Receta", ReplyAction="*")]
        System.Threading.Tasks.Task<Create_Sales_Folio_RecetaResponse> Create_Sales_Folio_RecetaAsync(Create_Sales_Folio_RecetaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateMedicoCompleto", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateMedicoCompletoResponse> UpdateMedicoCompletoAsync(UpdateMedicoCompletoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DesactiveCard", ReplyAction="*")]
        System.Threading.Tasks.Task<DesactiveCardResponse> DesactiveCardAsync(DesactiveCardRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTarjetaVirtual", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTarjetaVirtualResponse> GetTarjetaVirtualAsync(GetTarjetaVirtualRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNotificacionMail", ReplyAction="*")]
        System.Threading.Tasks.Task<GetNotificacionMailResponse> GetNotificacionMailAsync(GetNotificacionMailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cancel_Sales_Details", ReplyAction="*")]
        System.Threading.Tasks.Task<Cancel_Sales_DetailsResponse> Cancel_Sales_DetailsAsync(Cancel_Sales_DetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Cancel_Sales_Folio", ReplyAction="*")]
        System.Threading.Tasks.Task<Cancel_Sales_FolioResponse> Cancel_Sales_FolioAsync(Cancel_Sales_FolioRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PreCancel_SalesRFP", ReplyAction="*")]
        System.Threading.Tasks.Task<PreCancel_SalesRFPResponse> PreCancel_SalesRFPAsync(PreCancel_SalesRFPRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Reversa_CardRFP", ReplyAction="*")]
        System.Threading.Tasks.Task<Reversa_CardRFPResponse> Reversa_CardRFPAsync(Reversa_CardRFPRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoDevolucionProductos", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoDevolucionProductosResponse> GetInfoDevolucionProductosAsync(GetInfoDevolucionProductosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoMessages", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoMessagesResponse> GetInfoMessagesAsync(GetInfoMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReposicionesCadena", ReplyAction="*")]
        System.Threading.Tasks.Task<GetReposicionesCadenaResponse> GetReposicionesCadenaAsync(GetReposicionesCadenaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReposicionesSucursal", ReplyAction="*")]
        System.Threading.Tasks.Task<GetReposicionesSucursalResponse> GetReposicionesSucursalAsync(GetReposicionesSucursalRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestConnect", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TestConnectAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCurpList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCurpListResponse> GetCurpListAsync(GetCurpListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_MedicoCedula", ReplyAction="*")]
        System.Threading.Tasks.Task<Get_MedicoCedulaResponse> Get_MedicoCedulaAsync(Get_MedicoCedulaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IngresarMedico", ReplyAction="*")]
        System.Threading.Tasks.Task<IngresarMedicoResponse> IngresarMedicoAsync(IngresarMedicoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TransferBenef", ReplyAction="*")]
        System.Threading.Tasks.Task<TransferBenefResponse> TransferBenefAsync(TransferBenefRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TransferVentas", ReplyAction="*")]
        System.Threading.Tasks.Task<TransferVentasResponse> TransferVentasAsync(TransferVentasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_CATMEDICOS", ReplyAction="*")]
        System.Threading.Tasks.Task<Get_CATMEDICOSResponse> Get_CATMEDICOSAsync(Get_CATMEDICOSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_CedulasMedico", ReplyAction="*")]
        System.Threading.Tasks.Task<Get_CedulasMedicoResponse> Get_CedulasMedicoAsync(Get_CedulasMedicoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetColoniasList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetColoniasListResponse> GetColoniasListAsync(GetColoniasListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDireccionList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDireccionListResponse> GetDireccionListAsync(GetDireccionListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEstadosList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetEstadosListResponse> GetEstadosListAsync(GetEstadosListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TransferBenefits", ReplyAction="*")]
        System.Threading.Tasks.Task<TransferBenefitsResponse> TransferBenefitsAsync(TransferBenefitsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPatientPoints", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPatientPointsResponse> GetPatientPointsAsync(GetPatientPointsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetProgramaPoints", ReplyAction="*")]
        System.Threading.Tasks.Task<GetProgramaPointsResponse> GetProgramaPointsAsync(GetProgramaPointsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetProductoAcumulan", ReplyAction="*")]
        System.Threading.Tasks.Task<GetProductoAcumulanResponse> GetProductoAcumulanAsync(GetProductoAcumulanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetProductoRedimen", ReplyAction="*")]
        System.Threading.Tasks.Task<GetProductoRedimenResponse> GetProductoRedimenAsync(GetProductoRedimenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoProductoPrograma", ReplyAction="*")]
        System.Threading.Tasks.Task<GetInfoProductoProgramaResponse> GetInfoProductoProgramaAsync(GetInfoProductoProgramaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBonusRFP", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBonusRFPResponse> GetBonusRFPAsync(GetBonusRFPRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBonusRFPList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBonusRFPListResponse> GetBonusRFPListAsync(GetBonusRFPListRequest request);
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="eAfectaSobre", Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public enum eAfectaSobre : int
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoAplica = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrecioPublico = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotaVenta = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonederoElectronico = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="eTipoPromocion", Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public enum eTipoPromocion : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoAplica = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Porcentaje = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrecioFijo = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompraXGratisY = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MontoDescuento = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompraAllevaB = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Escalonado = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrecioXporY = 7,
    }
}
