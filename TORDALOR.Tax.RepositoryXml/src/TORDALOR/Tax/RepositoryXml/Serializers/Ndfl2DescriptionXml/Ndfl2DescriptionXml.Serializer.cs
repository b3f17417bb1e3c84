/*
 * Reads an Ndfl2DescriptionXml object from an описание element in the empty namespace. Its five
 * children are expected in order: имяФормы, КНДФормы, год as an integer, НОПоМестуУчета and
 * НОПоМестуНахождения. The reader advances a state counter once per element and fills the property
 * for each name that appears at its expected position. XmlSerializer1 and
 * Ndfl2DescriptionXmlSerializer route XmlSerializer calls to this reader and to the
 * XmlSerializationWriterNdfl2DescriptionXml writer. XmlSerializerContract exposes the same pairing
 * through cached tables. Name matching is by reference against strings that InitIDs adds to the
 * reader's name table.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.Ndfl2DescriptionXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationReaderNdfl2DescriptionXml : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each field is an atomized name from Reader.NameTable. The comparisons below use
        /// reference identity, not text equality.
        /// </summary>
        private string id4_имяФормы;
        
        private string id3_Ndfl2DescriptionXml;
        
        private string id6_год;
        
        private string id7_НОПоМестуУчета;
        
        private string id8_НОПоМестуНахождения;
        
        private string id1_описание;
        
        /// <summary>
        /// The atomized empty namespace, which the root, children and xsi:type all must use.
        /// </summary>
        private string id2_Item;

        private string id5_КНДФормы;

        /// <summary>
        /// The root has to be описание in the empty namespace, or deserialization throws. A
        /// non-element position is passed to UnknownNode, and null is returned.
        /// </summary>
        public object Read3_описание() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(id1_описание) 
                            && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read2_Ndfl2DescriptionXml(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, ":описание");
            }
            return ((object)(o));
        }
        
        private TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml Read2_Ndfl2DescriptionXml(bool isNullable, bool checkType) {
            // xsi:type is read before xsi:nil, so a nil root with a foreign xsi:type throws rather
            // than returning null.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // A missing xsi:type is fine. Any xsi:type other than Ndfl2DescriptionXml in the empty
            // namespace throws.
            if ((checkType 
                        && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(id3_Ndfl2DescriptionXml) 
                            || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            // A root carrying xsi:nil="true" deserializes to null.
            if ((isNull == true)) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml o = new TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml();
            bool[] paramsRead = new bool[4];
            // Attributes never map to properties. Everything except namespace declarations goes to
            // UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // A self-closing описание produces an object with none of the five children read.
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // Each element moves the state up by one, and a name that misses its slot is left in
            // place for the next state. For example, with год first, states 0 and 1 miss, state 2
            // reads год, and the four remaining slots must then match in order or fall through to
            // UnknownNode.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(Reader.LocalName) == (object)(id4_имяФормы) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.FormName = Reader.ReadElementString();
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(Reader.LocalName) == (object)(id5_КНДФормы) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.Knd = Reader.ReadElementString();
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)(Reader.LocalName) == (object)(id6_год) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                // XmlConvert.ToInt32 accepts only a valid Int32 literal. For
                                // example, "42" sets Year to 42, while text such as "4x" throws
                                // and aborts deserialization.
                                o.Year = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            }
                            state = 3;
                            break;
                        case 3:
                            if (((object)(Reader.LocalName) == (object)(id7_НОПоМестуУчета) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.RelayTaxDepartment = Reader.ReadElementString();
                            }
                            state = 4;
                            break;
                        case 4:
                            if (((object)(Reader.LocalName) == (object)(id8_НОПоМестуНахождения) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.TargetTaxDepartment = Reader.ReadElementString();
                            }
                            state = 5;
                            break;
                        // After the fifth position, every element is passed to UnknownNode.
                        default:
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Non-element content between children goes to UnknownNode.
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                // CheckReaderCount protects the loop from running forever when an iteration does
                // not move the reader.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Must run before Read3_описание, because the reference comparisons rely on these exact
        /// atomized strings.
        /// </summary>
        protected override void InitIDs() {
            id4_имяФормы = Reader.NameTable.Add("имяФормы");
            id3_Ndfl2DescriptionXml = Reader.NameTable.Add("Ndfl2DescriptionXml");
            id6_год = Reader.NameTable.Add("год");
            id7_НОПоМестуУчета = Reader.NameTable.Add("НОПоМестуУчета");
            id8_НОПоМестуНахождения = Reader.NameTable.Add("НОПоМестуНахождения");
            id1_описание = Reader.NameTable.Add("описание");
            id2_Item = Reader.NameTable.Add("");
            id5_КНДФормы = Reader.NameTable.Add("КНДФормы");
        }
    }

    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        /// <summary>
        /// A fresh reader per call means no parsing state is shared between deserializations.
        /// </summary>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderNdfl2DescriptionXml();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterNdfl2DescriptionXml();
        }
    }

    /// <remarks/>
    public sealed class Ndfl2DescriptionXmlSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Tests only the root element's name and namespace. The xsi attributes and the children
        /// are checked later, in Deserialize.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("описание", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterNdfl2DescriptionXml)(writer)).Write3_описание(objectToSerialize);
        }
        
        /// <summary>
        /// The cast is valid because CreateReader supplies this reader type.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderNdfl2DescriptionXml)(reader)).Read3_описание();
        }
    }

    /// <remarks/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Built lazily on first property access and reused afterward.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        /// <summary>
        /// A new reader or writer is returned on every access.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderNdfl2DescriptionXml();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterNdfl2DescriptionXml();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The second null check leaves a table that is already stored in place, so later
                // builds are discarded.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Maps the key built from the type name and root element to the name of the
                    // reader method to call.
                    _tmp["TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml::описание:True:"] = "Read3_описание";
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
                    _tmp["TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml::описание:True:"] = "Write3_описание";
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
                    // The serializer instance in this table is made once, when the table is first
                    // built.
                    _tmp.Add("TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml::описание:True:", new Ndfl2DescriptionXmlSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// True only for the exact Ndfl2DescriptionXml type.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Each call returns a new Ndfl2DescriptionXmlSerializer. Any other type gets null.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml))) {
                return new Ndfl2DescriptionXmlSerializer();
            }
            return null;
        }
    }
}
