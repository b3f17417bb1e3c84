/*
 * Converts an InfSoobDescriptionXml object to and from an XML element named описание in the empty
 * namespace. The element holds four text children in this order: КНД, КодНО, ИдОперЭДО and
 * ИдУчастЭДО. The writer class builds the element from the object's properties. The reader class
 * walks the children with a small state machine and fills a new object. XmlSerializer1 gives the
 * base XmlSerializer a fresh reader or writer for each call. The reader compares names by
 * reference, so InitIDs must fill its name fields from the reader's name table before any read.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.InfSoobDescriptionXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationWriterInfSoobDescriptionXml : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Root entry point for writing. A null object still produces a document, holding a single
        /// nil описание element. Otherwise the object becomes the root element, written without an
        /// xsi:type.
        /// </summary>
        public void Write3_описание(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral("описание", "");
                return;
            }
            TopLevelElement();
            // Passing isNullable true and needType false routes a null through WriteNullTagLiteral
            // and turns on the exact-type check in Write2_InfSoobDescriptionXml.
            Write2_InfSoobDescriptionXml("описание", "", ((TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml)(o)), true, false);
        }
        
        private void Write2_InfSoobDescriptionXml(string n, string ns, TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false, only the exact InfSoobDescriptionXml type is written. A derived
            // instance throws here rather than losing its extra members silently.
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) {
                WriteXsiType("InfSoobDescriptionXml", "");
            }
            // WriteElementString writes nothing for a null value, so null properties drop out of
            // the XML. For example, an object with only Knd set yields just a КНД child, and
            // reading it back leaves the other three properties as the constructor set them.
            WriteElementString("КНД", "", o.Knd);
            WriteElementString("КодНО", "", o.TaxDepartmentCode);
            WriteElementString("ИдОперЭДО", "", o.IdOperator);
            WriteElementString("ИдУчастЭДО", "", o.IdParticipant);
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }

    /// <remarks/>
    public class XmlSerializationReaderInfSoobDescriptionXml : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN_ field holds a string atomized in Reader.NameTable by InitIDs. The == checks
        /// below compare references, not text, and they match only because Reader.LocalName and
        /// NamespaceURI come from the same table.
        /// </summary>
        private string id3_InfSoobDescriptionXml;
        
        private string id4_КНД;
        
        private string id5_КодНО;
        
        /// <summary>
        /// Holds the atomized empty namespace, which the root, child and xsi:type checks all share.
        /// </summary>
        private string id2_Item;
        
        private string id6_ИдОперЭДО;
        
        private string id7_ИдУчастЭДО;

        private string id1_описание;

        /// <summary>
        /// The root must be описание in the empty namespace; any other element name throws. If the
        /// reader is not on an element at all, for instance at end of input, the node goes to
        /// UnknownNode and null is returned.
        /// </summary>
        public object Read3_описание() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(id1_описание) 
                            && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read2_InfSoobDescriptionXml(true, true);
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
        
        private TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml Read2_InfSoobDescriptionXml(bool isNullable, bool checkType) {
            // The xsi:type is read before ReadNull, so an xsi:nil root with a wrong xsi:type still
            // throws below instead of returning null.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // A missing xsi:type is accepted. A present one must name InfSoobDescriptionXml in the
            // empty namespace, or deserialization throws.
            if ((checkType 
                        && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(id3_InfSoobDescriptionXml) 
                            || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml o = new TORDALOR.Tax.RepositoryXml.InfSoobDescriptionXml();
            bool[] paramsRead = new bool[4];
            // No attribute sets a property. Every attribute except a namespace declaration is
            // passed to UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // An empty <описание/> is skipped as a whole and returns a new object with nothing
            // read into it.
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // Children are matched in a fixed order. State n accepts only the n-th expected name.
            // It advances whether or not that name matched, and it does not consume a non-matching
            // element. For example, with children КодНО then КНД: state 0 misses, state 1 reads
            // КодНО, states 2 and 3 miss on КНД, and state 4 sends КНД to UnknownNode, so Knd
            // stays unset. Missing children are simply left unset.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(Reader.LocalName) == (object)(id4_КНД) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.Knd = Reader.ReadElementString();
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(Reader.LocalName) == (object)(id5_КодНО) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.TaxDepartmentCode = Reader.ReadElementString();
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)(Reader.LocalName) == (object)(id6_ИдОперЭДО) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.IdOperator = Reader.ReadElementString();
                            }
                            state = 3;
                            break;
                        case 3:
                            if (((object)(Reader.LocalName) == (object)(id7_ИдУчастЭДО) 
                                        && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.IdParticipant = Reader.ReadElementString();
                            }
                            state = 4;
                            break;
                        // Once all four slots have been passed, every further element goes to
                        // UnknownNode.
                        default:
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Text, comments and other non-element content between the children never
                    // reach a property.
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                // CheckReaderCount guards against the loop spinning when an iteration fails to
                // move the reader forward.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adding each name to the reader's table returns the shared atomized instance. This is
        /// what makes the reference comparisons in Read3 and Read2 work.
        /// </summary>
        protected override void InitIDs() {
            id3_InfSoobDescriptionXml = Reader.NameTable.Add("InfSoobDescriptionXml");
            id4_КНД = Reader.NameTable.Add("КНД");
            id5_КодНО = Reader.NameTable.Add("КодНО");
            id2_Item = Reader.NameTable.Add("");
            id6_ИдОперЭДО = Reader.NameTable.Add("ИдОперЭДО");
            id7_ИдУчастЭДО = Reader.NameTable.Add("ИдУчастЭДО");
            id1_описание = Reader.NameTable.Add("описание");
        }
    }

    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        /// <summary>
        /// A new reader per deserialize call keeps the atomized names and parse position from
        /// carrying over between calls.
        /// </summary>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderInfSoobDescriptionXml();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterInfSoobDescriptionXml();
        }
    }
}
