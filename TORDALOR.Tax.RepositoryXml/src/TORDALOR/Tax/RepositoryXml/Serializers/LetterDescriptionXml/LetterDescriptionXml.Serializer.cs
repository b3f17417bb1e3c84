/*
 * Serializes a LetterDescriptionXml object as an описание element in the empty namespace and reads
 * it back. The element holds three optional text children: ответНа, категория and тема. The writer
 * maps ResponseTo, Category and Subject to those children. The reader walks them with a state
 * counter that accepts each name only at its own position. LetterDescriptionXmlSerializer routes
 * XmlSerializer calls to this writer and reader. XmlSerializerContract offers the same pairing
 * through lazily built tables and type checks. The reader's name fields come from InitIDs, because
 * names are compared by reference.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.LetterDescriptionXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationWriterLetterDescriptionXml : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// With a null object, the document still gets a root описание marked nil. Otherwise the
        /// object is written as the root without an xsi:type attribute.
        /// </summary>
        public void Write3_описание(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral("описание", "");
                return;
            }
            TopLevelElement();
            Write2_LetterDescriptionXml("описание", "", ((TORDALOR.Tax.RepositoryXml.LetterDescriptionXml)(o)), true, false);
        }
        
        private void Write2_LetterDescriptionXml(string n, string ns, TORDALOR.Tax.RepositoryXml.LetterDescriptionXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // No xsi:type is emitted here, so a derived LetterDescriptionXml would lose its type
            // on the way out. It is rejected with an exception instead.
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.LetterDescriptionXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) {
                WriteXsiType("LetterDescriptionXml", "");
            }
            // Null strings are not written. For example, a letter with only Subject set produces
            // <описание><тема>…</тема></описание>.
            WriteElementString("ответНа", "", o.ResponseTo);
            WriteElementString("категория", "", o.Category);
            WriteElementString("тема", "", o.Subject);
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }

    /// <remarks/>
    public class XmlSerializationReaderLetterDescriptionXml : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// These strings are atomized in Reader.NameTable by InitIDs, and the reader matches names
        /// by reference against them.
        /// </summary>
        private string id6_тема;
        
        private string id3_LetterDescriptionXml;
        
        private string id5_категория;
        
        private string id1_описание;
        
        /// <summary>
        /// Stands for the empty namespace that every name in this format uses.
        /// </summary>
        private string id2_Item;

        private string id4_ответНа;

        /// <summary>
        /// Accepts only описание in the empty namespace as the root. Any other element throws. When
        /// no element is found, UnknownNode handles the node and the result is null.
        /// </summary>
        public object Read3_описание() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(id1_описание) 
                            && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read2_LetterDescriptionXml(true, true);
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
        
        private TORDALOR.Tax.RepositoryXml.LetterDescriptionXml Read2_LetterDescriptionXml(bool isNullable, bool checkType) {
            // xsi:type is taken before ReadNull runs, so the type check below applies even to a
            // nil root.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // A missing xsi:type passes. One naming anything other than LetterDescriptionXml in
            // the empty namespace throws.
            if ((checkType 
                        && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(id3_LetterDescriptionXml) 
                            || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            // For xsi:nil="true", null is returned and the element's content is not read here.
            if ((isNull == true)) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.LetterDescriptionXml o = new TORDALOR.Tax.RepositoryXml.LetterDescriptionXml();
            bool[] paramsRead = new bool[3];
            // No attribute fills a property. Non-namespace attributes go to UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // A self-closing описание is skipped and returned as a fresh object.
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // The state moves forward on every element, matched or not, and a mismatched element
            // is not consumed. For example, if тема precedes ответНа, states 0 and 1 miss, state 2
            // reads тема, and ответНа then falls to UnknownNode, so ResponseTo stays unset.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(Reader.LocalName) == (object)(id4_ответНа) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.ResponseTo = Reader.ReadElementString();
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(Reader.LocalName) == (object)(id5_категория) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.Category = Reader.ReadElementString();
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)(Reader.LocalName) == (object)(id6_тема) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.Subject = Reader.ReadElementString();
                            }
                            state = 3;
                            break;
                        // After the three expected positions, every remaining element goes to
                        // UnknownNode.
                        default:
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Text and other non-element nodes go to UnknownNode and never fill a
                    // property.
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                // CheckReaderCount prevents an endless loop if an iteration leaves the reader
                // where it was.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing описание tag so the caller's reader sits after the element.
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Must run before any read, since the name comparisons depend on these exact atomized
        /// instances.
        /// </summary>
        protected override void InitIDs() {
            id6_тема = Reader.NameTable.Add("тема");
            id3_LetterDescriptionXml = Reader.NameTable.Add("LetterDescriptionXml");
            id5_категория = Reader.NameTable.Add("категория");
            id1_описание = Reader.NameTable.Add("описание");
            id2_Item = Reader.NameTable.Add("");
            id4_ответНа = Reader.NameTable.Add("ответНа");
        }
    }

    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        /// <summary>
        /// A new reader is created per call, so atomized names and position never leak across
        /// calls.
        /// </summary>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderLetterDescriptionXml();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterLetterDescriptionXml();
        }
    }

    /// <remarks/>
    public sealed class LetterDescriptionXmlSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Only checks that the next start element is описание in the empty namespace. A nil or
        /// mistyped root still passes here.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("описание", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterLetterDescriptionXml)(writer)).Write3_описание(objectToSerialize);
        }
        
        /// <summary>
        /// The cast holds because the reader comes from this class's CreateReader.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderLetterDescriptionXml)(reader)).Read3_описание();
        }
    }

    /// <remarks/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Each table is built on first use of its property and then kept for later calls.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        /// <summary>
        /// Returns a new writer or reader on every access; nothing is cached.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderLetterDescriptionXml();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterLetterDescriptionXml();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The repeated null check keeps a table that is already set, so the first stored
                // table wins.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key string names the type and root element. Its value is the name of the
                    // reader method that handles them.
                    _tmp["TORDALOR.Tax.RepositoryXml.LetterDescriptionXml::описание:True:"] = "Read3_описание";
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
                    _tmp["TORDALOR.Tax.RepositoryXml.LetterDescriptionXml::описание:True:"] = "Write3_описание";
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
                    // The typed serializer is created once when the table is built and reused
                    // afterward.
                    _tmp.Add("TORDALOR.Tax.RepositoryXml.LetterDescriptionXml::описание:True:", new LetterDescriptionXmlSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact LetterDescriptionXml type is supported; subclasses return false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.LetterDescriptionXml))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer for LetterDescriptionXml, and null for any other type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.LetterDescriptionXml))) {
                return new LetterDescriptionXmlSerializer();
            }
            return null;
        }
    }
}
