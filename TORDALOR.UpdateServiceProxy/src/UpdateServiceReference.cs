// Service contract and client of the UpdateService reference (the update server): the operations that its callers use.
namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UpdateServiceReference.IUpdateService")]
    public interface IUpdateService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/Ping", ReplyAction="http://tempuri.org/IUpdateService/PingResponse")]
        void Ping();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UpdateServiceClient : System.ServiceModel.ClientBase<TORDALOR.UpdateServiceProxy.UpdateServiceReference.IUpdateService>, TORDALOR.UpdateServiceProxy.UpdateServiceReference.IUpdateService {
        
        public UpdateServiceClient() {
        }
        
        public UpdateServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public void Ping() { base.Channel.Ping(); }
    }
}
