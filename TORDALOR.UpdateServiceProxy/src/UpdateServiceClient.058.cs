// Client side of the update server's operation that hands out the news of the versions in a range
// (the server is a host we lack): a contract of the same service, reached on the client's endpoint.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TORDALOR.UpdateServiceProxy
{
    /// <summary>
    /// Новость о версии программы
    /// </summary>
    [DataContract]
    public class NewsItemEx
    {
        [DataMember] public Version ProductVersion { get; set; }
        [DataMember] public DateTime? ReleaseDate { get; set; }
        [DataMember] public DateTime PublishDate { get; set; }
        [DataMember] public DateTime PublishDateUTC { get; set; }
        [DataMember] public DateTime ExpirationDate { get; set; }
        [DataMember] public string Title { get; set; }
        [DataMember] public string Text { get; set; }
    }
}

namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    [ServiceContract(Name = "IUpdateService", ConfigurationName = "UpdateServiceReference.IUpdateService")]
    public interface IWhatNewByVersionService {
        
        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IUpdateService/WhatNewByVersionEx", ReplyAction = "http://tempuri.org/IUpdateService/WhatNewByVersionExResponse")]
        IAsyncResult BeginWhatNewByVersionEx(string productName, Version fromVersion, Version toVersion, AsyncCallback callback, object asyncState);
        
        TORDALOR.UpdateServiceProxy.NewsItemEx[] EndWhatNewByVersionEx(IAsyncResult result);
    }
    
    public partial class UpdateServiceClient {
        
        private IWhatNewByVersionService _whatNewByVersion;
        
        private IWhatNewByVersionService WhatNewByVersion {
            get {
                return _whatNewByVersion ?? (_whatNewByVersion = new ChannelFactory<IWhatNewByVersionService>(Endpoint.Binding, Endpoint.Address).CreateChannel());
            }
        }
        
        public IAsyncResult BeginWhatNewByVersionEx(string productName, Version fromVersion, Version toVersion, AsyncCallback callback, object asyncState) {
            return WhatNewByVersion.BeginWhatNewByVersionEx(productName, fromVersion, toVersion, callback, asyncState);
        }
        
        public TORDALOR.UpdateServiceProxy.NewsItemEx[] EndWhatNewByVersionEx(IAsyncResult result) {
            return WhatNewByVersion.EndWhatNewByVersionEx(result);
        }
    }
}
