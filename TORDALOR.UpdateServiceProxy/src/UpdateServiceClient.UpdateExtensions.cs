// Client side of the update server's operations that hand out update extensions, such as the statistics
// form templates (the server is a host we lack): a contract of the same service, reached on the client's endpoint.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel;

namespace TORDALOR.UpdateServiceProxy
{
    /// <summary>
    /// Вид расширения, раздаваемого сервером обновлений
    /// </summary>
    [DataContract]
    public enum UpdateExtensionId
    {
        /// <summary>
        /// Шаблоны форм статистической отчетности
        /// </summary>
        [EnumMember]
        Templates,

        /// <summary>
        /// Шаблоны налоговых форм
        /// </summary>
        [EnumMember]
        TaxForm,
    }

    /// <summary>
    /// Описание файла расширения: имя, размер и хеш содержимого
    /// </summary>
    [DataContract]
    public partial class UpdateExtensionInfo
    {
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public long FileSize { get; set; }

        [DataMember]
        public string FileHash { get; set; }

        /// <summary>
        /// Описание локального файла; хеш — MD5 содержимого в Base64.
        /// </summary>
        public static UpdateExtensionInfo Create(string fileName, long fileSize, byte[] content)
        {
            using (var md5 = MD5.Create())
            {
                return new UpdateExtensionInfo
                {
                    FileName = fileName,
                    FileSize = fileSize,
                    FileHash = content == null ? null : Convert.ToBase64String(md5.ComputeHash(content))
                };
            }
        }
    }

    /// <summary>
    /// Файлы расширений равны, если совпадают имя (без учета регистра), размер и хеш.
    /// </summary>
    public class UpdateExtensionInfoEqualityComparer : IEqualityComparer<UpdateExtensionInfo>
    {
        public bool Equals(UpdateExtensionInfo x, UpdateExtensionInfo y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;

            return string.Equals(x.FileName, y.FileName, StringComparison.OrdinalIgnoreCase)
                && x.FileSize == y.FileSize
                && string.Equals(x.FileHash, y.FileHash, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(UpdateExtensionInfo obj)
        {
            return obj.FileName == null ? 0 : obj.FileName.ToUpperInvariant().GetHashCode();
        }
    }
}

namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    [ServiceContract(Name = "IUpdateService", ConfigurationName = "UpdateServiceReference.IUpdateService")]
    public interface IUpdateExtensionsService {
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetUpdateExtensions", ReplyAction = "http://tempuri.org/IUpdateService/GetUpdateExtensionsResponse")]
        TORDALOR.UpdateServiceProxy.UpdateExtensionInfo[] GetUpdateExtensions(TORDALOR.UpdateServiceProxy.UpdateExtensionId extensionId);
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetUpdateExtentsionZipContent", ReplyAction = "http://tempuri.org/IUpdateService/GetUpdateExtentsionZipContentResponse")]
        TORDALOR.UpdateServiceProxy.UpdateContent GetUpdateExtentsionZipContent(TORDALOR.UpdateServiceProxy.UpdateExtensionId extensionId, TORDALOR.UpdateServiceProxy.UpdateExtensionInfo extension, long offset);
    }
    
    public partial class UpdateServiceClient {
        
        private IUpdateExtensionsService _updateExtensions;
        
        private IUpdateExtensionsService UpdateExtensions {
            get {
                return _updateExtensions ?? (_updateExtensions = new ChannelFactory<IUpdateExtensionsService>(Endpoint.Binding, Endpoint.Address).CreateChannel());
            }
        }
        
        public TORDALOR.UpdateServiceProxy.UpdateExtensionInfo[] GetUpdateExtensions(TORDALOR.UpdateServiceProxy.UpdateExtensionId extensionId) { return UpdateExtensions.GetUpdateExtensions(extensionId); }
        
        public TORDALOR.UpdateServiceProxy.UpdateContent GetUpdateExtentsionZipContent(TORDALOR.UpdateServiceProxy.UpdateExtensionId extensionId, TORDALOR.UpdateServiceProxy.UpdateExtensionInfo extension, long offset) { return UpdateExtensions.GetUpdateExtentsionZipContent(extensionId, extension, offset); }
    }
}
