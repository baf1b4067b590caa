namespace wsMiveVio {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TelefonoInfo", Namespace="http://tempuri.org/")]
    public class TelefonoInfo {
        
        private Telefono[] telefonosField;
        
        private long cuantosField;
        
        private bool huboErrorField;
        
        private string mensajeErrorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Telefono[] Telefonos {
            get {
                return this.telefonosField;
            }
            set {
                this.telefonosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long cuantos {
            get {
                return this.cuantosField;
            }
            set {
                this.cuantosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool HuboError {
            get {
                return this.huboErrorField;
            }
            set {
                this.huboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string MensajeError {
            get {
                return this.mensajeErrorField;
            }
            set {
                this.mensajeErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Telefono", Namespace="http://tempuri.org/")]
    public class Telefono {
        private string inicialesField;

        private string membresiaField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Iniciales {
            get {
                return this.inicialesField;
            }
            set {
                this.inicialesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string membresia {
            get {
                return this.membresiaField;
            }
            set {
                this.membresiaField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseCodigoSMS", Namespace="http://tempuri.org/")]
    public class ResponseCodigoSMS {
        private bool huboErrorField;
        
        private string mensajeErrorField;
        
        private bool enviadoField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.huboErrorField;
            }
            set {
                this.huboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MensajeError {
            get {
                return this.mensajeErrorField;
            }
            set {
                this.mensajeErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool Enviado {
            get {
                return this.enviadoField;
            }
            set {
                this.enviadoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoPaciente", Namespace="http://tempuri.org/")]
    public class InfoPaciente {
        private string membresiaField;

        private string apellidopaternoField;

        private string apellidomaternoField;

        private string nombreField;

        private string direccionField;

        private string coloniaField;

        private string codigopostalField;

        private string ciudadField;

        private string estadoField;

        private string sexoField;

        private string estadocivilField;

        private System.DateTime fechanacimientoField;

        private string telefonoField;

        private string celularField;

        private string emailField;

        private int regcompletoField;

        private string idField;

        private bool huboErrorField;

        private string mensajeErrorField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string membresia {
            get {
                return this.membresiaField;
            }
            set {
                this.membresiaField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string apellidopaterno {
            get {
                return this.apellidopaternoField;
            }
            set {
                this.apellidopaternoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string apellidomaterno {
            get {
                return this.apellidomaternoField;
            }
            set {
                this.apellidomaternoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string direccion {
            get {
                return this.direccionField;
            }
            set {
                this.direccionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string colonia {
            get {
                return this.coloniaField;
            }
            set {
                this.coloniaField = value;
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
        public string ciudad {
            get {
                return this.ciudadField;
            }
            set {
                this.ciudadField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string sexo {
            get {
                return this.sexoField;
            }
            set {
                this.sexoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string estadocivil {
            get {
                return this.estadocivilField;
            }
            set {
                this.estadocivilField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.DateTime fechanacimiento {
            get {
                return this.fechanacimientoField;
            }
            set {
                this.fechanacimientoField = value;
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
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public int regcompleto {
            get {
                return this.regcompletoField;
            }
            set {
                this.regcompletoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public bool HuboError {
            get {
                return this.huboErrorField;
            }
            set {
                this.huboErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string MensajeError {
            get {
                return this.mensajeErrorField;
            }
            set {
                this.mensajeErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestUpdatePatient", Namespace="http://tempuri.org/")]
    public class RequestUpdatePatient {
        private string membresiaField;

        private string apellidoPaternoField;

        private string apellidoMaternoField;

        private string nombreField;

        private string direccionField;

        private string coloniaField;

        private string codigoPostalField;

        private string ciudadField;

        private string estadoField;

        private string rfcField;

        private string curpField;

        private string sexoField;

        private string estadoCivilField;

        private string fechaNacimientoField;

        private string telefonoField;

        private string celularField;

        private string emailField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Membresia {
            get {
                return this.membresiaField;
            }
            set {
                this.membresiaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ApellidoPaterno {
            get {
                return this.apellidoPaternoField;
            }
            set {
                this.apellidoPaternoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ApellidoMaterno {
            get {
                return this.apellidoMaternoField;
            }
            set {
                this.apellidoMaternoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Direccion {
            get {
                return this.direccionField;
            }
            set {
                this.direccionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Colonia {
            get {
                return this.coloniaField;
            }
            set {
                this.coloniaField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string CodigoPostal {
            get {
                return this.codigoPostalField;
            }
            set {
                this.codigoPostalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string Ciudad {
            get {
                return this.ciudadField;
            }
            set {
                this.ciudadField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Rfc {
            get {
                return this.rfcField;
            }
            set {
                this.rfcField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string Curp {
            get {
                return this.curpField;
            }
            set {
                this.curpField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string Sexo {
            get {
                return this.sexoField;
            }
            set {
                this.sexoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string EstadoCivil {
            get {
                return this.estadoCivilField;
            }
            set {
                this.estadoCivilField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string FechaNacimiento {
            get {
                return this.fechaNacimientoField;
            }
            set {
                this.fechaNacimientoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string Telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string Celular {
            get {
                return this.celularField;
            }
            set {
                this.celularField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseUpdatePatient", Namespace="http://tempuri.org/")]
    public class ResponseUpdatePatient {

        private bool actualizadoField;

        private bool huboErrorField;

        private string mensajeErrorField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Actualizado {
            get {
                return this.actualizadoField;
            }
            set {
                this.actualizadoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.huboErrorField;
            }
            set {
                this.huboErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MensajeError {
            get {
                return this.mensajeErrorField;
            }
            set {
                this.mensajeErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseStatementPatientProducts", Namespace="http://tempuri.org/")]
    public class ResponseStatementPatientProducts {
        
        private DetalleCompras[] detallesField;
        
        private bool hayDetallesField;
        
        private string mensajeField;
        
        private bool isErrorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public DetalleCompras[] Detalles {
            get {
                return this.detallesField;
            }
            set {
                this.detallesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HayDetalles {
            get {
                return this.hayDetallesField;
            }
            set {
                this.hayDetallesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool IsError {
            get {
                return this.isErrorField;
            }
            set {
                this.isErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DetalleCompras", Namespace="http://tempuri.org/")]
    public class DetalleCompras {
        
        private string fechaField;
        
        private string farmaciaField;
        
        private string codigoField;
        
        private string presentacionField;
        
        private string piezasCompradasField;
        
        private string obsequiosEntregadosField;
        
        private string obsequiosPendientesField;
        
        private string descuentosMontoField;
        
        private string descuentosPorcentajeField;
        
        private string programaField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Farmacia {
            get {
                return this.farmaciaField;
            }
            set {
                this.farmaciaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Presentacion {
            get {
                return this.presentacionField;
            }
            set {
                this.presentacionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string PiezasCompradas {
            get {
                return this.piezasCompradasField;
            }
            set {
                this.piezasCompradasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ObsequiosEntregados {
            get {
                return this.obsequiosEntregadosField;
            }
            set {
                this.obsequiosEntregadosField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string ObsequiosPendientes {
            get {
                return this.obsequiosPendientesField;
            }
            set {
                this.obsequiosPendientesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string DescuentosMonto {
            get {
                return this.descuentosMontoField;
            }
            set {
                this.descuentosMontoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string DescuentosPorcentaje {
            get {
                return this.descuentosPorcentajeField;
            }
            set {
                this.descuentosPorcentajeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Programa {
            get {
                return this.programaField;
            }
            set {
                this.programaField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseStatementGralPatient", Namespace="http://tempuri.org/")]
    public class ResponseStatementGralPatient {

        private DetalleCompras2[] comprasField;

        private DetalleObsequios[] obsequiosField;

        private DetalleMontos montosField;

        private bool hayDetallesField;

        private string mensajeField;

        private bool isErrorField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public DetalleCompras2[] Compras {
            get {
                return this.comprasField;
            }
            set {
                this.comprasField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public DetalleObsequios[] Obsequios {
            get {
                return this.obsequiosField;
            }
            set {
                this.obsequiosField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public DetalleMontos Montos {
            get {
                return this.montosField;
            }
            set {
                this.montosField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool HayDetalles {
            get {
                return this.hayDetallesField;
            }
            set {
                this.hayDetallesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool IsError {
            get {
                return this.isErrorField;
            }
            set {
                this.isErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DetalleMontos", Namespace="http://tempuri.org/")]
    public class DetalleMontos {
        private string montoField;

        private string descuentoField;

        private string totalField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Monto {
            get {
                return this.montoField;
            }
            set {
                this.montoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Descuento {
            get {
                return this.descuentoField;
            }
            set {
                this.descuentoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Total {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="DetalleCompras2", Namespace="http://tempuri.org/")]
    public class DetalleCompras2 {
        
        private string fechaField;
        
        private string ticketField;
        
        private string sKUField;
        
        private string descripcionField;
        
        private string promocionField;
        
        private string compradasField;
        
        private string gratisField;
        
        private string montoField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Ticket {
            get {
                return this.ticketField;
            }
            set {
                this.ticketField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Promocion {
            get {
                return this.promocionField;
            }
            set {
                this.promocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Compradas {
            get {
                return this.compradasField;
            }
            set {
                this.compradasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string Gratis {
            get {
                return this.gratisField;
            }
            set {
                this.gratisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string Monto {
            get {
                return this.montoField;
            }
            set {
                this.montoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DetalleObsequios", Namespace="http://tempuri.org/")]
    public class DetalleObsequios {
        
        private string sKUField;
        
        private string descripcionField;
        
        private string promocionField;
        
        private string compradasField;
        
        private string gratisField;
        
        private string proximasField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Promocion {
            get {
                return this.promocionField;
            }
            set {
                this.promocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Compradas {
            get {
                return this.compradasField;
            }
            set {
                this.compradasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Gratis {
            get {
                return this.gratisField;
            }
            set {
                this.gratisField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Proximas {
            get {
                return this.proximasField;
            }
            set {
                this.proximasField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseBonus", Namespace="http://tempuri.org/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseBonusList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseBonusRFPList))]
    public class ResponseBonus {

        private string skuField;

        private long piezasPorComprarField;

        private long piezasGratisField;

        private long piezasAcumuladasField;

        private long piezasPendientesField;

        private double porcentajeDescuentoField;

        private decimal montoDescuentoField;

        private long tipoPrecioDescuentoField;

        private decimal precioFijoField;

        private double porcentajePuntosField;

        private decimal efectivoxPuntoField;

        private bool huboErrorField;

        private string mensajeErrorField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sku {
            get {
                return this.skuField;
            }
            set {
                this.skuField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long PiezasPorComprar {
            get {
                return this.piezasPorComprarField;
            }
            set {
                this.piezasPorComprarField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public long PiezasGratis {
            get {
                return this.piezasGratisField;
            }
            set {
                this.piezasGratisField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long PiezasAcumuladas {
            get {
                return this.piezasAcumuladasField;
            }
            set {
                this.piezasAcumuladasField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public long PiezasPendientes {
            get {
                return this.piezasPendientesField;
            }
            set {
                this.piezasPendientesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public double PorcentajeDescuento {
            get {
                return this.porcentajeDescuentoField;
            }
            set {
                this.porcentajeDescuentoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public decimal MontoDescuento {
            get {
                return this.montoDescuentoField;
            }
            set {
                this.montoDescuentoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public long TipoPrecioDescuento {
            get {
                return this.tipoPrecioDescuentoField;
            }
            set {
                this.tipoPrecioDescuentoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public decimal PrecioFijo {
            get {
                return this.precioFijoField;
            }
            set {
                this.precioFijoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public double PorcentajePuntos {
            get {
                return this.porcentajePuntosField;
            }
            set {
                this.porcentajePuntosField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public decimal EfectivoxPunto {
            get {
                return this.efectivoxPuntoField;
            }
            set {
                this.efectivoxPuntoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public bool HuboError {
            get {
                return this.huboErrorField;
            }
            set {
                this.huboErrorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string MensajeError {
            get {
                return this.mensajeErrorField;
            }
            set {
                this.mensajeErrorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseBonusList", Namespace="http://tempuri.org/")]
    public class ResponseBonusList : ResponseBonus {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseBonusRFPList", Namespace="http://tempuri.org/")]
    public class ResponseBonusRFPList : ResponseBonus {

        private GetPromocionResponseRFP promocionField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public GetPromocionResponseRFP Promocion {
            get {
                return this.promocionField;
            }
            set {
                this.promocionField = value;
            }
        }
    }
}
