/*
 * Base for РезультатПриемаПакетаSerializer that ties it to the РезультатПриемаПакета reader and
 * writer. XmlSerializer calls CreateReader and CreateWriter and hands the results to Deserialize
 * and Serialize.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.РезультатПриемаПакета {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderРезультатПриемаПакета();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterРезультатПриемаПакета();
        }
    }
}
