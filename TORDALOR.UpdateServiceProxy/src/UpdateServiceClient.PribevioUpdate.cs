// Client side of the update server's operations for the social fund (the server is a host we lack):
// the sick-leave service certificate and the conversion of form 4 into a spreadsheet, a contract of
// the same service, reached on the client's endpoint.
using System.IO;
using System.ServiceModel;

namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    [ServiceContract(Name = "IUpdateService", ConfigurationName = "UpdateServiceReference.IUpdateService")]
    public interface IPribevioUpdateService {
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetPribevioElnServiceCertThumbprint", ReplyAction = "http://tempuri.org/IUpdateService/GetPribevioElnServiceCertThumbprintResponse")]
        string GetPribevioElnServiceCertThumbprint();
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetPribevioElnServiceCert", ReplyAction = "http://tempuri.org/IUpdateService/GetPribevioElnServiceCertResponse")]
        byte[] GetPribevioElnServiceCert();
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/ConvertForm4PribevioFromXmlToXls", ReplyAction = "http://tempuri.org/IUpdateService/ConvertForm4PribevioFromXmlToXlsResponse")]
        Stream ConvertForm4PribevioFromXmlToXls(Stream xml);
    }
    
    public partial class UpdateServiceClient {
        
        private IPribevioUpdateService _pribevioUpdate;
        
        private IPribevioUpdateService PribevioUpdate {
            get {
                return _pribevioUpdate ?? (_pribevioUpdate = new ChannelFactory<IPribevioUpdateService>(Endpoint.Binding, Endpoint.Address).CreateChannel());
            }
        }
        
        public string GetPribevioElnServiceCertThumbprint() { return PribevioUpdate.GetPribevioElnServiceCertThumbprint(); }
        
        public byte[] GetPribevioElnServiceCert() { return PribevioUpdate.GetPribevioElnServiceCert(); }
        
        public Stream ConvertForm4PribevioFromXmlToXls(Stream xml) { return PribevioUpdate.ConvertForm4PribevioFromXmlToXls(xml); }
    }
}
