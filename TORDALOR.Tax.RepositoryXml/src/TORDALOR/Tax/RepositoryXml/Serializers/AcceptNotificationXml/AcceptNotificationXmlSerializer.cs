/*
 * Reads and writes the AcceptNotificationXml object tree as XML whose root element is Файл, with
 * warning CS1591 (missing XML documentation) turned off for the file. XmlSerializerContract
 * advertises that one type and hands out AcceptNotificationXmlSerializer, whose XmlSerializer1
 * base creates a fresh XmlSerializationReaderAcceptNotificationXml for each deserialization, which
 * then dispatches to Read12_Файл. That entry method descends through one Read method per nested
 * type, each consuming its element's attributes and then its children and returning a populated
 * object. All name matching is by reference against strings that InitIDs puts into the reader's
 * NameTable, so those fields must be set before any Read method runs.
 */
#pragma warning disable 1591

namespace TORDALOR.Tax.RepositoryXml.Serializers.AcceptNotificationXml {
    using System;
    using System.Xml.Serialization;


    ///<remarks/>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        /// <summary>
        /// The three tables below start null, are built on the first access to the matching
        /// property and are reused on later calls.
        /// </summary>
        private global::System.Collections.Hashtable readMethods = null;

        private global::System.Collections.Hashtable writeMethods = null;

        private global::System.Collections.Hashtable typedSerializers = null;

