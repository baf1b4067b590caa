// Clases de datos que nombran los KnownType de Reposicion y los mensajes; sus miembros no aparecen en el codigo.
namespace wsMiveVio {
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseCurpList", Namespace="http://tempuri.org/")]
    public partial class ResponseCurpList {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CedulasMedicos", Namespace="http://tempuri.org/")]
    public partial class CedulasMedicos {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MedicosCedulas", Namespace="http://tempuri.org/")]
    public partial class MedicosCedulas {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseColoniasList", Namespace="http://tempuri.org/")]
    public partial class ResponseColoniasList {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoPacientecp", Namespace="http://tempuri.org/")]
    public partial class InfoPacientecp {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseEstadosList", Namespace="http://tempuri.org/")]
    public partial class ResponseEstadosList {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestTransferCard", Namespace="http://tempuri.org/")]
    public partial class RequestTransferCard {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseTranferCard", Namespace="http://tempuri.org/")]
    public partial class ResponseTranferCard {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponsePoints", Namespace="http://tempuri.org/")]
    public partial class ResponsePoints {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponsePoint", Namespace="http://tempuri.org/")]
    public partial class ResponsePoint {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseProgramasPoint", Namespace="http://tempuri.org/")]
    public partial class ResponseProgramasPoint {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ProgramaPoint", Namespace="http://tempuri.org/")]
    public partial class ProgramaPoint {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseProductosSuman", Namespace="http://tempuri.org/")]
    public partial class ResponseProductosSuman {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Productos_Acumular_Puntos", Namespace="http://tempuri.org/")]
    public partial class Productos_Acumular_Puntos {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseProductosRedimen", Namespace="http://tempuri.org/")]
    public partial class ResponseProductosRedimen {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Productos_Redimir_Puntos", Namespace="http://tempuri.org/")]
    public partial class Productos_Redimir_Puntos {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseInfoProductosPrograma", Namespace="http://tempuri.org/")]
    public partial class ResponseInfoProductosPrograma {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Puntos", Namespace="http://tempuri.org/")]
    public partial class Puntos {
    }
}
