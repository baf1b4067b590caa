namespace wsCable {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoUser", Namespace="http://schemas.datacontract.org/2004/07/Belrera.Entities")]
    public class InfoUser {
        
        private int idUsuarioField;
        
        public InfoUser() {
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int idUsuario {
            get {
                return this.idUsuarioField;
            }
            set {
                this.idUsuarioField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FacturaEntity", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class FacturaEntity {
        
        private System.Nullable<long> FolioField;
        
        private string SerieField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> Folio {
            get {
                return this.FolioField;
            }
            set {
                this.FolioField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Serie {
            get {
                return this.SerieField;
            }
            set {
                this.SerieField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SuscriptorEntity_new", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class SuscriptorEntity_new {
        
        private string calleField;
        
        private string celularField;
        
        private string ciudadField;
        
        private string codigoPostalField;
        
        private string coloniaField;
        
        private System.Nullable<long> contratoField;
        
        private string contratoCompuestoField;
        
        private wsCable.datosFiscalesEntity datosFiscalesField;
        
        private string emailField;
        
        private string entrecallesField;
        
        private string localidadField;
        
        private string nombreField;

        private string numeroField;
        
        private string telefonoField;
        
        public SuscriptorEntity_new() {
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string calle {
            get {
                return this.calleField;
            }
            set {
                this.calleField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string celular {
            get {
                return this.celularField;
            }
            set {
                this.celularField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ciudad {
            get {
                return this.ciudadField;
            }
            set {
                this.ciudadField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string codigoPostal {
            get {
                return this.codigoPostalField;
            }
            set {
                this.codigoPostalField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string colonia {
            get {
                return this.coloniaField;
            }
            set {
                this.coloniaField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> contrato {
            get {
                return this.contratoField;
            }
            set {
                this.contratoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string contratoCompuesto {
            get {
                return this.contratoCompuestoField;
            }
            set {
                this.contratoCompuestoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public wsCable.datosFiscalesEntity datosFiscales {
            get {
                return this.datosFiscalesField;
            }
            set {
                this.datosFiscalesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string entrecalles {
            get {
                return this.entrecallesField;
            }
            set {
                this.entrecallesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string localidad {
            get {
                return this.localidadField;
            }
            set {
                this.localidadField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="datosFiscalesEntity", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class datosFiscalesEntity {
        
        private string calleField;
        
        private string ciudadField;
        
        private string coloniaField;
        
        private string cpField;
        
        private string curpField;
        
        private string entreCallesField;
        
        private string estadoField;
        
        private string faxField;
        
        private string identificadorField;
        
        private string numeroField;
        
        private string numeroInteriorField;
        
        private string razonSocialField;
        
        private string rfcField;
        
        private string telefonoField;
        
        public datosFiscalesEntity() {
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string calle {
            get {
                return this.calleField;
            }
            set {
                this.calleField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ciudad {
            get {
                return this.ciudadField;
            }
            set {
                this.ciudadField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string colonia {
            get {
                return this.coloniaField;
            }
            set {
                this.coloniaField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string cp {
            get {
                return this.cpField;
            }
            set {
                this.cpField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string curp {
            get {
                return this.curpField;
            }
            set {
                this.curpField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string entreCalles {
            get {
                return this.entreCallesField;
            }
            set {
                this.entreCallesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string identificador {
            get {
                return this.identificadorField;
            }
            set {
                this.identificadorField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string numeroInterior {
            get {
                return this.numeroInteriorField;
            }
            set {
                this.numeroInteriorField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string razonSocial {
            get {
                return this.razonSocialField;
            }
            set {
                this.razonSocialField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string rfc {
            get {
                return this.rfcField;
            }
            set {
                this.rfcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaldoConDetalleEntity", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class SaldoConDetalleEntity {
        
        private System.Nullable<long> ContratoField;
        
        private string ContratoCompField;
        
        private string NombreField;
        
        private decimal TotalField;
        
        private System.Nullable<long> clv_sessionField;
        
        private wsCable.dameDetalleEntity[] dameDetalleField;
        
        private wsCable.detalleSaldoEntity[] desgloseField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> Contrato {
            get {
                return this.ContratoField;
            }
            set {
                this.ContratoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ContratoComp {
            get {
                return this.ContratoCompField;
            }
            set {
                this.ContratoCompField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre {
            get {
                return this.NombreField;
            }
            set {
                this.NombreField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> clv_session {
            get {
                return this.clv_sessionField;
            }
            set {
                this.clv_sessionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public wsCable.dameDetalleEntity[] dameDetalle {
            get {
                return this.dameDetalleField;
            }
            set {
                this.dameDetalleField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public wsCable.detalleSaldoEntity[] desglose {
            get {
                return this.desgloseField;
            }
            set {
                this.desgloseField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="detalleSaldoEntity", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class detalleSaldoEntity {
        
        private string DescripcionField;
        
        private System.Nullable<int> IdField;
        
        private decimal TotalField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Descripcion {
            get {
                return this.DescripcionField;
            }
            set {
                this.DescripcionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TraerPagosEntity", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class TraerPagosEntity {
        
        private string FechaPagoField;
        
        private string MedioDePagoField;
        
        private System.Nullable<long> ReferenciaField;
        
        private System.Nullable<decimal> TotalField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FechaPago {
            get {
                return this.FechaPagoField;
            }
            set {
                this.FechaPagoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MedioDePago {
            get {
                return this.MedioDePagoField;
            }
            set {
                this.MedioDePagoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> Referencia {
            get {
                return this.ReferenciaField;
            }
            set {
                this.ReferenciaField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="lista_EdosCuentaEntity", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class lista_EdosCuentaEntity {
        
        private System.Nullable<long> ContratoField;
        
        private string ContratoCompuestoField;
        
        private string FechaField;
        
        private string NombreField;
        
        private System.Nullable<decimal> TotalField;
        
        private System.Nullable<long> idEstadoCuentaField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> Contrato {
            get {
                return this.ContratoField;
            }
            set {
                this.ContratoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ContratoCompuesto {
            get {
                return this.ContratoCompuestoField;
            }
            set {
                this.ContratoCompuestoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fecha {
            get {
                return this.FechaField;
            }
            set {
                this.FechaField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre {
            get {
                return this.NombreField;
            }
            set {
                this.NombreField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> idEstadoCuenta {
            get {
                return this.idEstadoCuentaField;
            }
            set {
                this.idEstadoCuentaField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormatoEdoCuentaEntity", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class FormatoEdoCuentaEntity {

        private string CALLEField;
        
        private string CIUDADField;
        
        private string COLONIAField;
        
        private System.Nullable<decimal> CargosDelPeriodoField;
        
        private string ContratoField;
        
        private string ContratoCompuestoField;
        
        private wsCable.detalleEdoCuentaEntity[] DetalleField;
        
        private string FechaLimiteField;
        
        private string MesField;
        
        private System.Nullable<int> NUMEXTField;
        
        private string NombreField;
        
        private System.Nullable<decimal> PuntosProntoPagoField;
        
        private System.Nullable<decimal> SaldoField;
        
        private System.Nullable<decimal> SaldoAnteriorField;
        
        private System.Nullable<decimal> TotalField;
        
        private System.Nullable<decimal> TotalAPagarField;
        
        private System.Nullable<long> idEstadoCuentaField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CALLE {
            get {
                return this.CALLEField;
            }
            set {
                this.CALLEField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CIUDAD {
            get {
                return this.CIUDADField;
            }
            set {
                this.CIUDADField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string COLONIA {
            get {
                return this.COLONIAField;
            }
            set {
                this.COLONIAField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CargosDelPeriodo {
            get {
                return this.CargosDelPeriodoField;
            }
            set {
                this.CargosDelPeriodoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Contrato {
            get {
                return this.ContratoField;
            }
            set {
                this.ContratoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ContratoCompuesto {
            get {
                return this.ContratoCompuestoField;
            }
            set {
                this.ContratoCompuestoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public wsCable.detalleEdoCuentaEntity[] Detalle {
            get {
                return this.DetalleField;
            }
            set {
                this.DetalleField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FechaLimite {
            get {
                return this.FechaLimiteField;
            }
            set {
                this.FechaLimiteField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Mes {
            get {
                return this.MesField;
            }
            set {
                this.MesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NUMEXT {
            get {
                return this.NUMEXTField;
            }
            set {
                this.NUMEXTField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre {
            get {
                return this.NombreField;
            }
            set {
                this.NombreField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PuntosProntoPago {
            get {
                return this.PuntosProntoPagoField;
            }
            set {
                this.PuntosProntoPagoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Saldo {
            get {
                return this.SaldoField;
            }
            set {
                this.SaldoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SaldoAnterior {
            get {
                return this.SaldoAnteriorField;
            }
            set {
                this.SaldoAnteriorField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalAPagar {
            get {
                return this.TotalAPagarField;
            }
            set {
                this.TotalAPagarField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> idEstadoCuenta {
            get {
                return this.idEstadoCuentaField;
            }
            set {
                this.idEstadoCuentaField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="detalleEdoCuentaEntity", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class detalleEdoCuentaEntity {
        
        private string descripcionField;
        
        private System.Nullable<int> idDetalleField;
        
        private System.Nullable<int> idEstadoCuentaField;
        
        private System.Nullable<decimal> importeField;
        
        private string periodoField;

        private System.Nullable<int> posicionField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> idDetalle {
            get {
                return this.idDetalleField;
            }
            set {
                this.idDetalleField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> idEstadoCuenta {
            get {
                return this.idEstadoCuentaField;
            }
            set {
                this.idEstadoCuentaField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> importe {
            get {
                return this.importeField;
            }
            set {
                this.importeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string periodo {
            get {
                return this.periodoField;
            }
            set {
                this.periodoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> posicion {
            get {
                return this.posicionField;
            }
            set {
                this.posicionField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="datosFacturacion", Namespace="http://schemas.datacontract.org/2004/07/BelreraWCFService.Entities")]
    public class datosFacturacion {
        
        private string ContratoCompuestoField;
        
        private string FechaField;
        
        private string NombreArchivoFacField;
        
        private string Rfc_ReceptorField;
        
        private string folioField;
        
        private string serieField;
        
        private System.Nullable<decimal> totalField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ContratoCompuesto {
            get {
                return this.ContratoCompuestoField;
            }
            set {
                this.ContratoCompuestoField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fecha {
            get {
                return this.FechaField;
            }
            set {
                this.FechaField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NombreArchivoFac {
            get {
                return this.NombreArchivoFacField;
            }
            set {
                this.NombreArchivoFacField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Rfc_Receptor {
            get {
                return this.Rfc_ReceptorField;
            }
            set {
                this.Rfc_ReceptorField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string folio {
            get {
                return this.folioField;
            }
            set {
                this.folioField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string serie {
            get {
                return this.serieField;
            }
            set {
                this.serieField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class SessionWebClient : System.ServiceModel.ClientBase<wsCable.ISessionWeb>, wsCable.ISessionWeb {
        
        public SessionWebClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public wsCable.InfoUser Autenticacion() {
            return base.Channel.Autenticacion();
        }
        
        public System.Threading.Tasks.Task<wsCable.InfoUser> AutenticacionAsync() {
            return base.Channel.AutenticacionAsync();
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class ExtraClient : System.ServiceModel.ClientBase<wsCable.IExtra>, wsCable.IExtra {
        
        public ExtraClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public wsCable.FacturaEntity GetUltimoFolioBueno() {
            return base.Channel.GetUltimoFolioBueno();
        }
        
        public System.Threading.Tasks.Task<wsCable.FacturaEntity> GetUltimoFolioBuenoAsync() {
            return base.Channel.GetUltimoFolioBuenoAsync();
        }
        
        public wsCable.SuscriptorEntity_new GetInfoGeneralSuscriptor() {
            return base.Channel.GetInfoGeneralSuscriptor();
        }
        
        public System.Threading.Tasks.Task<wsCable.SuscriptorEntity_new> GetInfoGeneralSuscriptorAsync() {
            return base.Channel.GetInfoGeneralSuscriptorAsync();
        }
        
        public wsCable.SaldoConDetalleEntity Get_DetallesDePago(string contratoComp) {
            return base.Channel.Get_DetallesDePago(contratoComp);
        }
        
        public System.Threading.Tasks.Task<wsCable.SaldoConDetalleEntity> Get_DetallesDePagoAsync(string contratoComp) {
            return base.Channel.Get_DetallesDePagoAsync(contratoComp);
        }
        
        public wsCable.TraerPagosEntity[] GetTraerPago() {
            return base.Channel.GetTraerPago();
        }
        
        public System.Threading.Tasks.Task<wsCable.TraerPagosEntity[]> GetTraerPagoAsync() {
            return base.Channel.GetTraerPagoAsync();
        }
        
        public string Get_ActualizarPago(long Clv_Session, decimal importe, System.Nullable<long> contrato, string referencia, int idComercio) {
            return base.Channel.Get_ActualizarPago(Clv_Session, importe, contrato, referencia, idComercio);
        }
        
        public System.Threading.Tasks.Task<string> Get_ActualizarPagoAsync(long Clv_Session, decimal importe, System.Nullable<long> contrato, string referencia, int idComercio) {
            return base.Channel.Get_ActualizarPagoAsync(Clv_Session, importe, contrato, referencia, idComercio);
        }

        public wsCable.lista_EdosCuentaEntity[] Get_ListaEstadoDeCuentaPorContrato() {
            return base.Channel.Get_ListaEstadoDeCuentaPorContrato();
        }
        
        public System.Threading.Tasks.Task<wsCable.lista_EdosCuentaEntity[]> Get_ListaEstadoDeCuentaPorContratoAsync() {
            return base.Channel.Get_ListaEstadoDeCuentaPorContratoAsync();
        }
        
        public wsCable.FormatoEdoCuentaEntity Get_EstadoDeCuenta_PorContrato() {
            return base.Channel.Get_EstadoDeCuenta_PorContrato();
        }
        
        public System.Threading.Tasks.Task<wsCable.FormatoEdoCuentaEntity> Get_EstadoDeCuenta_PorContratoAsync() {
            return base.Channel.Get_EstadoDeCuenta_PorContratoAsync();
        }
        
        public wsCable.datosFacturacion[] Get_DatosFacturacion() {
            return base.Channel.Get_DatosFacturacion();
        }
        
        public System.Threading.Tasks.Task<wsCable.datosFacturacion[]> Get_DatosFacturacionAsync() {
            return base.Channel.Get_DatosFacturacionAsync();
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
    }
}
