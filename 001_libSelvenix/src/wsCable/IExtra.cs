namespace wsCable
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsCable.IExtra")]
    public interface IExtra
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/GetUltimoFolioBueno", ReplyAction="http://tempuri.org/IExtra/GetUltimoFolioBuenoResponse")]
        FacturaEntity GetUltimoFolioBueno();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/GetUltimoFolioBueno", ReplyAction="http://tempuri.org/IExtra/GetUltimoFolioBuenoResponse")]
        System.Threading.Tasks.Task<FacturaEntity> GetUltimoFolioBuenoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/GetInfoGeneralSuscriptor", ReplyAction="http://tempuri.org/IExtra/GetInfoGeneralSuscriptorResponse")]
        SuscriptorEntity_new GetInfoGeneralSuscriptor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/GetInfoGeneralSuscriptor", ReplyAction="http://tempuri.org/IExtra/GetInfoGeneralSuscriptorResponse")]
        System.Threading.Tasks.Task<SuscriptorEntity_new> GetInfoGeneralSuscriptorAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_DetallesDePago", ReplyAction="http://tempuri.org/IExtra/Get_DetallesDePagoResponse")]
        SaldoConDetalleEntity Get_DetallesDePago(string contratoComp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_DetallesDePago", ReplyAction="http://tempuri.org/IExtra/Get_DetallesDePagoResponse")]
        System.Threading.Tasks.Task<SaldoConDetalleEntity> Get_DetallesDePagoAsync(string contratoComp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/GetTraerPago", ReplyAction="http://tempuri.org/IExtra/GetTraerPagoResponse")]
        TraerPagosEntity[] GetTraerPago();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/GetTraerPago", ReplyAction="http://tempuri.org/IExtra/GetTraerPagoResponse")]
        System.Threading.Tasks.Task<TraerPagosEntity[]> GetTraerPagoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_ActualizarPago", ReplyAction="http://tempuri.org/IExtra/Get_ActualizarPagoResponse")]
        string Get_ActualizarPago(long Clv_Session, decimal importe, System.Nullable<long> contrato, string referencia, int idComercio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_ActualizarPago", ReplyAction="http://tempuri.org/IExtra/Get_ActualizarPagoResponse")]
        System.Threading.Tasks.Task<string> Get_ActualizarPagoAsync(long Clv_Session, decimal importe, System.Nullable<long> contrato, string referencia, int idComercio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_ListaEstadoDeCuentaPorContrato", ReplyAction="http://tempuri.org/IExtra/Get_ListaEstadoDeCuentaPorContratoResponse")]
        lista_EdosCuentaEntity[] Get_ListaEstadoDeCuentaPorContrato();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_ListaEstadoDeCuentaPorContrato", ReplyAction="http://tempuri.org/IExtra/Get_ListaEstadoDeCuentaPorContratoResponse")]
        System.Threading.Tasks.Task<lista_EdosCuentaEntity[]> Get_ListaEstadoDeCuentaPorContratoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_EstadoDeCuenta_PorContrato", ReplyAction="http://tempuri.org/IExtra/Get_EstadoDeCuenta_PorContratoResponse")]
        FormatoEdoCuentaEntity Get_EstadoDeCuenta_PorContrato();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_EstadoDeCuenta_PorContrato", ReplyAction="http://tempuri.org/IExtra/Get_EstadoDeCuenta_PorContratoResponse")]
        System.Threading.Tasks.Task<FormatoEdoCuentaEntity> Get_EstadoDeCuenta_PorContratoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_DatosFacturacion", ReplyAction="http://tempuri.org/IExtra/Get_DatosFacturacionResponse")]
        datosFacturacion[] Get_DatosFacturacion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IExtra/Get_DatosFacturacion", ReplyAction="http://tempuri.org/IExtra/Get_DatosFacturacionResponse")]
        System.Threading.Tasks.Task<datosFacturacion[]> Get_DatosFacturacionAsync();
    }
}
