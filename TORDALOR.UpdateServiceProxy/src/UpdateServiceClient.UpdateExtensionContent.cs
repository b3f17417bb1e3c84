// Client side of the update server's operation that hands out a tax form template file as it is (the server
// is a host we lack), and the local index of downloaded templates: a contract of the same service, reached on
// the client's endpoint.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;

namespace TORDALOR.UpdateServiceProxy
{
    public partial class UpdateExtensionInfo
    {
        /// <summary>
        /// Описания всех файлов каталога, прошедших отбор.
        /// </summary>
        public static UpdateExtensionInfo[] CreateMany(string directory, Func<FileInfo, bool> filter)
        {
            return new DirectoryInfo(directory).GetFiles()
                .Where(filter)
                .Select(f => Create(f.Name, f.Length, File.ReadAllBytes(f.FullName)))
                .ToArray();
        }

        /// <summary>
        /// Читает список описаний из файла; при отсутствии файла и <paramref name="emptyIfMissing"/> дает пустой список.
        /// </summary>
        public static IEnumerable<UpdateExtensionInfo> LoadXml(string fileName, bool emptyIfMissing)
        {
            if (emptyIfMissing && !File.Exists(fileName))
                return new UpdateExtensionInfo[0];

            using (var stream = File.OpenRead(fileName))
            {
                return (UpdateExtensionInfo[])new XmlSerializer(typeof(UpdateExtensionInfo[])).Deserialize(stream);
            }
        }

        /// <summary>
        /// Записывает список описаний в файл, заменяя прежний.
        /// </summary>
        public static void SaveXml(string fileName, UpdateExtensionInfo[] items)
        {
            using (var stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(UpdateExtensionInfo[])).Serialize(stream, items);
            }
        }
    }
}

namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    [ServiceContract(Name = "IUpdateService", ConfigurationName = "UpdateServiceReference.IUpdateService")]
    public interface IUpdateExtensionContentService {
        
        [OperationContract(Action = "http://tempuri.org/IUpdateService/GetUpdateExtentsionContent", ReplyAction = "http://tempuri.org/IUpdateService/GetUpdateExtentsionContentResponse")]
        TORDALOR.UpdateServiceProxy.UpdateContent GetUpdateExtentsionContent(TORDALOR.UpdateServiceProxy.UpdateExtensionId extensionId, TORDALOR.UpdateServiceProxy.UpdateExtensionInfo extension, long offset);
    }
    
    public partial class UpdateServiceClient {
        
        private IUpdateExtensionContentService _updateExtensionContent;
        
        private IUpdateExtensionContentService UpdateExtensionContent {
            get {
                return _updateExtensionContent ?? (_updateExtensionContent = new ChannelFactory<IUpdateExtensionContentService>(Endpoint.Binding, Endpoint.Address).CreateChannel());
            }
        }
        
        public TORDALOR.UpdateServiceProxy.UpdateContent GetUpdateExtentsionContent(TORDALOR.UpdateServiceProxy.UpdateExtensionId extensionId, TORDALOR.UpdateServiceProxy.UpdateExtensionInfo extension, long offset) { return UpdateExtensionContent.GetUpdateExtentsionContent(extensionId, extension, offset); }
    }
}