        /// <summary>
        /// Returns a new reader on every access, so no reading state carries over between callers.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderAcceptNotificationXml();
            }
        }

        /// <summary>
        /// Likewise returns a new writer on every access.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterAcceptNotificationXml();
            }
        }

        public override global::System.Collections.Hashtable ReadMethods {
            get {
                // The table is built in a local and stored only if the field is still null, so a
                // table that is already stored is never replaced.
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Maps the type and root key to the name of the read method; the same key is
                    // used in WriteMethods and TypedSerializers, so one lookup key pairs the three
                    // entries.
                    _tmp["TORDALOR.Tax.RepositoryXml.AcceptNotificationXml::Файл:True:"] = "Read12_Файл";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }

        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["TORDALOR.Tax.RepositoryXml.AcceptNotificationXml::Файл:True:"] = "Write12_Файл";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }

        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Add is used instead of the indexer and would throw on a duplicate key, but
                    // the table is fresh here and ends up with exactly one entry.
                    _tmp.Add("TORDALOR.Tax.RepositoryXml.AcceptNotificationXml::Файл:True:", new TORDALOR.Tax.RepositoryXml.Serializers.AcceptNotificationXml.AcceptNotificationXmlSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        /// <summary>
        /// Only the exact type AcceptNotificationXml is accepted; a derived type fails the equality
        /// test and gets false.
        /// </summary>
        public override System.Boolean CanSerialize(global::System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.AcceptNotificationXml))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a new serializer on each call for that type and null for any other type, so
        /// callers have to check for null.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.AcceptNotificationXml))) {
                return new TORDALOR.Tax.RepositoryXml.Serializers.AcceptNotificationXml.AcceptNotificationXmlSerializer();
            }
            return null;
        }
    }


    ///<remarks/>
    public sealed class AcceptNotificationXmlSerializer : XmlSerializer1 {

        /// <remarks/>
        public override System.Boolean CanDeserialize(global::System.Xml.XmlReader xmlReader) {
            // True only when, after IsStartElement skips to content, the reader is on a start tag
            // named Файл in the given namespace, which is the same root that Read12_Файл demands.
            return xmlReader.IsStartElement(@"Файл", @"");
        }

        /// <remarks/>
        protected override void Serialize(object objectToSerialize, global::System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterAcceptNotificationXml)(writer)).Write12_Файл(objectToSerialize);
        }

        /// <remarks/>
        protected override object Deserialize(global::System.Xml.Serialization.XmlSerializationReader reader) {
            // The cast holds because XmlSerializer1.CreateReader supplies this reader type and
            // XmlSerializer initializes it, which runs InitIDs, before calling here; a reader of
            // any other type would make the cast throw InvalidCastException.
            return ((XmlSerializationReaderAcceptNotificationXml)(reader)).Read12_Файл();
        }
    }

    ///<remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            // The base XmlSerializer obtains its reader here before deserializing, so each call
            // starts with a fresh reader and freshly atomized names.
            return new XmlSerializationReaderAcceptNotificationXml();
        }

        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            // The writer counterpart; the Serialize override casts to this type and relies on it.
            return new XmlSerializationWriterAcceptNotificationXml();
        }
    }

    ///<remarks/>
    public class XmlSerializationReaderAcceptNotificationXml : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Each of these fields holds one element, attribute or type name as stored in the reader's
        /// NameTable by InitIDs; they stay null until InitIDs runs, and the Read methods compare
        /// reader names to them by reference.
        /// </summary>
        private string id25_КПП;

        private string id2_Item;

        private string id7_Документ;

        private string id38_ИмяПостФайла;

        private string id12_ОтпрДок;

        private string id3_AcceptNotificationXml;

        private string id18_ЮЛ;

        private string id15_Email;

        private string id1_Файл;

        private string id16_КодНО;

        private string id4_ИдФайл;

        private string id6_ВерсПрог;

        private string id35_ВремяПол;

        private string id28_ФИО;

        private string id24_ИННЮЛ;

        private string id19_СпецОперат;

        private string id10_ПодтвДок;

        private string id14_ParticipientXml;

        private string id23_OrganizationParticipantXml;

        private string id30_Фамилия;

        private string id13_ПолДок;

        private string id8_DocumentXml;

        private string id22_ИденСОС;

        private string id32_Отчество;

        private string id26_PersonParticipantXml;

        private string id33_NoteXml;

        private string id9_КНД;

        private string id31_Имя;

        private string id39_ЭЦППолФайл;

        private string id21_НаимОрг;

        private string id36_СведПолФайл;

        private string id37_FileWithSignaturesXml;

        private string id17_ФЛ;

        private string id34_ДатаПол;

        private string id20_SpecOpPaticipantXml;

        private string id11_СвИзвещП;

        private string id5_ВерсФорм;

        private string id27_ИННФЛ;

        private string id29_FioXml;

        /// <summary>
        /// MoveToContent skips the declaration, whitespace and comments; the root must then be Файл
        /// in the id2_Item namespace, or CreateUnknownNodeException is thrown, and if no element is
        /// found at all, UnknownNode reports it and null is returned.
        /// </summary>
        public System.Object Read12_Файл() {
            System.Object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The casts to object make this a reference comparison: LocalName comes from the
                // same NameTable that InitIDs filled, so equal names are the same instance and no
                // string comparison is needed.
                if (((object)(Reader.LocalName) == (object)(id1_Файл) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // isNullable true lets an xsi:nil root come back as null, and checkType true
                    // applies the xsi:type test.
                    o = Read11_AcceptNotificationXml(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":Файл");
            }
            return (System.Object)o;
        }

        private TORDALOR.Tax.RepositoryXml.AcceptNotificationXml Read11_AcceptNotificationXml(bool isNullable, bool checkType) {
            // With checkType set, GetXsiType reads any xsi:type attribute; if one is present it
            // must name AcceptNotificationXml in id2_Item or CreateUnknownTypeException is thrown,
            // and an element without xsi:type is accepted as it is.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // Only the root is read with isNullable true; every nested Read call passes false, so
            // xsi:nil is not looked for below the root.
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object)(xsiType.Name) == (object)(id3_AcceptNotificationXml)) && ((object)(xsiType.Namespace) == (object)(id2_Item)))) { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            // Returning only after the type check means a nil element with the wrong xsi:type
            // still throws.
            if (isNull) return null;
            TORDALOR.Tax.RepositoryXml.AcceptNotificationXml o;
            o = new TORDALOR.Tax.RepositoryXml.AcceptNotificationXml();
            // The flags make sure each known attribute is copied at most once; a second match for
            // the same name falls through to UnknownNode.
            System.Boolean[] paramsRead = new System.Boolean[4];
            // Attributes may come in any order; anything other than the three known names or a
            // namespace declaration goes to UnknownNode with the list of expected names.
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id4_ИдФайл) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.FileId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id5_ВерсФорм) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.FormVersion = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id6_ВерсПрог) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.ProgramVersion = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode((object)o, @":ИдФайл, :ВерсФорм, :ВерсПрог");
            }
            // Moves back from the last attribute to the element itself, which IsEmptyElement and
            // ReadStartElement need.
            Reader.MoveToElement();
            // A self-closing element has no end tag, so it is skipped and returned with only its
            // attribute values; going on to ReadStartElement and ReadEndElement would consume the
            // parent's end tag instead.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // state marks the single expected child, Документ; after the first child element it
            // becomes 1, and any later element goes to UnknownNode.
            System.Int32 state = 0;
            Reader.MoveToContent();
            System.Int32 whileIterations0 = 0;
            System.Int32 readerCount2 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (state == 0) {
                        // If the first child is not Документ, Document is not assigned, but state
                        // still advances, so the same element is looked at again on the next pass
                        // and reported through UnknownNode.
                        if (((object)(Reader.LocalName) == (object)(id7_Документ) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                            o.Document = Read9_DocumentXml(false, true);
                        }
                        state = 1;
                    }
                    else
                        UnknownNode(o);
                }
                else
                    UnknownNode(o);
                // MoveToContent skips whitespace and comments between children, and
                // CheckReaderCount compares ReaderCount with the value recorded before the loop,
                // so the base class can detect a pass that did not move the reader forward.
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount2);
            }

            // Consumes the closing tag that ended the loop.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads Документ: the КНД attribute, then up to four children in the fixed order ПодтвДок,
        /// СвИзвещП, ОтпрДок, ПолДок, any of which may be missing.
        /// </summary>
        private TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.DocumentXml Read9_DocumentXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object)(xsiType.Name) == (object)(id8_DocumentXml)) && ((object)(xsiType.Namespace) == (object)(id2_Item)))) { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.DocumentXml o;
            o = new TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.DocumentXml();
            System.Boolean[] paramsRead = new System.Boolean[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(id9_КНД) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Knd = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode((object)o, @":КНД");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            System.Int32 state = 0;
            Reader.MoveToContent();
            System.Int32 whileIterations1 = 0;
            System.Int32 readerCount3 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // state is the position in the expected order; each case either reads its
                    // element or just advances, leaving the current element to be matched against
                    // the next name. Example with children СвИзвещП, ПолДок: state 0 does not
                    // match and moves to 1, state 1 reads Note and moves to 2, on ПолДок state 2
                    // does not match and moves to 3, and state 3 reads Recipient, so Accepter and
                    // Sender are not assigned.
                    switch (state) {
                        case 0:
                            if (((object)(Reader.LocalName) == (object)(id10_ПодтвДок) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                // ПодтвДок, ОтпрДок and ПолДок all go through the same participant
                                // reader, so all three roles share one shape.
                                o.Accepter = Read6_ParticipientXml(false, true);
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(Reader.LocalName) == (object)(id11_СвИзвещП) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.Note = Read8_NoteXml(false, true);
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)(Reader.LocalName) == (object)(id12_ОтпрДок) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.Sender = Read6_ParticipientXml(false, true);
                            }
                            state = 3;
                            break;
                        case 3:
                            if (((object)(Reader.LocalName) == (object)(id13_ПолДок) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                o.Recipient = Read6_ParticipientXml(false, true);
                            }
                            state = 4;
                            break;
                        // Once ПолДок's slot is passed, any further element goes to UnknownNode,
                        // including one that appears out of order, such as ПодтвДок after
                        // СвИзвещП.
                        default:
                            UnknownNode(o);
                            break;
                    }
                }
                else
                    UnknownNode(o);
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount3);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a participant: an optional E-mail attribute and the children КодНО, ФЛ, ЮЛ and
        /// СпецОперат in any order, each taken at most once through paramsRead, with a repeat going
        /// to UnknownNode. Nothing here makes the party kinds exclusive, so Person, Organization
        /// and SpecOp can all be set on one participant.
        /// </summary>
        private TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.ParticipientXml Read6_ParticipientXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object)(xsiType.Name) == (object)(id14_ParticipientXml)) && ((object)(xsiType.Namespace) == (object)(id2_Item)))) { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.ParticipientXml o;
            o = new TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.ParticipientXml();
            System.Boolean[] paramsRead = new System.Boolean[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id15_Email) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Email = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode((object)o, @":E-mail");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            System.Int32 whileIterations2 = 0;
            System.Int32 readerCount4 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id16_КодНО) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // ReadElementString returns the text of КодНО and moves past the element;
                        // it throws if the element holds child elements instead of plain text.
                        o.TaxCode = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id17_ФЛ) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        o.Person = Read3_PersonParticipantXml(false, true);
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id18_ЮЛ) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        o.Organization = Read4_OrganizationParticipantXml(false, true);
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(id19_СпецОперат) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        o.SpecOp = Read5_SpecOpPaticipantXml(false, true);
                        paramsRead[4] = true;
                    }
                    else
                        UnknownNode(o, @":КодНО, :ФЛ, :ЮЛ, :СпецОперат");
                }
                else
                    UnknownNode(o, @":КодНО, :ФЛ, :ЮЛ, :СпецОперат");
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount4);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads СпецОперат: only the attributes НаимОрг and ИденСОС carry data, and every child
        /// node goes to UnknownNode with an empty expected list, so nothing inside the element is
        /// stored.
        /// </summary>
        private SpecOpPaticipantXml Read5_SpecOpPaticipantXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object)(xsiType.Name) == (object)(id20_SpecOpPaticipantXml)) && ((object)(xsiType.Namespace) == (object)(id2_Item)))) { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            SpecOpPaticipantXml o;
            o = new SpecOpPaticipantXml();
            System.Boolean[] paramsRead = new System.Boolean[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id21_НаимОрг) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Name = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id22_ИденСОС) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.ID = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode((object)o, @":НаимОрг, :ИденСОС");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            System.Int32 whileIterations3 = 0;
            System.Int32 readerCount5 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)o, @"");
                }
                else
                    UnknownNode((object)o, @"");
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations3, ref readerCount5);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads ЮЛ the same way: Name, Inn and Kpp come from the attributes НаимОрг, ИННЮЛ and
        /// КПП, and any child content is reported and not stored.
        /// </summary>
        private OrganizationParticipantXml Read4_OrganizationParticipantXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object)(xsiType.Name) == (object)(id23_OrganizationParticipantXml)) && ((object)(xsiType.Namespace) == (object)(id2_Item)))) { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            OrganizationParticipantXml o;
            o = new OrganizationParticipantXml();
            System.Boolean[] paramsRead = new System.Boolean[5];
            while (Reader.MoveToNextAttribute()) {
                // id21_НаимОрг is shared with Read5_SpecOpPaticipantXml, because both elements use
                // this attribute name.
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id21_НаимОрг) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Name = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id24_ИННЮЛ) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Inn = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id25_КПП) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Kpp = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode((object)o, @":НаимОрг, :ИННЮЛ, :КПП");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            System.Int32 whileIterations4 = 0;
            System.Int32 readerCount6 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)o, @"");
                }
                else
                    UnknownNode((object)o, @"");
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations4, ref readerCount6);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads ФЛ: the ИННФЛ attribute and at most one ФИО child, using the same single-slot
        /// state scheme as Read11_AcceptNotificationXml.
        /// </summary>
        private PersonParticipantXml Read3_PersonParticipantXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object)(xsiType.Name) == (object)(id26_PersonParticipantXml)) && ((object)(xsiType.Namespace) == (object)(id2_Item)))) { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            PersonParticipantXml o;
            o = new PersonParticipantXml();
            System.Boolean[] paramsRead = new System.Boolean[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id27_ИННФЛ) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Inn = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode((object)o, @":ИННФЛ");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            System.Int32 state = 0;
            Reader.MoveToContent();
            System.Int32 whileIterations5 = 0;
            System.Int32 readerCount7 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // A first child that is not ФИО still moves state to 1, so it is re-examined
                    // and reported, and Fio is not assigned.
                    if (state == 0) {
                        if (((object)(Reader.LocalName) == (object)(id28_ФИО) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                            o.Fio = Read2_FioXml(false, true);
                        }
                        state = 1;
                    }
                    else
                        UnknownNode(o);
                }
                else
                    UnknownNode(o);
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations5, ref readerCount7);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads ФИО: LastName, FirstName and MiddleName come only from the attributes Фамилия, Имя
        /// and Отчество; any of them may be absent and is then left unassigned, and child content
        /// is reported and not stored.
        /// </summary>
        private FioXml Read2_FioXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object)(xsiType.Name) == (object)(id29_FioXml)) && ((object)(xsiType.Namespace) == (object)(id2_Item)))) { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            FioXml o;
            o = new FioXml();
            System.Boolean[] paramsRead = new System.Boolean[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id30_Фамилия) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.LastName = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id31_Имя) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.FirstName = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id32_Отчество) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.MiddleName = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode((object)o, @":Фамилия, :Имя, :Отчество");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            System.Int32 whileIterations6 = 0;
            System.Int32 readerCount8 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)o, @"");
                }
                else
                    UnknownNode((object)o, @"");
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations6, ref readerCount8);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads СвИзвещП: ДатаПол and ВремяПол are kept as raw strings without any parsing, and
        /// each СведПолФайл child is appended to Files in document order.
        /// </summary>
        private TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.NoteXml Read8_NoteXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object)(xsiType.Name) == (object)(id33_NoteXml)) && ((object)(xsiType.Namespace) == (object)(id2_Item)))) { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.NoteXml o;
            o = new TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.NoteXml();
            // Files is created here if the constructor left it null, before the empty-element
            // shortcut, so it is non-null after this method even when the note is self-closing or
            // has no СведПолФайл children.
            if (o.Files == null) o.Files = new System.Collections.Generic.List<FileWithSignaturesXml>(); System.Collections.Generic.List<FileWithSignaturesXml> a_2_0 = o.Files;
            System.Boolean[] paramsRead = new System.Boolean[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id34_ДатаПол) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // The date is stored exactly as written, and no format is checked here; the
                    // same holds for the time below.
                    o.Date = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id35_ВремяПол) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Time = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode((object)o, @":ДатаПол, :ВремяПол");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            System.Int32 whileIterations7 = 0;
            System.Int32 readerCount9 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Any number of СведПолФайл elements are accepted, each read as a full file
                    // entry; every other element or text node is reported with СведПолФайл as the
                    // expected name.
                    if (((object)(Reader.LocalName) == (object)(id36_СведПолФайл) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        if ((object)(a_2_0) == null) Reader.Skip(); else a_2_0.Add(Read7_FileWithSignaturesXml(false, true));
                    }
                    else
                        UnknownNode(o, @":СведПолФайл");
                }
                else
                    UnknownNode(o, @":СведПолФайл");
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations7, ref readerCount9);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads СведПолФайл: the ИмяПостФайла attribute plus zero or more ЭЦППолФайл children,
        /// each read as a text string and appended to Signatures in order.
        /// </summary>
        private FileWithSignaturesXml Read7_FileWithSignaturesXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (xsiType == null || (((object)(xsiType.Name) == (object)(id37_FileWithSignaturesXml)) && ((object)(xsiType.Namespace) == (object)(id2_Item)))) { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            FileWithSignaturesXml o;
            o = new FileWithSignaturesXml();
            // Signatures is made non-null before the empty-element shortcut, so a file entry
            // without signatures yields an empty list rather than null.
            if (o.Signatures == null) o.Signatures = new System.Collections.Generic.List<string>(); System.Collections.Generic.List<System.String> a_2_0 = o.Signatures;
            System.Boolean[] paramsRead = new System.Boolean[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id38_ИмяПостФайла) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.FileName = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode((object)o, @":ИмяПостФайла");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            System.Int32 whileIterations8 = 0;
            System.Int32 readerCount10 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object)(Reader.LocalName) == (object)(id39_ЭЦППолФайл) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // ReadElementString takes the element's text as it is; an ЭЦППолФайл that
                        // contains child elements makes it throw.
                        a_2_0.Add(Reader.ReadElementString());
                    }
                    else
                        UnknownNode(o, @":ЭЦППолФайл");
                }
                else
                    UnknownNode(o, @":ЭЦППолФайл");
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations8, ref readerCount10);
            }

            ReadEndElement();
            return o;
        }

        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Adds every name this reader compares against to the reader's NameTable and keeps the
        /// returned instance, which is what makes the reference comparisons in the Read methods
        /// valid; NameTable.Add returns the stored instance when a name is already present, so
        /// repeated calls give the same references.
        /// </summary>
        protected override void InitIDs() {
            id25_КПП = Reader.NameTable.Add(@"КПП");
            // id2_Item is the namespace value that every element, attribute and xsi:type in this
            // reader is matched against.
            id2_Item = Reader.NameTable.Add(@"");
            id7_Документ = Reader.NameTable.Add(@"Документ");
            id38_ИмяПостФайла = Reader.NameTable.Add(@"ИмяПостФайла");
            id12_ОтпрДок = Reader.NameTable.Add(@"ОтпрДок");
            // The type names such as AcceptNotificationXml and DocumentXml are used only in the
            // xsi:type checks, not as element names.
            id3_AcceptNotificationXml = Reader.NameTable.Add(@"AcceptNotificationXml");
            id18_ЮЛ = Reader.NameTable.Add(@"ЮЛ");
            id15_Email = Reader.NameTable.Add(@"E-mail");
            id1_Файл = Reader.NameTable.Add(@"Файл");
            id16_КодНО = Reader.NameTable.Add(@"КодНО");
            id4_ИдФайл = Reader.NameTable.Add(@"ИдФайл");
            id6_ВерсПрог = Reader.NameTable.Add(@"ВерсПрог");
            id35_ВремяПол = Reader.NameTable.Add(@"ВремяПол");
            id28_ФИО = Reader.NameTable.Add(@"ФИО");
            id24_ИННЮЛ = Reader.NameTable.Add(@"ИННЮЛ");
            id19_СпецОперат = Reader.NameTable.Add(@"СпецОперат");
            id10_ПодтвДок = Reader.NameTable.Add(@"ПодтвДок");
            id14_ParticipientXml = Reader.NameTable.Add(@"ParticipientXml");
            id23_OrganizationParticipantXml = Reader.NameTable.Add(@"OrganizationParticipantXml");
            id30_Фамилия = Reader.NameTable.Add(@"Фамилия");
            id13_ПолДок = Reader.NameTable.Add(@"ПолДок");
            id8_DocumentXml = Reader.NameTable.Add(@"DocumentXml");
            id22_ИденСОС = Reader.NameTable.Add(@"ИденСОС");
            id32_Отчество = Reader.NameTable.Add(@"Отчество");
            id26_PersonParticipantXml = Reader.NameTable.Add(@"PersonParticipantXml");
            id33_NoteXml = Reader.NameTable.Add(@"NoteXml");
            id9_КНД = Reader.NameTable.Add(@"КНД");
            id31_Имя = Reader.NameTable.Add(@"Имя");
            id39_ЭЦППолФайл = Reader.NameTable.Add(@"ЭЦППолФайл");
            id21_НаимОрг = Reader.NameTable.Add(@"НаимОрг");
            id36_СведПолФайл = Reader.NameTable.Add(@"СведПолФайл");
            id37_FileWithSignaturesXml = Reader.NameTable.Add(@"FileWithSignaturesXml");
            id17_ФЛ = Reader.NameTable.Add(@"ФЛ");
            id34_ДатаПол = Reader.NameTable.Add(@"ДатаПол");
            id20_SpecOpPaticipantXml = Reader.NameTable.Add(@"SpecOpPaticipantXml");
            id11_СвИзвещП = Reader.NameTable.Add(@"СвИзвещП");
            id5_ВерсФорм = Reader.NameTable.Add(@"ВерсФорм");
            id27_ИННФЛ = Reader.NameTable.Add(@"ИННФЛ");
            id29_FioXml = Reader.NameTable.Add(@"FioXml");
        }
    }
}

#pragma warning restore 1591
