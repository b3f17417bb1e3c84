// Client side of the update server's operations that hand out the news (of the versions in a range,
// or a page of them) and take a certificate request (the server is a host we lack): a contract of the same service, reached on the client's endpoint.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace TORDALOR.UpdateServiceProxy
{
    /// <summary>
    /// Новость о версии программы
    /// </summary>
    [DataContract]
    public class NewsItemEx
    {
        /// <summary>
        /// With no Namespace on DataContract, these members travel in the namespace derived from
        /// the CLR namespace TORDALOR.UpdateServiceProxy, and the server's types must use that same
        /// namespace.
        /// </summary>
        [DataMember] public Version ProductVersion { get; set; }
        /// <summary>
        /// Nullable, so a news item with no release date comes back as null rather than as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember] public DateTime? ReleaseDate { get; set; }
        [DataMember] public DateTime PublishDate { get; set; }
        /// <summary>
        /// Sent alongside PublishDate. The client receives both as the server set them and never
        /// derives one from the other.
        /// </summary>
        [DataMember] public DateTime PublishDateUTC { get; set; }
        [DataMember] public DateTime ExpirationDate { get; set; }
        [DataMember] public string Title { get; set; }
        [DataMember] public string Text { get; set; }
    }

    public partial class NewsItem
    {
        [DataMember] public string Title { get; set; }
        [DataMember] public string Text { get; set; }
        [DataMember] public DateTime PublishDate { get; set; }
    }

    /// <summary>
    /// Контактные данные с запросом на сертификат
    /// </summary>
    [DataContract]
    public class ContactInfo
    {
        [DataMember] public string Person { get; set; }
        [DataMember] public string Phone { get; set; }
        /// <summary>
        /// Raw request bytes. SerializeToStream writes them as base64 text inside the XML.
        /// </summary>
        [DataMember] public byte[] Request { get; set; }

        /// <summary>
        /// Записывает контактные данные в поток в виде xml.
        /// </summary>
        public void SerializeToStream(Stream stream)
        {
            // Uses XmlSerializer, not the data contract serializer, so element names come from the
            // property names and the DataMember attributes play no part. The stream is left open
            // and positioned after the XML, so a caller that sends it on must rewind it first.
            new XmlSerializer(typeof(ContactInfo)).Serialize(stream, this);
        }
    }
}

namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    /// <summary>
    /// Страница новостей и общее число новостей
    /// </summary>
    [DataContract]
    public class NewsInfo {
        [DataMember] public TORDALOR.UpdateServiceProxy.NewsItem[] NewsItems { get; set; }
        /// <summary>
        /// Counts all matching news, not just this page. For example, TotalCount 45 with take 20
        /// means three pages.
        /// </summary>
        [DataMember] public int TotalCount { get; set; }
    }
    
    [ServiceContract(Name = "IUpdateService", ConfigurationName = "UpdateServiceReference.IUpdateService")]
    public interface IWhatNewByVersionService {
        
        /// <summary>
        /// Begin and End form one operation. End carries no OperationContract attribute, as the
        /// asynchronous pattern requires.
        /// </summary>
        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IUpdateService/WhatNewByVersionEx", ReplyAction = "http://tempuri.org/IUpdateService/WhatNewByVersionExResponse")]
        IAsyncResult BeginWhatNewByVersionEx(string productName, Version fromVersion, Version toVersion, AsyncCallback callback, object asyncState);
        
        TORDALOR.UpdateServiceProxy.NewsItemEx[] EndWhatNewByVersionEx(IAsyncResult result);
        
        /// <summary>
        /// skip and take reach the server unchanged, and a null toDate is sent as null.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IUpdateService/WhatNewByDatePaged", ReplyAction = "http://tempuri.org/IUpdateService/WhatNewByDatePagedResponse")]
        NewsInfo WhatNewByDatePaged(string productName, DateTime fromDate, int skip, int take, DateTime? toDate);
        
        /// <summary>
        /// A single Stream parameter makes the stream the whole message body, read from its current
        /// position.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IUpdateService/PushCertRequest2", ReplyAction = "http://tempuri.org/IUpdateService/PushCertRequest2Response")]
        void PushCertRequest2(Stream request);
    }
    
    public partial class UpdateServiceClient {
        
        private IWhatNewByVersionService _whatNewByVersion;
        
        private IWhatNewByVersionService WhatNewByVersion {
            get {
                // Cached on first use, so BeginWhatNewByVersionEx and EndWhatNewByVersionEx reach
                // the same channel, which End needs in order to match the IAsyncResult it is
                // given.
                return _whatNewByVersion ?? (_whatNewByVersion = new ChannelFactory<IWhatNewByVersionService>(Endpoint.Binding, Endpoint.Address).CreateChannel());
            }
        }
        
        public IAsyncResult BeginWhatNewByVersionEx(string productName, Version fromVersion, Version toVersion, AsyncCallback callback, object asyncState) {
            return WhatNewByVersion.BeginWhatNewByVersionEx(productName, fromVersion, toVersion, callback, asyncState);
        }
        
        public TORDALOR.UpdateServiceProxy.NewsItemEx[] EndWhatNewByVersionEx(IAsyncResult result) {
            return WhatNewByVersion.EndWhatNewByVersionEx(result);
        }
        
        public NewsInfo WhatNewByDatePaged(string productName, DateTime fromDate, int skip, int take, DateTime? toDate) {
            return WhatNewByVersion.WhatNewByDatePaged(productName, fromDate, skip, take, toDate);
        }
        
        public void PushCertRequest2(Stream request) {
            WhatNewByVersion.PushCertRequest2(request);
        }
    }
}
