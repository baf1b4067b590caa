namespace wsMiveVio {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseEstadoCuentaP", Namespace="http://tempuri.org/")]
    public class ResponseEstadoCuentaP {
        
        private bool huboErrorField;
        
        private string mensajeField;
        
        private EstadoCuentaP[] listadoField;
        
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
        public string Mensaje {
            get {
                return this.mensajeField;
            }
            set {
                this.mensajeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public EstadoCuentaP[] Listado {
            get {
                return this.listadoField;
            }
            set {
                this.listadoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EstadoCuentaP", Namespace="http://tempuri.org/")]
    public class EstadoCuentaP {
        
        private string fechaField;
        
        private string nombrefarmaciaField;
        
        private string noticketField;
        
        private double precioField;
        
        private int puntosgeneradosField;
        
        private int puntosusadosField;
        
        private double precio_aField;
        
        private double preciodescField;
        
        private int anuladosField;
        
        private string productoField;
        
        private int piezapagadasField;
        
        private int piezaobsequioField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string nombrefarmacia {
            get {
                return this.nombrefarmaciaField;
            }
            set {
                this.nombrefarmaciaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string noticket {
            get {
                return this.noticketField;
            }
            set {
                this.noticketField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double precio {
            get {
                return this.precioField;
            }
            set {
                this.precioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int puntosgenerados {
            get {
                return this.puntosgeneradosField;
            }
            set {
                this.puntosgeneradosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int puntosusados {
            get {
                return this.puntosusadosField;
            }
            set {
                this.puntosusadosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public double precio_a {
            get {
                return this.precio_aField;
            }
            set {
                this.precio_aField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public double preciodesc {
            get {
                return this.preciodescField;
            }
            set {
                this.preciodescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int anulados {
            get {
                return this.anuladosField;
            }
            set {
                this.anuladosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string producto {
            get {
                return this.productoField;
            }
            set {
                this.productoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int piezapagadas {
            get {
                return this.piezapagadasField;
            }
            set {
                this.piezapagadasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public int piezaobsequio {
            get {
                return this.piezaobsequioField;
            }
            set {
                this.piezaobsequioField = value;
            }
        }
    }
}
