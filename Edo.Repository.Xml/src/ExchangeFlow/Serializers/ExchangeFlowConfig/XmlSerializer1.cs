/*
 * Connects XmlSerializer to the exchange flow reader and writer. XmlSerializer1 supplies a new
 * reader or writer when asked, and ExchangeFlowConfigSerializer accepts input whose first element
 * is Flow in urn:exflow, delegating to Write7_Flow and Read7_Flow.
 */
namespace Edo.Repository.Xml.ExchangeFlow.Serializers.ExchangeFlowConfig {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderExchangeFlowConfig();
        }
        
        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterExchangeFlowConfig();
        }
    }
    
    /// <remarks/>
    public sealed class ExchangeFlowConfigSerializer : XmlSerializer1 {
        /// <remarks/>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // IsStartElement first skips leading whitespace, comments and declarations, then tests
            // the element's name and namespace.
            return xmlReader.IsStartElement(@"Flow", @"urn:exflow");
        }
        
        /// <remarks/>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterExchangeFlowConfig)(writer)).Write7_Flow(objectToSerialize);
        }
        
        /// <remarks/>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderExchangeFlowConfig)(reader)).Read7_Flow();
        }
    }
}
