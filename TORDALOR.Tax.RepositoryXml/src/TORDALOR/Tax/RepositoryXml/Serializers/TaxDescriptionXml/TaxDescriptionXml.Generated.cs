/*
 * Serializes and deserializes TaxDescriptionXml as an описание root element whose seven properties
 * are child text elements in the empty namespace. The writer emits the children in a fixed order.
 * The reader walks them with a state counter that expects that same order.
 * TaxDescriptionXmlSerializer connects the reader and writer to XmlSerializer's Serialize and
 * Deserialize calls through the abstract XmlSerializer1. XmlSerializerContract offers the same
 * pair as an XmlSerializerImplementation for the single type TaxDescriptionXml.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.TaxDescriptionXml {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterTaxDescriptionXml : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// A null argument writes a nil описание root. A non-null argument that is not a
        /// TaxDescriptionXml fails at the cast.
        /// </summary>
        public void Write3_описание(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral("описание", "");
                return;
            }
            TopLevelElement();
            Write2_TaxDescriptionXml("описание", "", ((TORDALOR.Tax.RepositoryXml.TaxDescriptionXml)(o)), true, false);
        }
        
        private void Write2_TaxDescriptionXml(string n, string ns, TORDALOR.Tax.RepositoryXml.TaxDescriptionXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.TaxDescriptionXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("TaxDescriptionXml", "");
            }
            // Every property is a child element, not an attribute. This sequence must match the
            // reader's states 0 to 6. If the order changes, the reader drops any field that
            // arrives after its slot has passed. A null string property leaves its element out.
            WriteElementString("имяФормы", "", ((string)(o.FormName)));
            WriteElementString("КНДФормы", "", ((string)(o.Knd)));
            WriteElementString("видДокумента", "", ((string)(o.DocumentCorrectionType)));
            // Year is an int, so it is always written, even when unset: a default Year gives a год
            // element holding 0. XmlConvert's integer text needs no escaping, so it is written
            // raw.
            WriteElementStringRaw("год", "", System.Xml.XmlConvert.ToString(((int)(o.Year))));
            WriteElementString("кодПериода", "", ((string)(o.PeriodCode)));
            WriteElementString("НОПоМестуУчета", "", ((string)(o.RelayTaxDepartment)));
            WriteElementString("НОПоМестуНахождения", "", ((string)(o.TargetTaxDepartment)));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    public class XmlSerializationReaderTaxDescriptionXml : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// These fields are name-table atoms for each element and type name. InitIDs fills them,
        /// and they are compared by reference below. That comparison only works because the reader
        /// returns names atomized in the same table.
        /// </summary>
        private string id7_год;
        
        private string id8_кодПериода;
        
        private string id5_КНДФормы;
        
        private string id3_TaxDescriptionXml;
        
        private string id6_видДокумента;
        
        private string id10_НОПоМестуНахождения;
        
        private string id4_имяФормы;
        
        private string id2_Item;
        
        private string id9_НОПоМестуУчета;
        
        private string id1_описание;
        
        /// <summary>
        /// When the reader is not on an element, for example at end of input, the node goes to
        /// UnknownNode and null is returned. An element with any other name or namespace throws.
        /// </summary>
        public object Read3_описание() {
            System.Object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object) (Reader.LocalName) == (object)(id1_описание) 
                            && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read2_TaxDescriptionXml(true, true);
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
        
        private TORDALOR.Tax.RepositoryXml.TaxDescriptionXml Read2_TaxDescriptionXml(bool isNullable, bool checkType) {
            // With checkType set, an xsi:type attribute on the element must name TaxDescriptionXml
            // in the empty namespace. When no xsi:type is present, the element is accepted as this
            // type.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // ReadNull detects an xsi:nil element. The type check below still runs before null
                // is returned.
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((object) (xsiType.Name) != (object)(id3_TaxDescriptionXml) 
                        || (object) (xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.TaxDescriptionXml o = new TORDALOR.Tax.RepositoryXml.TaxDescriptionXml();
            System.Boolean[] paramsRead = new System.Boolean[7];
            // TaxDescriptionXml has no attributes. Every attribute other than a namespace
            // declaration is passed to UnknownNode and not stored.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            // This moves back onto the element so IsEmptyElement refers to it. An empty описание
            // returns an object with default values and Year 0.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // state is the index of the next expected child, and each element seen moves it
            // forward by one whether or not it matched. An unmatched element is not consumed, so
            // the loop meets it again at the next state. For example, if имяФормы is missing and
            // the first child is КНДФормы, state 0 fails and becomes 1, then state 1 reads
            // КНДФормы. A child arriving after its slot, or any child after the seventh, lands in
            // default.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object) (Reader.LocalName) == (object)(id4_имяФормы) 
                                        && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.FormName = Reader.ReadElementString();
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object) (Reader.LocalName) == (object)(id5_КНДФормы) 
                                        && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.Knd = Reader.ReadElementString();
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object) (Reader.LocalName) == (object)(id6_видДокумента) 
                                        && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.DocumentCorrectionType = Reader.ReadElementString();
                            }
                            state = 3;
                            break;
                        case 3:
                            if (((object) (Reader.LocalName) == (object)(id7_год) 
                                        && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                                // XmlConvert.ToInt32 throws on text that is not an integer, such
                                // as an empty год element. A bad year therefore aborts the whole
                                // read.
                                o.Year = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            }
                            state = 4;
                            break;
                        case 4:
                            if (((object) (Reader.LocalName) == (object)(id8_кодПериода) 
                                        && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.PeriodCode = Reader.ReadElementString();
                            }
                            state = 5;
                            break;
                        case 5:
                            if (((object) (Reader.LocalName) == (object)(id9_НОПоМестуУчета) 
                                        && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.RelayTaxDepartment = Reader.ReadElementString();
                            }
                            state = 6;
                            break;
                        case 6:
                            if (((object) (Reader.LocalName) == (object)(id10_НОПоМестуНахождения) 
                                        && (object) (Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.TargetTaxDepartment = Reader.ReadElementString();
                            }
                            state = 7;
                            break;
                        default:
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Text directly inside описание is not part of the type and is passed to
                    // UnknownNode.
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                // CheckReaderCount guards against a loop pass that leaves the reader where it was,
                // which would otherwise repeat without end.
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing описание tag, so the caller's reader sits just after this
            // element.
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// The atoms must be in place before any Read method runs, because every name test above
        /// compares against them by reference. id2_Item is the atom for the empty namespace.
        /// </summary>
        protected override void InitIDs() {
            id7_год = Reader.NameTable.Add("год");
            id8_кодПериода = Reader.NameTable.Add("кодПериода");
            id5_КНДФормы = Reader.NameTable.Add("КНДФормы");
            id3_TaxDescriptionXml = Reader.NameTable.Add("TaxDescriptionXml");
            id6_видДокумента = Reader.NameTable.Add("видДокумента");
            id10_НОПоМестуНахождения = Reader.NameTable.Add("НОПоМестуНахождения");
            id4_имяФормы = Reader.NameTable.Add("имяФормы");
            id2_Item = Reader.NameTable.Add("");
            id9_НОПоМестуУчета = Reader.NameTable.Add("НОПоМестуУчета");
            id1_описание = Reader.NameTable.Add("описание");
        }
    }
    
    /// <summary>
    /// Binds one reader and writer pair to XmlSerializer's CreateReader and CreateWriter. The casts
    /// in TaxDescriptionXmlSerializer depend on this pairing.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderTaxDescriptionXml();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterTaxDescriptionXml();
        }
    }
    
    public sealed class TaxDescriptionXmlSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Returns true only when the reader, after skipping to content, is on an описание start
        /// tag in the empty namespace.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("описание", "");
        }
        
        /// <summary>
        /// The cast assumes the writer came from CreateWriter above. A writer of any other type
        /// throws InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterTaxDescriptionXml)(writer)).Write3_описание(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderTaxDescriptionXml)(reader)).Read3_описание();
        }
    }
    
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Each get returns a new instance, so no reader or writer state is shared between callers.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderTaxDescriptionXml();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterTaxDescriptionXml();
            }
        }
        
        /// <summary>
        /// The table is built on first use. It is filled in a local and stored only if the field is
        /// still unset. The same key string is used in ReadMethods, WriteMethods and
        /// TypedSerializers, mapping to the entry-point method name or to a serializer instance.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["TORDALOR.Tax.RepositoryXml.TaxDescriptionXml::описание:True:"] = "Read3_описание";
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
                    _tmp["TORDALOR.Tax.RepositoryXml.TaxDescriptionXml::описание:True:"] = "Write3_описание";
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
                    _tmp.Add("TORDALOR.Tax.RepositoryXml.TaxDescriptionXml::описание:True:", new TaxDescriptionXmlSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact TaxDescriptionXml type is accepted. A subclass gives false here and null
        /// from GetSerializer.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.TaxDescriptionXml))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.TaxDescriptionXml))) {
                return new TaxDescriptionXmlSerializer();
            }
            return null;
        }
    }
}
