namespace wsMiveVio {
    using System;
    

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseLogin", Namespace="http://tempuri.org/")]
    public class ResponseLogin : object {
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        private string SesionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sesion {
            get {
                return this.SesionField;
            }
            set {
                this.SesionField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseActivateCard", Namespace="http://tempuri.org/")]
    public class ResponseActivateCard : object {
        
        private bool HuboErrorField;

        private string MensajeErrorField;

        private bool ActivadaField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool Activada {
            get {
                return this.ActivadaField;
            }
            set {
                this.ActivadaField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseActivateCardWeb", Namespace="http://tempuri.org/")]
    public class ResponseActivateCardWeb : object {
        
        private bool HuboErrorField;

        private string MensajeErrorField;

        private string passField;

        private bool ActivadaField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string pass {
            get {
                return this.passField;
            }
            set {
                this.passField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool Activada {
            get {
                return this.ActivadaField;
            }
            set {
                this.ActivadaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseValidateData", Namespace="http://tempuri.org/")]
    public class ResponseValidateData : object {
        
        private bool HuboErrorField;

        private string MensajeErrorField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestActivarMedico", Namespace="http://tempuri.org/")]
    public class RequestActivarMedico : object {
        
        private string cedulaField;
        
        private string nombreField;
        
        private string apellidopaternoField;
        
        private string apellidomaternoField;
        
        private string especialidadField;
        
        private string direccionField;
        
        private string codigopostalField;
        
        private string coloniaField;
        
        private string municipioField;
        
        private string ciudadField;
        
        private string estadoField;
        
        private string sexoField;
        
        private string telefonoField;
        
        private string celularField;
        
        private string mailField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string cedula {
            get {
                return this.cedulaField;
            }
            set {
                this.cedulaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string apellidopaterno {
            get {
                return this.apellidopaternoField;
            }
            set {
                this.apellidopaternoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string apellidomaterno {
            get {
                return this.apellidomaternoField;
            }
            set {
                this.apellidomaternoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string especialidad {
            get {
                return this.especialidadField;
            }
            set {
                this.especialidadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string direccion {
            get {
                return this.direccionField;
            }
            set {
                this.direccionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string codigopostal {
            get {
                return this.codigopostalField;
            }
            set {
                this.codigopostalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string colonia {
            get {
                return this.coloniaField;
            }
            set {
                this.coloniaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string municipio {
            get {
                return this.municipioField;
            }
            set {
                this.municipioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string ciudad {
            get {
                return this.ciudadField;
            }
            set {
                this.ciudadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string sexo {
            get {
                return this.sexoField;
            }
            set {
                this.sexoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string celular {
            get {
                return this.celularField;
            }
            set {
                this.celularField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string mail {
            get {
                return this.mailField;
            }
            set {
                this.mailField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseActivaMedico", Namespace="http://tempuri.org/")]
    public class ResponseActivaMedico : object {
        
        private bool IngresadoField;
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Ingresado {
            get {
                return this.IngresadoField;
            }
            set {
                this.IngresadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseInfoProductCard", Namespace="http://tempuri.org/")]
    public class ResponseInfoProductCard : object {
        
        private string SkuField;
        
        private string SkuGratisField;
        
        private long PiezasFaltantesField;
        
        private long PiezasGratisField;
        
        private long PiezasPendientesField;
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sku {
            get {
                return this.SkuField;
            }
            set {
                this.SkuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SkuGratis {
            get {
                return this.SkuGratisField;
            }
            set {
                this.SkuGratisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public long PiezasFaltantes {
            get {
                return this.PiezasFaltantesField;
            }
            set {
                this.PiezasFaltantesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long PiezasGratis {
            get {
                return this.PiezasGratisField;
            }
            set {
                this.PiezasGratisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public long PiezasPendientes {
            get {
                return this.PiezasPendientesField;
            }
            set {
                this.PiezasPendientesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Tarjeta", Namespace="http://tempuri.org/")]
    public class Tarjeta : object {
        
        private long idField;
        
        private string folioField;
        
        private string folio_codigoField;
        
        private System.Nullable<System.DateTime> fecha_registroField;
        
        private System.DateTime fecha_asignacionField;
        
        private System.DateTime fecha_activacionField;
        
        private System.DateTime fecha_vigenciaField;
        
        private string id_usuarioField;
        
        private Cliente clienteField;
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string folio {
            get {
                return this.folioField;
            }
            set {
                this.folioField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string folio_codigo {
            get {
                return this.folio_codigoField;
            }
            set {
                this.folio_codigoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Nullable<System.DateTime> fecha_registro {
            get {
                return this.fecha_registroField;
            }
            set {
                this.fecha_registroField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.DateTime fecha_asignacion {
            get {
                return this.fecha_asignacionField;
            }
            set {
                this.fecha_asignacionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.DateTime fecha_activacion {
            get {
                return this.fecha_activacionField;
            }
            set {
                this.fecha_activacionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime fecha_vigencia {
            get {
                return this.fecha_vigenciaField;
            }
            set {
                this.fecha_vigenciaField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string id_usuario {
            get {
                return this.id_usuarioField;
            }
            set {
                this.id_usuarioField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public Cliente cliente {
            get {
                return this.clienteField;
            }
            set {
                this.clienteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Cliente", Namespace="http://tempuri.org/")]
    public class Cliente : object {
        
        private string NombreField;
        
        private string ApellidoMaternoField;
        
        private string ApellidoPaternoField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Nombre {
            get {
                return this.NombreField;
            }
            set {
                this.NombreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ApellidoMaterno {
            get {
                return this.ApellidoMaternoField;
            }
            set {
                this.ApellidoMaternoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ApellidoPaterno {
            get {
                return this.ApellidoPaternoField;
            }
            set {
                this.ApellidoPaternoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TarjetaVenta", Namespace="http://tempuri.org/")]
    public class TarjetaVenta : object {
        
        private long CuantosField;
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long Cuantos {
            get {
                return this.CuantosField;
            }
            set {
                this.CuantosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }
    }
}
