/*
 * Reads and writes BankToGniNoteDescriptionXml as an element named "описание" that holds four text
 * elements. The writer emits КНД, КодНО, НомУвед and НомГар in that order, and the reader walks
 * the children with a state counter that expects the same order. XmlSerializer1 pairs the two by
 * creating them, BankToGniNoteDescriptionXmlSerializer routes Serialize and Deserialize to their
 * entry methods, and XmlSerializerContract exposes all of this through lookups keyed by type and
 * root element. The reader's name fields must be filled by InitIDs before any Read method runs,
 * since every name check compares references.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TORDALOR.Tax.RepositoryXml;


namespace TORDALOR.Tax.RepositoryXml.Serializers.BankToGniNoteDescriptionXml {
    public class XmlSerializationWriterBankToGniNoteDescriptionXml : System.Xml.Serialization.XmlSerializationWriter {

        /// <summary>
        /// A null object writes a nil "описание" element. Otherwise the object is written as a
        /// nullable root without xsi:type.
        /// </summary>
        public void Write3_описание(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"описание", @"");
                return;
            }
            TopLevelElement();
            Write2_BankToGniNoteDescriptionXml(@"описание", @"", ((TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml)o), true, false);
        }

        /// <summary>
        /// Each field becomes a child text element. This order is the order the reader's states
        /// expect, so changing one side without the other makes round-tripped fields go missing.
        /// </summary>
        void Write2_BankToGniNoteDescriptionXml(string n, string ns, TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"BankToGniNoteDescriptionXml", @"");
            WriteElementString(@"КНД", @"", ((System.String)o.@Knd));
            WriteElementString(@"КодНО", @"", ((System.String)o.@TaxDepartmentCode));
            WriteElementString(@"НомУвед", @"", ((System.String)o.@NumberOfNotification));
            WriteElementString(@"НомГар", @"", ((System.String)o.@NumberOfGuarantee));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }




    public class XmlSerializationReaderBankToGniNoteDescriptionXml : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// InitIDs stores the name-table instance of each string in these fields. That lets element
        /// and namespace names be compared by reference instead of by string content.
        /// </summary>
        private System.String id3_BankToGniNoteDescriptionXml;
        private System.String id4_КНД;
        private System.String id5_КодНО;
        private System.String id2_Item;
        private System.String id7_НомГар;
        private System.String id6_НомУвед;
        private System.String id1_описание;

        /// <summary>
        /// Entry point. The root must be an "описание" element in the id2_Item namespace, otherwise
        /// an exception is thrown. If the current node is not an element at all, it is reported
        /// through UnknownNode and null is returned.
        /// </summary>
        public object Read3_описание() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object) Reader.LocalName == (object)id1_описание) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read2_BankToGniNoteDescriptionXml(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":описание");
            }
            return (System.Object)o;
        }

        /// <summary>
        /// Builds one object from the current element. When checkType is set, it accepts either no
        /// xsi:type or exactly BankToGniNoteDescriptionXml and throws for anything else. An element
        /// marked nil returns null.
        /// </summary>
        TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml Read2_BankToGniNoteDescriptionXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object) xsiType.Name == (object) id3_BankToGniNoteDescriptionXml) && ((object) xsiType.Namespace == (object) id2_Item))) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml o = new TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml();

            bool[] paramsRead = new bool[4];

            // This type has no attributes of its own, so every attribute other than a namespace
            // declaration is reported as unknown.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // A self-closing element yields an object whose four fields keep their default values.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // The state advances by one for each child element whether or not the name matched,
            // and a non-matching element is not consumed, so it is tried again against the next
            // state. Example with children КодНО then КНД: КодНО fails state 0 and is read at
            // state 1. КНД then fails states 2 and 3 and reaches the default branch, so Knd stays
            // unset. Any child after the fourth is also treated as unknown.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state) {
                        case 0: {
                                if (((object)Reader.LocalName == (object)id4_КНД) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    o.@Knd = Reader.ReadElementString();
                                }
                                state = 1;
                                break;
                            }
                        case 1: {
                                if (((object)Reader.LocalName == (object)id5_КодНО) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    o.@TaxDepartmentCode = Reader.ReadElementString();
                                }
                                state = 2;
                                break;
                            }
                        case 2: {
                                if (((object)Reader.LocalName == (object)id6_НомУвед) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    o.@NumberOfNotification = Reader.ReadElementString();
                                }
                                state = 3;
                                break;
                            }
                        case 3: {
                                if (((object)Reader.LocalName == (object)id7_НомГар) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    o.@NumberOfGuarantee = Reader.ReadElementString();
                                }
                                state = 4;
                                break;
                            }
                        default:
                            // UnknownNode consumes the node, and that is what moves the reader
                            // forward on this branch.
                            UnknownNode((object)o, null);
                            break;
                    }
                }
                else {
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                // Lets the base class detect a loop pass that did not advance the reader, so a
                // stuck loop ends in an exception instead of spinning.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing tag so the caller continues after this element.
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Must run before any read. The reference comparisons above test against these atoms, so a
        /// name used in the reading logic without an entry here would never match.
        /// </summary>
        protected override void InitIDs() {
            id3_BankToGniNoteDescriptionXml = Reader.NameTable.Add(@"BankToGniNoteDescriptionXml");
            id4_КНД = Reader.NameTable.Add(@"КНД");
            id5_КодНО = Reader.NameTable.Add(@"КодНО");
            id2_Item = Reader.NameTable.Add(@"");
            id7_НомГар = Reader.NameTable.Add(@"НомГар");
            id6_НомУвед = Reader.NameTable.Add(@"НомУвед");
            id1_описание = Reader.NameTable.Add(@"описание");
        }
    }

    /// <summary>
    /// Supplies this file's reader and writer. The casts in the derived serializer depend on
    /// CreateReader and CreateWriter returning exactly these types.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderBankToGniNoteDescriptionXml();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterBankToGniNoteDescriptionXml();
        }
    }

    public sealed class BankToGniNoteDescriptionXmlSerializer : XmlSerializer1 {

        /// <summary>
        /// Checks only the root element's name and namespace, so any document whose root is
        /// "описание" passes, whatever its children are.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"описание", @"");
        }

        /// <summary>
        /// The cast throws InvalidCastException if the writer is not the one that CreateWriter
        /// produces.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterBankToGniNoteDescriptionXml)writer).Write3_описание(objectToSerialize);
        }

        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderBankToGniNoteDescriptionXml)reader).Read3_описание();
        }
    }

    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        private global::System.Collections.Hashtable readMethods;
        private global::System.Collections.Hashtable writeMethods;
        private global::System.Collections.Hashtable typedSerializers;

        /// <summary>
        /// Every access returns a new reader. The Writer property below does the same.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderBankToGniNoteDescriptionXml(); } }

        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterBankToGniNoteDescriptionXml(); } }

        /// <summary>
        /// The table is built in a local variable and stored only if the field is still null, so no
        /// caller ever sees it half-filled. Two concurrent first callers may each build a table,
        /// but both tables hold the same entry.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if (readMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The key combines the type name, the root element name and a flag. The value
                    // is the name of the matching entry method of the reader.
                    _tmp[@"TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml::описание:True:"] = @"Read3_описание";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }

        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml::описание:True:"] = @"Write3_описание";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }

        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Uses the same key as the method tables and maps it to a ready serializer
                    // instance.
                    _tmp.Add(@"TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml::описание:True:", new BankToGniNoteDescriptionXmlSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }

        /// <summary>
        /// Only the exact type qualifies. A subclass returns false, consistent with the writer's
        /// type check.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml)) return true;
            return false;
        }

        /// <summary>
        /// Creates a new serializer on each call and returns null for any other type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(TORDALOR.Tax.RepositoryXml.BankToGniNoteDescriptionXml)) return new BankToGniNoteDescriptionXmlSerializer();
            return null;
        }
    }
}
