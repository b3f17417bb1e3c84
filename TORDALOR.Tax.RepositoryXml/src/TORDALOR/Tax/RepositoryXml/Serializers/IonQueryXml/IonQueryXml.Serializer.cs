/*
 * Maps an IonQueryXml object to an описание element in the empty namespace and back. The element
 * holds the children кодЗапроса (an integer), НОПоМестуПредставления and НОПоМестуНахождения, in
 * that order. The writer emits these children from the object. The reader matches them in the same
 * fixed order and converts the first one to int. IonQueryXmlSerializer links the XmlSerializer
 * entry points to these two classes. XmlSerializerContract exposes the same pairing through lookup
 * tables keyed by a string naming the type and root element. Reader name fields are filled by
 * InitIDs and compared by reference.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.IonQueryXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationWriterIonQueryXml : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// A null argument writes a nil описание root. A non-null one is written as the root
        /// without xsi:type, and anything other than an exact IonQueryXml instance is rejected in
        /// Write2_IonQueryXml.
        /// </summary>
        public void Write3_описание(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral("описание", "");
                return;
            }
            TopLevelElement();
            Write2_IonQueryXml("описание", "", ((TORDALOR.Tax.RepositoryXml.IonQueryXml)(o)), true, false);
        }
        
        private void Write2_IonQueryXml(string n, string ns, TORDALOR.Tax.RepositoryXml.IonQueryXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // Only the exact IonQueryXml type passes when no xsi:type is to be written. A subclass
            // throws an unknown-type exception.
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.IonQueryXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) {
                WriteXsiType("IonQueryXml", "");
            }
            // ServiceCode is an int, so it is always written, unlike the string children.
            // XmlConvert gives culture-independent text; for example, 7 becomes
            // <кодЗапроса>7</кодЗапроса>.
            WriteElementStringRaw("кодЗапроса", "", System.Xml.XmlConvert.ToString(o.ServiceCode));
            // The two department strings are left out of the output when they are null.
            WriteElementString("НОПоМестуПредставления", "", o.RelayTaxDepartment);
            WriteElementString("НОПоМестуНахождения", "", o.TargetTaxDepartment);
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }

    /// <remarks/>
    public class XmlSerializationReaderIonQueryXml : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// The idN_ fields are atomized names from Reader.NameTable, set in InitIDs. The checks use
        /// reference equality, which holds only for strings taken from that same table.
        /// </summary>
        private string id4_кодЗапроса;
        
        private string id6_НОПоМестуНахождения;
        
        private string id1_описание;
        
        private string id2_Item;
        
        private string id3_IonQueryXml;

        private string id5_НОПоМестуПредставления;

        /// <summary>
        /// The root element has to be описание with an empty namespace. Other element names throw.
        /// A non-element position goes to UnknownNode and yields null.
        /// </summary>
        public object Read3_описание() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(id1_описание) 
                            && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read2_IonQueryXml(true, true);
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
        
        private TORDALOR.Tax.RepositoryXml.IonQueryXml Read2_IonQueryXml(bool isNullable, bool checkType) {
            // xsi:type is fetched first. Then xsi:nil is checked, but a wrong xsi:type throws even
            // on a nil element.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(id3_IonQueryXml) 
                            || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            // An xsi:nil="true" root returns null rather than an empty IonQueryXml.
            if ((isNull == true)) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.IonQueryXml o = new TORDALOR.Tax.RepositoryXml.IonQueryXml();
            bool[] paramsRead = new bool[3];
            // Attributes are never mapped to properties. Each one that is not a namespace
            // declaration is passed to UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // An empty element gives a new IonQueryXml whose properties hold only their initial
            // values.
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // Each state expects one child name and moves on whether or not it matched, leaving a
            // mismatched element in place for the next state. For example, if НОПоМестуНахождения
            // comes first, states 0 and 1 miss, state 2 reads it, and any child that follows goes
            // to UnknownNode.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(Reader.LocalName) == (object)(id4_кодЗапроса) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                // XmlConvert.ToInt32 throws on text that is not a valid Int32. For
                                // example, "42" gives 42, while "4x" or a value beyond Int32 range
                                // fails the whole deserialization.
                                o.ServiceCode = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(Reader.LocalName) == (object)(id5_НОПоМестуПредставления) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.RelayTaxDepartment = Reader.ReadElementString();
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)(Reader.LocalName) == (object)(id6_НОПоМестуНахождения) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.TargetTaxDepartment = Reader.ReadElementString();
                            }
                            state = 3;
                            break;
                        // After the third slot, every element is passed to UnknownNode.
                        default:
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Non-element nodes such as text between the children are passed to
                    // UnknownNode.
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                // CheckReaderCount stops the loop from repeating endlessly if an iteration does
                // not advance the reader.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// This must run before Read3_описание so the name fields are non-null and point at the
        /// reader's own atomized strings.
        /// </summary>
        protected override void InitIDs() {
            id4_кодЗапроса = Reader.NameTable.Add("кодЗапроса");
            id6_НОПоМестуНахождения = Reader.NameTable.Add("НОПоМестуНахождения");
            id1_описание = Reader.NameTable.Add("описание");
            id2_Item = Reader.NameTable.Add("");
            id3_IonQueryXml = Reader.NameTable.Add("IonQueryXml");
            id5_НОПоМестуПредставления = Reader.NameTable.Add("НОПоМестуПредставления");
        }
    }

    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        /// <summary>
        /// Each call gets a new reader, so no state is shared between deserializations.
        /// </summary>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderIonQueryXml();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterIonQueryXml();
        }
    }

    /// <remarks/>
    public sealed class IonQueryXmlSerializer : XmlSerializer1 {
        
        /// <summary>
        /// This is only a start-element name check. It does not look at xsi:nil, xsi:type or the
        /// children, so Deserialize can still throw after this returns true.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("описание", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterIonQueryXml)(writer)).Write3_описание(objectToSerialize);
        }
        
        /// <summary>
        /// The base class supplies a reader from CreateReader, so the cast to the IonQueryXml
        /// reader holds for readers created here.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderIonQueryXml)(reader)).Read3_описание();
        }
    }

    /// <remarks/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// The three tables start null and are built on first access of their properties, then
        /// reused.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        /// <summary>
        /// Every access returns a new reader rather than a cached one.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderIonQueryXml();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterIonQueryXml();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The inner null check keeps a table that was already stored instead of replacing
                // it with this new one.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key joins the type's full name and the root element name with a flag. It
                    // maps to the name of the reader method that handles that root.
                    _tmp["TORDALOR.Tax.RepositoryXml.IonQueryXml::описание:True:"] = "Read3_описание";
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
                    _tmp["TORDALOR.Tax.RepositoryXml.IonQueryXml::описание:True:"] = "Write3_описание";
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
                    // Unlike the method tables, this table holds a serializer instance created
                    // once and reused on later lookups.
                    _tmp.Add("TORDALOR.Tax.RepositoryXml.IonQueryXml::описание:True:", new IonQueryXmlSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only IonQueryXml itself is supported; derived types return false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.IonQueryXml))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Each call returns a new IonQueryXmlSerializer. Any other type gets null, matching
        /// CanSerialize.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.IonQueryXml))) {
                return new IonQueryXmlSerializer();
            }
            return null;
        }
    }
}
