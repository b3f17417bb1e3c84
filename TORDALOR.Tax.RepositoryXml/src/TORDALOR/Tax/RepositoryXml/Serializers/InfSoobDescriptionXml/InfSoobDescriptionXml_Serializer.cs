/*
 * Exposes InfSoobDescriptionXml to XmlSerializer through a typed serializer and an
 * XmlSerializerImplementation contract. The actual work is done by
 * XmlSerializationWriterInfSoobDescriptionXml.Write3_описание and
 * XmlSerializationReaderInfSoobDescriptionXml.Read3_описание. The root element is "описание", the
 * same name the BankToGniNoteDescriptionXml serializer checks for, so the element name alone does
 * not tell the two documents apart.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TORDALOR.Tax.RepositoryXml;


namespace TORDALOR.Tax.RepositoryXml.Serializers.InfSoobDescriptionXml {
    /// <summary>
    /// Serialize and Deserialize cast to this namespace's reader and writer types, so the
    /// XmlSerializer1 base resolved here must create exactly those, or the casts throw.
    /// </summary>
    public sealed class InfSoobDescriptionXmlSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Returns true for any "описание" root with no namespace, including a
        /// BankToGniNoteDescriptionXml document.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"описание", @"");
        }
        
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterInfSoobDescriptionXml)writer).Write3_описание(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderInfSoobDescriptionXml)reader).Read3_описание();
        }
    }

    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private global::System.Collections.Hashtable readMethods;
        private global::System.Collections.Hashtable writeMethods;
        private global::System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Each access creates a new reader. The Writer property below likewise creates a new
        /// writer each time.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderInfSoobDescriptionXml(); } }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterInfSoobDescriptionXml(); } }
        
        /// <summary>
        /// Built in a local variable and stored only while the field is still null, so callers
        /// never see a partly filled table.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if (readMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml::описание:True:"] = @"Read3_описание";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }
        
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml::описание:True:"] = @"Write3_описание";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Maps the same key used by the method tables to a serializer instance.
                    _tmp.Add(@"TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml::описание:True:", new InfSoobDescriptionXmlSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact InfSoobDescriptionXml type is accepted.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml)) return true;
            return false;
        }
        
        /// <summary>
        /// Creates a new serializer on each call, and returns null for any other type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml)) return new InfSoobDescriptionXmlSerializer();
            return null;
        }
    }
}
