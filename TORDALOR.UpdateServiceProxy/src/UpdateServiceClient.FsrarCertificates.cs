// Client side of the update server's operations that hand out the alcohol register's certificates
// (the server is a host we lack): a contract of the same service, reached on the client's endpoint.
using System.ServiceModel;

namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    /// <summary>
    /// A separate contract under the same IUpdateService name; each member reaches one server
    /// operation through its Action string.
    /// </summary>
    [ServiceContract(Name = "IUpdateService", ConfigurationName = "UpdateServiceReference.IUpdateService")]
    public interface IFsrarCertificatesService {
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetFsrarCertThumbprint", ReplyAction = "http://tempuri.org/IUpdateService/GetFsrarCertThumbprintResponse")]
        string GetFsrarCertThumbprint();
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetExecutiveAuthorityCertThumbprint", ReplyAction = "http://tempuri.org/IUpdateService/GetExecutiveAuthorityCertThumbprintResponse")]
        string GetExecutiveAuthorityCertThumbprint();
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetFsrarCert", ReplyAction = "http://tempuri.org/IUpdateService/GetFsrarCertResponse")]
        byte[] GetFsrarCert();
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetExecutiveAuthorityCert", ReplyAction = "http://tempuri.org/IUpdateService/GetExecutiveAuthorityCertResponse")]
        byte[] GetExecutiveAuthorityCert();
    }
    
    public partial class UpdateServiceClient {
        
        private IFsrarCertificatesService _fsrarCertificates;
        
        /// <summary>
        /// Created on first use and reused afterwards. It is kept apart from the channels held for
        /// the company-info and news contracts, although each is built from the same
        /// Endpoint.Binding and Endpoint.Address.
        /// </summary>
        private IFsrarCertificatesService FsrarCertificates {
            get {
                return _fsrarCertificates ?? (_fsrarCertificates = new ChannelFactory<IFsrarCertificatesService>(Endpoint.Binding, Endpoint.Address).CreateChannel());
            }
        }
        
        /// <summary>
        /// Returns the thumbprint string exactly as the service sends it; nothing here checks it
        /// against a certificate.
        /// </summary>
        public string GetFsrarCertThumbprint() { return FsrarCertificates.GetFsrarCertThumbprint(); }
        
        public string GetExecutiveAuthorityCertThumbprint() { return FsrarCertificates.GetExecutiveAuthorityCertThumbprint(); }
        
        /// <summary>
        /// Returns the raw bytes of the reply; interpreting them is left to the caller.
        /// </summary>
        public byte[] GetFsrarCert() { return FsrarCertificates.GetFsrarCert(); }
        
        public byte[] GetExecutiveAuthorityCert() { return FsrarCertificates.GetExecutiveAuthorityCert(); }
    }
}
