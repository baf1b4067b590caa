namespace wsCable {
    
    // Sus miembros no aparecen en el codigo: solo se usa como SaldoConDetalleEntity.dameDetalle.
    [System.Runtime.Serialization.DataContractAttribute(Name="dameDetalleEntity", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class dameDetalleEntity {
    }
}
