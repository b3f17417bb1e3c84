/*
 * Converts a Flow rule tree to and from XML in the urn:flow namespace, with each property written
 * as an unqualified attribute. The writer walks down Flow, then Exchange, then TransactionRule,
 * then PackageRule, then ActionProxy, emitting one nested element per list item. The reader
 * mirrors that walk, matching names against atoms that InitIDs stores from the reader's name
 * table. ParticipantRole values travel as fixed strings, mapped one way by Write1_ParticipantRole
 * and back by Read1_ParticipantRole. FlowSerializer ties a reader/writer pair to the XmlSerializer
 * API, and XmlSerializerContract publishes that serializer to the framework for the Flow type
 * only.
 */
namespace LANBEREL.Tax.Transport.Processing.Serializers.Flow {
    using System.Xml;
    using System.Collections;
    using System.Xml.Serialization;
    using System;
    
    
    /// <summary>
    /// Writes a Flow graph depth-first. Each WriteN method handles one type and calls the next one
    /// down for every item in its child list.
    /// </summary>
    public class XmlSerializationWriterFlow : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Entry point used by FlowSerializer.Serialize. The object passed in must be a Flow or
        /// null, because anything else fails the cast below.
        /// </summary>
        public void Write9_Flow(object o) {
            WriteStartDocument();
            // A null root still yields a document: a Flow element marked nil, rather than an empty
            // output.
            if ((o == null)) {
                WriteNullTagLiteral("Flow", "urn:flow");
                return;
            }
            // Flags the next element as the document root before it is written.
            TopLevelElement();
            // isNullable is true and needType is false here. A null cannot reach this point, and
            // the exact-type check inside Write8_Flow applies.
            Write8_Flow("Flow", "urn:flow", ((LANBEREL.Tax.Transport.Processing.Flow)(o)), true, false);
        }
        
