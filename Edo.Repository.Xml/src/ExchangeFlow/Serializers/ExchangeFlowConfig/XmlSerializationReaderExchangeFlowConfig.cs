/*
 * Turns an XML document rooted at a Flow element in the urn:exflow namespace into an
 * ExchangeFlowConfig object graph, reading one nesting level per method. Flow holds Exchange
 * elements, each Exchange holds Transaction elements, each Transaction holds Package elements, and
 * each Package holds Action elements. Read7_Flow is the only public entry point and walks down
 * through Read6, Read5, Read4, Read3 and Read2. Each of these consumes its element from start tag
 * to end tag, so the caller's loop resumes on the next sibling. Every name check compares string
 * references against the fields set in InitIDs, so those fields must come from this reader's
 * NameTable before any Read method runs. Attributes become scalar properties, and child elements
 * are appended to list properties on each new object.
 */
namespace Edo.Repository.Xml.ExchangeFlow.Serializers.ExchangeFlowConfig {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationReaderExchangeFlowConfig : System.Xml.Serialization.XmlSerializationReader {
        
        /// <remarks/>
        public object Read7_Flow() {
            // The result stays null when the first content node is not an element, because that
            // path only reports the node through UnknownNode.
            object o = null;
            // MoveToContent skips the XML declaration, whitespace and comments, so the check below
            // sees the first real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Reference equality works only because the reader returns LocalName and
                // NamespaceURI atomized from the same NameTable InitIDs filled. A Flow element in
                // any other namespace, or any other root element, throws instead of being skipped.
                if (((object)(Reader.LocalName) == (object)(this.id1_Flow) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_urnexflow)))) {
                    // The root is read as nullable with type checking. So xsi:nil="true" on Flow
                    // gives a null result, and an xsi:type other than ExchangeFlowConfig in
                    // urn:exflow throws.
                    o = this.Read6_ExchangeFlowConfig(true, true);
                }
                else {
                    // CreateUnknownNodeException reports the unexpected root element by its name
                    // and namespace.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // This string is the expected-name hint reported with the unknown node, not a
                // value that is parsed.
                this.UnknownNode(null, @"urn:exflow:Flow");
            }
            // The return type is object to fit XmlSerializer.Deserialize; when set, the value is
            // an ExchangeFlowConfig.
            return ((object)(o));
        }
        
        /// <remarks/>
        private Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig Read6_ExchangeFlowConfig(bool isNullable, bool checkType) {
            // GetXsiType reads an xsi:type attribute if one is present. It is consulted only when
            // checkType is set, and every caller in this class passes true.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // Only the root call passes isNullable true, so xsi:nil is honoured on Flow but
                // not on any nested element.
                isNull = this.ReadNull();
            }
            // An xsi:type that names any other type or namespace is rejected, because this method
            // builds only ExchangeFlowConfig.
            if (((checkType 
                        && (xsiType != null)) 
                        && (((object)(xsiType.Name) != (object)(this.id3_ExchangeFlowConfig)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_urnexflow))))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            // A nil element yields null without building an object or reading children.
            if (isNull) {
                return null;
            }
            Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig o = new Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig();
            // The list is created only if the constructor left it null. Otherwise a list set up by
            // the ExchangeFlowConfig constructor is reused and children are appended to it.
            if ((o.ExchangesXml == null)) {
                o.ExchangesXml = new System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.ExchangeConfig>();
            }
            // a_0 is the same list instance as o.ExchangesXml, so each Add below lands in the
            // returned object.
            System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.ExchangeConfig> a_0 = o.ExchangesXml;
            bool[] paramsRead = new bool[1];
            // Namespace declarations are passed over silently. Any other attribute on Flow goes to
            // UnknownNode, which raises XmlSerializer's unknown-attribute event and otherwise
            // ignores it.
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // The reader must return from the last attribute to the element before IsEmptyElement
            // and ReadStartElement apply.
            Reader.MoveToElement();
            // A self-closing <Flow/> has no end tag, so it is consumed whole and returns with an
            // empty Exchanges list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // These counters feed CheckReaderCount, the base-class guard that fails the read if
            // the loop stops advancing the reader instead of spinning forever.
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            // The loop ends at Flow's closing tag, or at None if the input ends early.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only Exchange in urn:exflow becomes a child; the same local name in another
                    // namespace falls to UnknownNode.
                    if (((object)(Reader.LocalName) == (object)(this.id4_Exchange) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_urnexflow)))) {
                        if ((a_0 == null)) {
                            Reader.Skip();
                        }
                        else {
                            // Children are read with isNullable false and checkType true, so
                            // xsi:nil is not honoured on Exchange but a wrong xsi:type still
                            // throws. Example: <Flow><Exchange/><Exchange/></Flow> gives two
                            // ExchangeConfig items, each with an empty transaction list.
                            a_0.Add(this.Read5_ExchangeConfig(false, true));
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)), @"urn:exflow:Exchange");
                    }
                }
                else {
                    // Text, CDATA and other non-element nodes inside Flow are also reported as
                    // unknown rather than stored.
                    this.UnknownNode(((object)(o)), @"urn:exflow:Exchange");
                }
                // After each child, whitespace and comments are skipped so the next iteration
                // tests a real node.
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes </Flow>, leaving the reader after the whole document element.
            this.ReadEndElement();
            return o;
        }
        
        /// <remarks/>
        private Edo.Repository.Xml.ExchangeFlow.ExchangeConfig Read5_ExchangeConfig(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && (((object)(xsiType.Name) != (object)(this.id5_ExchangeConfig)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_urnexflow))))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            // Builds one Exchange entry. Its code and type attributes become TypeCodeXml and
            // TypeStringXml, and each Transaction child is appended to TransactionsXml.
            Edo.Repository.Xml.ExchangeFlow.ExchangeConfig o = new Edo.Repository.Xml.ExchangeFlow.ExchangeConfig();
            if ((o.TransactionsXml == null)) {
                o.TransactionsXml = new System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.TransactionConfig>();
            }
            System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.TransactionConfig> a_0 = o.TransactionsXml;
            // Slot 1 tracks code and slot 2 tracks type. Once a slot is set, its branch no longer
            // matches.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((((paramsRead[1] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id6_code))) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    // XmlConvert.ToInt32 accepts only an XSD integer such as "42". Text like
                    // "4.2", or a value past Int32.MaxValue, throws and aborts the whole
                    // deserialization.
                    o.TypeCodeXml = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (((paramsRead[2] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id8_type)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    // The type text is stored verbatim, with no trimming or validation.
                    o.TypeStringXml = Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    // The hint lists the attributes this element accepts.
                    this.UnknownNode(((object)(o)), @":code, :type");
                }
            }
            Reader.MoveToElement();
            // <Exchange code="1"/> returns here with TypeCodeXml set to 1 and an empty transaction
            // list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)(Reader.LocalName) == (object)(this.id9_Transaction) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_urnexflow)))) {
                        if ((a_0 == null)) {
                            Reader.Skip();
                        }
                        else {
                            // Each Transaction element in urn:exflow is fully consumed by
                            // Read4_TransactionConfig before this loop continues, one level below
                            // the Exchange loop.
                            a_0.Add(this.Read4_TransactionConfig(false, true));
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)), @"urn:exflow:Transaction");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @"urn:exflow:Transaction");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes </Exchange>, so Read6's loop sees the next sibling.
            this.ReadEndElement();
            return o;
        }
        
        /// <remarks/>
        private Edo.Repository.Xml.ExchangeFlow.TransactionConfig Read4_TransactionConfig(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && (((object)(xsiType.Name) != (object)(this.id10_TransactionConfig)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_urnexflow))))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            // Builds one Transaction entry from five attributes and any number of Package
            // children.
            Edo.Repository.Xml.ExchangeFlow.TransactionConfig o = new Edo.Repository.Xml.ExchangeFlow.TransactionConfig();
            if ((o.RulesXml == null)) {
                o.RulesXml = new System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.PackageRule>();
            }
            System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.PackageRule> a_0 = o.RulesXml;
            // Slots 0 to 4 track sender, recipient, code, type and mainDocument, in that order.
            bool[] paramsRead = new bool[6];
            // Attributes may appear in any order. One absent from the element leaves its property
            // at whatever the TransactionConfig constructor set.
            while (Reader.MoveToNextAttribute()) {
                if ((((paramsRead[0] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id11_sender))) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    // Sender, recipient, type and mainDocument are stored as raw strings; only
                    // code is converted.
                    o.SenderXml = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id12_recipient)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    o.RecipientXml = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((paramsRead[2] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id6_code)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    // Parsed like the Exchange code, so a non-integer value throws.
                    o.TypeCodeXml = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (((paramsRead[3] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id8_type)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    o.TypeStringXml = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((paramsRead[4] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id13_mainDocument)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    o.MainDocumentXml = Reader.Value;
                    paramsRead[4] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), @":sender, :recipient, :code, :type, :mainDocument");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)(Reader.LocalName) == (object)(this.id14_Package) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_urnexflow)))) {
                        if ((a_0 == null)) {
                            Reader.Skip();
                        }
                        else {
                            // Package children become PackageRule objects in RulesXml, in document
                            // order.
                            a_0.Add(this.Read3_PackageRule(false, true));
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)), @"urn:exflow:Package");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @"urn:exflow:Package");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            this.ReadEndElement();
            // Consumes </Transaction>, leaving the reader on the next sibling for Read5's loop.
            return o;
        }
        
        /// <remarks/>
        private Edo.Repository.Xml.ExchangeFlow.PackageRule Read3_PackageRule(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && (((object)(xsiType.Name) != (object)(this.id15_PackageRule)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_urnexflow))))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            // Builds one PackageRule from up to ten attributes plus a list of Action children.
            Edo.Repository.Xml.ExchangeFlow.PackageRule o = new Edo.Repository.Xml.ExchangeFlow.PackageRule();
            if ((o.ActionsXml == null)) {
                o.ActionsXml = new System.Collections.Generic.List<Edo.Repository.Xml.ExchangeActions.ProcessActionProxy>();
            }
            System.Collections.Generic.List<Edo.Repository.Xml.ExchangeActions.ProcessActionProxy> a_0 = o.ActionsXml;
            // Slot n tracks the nth attribute tested below, from sender at 0 to direction at 9.
            bool[] paramsRead = new bool[11];
            while (Reader.MoveToNextAttribute()) {
                if ((((paramsRead[0] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id11_sender))) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    o.SenderXml = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id12_recipient)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    o.RecipientXml = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((paramsRead[2] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id16_exchangeCode)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    // exchangeCode and transCode are parsed as Int32, while exchange and trans
                    // stay as strings. The numeric and textual forms therefore fill separate
                    // properties.
                    o.ExchangeCodeXml = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (((paramsRead[3] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id17_exchange)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    o.ExchangeTypeXml = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((paramsRead[4] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id18_transCode)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    o.TransactionCodeXml = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((paramsRead[5] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id19_trans)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    o.TransactionTypeXml = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((paramsRead[6] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id20_output)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    // XmlConvert.ToBoolean follows XSD boolean: "true" and "1" give true, and
                    // "false" and "0" give false. Anything else, such as "yes", throws.
                    o.OutputXml = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (((paramsRead[7] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id21_forward)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    // forward is parsed the same way as output.
                    o.ForwardXml = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (((paramsRead[8] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id22_documentType)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    // documentType and direction are kept as raw strings with no conversion.
                    o.DocumentTypeXml = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (((paramsRead[9] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id23_direction)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    o.DirectionXml = Reader.Value;
                    paramsRead[9] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), @":sender, :recipient, :exchangeCode, :exchange, :transCode, :trans, :output, :forward, :documentType, :direction");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)(Reader.LocalName) == (object)(this.id24_Action) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_urnexflow)))) {
                        if ((a_0 == null)) {
                            Reader.Skip();
                        }
                        else {
                            // Each Action element becomes a ProcessActionProxy appended to
                            // ActionsXml, in document order.
                            a_0.Add(this.Read2_ProcessActionProxy(false, true));
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)), @"urn:exflow:Action");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @"urn:exflow:Action");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <remarks/>
        private Edo.Repository.Xml.ExchangeActions.ProcessActionProxy Read2_ProcessActionProxy(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // Unlike the other types, an xsi:type here must name ProcessActionProxy in the
            // urn:flow namespace, not urn:exflow. This holds even though the Action element itself
            // is matched in urn:exflow.
            if (((checkType 
                        && (xsiType != null)) 
                        && (((object)(xsiType.Name) != (object)(this.id25_ProcessActionProxy)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id26_urnflow))))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            // No list is prepared, because an Action maps only its type attribute.
            Edo.Repository.Xml.ExchangeActions.ProcessActionProxy o = new Edo.Repository.Xml.ExchangeActions.ProcessActionProxy();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if ((((paramsRead[0] == false) 
                            && ((object)(Reader.LocalName) == (object)(this.id8_type))) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id7_Item)))) {
                    // The type attribute is stored in ActionType as raw text.
                    o.ActionType = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), @":type");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations4 = 0;
            int readerCount4 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // Action has no mapped content, so every child element and text node is reported
                // with an empty expected-name list and passed over.
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), @"");
                }
                else {
                    this.UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            // Consumes </Action>, returning control to Read3's loop.
            this.ReadEndElement();
            return o;
        }
        
        /// <remarks/>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Each idN field holds the atomized instance of one element name, attribute name or
        /// namespace. This lets the Read methods compare names by reference instead of by string
        /// content.
        /// </summary>
        string id4_Exchange;
        string id6_code;
        string id2_urnexflow;
        string id19_trans;
        string id22_documentType;
        string id18_transCode;
        string id26_urnflow;
        string id12_recipient;
        string id14_Package;
        string id3_ExchangeFlowConfig;
        string id1_Flow;
        string id20_output;
        string id16_exchangeCode;
        string id5_ExchangeConfig;
        string id21_forward;
        string id25_ProcessActionProxy;
        string id15_PackageRule;
        string id9_Transaction;
        string id17_exchange;
        string id11_sender;
        string id7_Item;
        string id10_TransactionConfig;
        string id24_Action;
        string id13_mainDocument;
        string id8_type;
        string id23_direction;
        
        /// <remarks/>
        protected override void InitIDs() {
            // NameTable.Add returns the instance already stored for an equal string. That is why
            // these fields are reference-equal to the names the reader reports for the same
            // document.
            this.id4_Exchange = Reader.NameTable.Add(@"Exchange");
            this.id6_code = Reader.NameTable.Add(@"code");
            this.id2_urnexflow = Reader.NameTable.Add(@"urn:exflow");
            this.id19_trans = Reader.NameTable.Add(@"trans");
            this.id22_documentType = Reader.NameTable.Add(@"documentType");
            this.id18_transCode = Reader.NameTable.Add(@"transCode");
            this.id26_urnflow = Reader.NameTable.Add(@"urn:flow");
            this.id12_recipient = Reader.NameTable.Add(@"recipient");
            this.id14_Package = Reader.NameTable.Add(@"Package");
            this.id3_ExchangeFlowConfig = Reader.NameTable.Add(@"ExchangeFlowConfig");
            this.id1_Flow = Reader.NameTable.Add(@"Flow");
            this.id20_output = Reader.NameTable.Add(@"output");
            this.id16_exchangeCode = Reader.NameTable.Add(@"exchangeCode");
            this.id5_ExchangeConfig = Reader.NameTable.Add(@"ExchangeConfig");
            this.id21_forward = Reader.NameTable.Add(@"forward");
            this.id25_ProcessActionProxy = Reader.NameTable.Add(@"ProcessActionProxy");
            this.id15_PackageRule = Reader.NameTable.Add(@"PackageRule");
            this.id9_Transaction = Reader.NameTable.Add(@"Transaction");
            this.id17_exchange = Reader.NameTable.Add(@"exchange");
            this.id11_sender = Reader.NameTable.Add(@"sender");
            this.id7_Item = Reader.NameTable.Add(@"");
            this.id10_TransactionConfig = Reader.NameTable.Add(@"TransactionConfig");
            this.id24_Action = Reader.NameTable.Add(@"Action");
            this.id13_mainDocument = Reader.NameTable.Add(@"mainDocument");
            this.id8_type = Reader.NameTable.Add(@"type");
            this.id23_direction = Reader.NameTable.Add(@"direction");
        }
    }
}
