/*
 * Reads an АбонентТип object from XML and pairs that reader with XmlSerializationWriterАбонентТип
 * for XmlSerializer. The root must be an АбонентТип element in the empty namespace. Its
 * Наименование and ИНН attributes fill the properties of the same names, and any child content is
 * reported as unknown, since the type carries only attributes. АбонентТипSerializer and
 * XmlSerializerContract connect this reader and that writer to XmlSerializer in the same way as
 * the TaxDescriptionXml classes.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.АбонентТип {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationReaderАбонентТип : System.Xml.Serialization.XmlSerializationReader {
        
        private string id1_АбонентТип;
        
        private string id2_Item;
        
        private string id4_ИНН;
        
        private string id3_Наименование;
        
        /// <summary>
        /// A non-element position goes to UnknownNode and null is returned. An element with another
        /// name or namespace throws.
        /// </summary>
        public object Read3_АбонентТип() {
            System.Object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object) (Reader.LocalName) == (object)(id1_АбонентТип) 
                            && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read2_АбонентТип(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, ":АбонентТип");
            }
            return ((object)(o));
        }
        
        private TORDALOR.Tax.RepositoryXml.АбонентТип Read2_АбонентТип(bool isNullable, bool checkType) {
            // The xsi:type check reuses the element atom, so the only accepted type name is
            // АбонентТип in the empty namespace.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((object) (xsiType.Name) != (object)(id1_АбонентТип) 
                        || (object) (xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.АбонентТип o = new TORDALOR.Tax.RepositoryXml.АбонентТип();
            // paramsRead records which of the two attributes has already been taken. Only the
            // first Наименование and the first ИНН are stored. A later attribute with either name
            // no longer matches and falls through to UnknownNode, while namespace declarations
            // pass silently.
            System.Boolean[] paramsRead = new System.Boolean[2];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] 
                            && ((object) (Reader.LocalName) == (object)(id3_Наименование) 
                            && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Наименование = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] 
                            && ((object) (Reader.LocalName) == (object)(id4_ИНН) 
                            && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.ИНН = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // The second argument lists the expected attribute names for the unknown-node
                    // report.
                    UnknownNode(((object)(o)), ":Наименование, :ИНН");
                }
            }
            Reader.MoveToElement();
            // An empty element carrying only attributes ends here, with the reader moved past it.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = this.ReaderCount;
            // АбонентТип has no child members, so every element or text node inside is passed to
            // UnknownNode. The content is still walked so that ReadEndElement finds the closing
            // tag.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// These atoms must exist before Read3_АбонентТип runs, since every name test compares
        /// against them by reference.
        /// </summary>
        protected override void InitIDs() {
            id1_АбонентТип = Reader.NameTable.Add("АбонентТип");
            id2_Item = Reader.NameTable.Add("");
            id4_ИНН = Reader.NameTable.Add("ИНН");
            id3_Наименование = Reader.NameTable.Add("Наименование");
        }
    }
    
    /// <summary>
    /// Binds this reader and the АбонентТип writer to XmlSerializer's factory methods. The casts in
    /// АбонентТипSerializer depend on this pairing.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderАбонентТип();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterАбонентТип();
        }
    }
    
    public sealed class АбонентТипSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Returns true only for an АбонентТип start tag in the empty namespace at the reader's
        /// content position.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("АбонентТип", "");
        }
        
        /// <summary>
        /// The cast assumes the writer came from CreateWriter above. A writer of any other type
        /// throws InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterАбонентТип)(writer)).Write3_АбонентТип(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderАбонентТип)(reader)).Read3_АбонентТип();
        }
    }
    
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Each get returns a new reader or writer, so instances are never shared between callers.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderАбонентТип();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterАбонентТип();
            }
        }
        
        /// <summary>
        /// The key is the type name followed by two colons, shorter than the key in the
        /// TaxDescriptionXml contract. The same key string is used in all three tables. Each table
        /// is filled in a local and stored only if its field is still unset.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["TORDALOR.Tax.RepositoryXml.АбонентТип::"] = "Read3_АбонентТип";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["TORDALOR.Tax.RepositoryXml.АбонентТип::"] = "Write3_АбонентТип";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("TORDALOR.Tax.RepositoryXml.АбонентТип::", new АбонентТипSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact АбонентТип type is accepted. For any other type, GetSerializer returns
        /// null.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.АбонентТип))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.АбонентТип))) {
                return new АбонентТипSerializer();
            }
            return null;
        }
    }
}
