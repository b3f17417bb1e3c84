// Client side of the update server's operation that turns a Word report into PDF (the server is a host we
// lack): a contract of the same service, reached on the client's endpoint.
using System.ServiceModel;

namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    [ServiceContract(Name = "IUpdateService", ConfigurationName = "UpdateServiceReference.IUpdateService")]
    public interface IConvertFormWordToPdfService {
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/ConvertFormWordToPdf", ReplyAction = "http://tempuri.org/IUpdateService/ConvertFormWordToPdfResponse")]
        byte[] ConvertFormWordToPdf(byte[] wordContent);
    }
    
    public partial class UpdateServiceClient {
        
        private IConvertFormWordToPdfService _convertFormWordToPdf;
        
        private IConvertFormWordToPdfService ConvertFormWordToPdfService {
            get {
                return _convertFormWordToPdf ?? (_convertFormWordToPdf = new ChannelFactory<IConvertFormWordToPdfService>(Endpoint.Binding, Endpoint.Address).CreateChannel());
            }
        }
        
        /// <summary>
        /// The PDF of the Word document <paramref name="wordContent"/>, made by the server.
        /// </summary>
        public byte[] ConvertFormWordToPdf(byte[] wordContent) { return ConvertFormWordToPdfService.ConvertFormWordToPdf(wordContent); }
    }
}
