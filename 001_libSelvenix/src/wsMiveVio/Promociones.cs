namespace wsMiveVio {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPromocionResponseRFP", Namespace="http://tempuri.org/")]
    public class GetPromocionResponseRFP {
        
        private string presentacionField;
        
        private string nombrePromocionField;
        
        private string fechaInicioField;
        
        private string fechaFinField;
        
        private string tipoPromocionField;
        
        private int compraXField;
        
        private int gratisYField;
        
        private decimal porcentajeDesctoField;
        
        private decimal precioFijoField;
        
        private decimal montoDesctoField;
        
        private string politicasField;
        
        private int externoField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Presentacion {
            get {
                return this.presentacionField;
            }
            set {
                this.presentacionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string NombrePromocion {
            get {
                return this.nombrePromocionField;
            }
            set {
                this.nombrePromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string FechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string TipoPromocion {
            get {
                return this.tipoPromocionField;
            }
            set {
                this.tipoPromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int CompraX {
            get {
                return this.compraXField;
            }
            set {
                this.compraXField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int GratisY {
            get {
                return this.gratisYField;
            }
            set {
                this.gratisYField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public decimal PorcentajeDescto {
            get {
                return this.porcentajeDesctoField;
            }
            set {
                this.porcentajeDesctoField = value;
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
        public decimal MontoDescto {
            get {
                return this.montoDesctoField;
            }
            set {
                this.montoDesctoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string Politicas {
            get {
                return this.politicasField;
            }
            set {
                this.politicasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public int Externo {
            get {
                return this.externoField;
            }
            set {
                this.externoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BonusProductList", Namespace="http://tempuri.org/")]
    public class BonusProductList {
        
        private string skuField;
        
        private long piezasField;
        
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
        public long Piezas {
            get {
                return this.piezasField;
            }
            set {
                this.piezasField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Articulo", Namespace="http://tempuri.org/")]
    public class Articulo {
        
        private long idField;
        
        private string codigoField;
        
        private string codigoalternoField;
        
        private string codigoEANField;
        
        private string descripcioncortoField;
        
        private string descripcionlargaField;
        
        private string laboratorioField;
        
        private System.DateTime fechaaltaField;
        
        private System.DateTime fechavigenciaField;
        
        private string marcaField;
        
        private decimal preciodistribuidorField;
        
        private decimal preciodescField;
        
        private System.DateTime fechainiciooferteoField;
        
        private System.DateTime fechafinoferteoField;
        
        private long duracionField;
        
        private long requiererecetaField;
        
        private bool statusField;
        
        private string usuario_createField;
        
        private System.DateTime fecha_createField;
        
        private OferteoProducto OferteoProductoField;
        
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
        public string codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string codigoalterno {
            get {
                return this.codigoalternoField;
            }
            set {
                this.codigoalternoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string codigoEAN {
            get {
                return this.codigoEANField;
            }
            set {
                this.codigoEANField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string descripcioncorto {
            get {
                return this.descripcioncortoField;
            }
            set {
                this.descripcioncortoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string descripcionlarga {
            get {
                return this.descripcionlargaField;
            }
            set {
                this.descripcionlargaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string laboratorio {
            get {
                return this.laboratorioField;
            }
            set {
                this.laboratorioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.DateTime fechaalta {
            get {
                return this.fechaaltaField;
            }
            set {
                this.fechaaltaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.DateTime fechavigencia {
            get {
                return this.fechavigenciaField;
            }
            set {
                this.fechavigenciaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string marca {
            get {
                return this.marcaField;
            }
            set {
                this.marcaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public decimal preciodistribuidor {
            get {
                return this.preciodistribuidorField;
            }
            set {
                this.preciodistribuidorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public decimal preciodesc {
            get {
                return this.preciodescField;
            }
            set {
                this.preciodescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.DateTime fechainiciooferteo {
            get {
                return this.fechainiciooferteoField;
            }
            set {
                this.fechainiciooferteoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public System.DateTime fechafinoferteo {
            get {
                return this.fechafinoferteoField;
            }
            set {
                this.fechafinoferteoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public long duracion {
            get {
                return this.duracionField;
            }
            set {
                this.duracionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public long requierereceta {
            get {
                return this.requiererecetaField;
            }
            set {
                this.requiererecetaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public bool status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string usuario_create {
            get {
                return this.usuario_createField;
            }
            set {
                this.usuario_createField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public System.DateTime fecha_create {
            get {
                return this.fecha_createField;
            }
            set {
                this.fecha_createField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public OferteoProducto OferteoProducto {
            get {
                return this.OferteoProductoField;
            }
            set {
                this.OferteoProductoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OferteoProducto", Namespace="http://tempuri.org/")]
    public class OferteoProducto {
        
        private long iDField;
        
        private string codigoField;
        
        private string descripcionField;
        
        private System.DateTime fechaInicioField;
        
        private System.DateTime fechaFinField;
        
        private double porcentajeDescuentoField;
        
        private decimal precioFijoField;
        
        private long compraXField;
        
        private long llevaYField;
        
        private double porcentajePuntosField;
        
        private decimal precioPuntosField;
        
        private decimal montoDescuentoField;
        
        private long tipoPrecioDescuentoField;
        
        private eTipoPromocion tipoPromocionField;
        
        private eAfectaSobre afectaSobreField;
        
        private bool huboErrorField;
        
        private string mensajeErrorField;
        
        private string skuObsequioField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.DateTime FechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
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
        public decimal PrecioFijo {
            get {
                return this.precioFijoField;
            }
            set {
                this.precioFijoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public long CompraX {
            get {
                return this.compraXField;
            }
            set {
                this.compraXField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public long LlevaY {
            get {
                return this.llevaYField;
            }
            set {
                this.llevaYField = value;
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
        public decimal PrecioPuntos {
            get {
                return this.precioPuntosField;
            }
            set {
                this.precioPuntosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public decimal MontoDescuento {
            get {
                return this.montoDescuentoField;
            }
            set {
                this.montoDescuentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public long TipoPrecioDescuento {
            get {
                return this.tipoPrecioDescuentoField;
            }
            set {
                this.tipoPrecioDescuentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public eTipoPromocion TipoPromocion {
            get {
                return this.tipoPromocionField;
            }
            set {
                this.tipoPromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public eAfectaSobre AfectaSobre {
            get {
                return this.afectaSobreField;
            }
            set {
                this.afectaSobreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public bool HuboError {
            get {
                return this.huboErrorField;
            }
            set {
                this.huboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string MensajeError {
            get {
                return this.mensajeErrorField;
            }
            set {
                this.mensajeErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string SkuObsequio {
            get {
                return this.skuObsequioField;
            }
            set {
                this.skuObsequioField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPromocionesRequest", Namespace="http://tempuri.org/")]
    public class GetPromocionesRequest {
        
        private string usuarioField;
        
        private string passwordField;
        
        private string codigoCadenaField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Usuario {
            get {
                return this.usuarioField;
            }
            set {
                this.usuarioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string CodigoCadena {
            get {
                return this.codigoCadenaField;
            }
            set {
                this.codigoCadenaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPromocionesResponse0", Namespace="http://tempuri.org/")]
    public class GetPromocionesResponse0 {
        
        private bool huboErrorField;
        
        private string errorMessageField;
        
        private Promocion0[] promocionesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.huboErrorField;
            }
            set {
                this.huboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Promocion0[] Promociones {
            get {
                return this.promocionesField;
            }
            set {
                this.promocionesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Promocion0", Namespace="http://tempuri.org/")]
    public class Promocion0 {
        
        private string skuField;
        
        private string presentacionField;
        
        private int idPromocionField;
        
        private string nombrePromocionField;
        
        private string fechaInicioField;
        
        private string fechaFinField;
        
        private int idTipoPromocionField;
        
        private string tipoPromocionField;
        
        private int compraXField;
        
        private int gratisYField;
        
        private decimal porcentajeDesctoField;
        
        private decimal precioFijoField;
        
        private decimal montoDesctoField;
        
        private string politicasField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sku {
            get {
                return this.skuField;
            }
            set {
                this.skuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Presentacion {
            get {
                return this.presentacionField;
            }
            set {
                this.presentacionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int IdPromocion {
            get {
                return this.idPromocionField;
            }
            set {
                this.idPromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string NombrePromocion {
            get {
                return this.nombrePromocionField;
            }
            set {
                this.nombrePromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string FechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int IdTipoPromocion {
            get {
                return this.idTipoPromocionField;
            }
            set {
                this.idTipoPromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string TipoPromocion {
            get {
                return this.tipoPromocionField;
            }
            set {
                this.tipoPromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int CompraX {
            get {
                return this.compraXField;
            }
            set {
                this.compraXField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int GratisY {
            get {
                return this.gratisYField;
            }
            set {
                this.gratisYField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public decimal PorcentajeDescto {
            get {
                return this.porcentajeDesctoField;
            }
            set {
                this.porcentajeDesctoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public decimal PrecioFijo {
            get {
                return this.precioFijoField;
            }
            set {
                this.precioFijoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public decimal MontoDescto {
            get {
                return this.montoDesctoField;
            }
            set {
                this.montoDesctoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string Politicas {
            get {
                return this.politicasField;
            }
            set {
                this.politicasField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPromocionesResponse", Namespace="http://tempuri.org/")]
    public class GetPromocionesResponse {
        
        private bool huboErrorField;
        
        private string errorMessageField;
        
        private Promocion[] promocionesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.huboErrorField;
            }
            set {
                this.huboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Promocion[] Promociones {
            get {
                return this.promocionesField;
            }
            set {
                this.promocionesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Promocion", Namespace="http://tempuri.org/")]
    public class Promocion {
        
        private string skuField;
        
        private string presentacionField;
        
        private string nombrePromocionField;
        
        private string fechaFinField;
        
        private string tipoPromocionField;
        
        private string politicasField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sku {
            get {
                return this.skuField;
            }
            set {
                this.skuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Presentacion {
            get {
                return this.presentacionField;
            }
            set {
                this.presentacionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string NombrePromocion {
            get {
                return this.nombrePromocionField;
            }
            set {
                this.nombrePromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string FechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string TipoPromocion {
            get {
                return this.tipoPromocionField;
            }
            set {
                this.tipoPromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Politicas {
            get {
                return this.politicasField;
            }
            set {
                this.politicasField = value;
            }
        }
    }
}
