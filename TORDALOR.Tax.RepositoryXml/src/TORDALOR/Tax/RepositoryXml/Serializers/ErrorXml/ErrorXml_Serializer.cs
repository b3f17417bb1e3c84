/*
 * Reads and writes ErrorXml as an "ошибка" element with three text children: кодОшибки, описание
 * and ДопСв. The layout matches the BankToGniNoteDescriptionXml serializer: a writer, a reader
 * driven by a state counter, an XmlSerializer1 base that creates both, a typed serializer, and an
 * XmlSerializerContract for lookups. XmlSerializer1 and XmlSerializerContract share their names
 * with the classes in that other namespace but are separate types, so code must name them through
 * this namespace. The writer's child order and the reader's states must stay aligned for values to
 * survive a round trip.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.ComponentModel;
using TORDALOR.Tax.RepositoryXml;


namespace TORDALOR.Tax.RepositoryXml.Serializers.ErrorXml {
    public class XmlSerializationWriterErrorXml : System.Xml.Serialization.XmlSerializationWriter {

        /// <summary>
        /// A null error still produces a document, with a nil "ошибка" root.
        /// </summary>
        public void Write3_ошибка(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"ошибка", @"");
                return;
            }
            TopLevelElement();
            Write2_ErrorXml(@"ошибка", @"", ((TORDALOR.Tax.RepositoryXml.ErrorXml)o), true, false);
        }

        /// <summary>
        /// Children are written as кодОшибки, описание, ДопСв, which are states 0, 1 and 2 of the
        /// reader below.
        /// </summary>
        void Write2_ErrorXml(string n, string ns, TORDALOR.Tax.RepositoryXml.ErrorXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.ErrorXml)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ErrorXml", @"");
            WriteElementString(@"кодОшибки", @"", ((System.String)o.@Code));
            WriteElementString(@"описание", @"", ((System.String)o.@Description));
            WriteElementString(@"ДопСв", @"", ((System.String)o.@AdditionalData));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }

    public class XmlSerializationReaderErrorXml : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// These fields hold the atoms that InitIDs adds to the reader's name table. They are
        /// compared by reference against the reader's names.
        /// </summary>
        private System.String id1_ошибка;
        private System.String id5_описание;
        private System.String id4_кодОшибки;
        private System.String id2_Item;
        private System.String id6_ДопСв;
        private System.String id3_ErrorXml;

        /// <summary>
        /// Entry point. Any root element other than "ошибка" in the id2_Item namespace throws, and
        /// a non-element node yields null after being reported to UnknownNode.
        /// </summary>
        public object Read3_ошибка() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object) Reader.LocalName == (object)id1_ошибка) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read2_ErrorXml(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":ошибка");
            }
            return (System.Object)o;
        }

        /// <summary>
        /// The xsi:type check and nil handling run before the object is created, so a nil element
        /// returns null and never reaches the field loop.
        /// </summary>
        TORDALOR.Tax.RepositoryXml.ErrorXml Read2_ErrorXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object) xsiType.Name == (object) id3_ErrorXml) && ((object) xsiType.Namespace == (object) id2_Item))) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            TORDALOR.Tax.RepositoryXml.ErrorXml o = new TORDALOR.Tax.RepositoryXml.ErrorXml();

            bool[] paramsRead = new bool[3];

            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // A self-closing "ошибка" gives an object with Code, Description and AdditionalData
            // left at their defaults.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // A child whose name does not match the current state is not consumed; it is retried
            // at the next state. Example with only a ДопСв child: it fails states 0 and 1 and is
            // read at state 2, leaving Code and Description unset. A second ДопСв after that falls
            // to the default branch as unknown.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state) {
                        case 0: {
                                if (((object)Reader.LocalName == (object)id4_кодОшибки) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    o.@Code = Reader.ReadElementString();
                                }
                                state = 1;
                                break;
                            }
                        case 1: {
                                if (((object)Reader.LocalName == (object)id5_описание) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    o.@Description = Reader.ReadElementString();
                                }
                                state = 2;
                                break;
                            }
                        case 2: {
                                if (((object)Reader.LocalName == (object)id6_ДопСв) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                    o.@AdditionalData = Reader.ReadElementString();
                                }
                                state = 3;
                                break;
                            }
                        default:
                            UnknownNode((object)o, null);
                            break;
                    }
                }
                else {
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                // Throws if a pass left the reader where it was, so an element that nothing
                // consumes cannot loop forever.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Must run before reading. "описание" is registered here as a child name, whereas the
        /// BankToGniNoteDescriptionXml reader registers it as its root name.
        /// </summary>
        protected override void InitIDs() {
            id1_ошибка = Reader.NameTable.Add(@"ошибка");
            id5_описание = Reader.NameTable.Add(@"описание");
            id4_кодОшибки = Reader.NameTable.Add(@"кодОшибки");
            id2_Item = Reader.NameTable.Add(@"");
            id6_ДопСв = Reader.NameTable.Add(@"ДопСв");
            id3_ErrorXml = Reader.NameTable.Add(@"ErrorXml");
        }
    }

    /// <summary>
    /// The typed serializer's casts depend on these two methods returning exactly this file's
    /// reader and writer.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderErrorXml();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterErrorXml();
        }
    }

    public sealed class ErrorXmlSerializer : XmlSerializer1 {

        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Only the root name and namespace are checked, not the children.
            return xmlReader.IsStartElement(@"ошибка", @"");
        }

        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterErrorXml)writer).Write3_ошибка(objectToSerialize);
        }

        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderErrorXml)reader).Read3_ошибка();
        }
    }

    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        private global::System.Collections.Hashtable readMethods;
        private global::System.Collections.Hashtable writeMethods;
        private global::System.Collections.Hashtable typedSerializers;

        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderErrorXml(); } }

        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterErrorXml(); } }

        /// <summary>
        /// The table is built in a local variable and published only if the field is still null, so
        /// callers never see a partly filled table.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if (readMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"TORDALOR.Tax.RepositoryXml.ErrorXml::ошибка:True:"] = @"Read3_ошибка";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }

        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"TORDALOR.Tax.RepositoryXml.ErrorXml::ошибка:True:"] = @"Write3_ошибка";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }

        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Add would throw on a duplicate key, which cannot happen here because the
                    // table is new and receives a single entry.
                    _tmp.Add(@"TORDALOR.Tax.RepositoryXml.ErrorXml::ошибка:True:", new ErrorXmlSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }

        /// <summary>
        /// Exact type match only; a subclass of ErrorXml is not accepted.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(TORDALOR.Tax.RepositoryXml.ErrorXml)) return true;
            return false;
        }

        /// <summary>
        /// Creates a new ErrorXmlSerializer on each call and returns null for any other type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(TORDALOR.Tax.RepositoryXml.ErrorXml)) return new ErrorXmlSerializer();
            return null;
        }
    }
}