        /// <summary>
        /// Shared pattern of every WriteN method. A null with isNullable false writes nothing. A
        /// subclass with needType false throws, so only objects of exactly the declared type
        /// serialize. needType true adds an xsi:type attribute.
        /// </summary>
        private void Write8_Flow(string n, string ns, LANBEREL.Tax.Transport.Processing.Flow o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(LANBEREL.Tax.Transport.Processing.Flow)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("Flow", "urn:flow");
            }
            // A null Exchanges list and an empty one give the same output: a Flow element with no
            // children.
            System.Collections.Generic.List<Exchange> a23;
            a23 = o.Exchanges;
            if ((a23 != null)) {
                for (int ia = 0; (ia < a23.Count); ia = (ia + 1)) {
                    // Items are written in list order with isNullable false, so a null entry is
                    // dropped silently instead of producing an element.
                    Write7_Exchange("Exchange", "urn:flow", a23[ia], false, false);
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one Exchange element with its three attributes, then one Transaction child per
        /// TransactionRule.
        /// </summary>
        private void Write7_Exchange(string n, string ns, Exchange o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(Exchange)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("Exchange", "urn:flow");
            }
            // Numeric properties go out through XmlConvert in invariant form. A TypeCode of 12,
            // for example, becomes code="12".
            WriteAttribute("code", "", System.Xml.XmlConvert.ToString(((int)(o.TypeCode))));
            WriteAttribute("type", "", ((string)(o.TypeString)));
            WriteAttribute("firstTransactionCode", "", System.Xml.XmlConvert.ToString(((int)(o.FirstTransactionCode))));
            // As with Exchanges, a null Transactions list simply writes no children.
            System.Collections.Generic.List<TransactionRule> a27;
            a27 = o.Transactions;
            if ((a27 != null)) {
                for (int ia = 0; (ia < a27.Count); ia = (ia + 1)) {
                    Write6_TransactionRule("Transaction", "urn:flow", a27[ia], false, false);
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one TransactionRule as a Transaction element: two role attributes, then code,
        /// type and mainDocument, then a Package child per PackageRule.
        /// </summary>
        private void Write6_TransactionRule(string n, string ns, TransactionRule o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TransactionRule)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("TransactionRule", "urn:flow");
            }
            // The role becomes one of six fixed strings through Write1_ParticipantRole. Any other
            // enum value throws, which aborts the whole document.
            WriteAttribute("sender", "", Write1_ParticipantRole(o.Sender));
            WriteAttribute("recipient", "", Write1_ParticipantRole(o.Recipient));
            WriteAttribute("code", "", System.Xml.XmlConvert.ToString(((int)(o.TypeCode))));
            WriteAttribute("type", "", ((string)(o.TypeString)));
            WriteAttribute("mainDocument", "", ((string)(o.MainDocument)));
            System.Collections.Generic.List<PackageRule> a29;
            a29 = o.Rules;
            if ((a29 != null)) {
                for (int ia = 0; (ia < a29.Count); ia = (ia + 1)) {
                    Write5_PackageRule("Package", "urn:flow", a29[ia], false, false);
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one PackageRule as a Package element: eleven attributes in a fixed order, then an
        /// Action child for each entry in Actions.
        /// </summary>
        private void Write5_PackageRule(string n, string ns, PackageRule o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(PackageRule)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("PackageRule", "urn:flow");
            }
            WriteAttribute("sender", "", Write1_ParticipantRole(o.Sender));
            WriteAttribute("recipient", "", Write1_ParticipantRole(o.Recipient));
            WriteAttribute("exchangeCode", "", System.Xml.XmlConvert.ToString(((int)(o.ExchangeCode))));
            WriteAttribute("exchange", "", ((string)(o.ExchangeType)));
            WriteAttribute("transCode", "", System.Xml.XmlConvert.ToString(((int)(o.TransactionCode))));
            WriteAttribute("trans", "", ((string)(o.TransactionType)));
            // Booleans are written by XmlConvert as the literals "true" or "false".
            WriteAttribute("output", "", System.Xml.XmlConvert.ToString(((bool)(o.Output))));
            WriteAttribute("forward", "", System.Xml.XmlConvert.ToString(((bool)(o.Forward))));
            WriteAttribute("sosOnly", "", System.Xml.XmlConvert.ToString(((bool)(o.SOSOnly))));
            // Written as an unsigned byte. Read5_PackageRule parses it back with
            // XmlConvert.ToByte, so only 0 to 255 round-trips.
            WriteAttribute("documentTypeCode", "", System.Xml.XmlConvert.ToString(((byte)(o.DocumentTypeCode))));
            WriteAttribute("documentType", "", ((string)(o.DocumentType)));
            System.Collections.Generic.List<LANBEREL.Tax.Transport.Processing.Action> a31;
            a31 = o.Actions;
            if ((a31 != null)) {
                for (int ia = 0; (ia < a31.Count); ia = (ia + 1)) {
                    // Every entry in Actions must be an ActionProxy. Any other Action type fails
                    // this cast with InvalidCastException. A subclass of ActionProxy passes the
                    // cast but is then rejected by the exact-type check in Write4_ActionProxy.
                    Write4_ActionProxy("Action", "urn:flow", ((ActionProxy)(a31[ia])), false, false);
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// An ActionProxy carries only its type string, so the element has one attribute and no
        /// content.
        /// </summary>
        private void Write4_ActionProxy(string n, string ns, ActionProxy o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(ActionProxy)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("ActionProxy", "urn:flow");
            }
            WriteAttribute("type", "", ((string)(o.ActionType)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each of the six ParticipantRole members to its XML literal. Read1_ParticipantRole
        /// holds the inverse table, and the two must be edited together or written files will no
        /// longer read back.
        /// </summary>
        private string Write1_ParticipantRole(LANBEREL.Tax.Repository.Enums.ParticipantRole v) {
            string s = null;
            switch (v) {
                case LANBEREL.Tax.Repository.Enums.ParticipantRole.Unknown:
                    s = "нет данных";
                    break;
                case LANBEREL.Tax.Repository.Enums.ParticipantRole.Abonent:
                    s = "абонент";
                    break;
                case LANBEREL.Tax.Repository.Enums.ParticipantRole.Tax:
                    s = "налоговыйОрган";
                    break;
                case LANBEREL.Tax.Repository.Enums.ParticipantRole.SpecOp:
                    s = "спецоператор";
                    break;
                case LANBEREL.Tax.Repository.Enums.ParticipantRole.CA:
                    s = "доверенныйУЦ";
                    break;
                case LANBEREL.Tax.Repository.Enums.ParticipantRole.Bank:
                    s = "банк";
                    break;
                // Undefined numeric values, such as a cast integer outside the six members, reach
                // this branch. The exception reports the value in invariant-culture digits.
                default:
                    throw CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "TORDALOR.Tax.RepositoryXml.ParticipantRole");
            }
            return s;
        }
        
        /// <summary>
        /// No callbacks are registered, because every type above is written by a direct call.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Reads the urn:flow XML written by XmlSerializationWriterFlow back into a Flow graph, one
    /// ReadN method per element type.
    /// </summary>
    public class XmlSerializationReaderFlow : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// These fields are name-table atoms that InitIDs fills before any ReadN method compares
        /// names. Until InitIDs runs they are null, and no element or attribute would match.
        /// </summary>
        private string id22_documentType;
        private string id23_Action;
        private string id6_type;
        private string id8_TransactionRule;
        private string id7_Transaction;
        private string id9_sender;
        private string id1_Flow;
        private string id21_documentTypeCode;
        private string id20_sosOnly;
        private string id19_forward;
        private string id4_code;
        private string id17_trans;
        private string id13_PackageRule;
        private string id11_mainDocument;
        private string id15_exchange;
        private string id24_ActionProxy;
        private string id10_recipient;
        private string id12_Package;
        private string id2_urnflow;
        /// <summary>
        /// The empty-namespace atom. Attributes match only when unqualified, which agrees with the
        /// writer passing "" as the attribute namespace.
        /// </summary>
        private string id5_Item;
        private string id16_transCode;
        private string id18_output;
        private string id14_exchangeCode;
        private string id3_Exchange;
        private string id25_firstTransactionCode;
        
        /// <summary>
        /// Entry point used by FlowSerializer.Deserialize. Returns the parsed Flow, or null when
        /// the content is not an element.
        /// </summary>
        public object Read9_Flow() {
            object o = null;
            // Skips the XML declaration, comments and whitespace so the check below sees the root
            // element.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The root must be a Flow element in urn:flow. Any other root element throws
                // instead of being skipped.
                if (((Reader.LocalName == id1_Flow) 
                            && (Reader.NamespaceURI == id2_urnflow))) {
                    // The root is read as nullable with type checking, which matches how the
                    // writer can emit a nil Flow for a null object.
                    o = Read8_Flow(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // When no element is found, such as on empty input, the node goes to UnknownNode
                // and null is returned.
                UnknownNode(null, "urn:flow:Flow");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Shared pattern of the ReadN methods. Read the optional xsi:type, check xsi:nil if
        /// nullable, and reject an xsi:type naming another type. Then build the object, take its
        /// attributes, and read its child elements until the closing tag.
        /// </summary>
        private LANBEREL.Tax.Transport.Processing.Flow Read8_Flow(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType == true) ? GetXsiType() : null);
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = ReadNull();
            }
            // An absent xsi:type is accepted. A present one must name exactly Flow in urn:flow, or
            // the read throws.
            if (((checkType == true) 
                        && ((xsiType != null) 
                        && ((((string)(xsiType.Name)) != id1_Flow) 
                        || (xsiType.Namespace != id2_urnflow))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LANBEREL.Tax.Transport.Processing.Flow o;
            o = new LANBEREL.Tax.Transport.Processing.Flow();
            // The local starts as null, so this only checks whether the new Flow already has a
            // list. An existing list is kept and appended to, and a missing one is created, so the
            // result never has a null Exchanges.
            System.Collections.Generic.List<Exchange> a19 = default(System.Collections.Generic.List<Exchange>);
            if (((a19 == null) 
                        && ((o.Exchanges == null) == true))) {
                o.Exchanges = new System.Collections.Generic.List<Exchange>();
            }
            a19 = o.Exchanges;
            bool[] paramsRead20 = new bool[1];
            // Flow defines no attributes. Every attribute other than namespace declarations is
            // passed to UnknownNode and does not affect the object.
            while (Reader.MoveToNextAttribute()) {
                if ((IsXmlnsAttribute(Reader.Name) != true)) {
                    UnknownNode(((object)(o)));
                }
            }
            // Returns from the attributes to the element node, which IsEmptyElement and
            // ReadStartElement require.
            Reader.MoveToElement();
            // For a self-closing <Flow/>, the element is skipped and the Flow comes back with an
            // empty Exchanges list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // z0 and cs1 are the iteration counter and reader position that CheckReaderCount uses
            // to detect a pass through the loop that does not advance the reader.
            int z0 = 0;
            int cs1 = ReaderCount;
            // Stops at this element's end tag, or at NodeType None when the input ends early. In
            // the latter case ReadEndElement below fails.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id3_Exchange) 
                                && (Reader.NamespaceURI == id2_urnflow))) {
                        if (((a19 == null))) {
                            Reader.Skip();
                        }
                        else {
                            // Exchange children are appended in document order. Passing isNullable
                            // false means an xsi:nil attribute on them is not honoured.
                            a19.Add(Read7_Exchange(false, true));
                        }
                    }
                    else {
                        // Elements with another name or namespace go to UnknownNode. They are not
                        // added to the list.
                        UnknownNode(((object)(o)), "urn:flow:Exchange");
                    }
                }
                else {
                    // Text and other non-element content inside Flow is also passed to
                    // UnknownNode.
                    UnknownNode(((object)(o)), "urn:flow:Exchange");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref z0, ref cs1);
            }
            // Consumes </Flow> so the caller's reader is positioned after this element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds an Exchange from its code, type and firstTransactionCode attributes and its
        /// Transaction children.
        /// </summary>
        private Exchange Read7_Exchange(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType == true) ? GetXsiType() : null);
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = ReadNull();
            }
            if (((checkType == true) 
                        && ((xsiType != null) 
                        && ((((string)(xsiType.Name)) != id3_Exchange) 
                        || (xsiType.Namespace != id2_urnflow))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            Exchange o;
            o = new Exchange();
            // Same list set-up as in Read8_Flow: Transactions is reused if already present,
            // otherwise created, and is never left null.
            System.Collections.Generic.List<TransactionRule> a25 = default(System.Collections.Generic.List<TransactionRule>);
            if (((a25 == null) 
                        && ((o.Transactions == null) == true))) {
                o.Transactions = new System.Collections.Generic.List<TransactionRule>();
            }
            a25 = o.Transactions;
            // One flag per attribute, at indexes 1 to 3. Once an attribute is taken its branch is
            // closed, and any later match falls through to UnknownNode.
            bool[] paramsRead26 = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead26[1] == false) 
                            && ((Reader.LocalName == id4_code) 
                            && (Reader.NamespaceURI == id5_Item)))) {
                    // XmlConvert.ToInt32 throws on a non-integer value or one outside the Int32
                    // range. For example, code="7" gives 7, while code="7.0" throws.
                    o.TypeCode = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead26[1] = true;
                }
                else {
                    if (((paramsRead26[2] == false) 
                                && ((Reader.LocalName == id6_type) 
                                && (Reader.NamespaceURI == id5_Item)))) {
                        o.TypeString = Reader.Value;
                        paramsRead26[2] = true;
                    }
                    else {
                        if (((paramsRead26[3] == false) 
                                    && ((Reader.LocalName == id25_firstTransactionCode) 
                                    && (Reader.NamespaceURI == id5_Item)))) {
                            o.FirstTransactionCode = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            paramsRead26[3] = true;
                        }
                        else {
                            // Attributes not matched above are reported unless they are xmlns
                            // declarations. Absent attributes leave the properties at the values
                            // the Exchange constructor gives them.
                            if ((IsXmlnsAttribute(Reader.Name) != true)) {
                                UnknownNode(((object)(o)), ":code, :type");
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            // A self-closing Exchange keeps the attributes read above and gets an empty
            // Transactions list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int z1 = 0;
            int cs2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id7_Transaction) 
                                && (Reader.NamespaceURI == id2_urnflow))) {
                        if (((a25 == null))) {
                            Reader.Skip();
                        }
                        else {
                            // Only Transaction elements in urn:flow become TransactionRule
                            // objects. The element name differs from the type name that the
                            // xsi:type check expects.
                            a25.Add(Read6_TransactionRule(false, true));
                        }
                    }
                    else {
                        UnknownNode(((object)(o)), "urn:flow:Transaction");
                    }
                }
                else {
                    UnknownNode(((object)(o)), "urn:flow:Transaction");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref z1, ref cs2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a TransactionRule from sender, recipient, code, type and mainDocument, plus its
        /// Package children.
        /// </summary>
        private TransactionRule Read6_TransactionRule(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType == true) ? GetXsiType() : null);
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = ReadNull();
            }
            if (((checkType == true) 
                        && ((xsiType != null) 
                        && ((((string)(xsiType.Name)) != id8_TransactionRule) 
                        || (xsiType.Namespace != id2_urnflow))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            TransactionRule o;
            o = new TransactionRule();
            System.Collections.Generic.List<PackageRule> a29 = default(System.Collections.Generic.List<PackageRule>);
            if (((a29 == null) 
                        && ((o.Rules == null) == true))) {
                o.Rules = new System.Collections.Generic.List<PackageRule>();
            }
            a29 = o.Rules;
            // Flags at indexes 0 to 4 track the five attributes below, one each.
            bool[] paramsRead30 = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead30[0] == false) 
                            && ((Reader.LocalName == id9_sender) 
                            && (Reader.NamespaceURI == id5_Item)))) {
                    // The role string must exactly match one of the six literals in
                    // Read1_ParticipantRole, case included. Any other text throws rather than
                    // defaulting.
                    o.Sender = Read1_ParticipantRole(Reader.Value);
                    paramsRead30[0] = true;
                }
                else {
                    if (((paramsRead30[1] == false) 
                                && ((Reader.LocalName == id10_recipient) 
                                && (Reader.NamespaceURI == id5_Item)))) {
                        o.Recipient = Read1_ParticipantRole(Reader.Value);
                        paramsRead30[1] = true;
                    }
                    else {
                        if (((paramsRead30[2] == false) 
                                    && ((Reader.LocalName == id4_code) 
                                    && (Reader.NamespaceURI == id5_Item)))) {
                            o.TypeCode = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            paramsRead30[2] = true;
                        }
                        else {
                            if (((paramsRead30[3] == false) 
                                        && ((Reader.LocalName == id6_type) 
                                        && (Reader.NamespaceURI == id5_Item)))) {
                                o.TypeString = Reader.Value;
                                paramsRead30[3] = true;
                            }
                            else {
                                if (((paramsRead30[4] == false) 
                                            && ((Reader.LocalName == id11_mainDocument) 
                                            && (Reader.NamespaceURI == id5_Item)))) {
                                    o.MainDocument = Reader.Value;
                                    paramsRead30[4] = true;
                                }
                                else {
                                    // Unmatched attributes that are not namespace declarations go
                                    // to UnknownNode. Missing ones leave constructor defaults.
                                    if ((IsXmlnsAttribute(Reader.Name) != true)) {
                                        UnknownNode(((object)(o)), ":sender, :recipient, :code, :type, :mainDocument");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int z2 = 0;
            int cs3 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id12_Package) 
                                && (Reader.NamespaceURI == id2_urnflow))) {
                        if (((a29 == null))) {
                            Reader.Skip();
                        }
                        else {
                            // Package elements are read as PackageRule objects and appended in
                            // document order.
                            a29.Add(Read5_PackageRule(false, true));
                        }
                    }
                    else {
                        UnknownNode(((object)(o)), "urn:flow:Package");
                    }
                }
                else {
                    UnknownNode(((object)(o)), "urn:flow:Package");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref z2, ref cs3);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a PackageRule from up to eleven attributes and its Action children.
        /// </summary>
        private PackageRule Read5_PackageRule(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType == true) ? GetXsiType() : null);
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = ReadNull();
            }
            if (((checkType == true) 
                        && ((xsiType != null) 
                        && ((((string)(xsiType.Name)) != id13_PackageRule) 
                        || (xsiType.Namespace != id2_urnflow))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            PackageRule o;
            o = new PackageRule();
            System.Collections.Generic.List<LANBEREL.Tax.Transport.Processing.Action> a34 = default(System.Collections.Generic.List<LANBEREL.Tax.Transport.Processing.Action>);
            if (((a34 == null) 
                        && ((o.Actions == null) == true))) {
                o.Actions = new System.Collections.Generic.List<LANBEREL.Tax.Transport.Processing.Action>();
            }
            a34 = o.Actions;
            // Flags at indexes 0 to 10 guard the eleven attributes matched below.
            bool[] paramsRead35 = new bool[12];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead35[0] == false) 
                            && ((Reader.LocalName == id9_sender) 
                            && (Reader.NamespaceURI == id5_Item)))) {
                    o.Sender = Read1_ParticipantRole(Reader.Value);
                    paramsRead35[0] = true;
                }
                else {
                    if (((paramsRead35[1] == false) 
                                && ((Reader.LocalName == id10_recipient) 
                                && (Reader.NamespaceURI == id5_Item)))) {
                        o.Recipient = Read1_ParticipantRole(Reader.Value);
                        paramsRead35[1] = true;
                    }
                    else {
                        if (((paramsRead35[2] == false) 
                                    && ((Reader.LocalName == id14_exchangeCode) 
                                    && (Reader.NamespaceURI == id5_Item)))) {
                            // exchangeCode and transCode are parsed as Int32 exactly like code in
                            // Read7_Exchange, and throw on malformed text.
                            o.ExchangeCode = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            paramsRead35[2] = true;
                        }
                        else {
                            if (((paramsRead35[3] == false) 
                                        && ((Reader.LocalName == id15_exchange) 
                                        && (Reader.NamespaceURI == id5_Item)))) {
                                o.ExchangeType = Reader.Value;
                                paramsRead35[3] = true;
                            }
                            else {
                                if (((paramsRead35[4] == false) 
                                            && ((Reader.LocalName == id16_transCode) 
                                            && (Reader.NamespaceURI == id5_Item)))) {
                                    o.TransactionCode = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                    paramsRead35[4] = true;
                                }
                                else {
                                    if (((paramsRead35[5] == false) 
                                                && ((Reader.LocalName == id17_trans) 
                                                && (Reader.NamespaceURI == id5_Item)))) {
                                        o.TransactionType = Reader.Value;
                                        paramsRead35[5] = true;
                                    }
                                    else {
                                        if (((paramsRead35[6] == false) 
                                                    && ((Reader.LocalName == id18_output) 
                                                    && (Reader.NamespaceURI == id5_Item)))) {
                                            // XmlConvert.ToBoolean accepts "true", "false", "1"
                                            // and "0" after trimming whitespace. For example,
                                            // output="1" sets Output to true, and "yes" throws.
                                            o.Output = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                                            paramsRead35[6] = true;
                                        }
                                        else {
                                            if (((paramsRead35[7] == false) 
                                                        && ((Reader.LocalName == id19_forward) 
                                                        && (Reader.NamespaceURI == id5_Item)))) {
                                                o.Forward = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                                                paramsRead35[7] = true;
                                            }
                                            else {
                                                if (((paramsRead35[8] == false) 
                                                            && ((Reader.LocalName == id20_sosOnly) 
                                                            && (Reader.NamespaceURI == id5_Item)))) {
                                                    o.SOSOnly = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                                                    paramsRead35[8] = true;
                                                }
                                                else {
                                                    if (((paramsRead35[9] == false) 
                                                                && ((Reader.LocalName == id21_documentTypeCode) 
                                                                && (Reader.NamespaceURI == id5_Item)))) {
                                                        // XmlConvert.ToByte accepts only 0 to 255. A
                                                        // documentTypeCode of 300 throws OverflowException.
                                                        o.DocumentTypeCode = System.Xml.XmlConvert.ToByte(Reader.Value);
                                                        paramsRead35[9] = true;
                                                    }
                                                    else {
                                                        if (((paramsRead35[10] == false) 
                                                                    && ((Reader.LocalName == id22_documentType) 
                                                                    && (Reader.NamespaceURI == id5_Item)))) {
                                                            o.DocumentType = Reader.Value;
                                                            paramsRead35[10] = true;
                                                        }
                                                        else {
                                                            // The hint passed to UnknownNode lists the expected
                                                            // attribute names.
                                                            if ((IsXmlnsAttribute(Reader.Name) != true)) {
                                                                UnknownNode(((object)(o)), ":sender, :recipient, :exchangeCode, :exchange, :transCode, :trans, :output, :forward, :sosOnly, :documentTypeCode, :documentType");
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int z3 = 0;
            int cs4 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id23_Action) 
                                && (Reader.NamespaceURI == id2_urnflow))) {
                        if (((a34 == null))) {
                            Reader.Skip();
                        }
                        else {
                            // Each Action element is materialised as an ActionProxy and stored in
                            // the Actions list, so entries read here pass the cast in
                            // Write5_PackageRule when written again.
                            a34.Add(((LANBEREL.Tax.Transport.Processing.Action)(Read4_ActionProxy(false, true))));
                        }
                    }
                    else {
                        UnknownNode(((object)(o)), "urn:flow:Action");
                    }
                }
                else {
                    UnknownNode(((object)(o)), "urn:flow:Action");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref z3, ref cs4);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds an ActionProxy from its single type attribute. Any content inside the element is
        /// reported and ignored.
        /// </summary>
        private ActionProxy Read4_ActionProxy(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType == true) ? GetXsiType() : null);
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = ReadNull();
            }
            if (((checkType == true) 
                        && ((xsiType != null) 
                        && ((((string)(xsiType.Name)) != id24_ActionProxy) 
                        || (xsiType.Namespace != id2_urnflow))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            ActionProxy o;
            o = new ActionProxy();
            // A single flag for the lone type attribute.
            bool[] paramsRead36 = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead36[0] == false) 
                            && ((Reader.LocalName == id6_type) 
                            && (Reader.NamespaceURI == id5_Item)))) {
                    o.ActionType = Reader.Value;
                    paramsRead36[0] = true;
                }
                else {
                    if ((IsXmlnsAttribute(Reader.Name) != true)) {
                        UnknownNode(((object)(o)), ":type");
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int z4 = 0;
            int cs5 = ReaderCount;
            // ActionProxy has no child elements, so every node inside Action, element or text,
            // goes to UnknownNode and is not kept.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref z4, ref cs5);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Inverse of Write1_ParticipantRole: an exact, ordinal match of the attribute text. For
        /// example, "банк" gives ParticipantRole.Bank.
        /// </summary>
        private LANBEREL.Tax.Repository.Enums.ParticipantRole Read1_ParticipantRole(string s) {
            switch (s) {
                case "нет данных":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.Unknown;
                case "абонент":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.Abonent;
                case "налоговыйОрган":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.Tax;
                case "спецоператор":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.SpecOp;
                case "доверенныйУЦ":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.CA;
                case "банк":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.Bank;
                default:
                    // Any unlisted string, including an empty attribute, throws, and this stops
                    // deserialization of the whole document.
                    throw CreateUnknownConstantException(s, typeof(LANBEREL.Tax.Repository.Enums.ParticipantRole));
            }
        }
        
        /// <summary>
        /// Nothing is registered, because every element is read by a direct method call.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each element and attribute name to the reader's name table and keeps the returned
        /// instances. The ReadN methods compare names against these fields.
        /// </summary>
        protected override void InitIDs() {
            this.id22_documentType = Reader.NameTable.Add("documentType");
            this.id23_Action = Reader.NameTable.Add("Action");
            this.id6_type = Reader.NameTable.Add("type");
            this.id8_TransactionRule = Reader.NameTable.Add("TransactionRule");
            this.id7_Transaction = Reader.NameTable.Add("Transaction");
            this.id9_sender = Reader.NameTable.Add("sender");
            this.id1_Flow = Reader.NameTable.Add("Flow");
            this.id21_documentTypeCode = Reader.NameTable.Add("documentTypeCode");
            this.id20_sosOnly = Reader.NameTable.Add("sosOnly");
            this.id19_forward = Reader.NameTable.Add("forward");
            this.id4_code = Reader.NameTable.Add("code");
            this.id17_trans = Reader.NameTable.Add("trans");
            this.id13_PackageRule = Reader.NameTable.Add("PackageRule");
            this.id11_mainDocument = Reader.NameTable.Add("mainDocument");
            this.id15_exchange = Reader.NameTable.Add("exchange");
            this.id24_ActionProxy = Reader.NameTable.Add("ActionProxy");
            this.id10_recipient = Reader.NameTable.Add("recipient");
            this.id12_Package = Reader.NameTable.Add("Package");
            this.id2_urnflow = Reader.NameTable.Add("urn:flow");
            // Registers the empty string, which id5_Item uses to require unqualified attributes.
            this.id5_Item = Reader.NameTable.Add("");
            this.id16_transCode = Reader.NameTable.Add("transCode");
            this.id18_output = Reader.NameTable.Add("output");
            this.id14_exchangeCode = Reader.NameTable.Add("exchangeCode");
            this.id3_Exchange = Reader.NameTable.Add("Exchange");
            this.id25_firstTransactionCode = Reader.NameTable.Add("firstTransactionCode");
        }
    }
    
    /// <summary>
    /// Pairs a fresh reader and writer for the Flow format. Each call returns a new instance, so
    /// they are not shared between serializations.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderFlow();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterFlow();
        }
    }
    
    /// <summary>
    /// Public XmlSerializer for Flow. Its overrides cast the reader and writer handed back to those
    /// from XmlSerializer1, so they only work with that pair.
    /// </summary>
    public sealed class FlowSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Accepts only input whose next start element is Flow in urn:flow. IsStartElement also
        /// moves the reader past leading whitespace and comments.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("Flow", "urn:flow");
        }
        
        /// <summary>
        /// Hands the object to Write9_Flow, which throws on anything other than a Flow or null.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterFlow)(writer)).Write9_Flow(objectToSerialize);
        }
        
        /// <summary>
        /// Returns a Flow or null, typed as object.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderFlow)(reader)).Read9_Flow();
        }
    }
    
    /// <summary>
    /// Gives the framework a serializer for Flow only, keyed
    /// "LANBEREL.Tax.Transport.Processing.Flow:urn:flow:Flow:True:". The three tables must use the
    /// same key for lookups to line up.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Lazily built lookup tables keyed by the mapping string in the summary above, one for
        /// each of the three properties below.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Returns a new reader on each get rather than caching one.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderFlow();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterFlow();
            }
        }
        
        /// <summary>
        /// Builds the table on first access. Afterwards the same instance is returned. Its only
        /// entry maps the Flow key to the name of Read9_Flow.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LANBEREL.Tax.Transport.Processing.Flow:urn:flow:Flow:True:"] = "Read9_Flow";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <summary>
        /// Same lazy pattern as ReadMethods. The single entry names Write9_Flow.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LANBEREL.Tax.Transport.Processing.Flow:urn:flow:Flow:True:"] = "Write9_Flow";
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
                    // Hashtable.Add is used here, while the other two tables use the indexer, so
                    // the entry is added to a new, empty table and cannot collide.
                    _tmp.Add("LANBEREL.Tax.Transport.Processing.Flow:urn:flow:Flow:True:", new FlowSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// True only for the exact Flow type. Subclasses of Flow report false.
        /// </summary>
        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(LANBEREL.Tax.Transport.Processing.Flow))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Gives a new FlowSerializer for Flow and null for every other type, including subclasses
        /// of Flow.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LANBEREL.Tax.Transport.Processing.Flow))) {
                return new FlowSerializer();
            }
            return null;
        }
    }
}
