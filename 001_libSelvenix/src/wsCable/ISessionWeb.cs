namespace wsCable
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsCable.ISessionWeb")]
    public interface ISessionWeb
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionWeb/Autenticacion", ReplyAction="http://tempuri.org/ISessionWeb/AutenticacionResponse")]
        InfoUser Autenticacion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionWeb/Autenticacion", ReplyAction="http://tempuri.org/ISessionWeb/AutenticacionResponse")]
        System.Threading.Tasks.Task<InfoUser> AutenticacionAsync();
    }
}
