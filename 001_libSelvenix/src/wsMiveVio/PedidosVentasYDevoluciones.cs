namespace wsMiveVio {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPromocionCurrentResponse", Namespace="http://tempuri.org/")]
    public partial class GetPromocionCurrentResponse {
        
        private bool HuboErrorField;
        
        private string ErrorMessageField;
        
        private PromocionActual PromocionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public PromocionActual Promocion {
            get {
                return this.PromocionField;
            }
            set {
                this.PromocionField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PromocionActual", Namespace="http://tempuri.org/")]
    public partial class PromocionActual {
        
        private string SkuField;
        
        private string PresentacionField;
        
        private string NombrePromocionField;
        
        private string Tipo_promocionField;
        
        private string VigenciaField;
        
        private string LaboratorioField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sku {
            get {
                return this.SkuField;
            }
            set {
                this.SkuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Presentacion {
            get {
                return this.PresentacionField;
            }
            set {
                this.PresentacionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string NombrePromocion {
            get {
                return this.NombrePromocionField;
            }
            set {
                this.NombrePromocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Tipo_promocion {
            get {
                return this.Tipo_promocionField;
            }
            set {
                this.Tipo_promocionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Vigencia {
            get {
                return this.VigenciaField;
            }
            set {
                this.VigenciaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Laboratorio {
            get {
                return this.LaboratorioField;
            }
            set {
                this.LaboratorioField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Pedido", Namespace="http://tempuri.org/")]
    public partial class Pedido {
        
        private string NoTarjetaField;
        
        private string CedulaProfesionalMedicoField;
        
        private string UsuarioField;
        
        private decimal TotalField;
        
        private string NoTicketField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string NoTarjeta {
            get {
                return this.NoTarjetaField;
            }
            set {
                this.NoTarjetaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string CedulaProfesionalMedico {
            get {
                return this.CedulaProfesionalMedicoField;
            }
            set {
                this.CedulaProfesionalMedicoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Usuario {
            get {
                return this.UsuarioField;
            }
            set {
                this.UsuarioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public decimal Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string NoTicket {
            get {
                return this.NoTicketField;
            }
            set {
                this.NoTicketField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PedidoArticulos", Namespace="http://tempuri.org/")]
    public partial class PedidoArticulos {
        
        private string SkuField;
        
        private decimal PrecioField;
        
        private decimal PrecioPOSField;
        
        private decimal PrecioFijoField;
        
        private decimal PorcentajeDescuentoField;
        
        private decimal MontoDescuentoField;
        
        private long PiezasPagadasField;
        
        private long PiezasGratisField;
        
        private decimal IVAField;
        
        private double PorcentajeIVAField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sku {
            get {
                return this.SkuField;
            }
            set {
                this.SkuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public decimal Precio {
            get {
                return this.PrecioField;
            }
            set {
                this.PrecioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public decimal PrecioPOS {
            get {
                return this.PrecioPOSField;
            }
            set {
                this.PrecioPOSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public decimal PrecioFijo {
            get {
                return this.PrecioFijoField;
            }
            set {
                this.PrecioFijoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public decimal PorcentajeDescuento {
            get {
                return this.PorcentajeDescuentoField;
            }
            set {
                this.PorcentajeDescuentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public decimal MontoDescuento {
            get {
                return this.MontoDescuentoField;
            }
            set {
                this.MontoDescuentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public long PiezasPagadas {
            get {
                return this.PiezasPagadasField;
            }
            set {
                this.PiezasPagadasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public long PiezasGratis {
            get {
                return this.PiezasGratisField;
            }
            set {
                this.PiezasGratisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public decimal IVA {
            get {
                return this.IVAField;
            }
            set {
                this.IVAField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public double PorcentajeIVA {
            get {
                return this.PorcentajeIVAField;
            }
            set {
                this.PorcentajeIVAField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseSales", Namespace="http://tempuri.org/")]
    public partial class ResponseSales {
        
        private string PedidoField;
        
        private long PuntosGeneradosField;
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        private ResponseSalesArticulos[] ArticulosPendientesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Pedido {
            get {
                return this.PedidoField;
            }
            set {
                this.PedidoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long PuntosGenerados {
            get {
                return this.PuntosGeneradosField;
            }
            set {
                this.PuntosGeneradosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool HuboError {
            get {
                return this.HuboErrorField;
            }
            set {
                this.HuboErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string MensajeError {
            get {
                return this.MensajeErrorField;
            }
            set {
                this.MensajeErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public ResponseSalesArticulos[] ArticulosPendientes {
            get {
                return this.ArticulosPendientesField;
            }
            set {
                this.ArticulosPendientesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseSalesArticulos", Namespace="http://tempuri.org/")]
    public partial class ResponseSalesArticulos {
        
        private string SkuField;
        
        private long PiezasPendientesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sku {
            get {
                return this.SkuField;
            }
            set {
                this.SkuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long PiezasPendientes {
            get {
                return this.PiezasPendientesField;
            }
            set {
                this.PiezasPendientesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseTarjetaV", Namespace="http://tempuri.org/")]
    public partial class ResponseTarjetaV {
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        private string MembresiaField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Membresia {
            get {
                return this.MembresiaField;
            }
            set {
                this.MembresiaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseMailMod", Namespace="http://tempuri.org/")]
    public partial class ResponseMailMod {
        
        private bool HuboErrorField;
        
        private string MensajeField;
        
        private string mailsField;
        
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
        public string Mensaje {
            get {
                return this.MensajeField;
            }
            set {
                this.MensajeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string mails {
            get {
                return this.mailsField;
            }
            set {
                this.mailsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelaPedido", Namespace="http://tempuri.org/")]
    public partial class CancelaPedido {
        
        private string NoTarjetaField;
        
        private string NoTicketField;
        
        private string NoPedidoField;
        
        private string UsuarioField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string NoTarjeta {
            get {
                return this.NoTarjetaField;
            }
            set {
                this.NoTarjetaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string NoTicket {
            get {
                return this.NoTicketField;
            }
            set {
                this.NoTicketField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string NoPedido {
            get {
                return this.NoPedidoField;
            }
            set {
                this.NoPedidoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Usuario {
            get {
                return this.UsuarioField;
            }
            set {
                this.UsuarioField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelProductList", Namespace="http://tempuri.org/")]
    public partial class CancelProductList {
        
        private string SkuField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sku {
            get {
                return this.SkuField;
            }
            set {
                this.SkuField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseCancela", Namespace="http://tempuri.org/")]
    public partial class ResponseCancela {
        
        private string PedidoField;
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Pedido {
            get {
                return this.PedidoField;
            }
            set {
                this.PedidoField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseReversa", Namespace="http://tempuri.org/")]
    public partial class ResponseReversa {
        
        private bool ReversaField;
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Reversa {
            get {
                return this.ReversaField;
            }
            set {
                this.ReversaField = value;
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
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://tempuri.org/", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseGetInfoDevolucionesProductos", Namespace="http://tempuri.org/")]
    public partial class ResponseGetInfoDevolucionesProductos {
        
        private InfoDevolucionProducto[] ProductosField;
        
        private bool HuboErrorField;
        
        private string MensajeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public InfoDevolucionProducto[] Productos {
            get {
                return this.ProductosField;
            }
            set {
                this.ProductosField = value;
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
        public string Mensaje {
            get {
                return this.MensajeField;
            }
            set {
                this.MensajeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoDevolucionProducto", Namespace="http://tempuri.org/")]
    public partial class InfoDevolucionProducto {
        
        private string SkuField;
        
        private bool AceptaDevolucionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sku {
            get {
                return this.SkuField;
            }
            set {
                this.SkuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool AceptaDevolucion {
            get {
                return this.AceptaDevolucionField;
            }
            set {
                this.AceptaDevolucionField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseGetInfoMessages", Namespace="http://tempuri.org/")]
    public partial class ResponseGetInfoMessages {
        
        private ArrayOfString InformacionField;
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ArrayOfString Informacion {
            get {
                return this.InformacionField;
            }
            set {
                this.InformacionField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseReposiciones", Namespace="http://tempuri.org/")]
    public partial class ResponseReposiciones {
        
        private bool HuboErrorField;
        
        private string MensajeErrorField;
        
        private Reposicion[] ReposicionesField;
        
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
        public Reposicion[] Reposiciones {
            get {
                return this.ReposicionesField;
            }
            set {
                this.ReposicionesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Reposicion", Namespace="http://tempuri.org/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseLogin))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseActivateCard))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseActivateCardWeb))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseValidateData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RequestActivarMedico))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseActivaMedico))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseInfoProductCard[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseInfoProductCard))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Tarjeta))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Cliente))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TarjetaVenta))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TelefonoInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Telefono[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Telefono))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseCodigoSMS))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InfoPaciente))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RequestUpdatePatient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseUpdatePatient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseStatementPatientProducts))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DetalleCompras[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DetalleCompras))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseStatementGralPatient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DetalleCompras2[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DetalleCompras2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DetalleObsequios[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DetalleObsequios))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DetalleMontos))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseBonus[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseBonus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BonusProductList[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BonusProductList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseBonusList[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseBonusList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Articulo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OferteoProducto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(eTipoPromocion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(eAfectaSobre))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPromocionesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPromocionesResponse0))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Promocion0[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Promocion0))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPromocionesResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Promocion[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Promocion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseFarmacia))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Farmacia[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Farmacia))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseEstadoCuentaP))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EstadoCuentaP[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EstadoCuentaP))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPromocionCurrentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PromocionActual))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Pedido))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PedidoArticulos[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PedidoArticulos))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseSales))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseSalesArticulos[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseSalesArticulos))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseTarjetaV))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseMailMod))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelaPedido))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelProductList[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelProductList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseCancela))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseReversa))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArrayOfString))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseGetInfoDevolucionesProductos))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InfoDevolucionProducto[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InfoDevolucionProducto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseGetInfoMessages))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseReposiciones))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Reposicion[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseCurpList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CedulasMedicos))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MedicosCedulas))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseColoniasList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InfoPacientecp))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseEstadosList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RequestTransferCard))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseTranferCard))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponsePoints))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponsePoint[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponsePoint))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseProgramasPoint))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProgramaPoint[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProgramaPoint))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseProductosSuman))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Productos_Acumular_Puntos[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Productos_Acumular_Puntos))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseProductosRedimen))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Productos_Redimir_Puntos[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Productos_Redimir_Puntos))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseInfoProductosPrograma))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Puntos[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Puntos))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPromocionResponseRFP))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseBonusRFPList[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponseBonusRFPList))]
    public partial class Reposicion {
        
        private object idField;
        
        private string idarticuloField;
        
        private string codigoField;
        
        private string descripcioncortoField;
        
        private long cantField;
        
        private decimal totdescField;
        
        private int statusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public object id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string idarticulo {
            get {
                return this.idarticuloField;
            }
            set {
                this.idarticuloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string descripcioncorto {
            get {
                return this.descripcioncortoField;
            }
            set {
                this.descripcioncortoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public long cant {
            get {
                return this.cantField;
            }
            set {
                this.cantField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public decimal totdesc {
            get {
                return this.totdescField;
            }
            set {
                this.totdescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}
