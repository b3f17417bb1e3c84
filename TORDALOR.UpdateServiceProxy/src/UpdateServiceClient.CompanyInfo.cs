// Client side of the update server's operation that hands out a company's data from its register
// extract (the server is a host we lack): a contract of the same service, reached on the client's endpoint.
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    /// <summary>
    /// The namespace must match the one the service uses for these types. Members travel under
    /// their property names, so renaming a property or changing this string stops that data from
    /// binding.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/TORDALOR.UpdateService")]
    public class RouteInfo {
        [DataMember] public bool isMain { get; set; }
        [DataMember] public string Kpp { get; set; }
        [DataMember] public string TaxCode { get; set; }
    }
    
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/TORDALOR.UpdateService")]
    public class CompanyData {
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public string MiddleName { get; set; }
        [DataMember] public string Ogrn { get; set; }
        [DataMember] public string OrgFullName { get; set; }
        [DataMember] public string OrgShortName { get; set; }
        [DataMember] public List<string> OKPOs { get; set; }
        [DataMember] public List<string> PfrRegNumbers { get; set; }
        [DataMember] public List<string> PribevioRegNumbers { get; set; }
        [DataMember] public List<RouteInfo> TaxRoutes { get; set; }
    }
    
    /// <summary>
    /// Shares the IUpdateService name with the service, so each Action string below must match the
    /// server's operation exactly for the call to be dispatched.
    /// </summary>
    [ServiceContract(Name = "IUpdateService", ConfigurationName = "UpdateServiceReference.IUpdateService")]
    public interface ICompanyInfoService {
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetCompanyInfoFromStatement", ReplyAction = "http://tempuri.org/IUpdateService/GetCompanyInfoFromStatementResponse")]
        CompanyData GetCompanyInfoFromStatement(string inn);
    }
    
    public partial class UpdateServiceClient {
        
        private ICompanyInfoService _companyInfo;
        
        /// <summary>
        /// Builds the channel on first use from the client's current binding and address, then
        /// keeps it. A later change to Endpoint does not reach a channel that already exists.
        /// </summary>
        private ICompanyInfoService CompanyInfo {
            get {
                return _companyInfo ?? (_companyInfo = new ChannelFactory<ICompanyInfoService>(Endpoint.Binding, Endpoint.Address).CreateChannel());
            }
        }
        
        /// <summary>
        /// Passes inn straight to the service. If the reply omits a list member, that list comes
        /// back null rather than empty.
        /// </summary>
        public CompanyData GetCompanyInfoFromStatement(string inn) { return CompanyInfo.GetCompanyInfoFromStatement(inn); }
    }
}
