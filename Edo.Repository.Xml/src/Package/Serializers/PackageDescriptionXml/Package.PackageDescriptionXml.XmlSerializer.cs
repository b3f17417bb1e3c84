/*
 * Reads a ТрансИнф XML element into a PackageDescriptionXml object graph on top of XmlSerializer's
 * reader base class. Read7_ТрансИнф checks the root element and passes it to Read6, which fills
 * package attributes. Read6 then reads the отправитель and получатель parties through Read2 and a
 * run of документ children through Read5. Each document reads its содержимое through Read3 and its
 * подпись entries through Read4. Every name comparison uses the id fields, which InitIDs fills
 * from the reader's name table. PackageDescriptionXmlSerializer routes Serialize and Deserialize
 * to the ТрансИнф entry points of this reader and its paired writer.
 */
namespace Edo.Repository.Xml.Package.Serializers.PackageDescriptionXml {
    
    
    /// <summary>
    /// Each ReadN method builds one object type from the element under the cursor. It reads
    /// attributes first, then walks child nodes, and leaves the reader just past that element's end
    /// tag so the caller's loop can continue.
    /// </summary>
    public class XmlSerializationReaderPackageDescriptionXml : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN field holds the name-table string for one element, attribute, type or namespace
        /// name. They stay null until InitIDs runs, so no Read method gives correct matches before
        /// then.
        /// </summary>
        private string id5_версияФормата;
        
        private string id29_идентификаторСубъекта;
        
        private string id9_типТранзакции;
        
        private string id1_ТрансИнф;
        
        private string id8_кодТипаДокументооборота;
        
        private string id21_сжат;
        
        private string id30_типСубъекта;
        
        private string id24_PackageSignatureInfoXml;
        
        private string id28_СorrespondencePartyXml;
        
        private string id22_содержимое;
        
        private string id6_идентификаторДокументооборота;
        
        private string id17_кодТипаДокумента;
        
        private string id27_PackageFileInfoXml;
        
        private string id18_типСодержимого;
        
        private string id26_роль;
        
        private string id25_имяФайла;
        
        private string id20_зашифрован;
        
        private string id4_ВерсПрог;
        
        private string id13_документ;
        
        private string id19_типДокумента;
        
        private string id16_исходноеИмяФайла;
        
        private string id11_отправитель;
        
        private string id3_PackageDescriptionXml;
        
        private string id14_DocumentInfoXml;
        
        private string id2_Item;
        
        private string id10_кодТипаТранзакции;
        
        private string id12_получатель;
        
        private string id15_идентификаторДокумента;
        
        private string id7_типДокументооборота;
        
        private string id23_подпись;
        
        /// <summary>
        /// Deserialize calls this entry point. If the reader is not on an element, the node is
        /// passed to UnknownNode and null is returned. An element with a different local name or
        /// namespace throws instead of being skipped.
        /// </summary>
        public object Read7_ТрансИнф() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((this.Reader.LocalName == this.id1_ТрансИнф) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    // Only the root read passes isNullable and checkType as true, so only here can
                    // xsi:nil yield a null result; nested reads pass isNullable false.
                    o = this.Read6_PackageDescriptionXml(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":ТрансИнф");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Reads one package element: seven string attributes, then sender, recipient and any
        /// number of documents, in that order.
        /// </summary>
        private Edo.Repository.Xml.Package.PackageDescriptionXml Read6_PackageDescriptionXml(
                    bool isNullable, 
                    bool checkType) {
            // When checkType is set, an xsi:type attribute, if present, must name
            // PackageDescriptionXml in the id2_Item namespace, otherwise the read throws.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id3_PackageDescriptionXml) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The nil check comes after the type check, so a nil element carrying a foreign
            // xsi:type still throws rather than returning null.
            if (isNull) {
                return null;
            }
            Edo.Repository.Xml.Package.PackageDescriptionXml o = new Edo.Repository.Xml.Package.PackageDescriptionXml();
            // The documents list is created up front so that документ children can be appended
            // directly, and a package without documents still ends up with an empty list, not
            // null.
            if ((o.DocumentsXml == null)) {
                o.DocumentsXml = new System.Collections.Generic.List<DocumentInfoXml>();
            }
            System.Collections.Generic.List<DocumentInfoXml> a_1_0_loc_0_0 = o.DocumentsXml;
            // Each flag marks one attribute as already taken. A second attribute with the same
            // name no longer matches its branch and falls through to the unknown-attribute
            // handling. Only indices 3 to 9 are set here.
            bool[] paramsRead = new bool[10];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[3] 
                            && (this.Reader.LocalName == this.id4_ВерсПрог)) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o.ProgramVersionXml = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else {
                    if (((!paramsRead[4] 
                                && (this.Reader.LocalName == this.id5_версияФормата)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.VersionXml = this.Reader.Value;
                        paramsRead[4] = true;
                    }
                    else {
                        if (((!paramsRead[5] 
                                    && (this.Reader.LocalName == this.id6_идентификаторДокументооборота)) 
                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                            o.ExchangeGuidXml = this.Reader.Value;
                            paramsRead[5] = true;
                        }
                        else {
                            if (((!paramsRead[6] 
                                        && (this.Reader.LocalName == this.id7_типДокументооборота)) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                o.ExchangeTypeXml = this.Reader.Value;
                                paramsRead[6] = true;
                            }
                            else {
                                if (((!paramsRead[7] 
                                            && (this.Reader.LocalName == this.id8_кодТипаДокументооборота)) 
                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                    o.ExchangeTypeCodeStrXml = this.Reader.Value;
                                    paramsRead[7] = true;
                                }
                                else {
                                    if (((!paramsRead[8] 
                                                && (this.Reader.LocalName == this.id9_типТранзакции)) 
                                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                                        o.TransactionTypeXml = this.Reader.Value;
                                        paramsRead[8] = true;
                                    }
                                    else {
                                        if (((!paramsRead[9] 
                                                    && (this.Reader.LocalName == this.id10_кодТипаТранзакции)) 
                                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                                            o.TransactionCodeStringXml = this.Reader.Value;
                                            paramsRead[9] = true;
                                        }
                                        else {
                                            // Namespace declarations are passed over silently. Any
                                            // other unexpected attribute goes to UnknownNode
                                            // together with the list of expected names, which it
                                            // can use in its report.
                                            if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                                this.UnknownNode(o, ":ВерсПрог, :версияФормата, :идентификаторДокументооборота, :типДокументооборота, :кодТипаДокументооборота, :типТранзакции, :кодТипаТранзакции");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Attribute iteration leaves the reader on the last attribute. Moving back to the
            // element is required before IsEmptyElement and ReadStartElement give correct results.
            this.Reader.MoveToElement();
            // A self-closing package element has no children: Skip consumes it and the object
            // returns with only attributes set and an empty documents list.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // The state enforces child order 0 sender, 1 recipient, 2 documents, 3 anything else.
            // For example, if получатель comes first: state 0 does not match it and moves to 1
            // without consuming it; state 1 then reads it as recipient. A later отправитель meets
            // state 2, fails the документ test and moves to state 3, so the default branch hands
            // it to UnknownNode and SenderXml stays unset.
            int state = 0;
            this.Reader.MoveToContent();
            System.Int32 whileIterations0 = 0;
            System.Int32 readerCount0 = this.ReaderCount;
            // The loop ends at this element's end tag or at end of input. Whitespace and comments
            // are skipped by MoveToContent at the bottom of each pass.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((this.Reader.LocalName == this.id11_отправитель) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                o.SenderXml = this.Read2_СorrespondencePartyXml(false, true);
                            }
                            // The state advances whether or not the element matched. An unmatched
                            // element is not consumed and is tested again on the next pass against
                            // the next expected name.
                            state = 1;
                            break;
                        case 1:
                            if (((this.Reader.LocalName == this.id12_получатель) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                o.RecipientXml = this.Read2_СorrespondencePartyXml(false, true);
                            }
                            state = 2;
                            break;
                        case 2:
                            // Any number of consecutive документ elements stay in state 2, each
                            // appended in document order.
                            if (((this.Reader.LocalName == this.id13_документ) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                if ((a_1_0_loc_0_0 == null)) {
                                    this.Reader.Skip();
                                }
                                else {
                                    a_1_0_loc_0_0.Add(this.Read5_DocumentInfoXml(false, true));
                                }
                            }
                            else {
                                // The first non-документ element closes the document run. Later
                                // документ elements reach the default branch and are not added.
                                state = 3;
                            }
                            break;
                        default:
                            this.UnknownNode(((object)(o)));
                            break;
                    }
                }
                else {
                    // Text or other non-element content inside the package is passed to
                    // UnknownNode instead of being stored.
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                // CheckReaderCount compares the reader position across passes and guards against a
                // loop that stops advancing the reader.
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // This consumes the package end tag, leaving the reader on the next sibling for the
            // caller.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one документ element: seven attributes, two of them boolean, then an optional
        /// содержимое followed by any number of подпись children.
        /// </summary>
        private DocumentInfoXml Read5_DocumentInfoXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id14_DocumentInfoXml) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            DocumentInfoXml o = new DocumentInfoXml();
            // The signatures list is always non-null after this read, even when the document has
            // no подпись children.
            if ((o.SignaturesXml == null)) {
                o.SignaturesXml = new System.Collections.Generic.List<PackageSignatureInfoXml>();
            }
            System.Collections.Generic.List<PackageSignatureInfoXml> a_1_0_loc_0_0 = o.SignaturesXml;
            bool[] paramsRead = new bool[9];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[2] 
                            && (this.Reader.LocalName == this.id15_идентификаторДокумента)) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o.GuidXml = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else {
                    if (((!paramsRead[3] 
                                && (this.Reader.LocalName == this.id16_исходноеИмяФайла)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.OriginalFileNameXml = this.Reader.Value;
                        paramsRead[3] = true;
                    }
                    else {
                        if (((!paramsRead[4] 
                                    && (this.Reader.LocalName == this.id17_кодТипаДокумента)) 
                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                            o.DocumentTypeCodeStrXml = this.Reader.Value;
                            paramsRead[4] = true;
                        }
                        else {
                            if (((!paramsRead[5] 
                                        && (this.Reader.LocalName == this.id18_типСодержимого)) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                o.ContentTypeXml = this.Reader.Value;
                                paramsRead[5] = true;
                            }
                            else {
                                if (((!paramsRead[6] 
                                            && (this.Reader.LocalName == this.id19_типДокумента)) 
                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                    o.DocumentTypeXml = this.Reader.Value;
                                    paramsRead[6] = true;
                                }
                                else {
                                    if (((!paramsRead[7] 
                                                && (this.Reader.LocalName == this.id20_зашифрован)) 
                                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                                        // XmlConvert.ToBoolean accepts true, false, 1 and 0 with
                                        // surrounding whitespace; any other text throws a
                                        // FormatException and aborts the whole read.
                                        o.IsCryptedXml = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                                        paramsRead[7] = true;
                                    }
                                    else {
                                        if (((!paramsRead[8] 
                                                    && (this.Reader.LocalName == this.id21_сжат)) 
                                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                                            o.IsZippedXml = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                                            paramsRead[8] = true;
                                        }
                                        else {
                                            if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                                this.UnknownNode(o, ":идентификаторДокумента, :исходноеИмяФайла, :кодТипаДокумента, :типСодержимого, :типДокумента, :зашифрован, :сжат");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // Child order is 0 content, 1 signatures, 2 anything else. For example, a document
            // whose first child is подпись: state 0 does not match, moves to 1 without consuming,
            // then state 1 adds it as a signature and FileXml stays null.
            int state = 0;
            this.Reader.MoveToContent();
            System.Int32 whileIterations0 = 0;
            System.Int32 readerCount0 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((this.Reader.LocalName == this.id22_содержимое) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                o.FileXml = this.Read3_PackageFileInfoXml(false, true);
                            }
                            // As in the package reader, an unmatched element is retried at the
                            // next state rather than consumed here.
                            state = 1;
                            break;
                        case 1:
                            if (((this.Reader.LocalName == this.id23_подпись) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                if ((a_1_0_loc_0_0 == null)) {
                                    this.Reader.Skip();
                                }
                                else {
                                    a_1_0_loc_0_0.Add(this.Read4_PackageSignatureInfoXml(false, true));
                                }
                            }
                            else {
                                // After the first non-подпись child, every further element,
                                // including later подпись elements, is handed to UnknownNode.
                                state = 2;
                            }
                            break;
                        default:
                            this.UnknownNode(((object)(o)));
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one подпись element from its имяФайла and роль attributes only. Child elements and
        /// text are all passed to UnknownNode, so the returned object never carries child content.
        /// </summary>
        private PackageSignatureInfoXml Read4_PackageSignatureInfoXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id24_PackageSignatureInfoXml) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            PackageSignatureInfoXml o = new PackageSignatureInfoXml();
            bool[] paramsRead = new bool[2];
            // Same attribute pattern as the other readers: a flag per attribute, xmlns
            // declarations ignored, anything else reported through UnknownNode.
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && (this.Reader.LocalName == this.id25_имяФайла)) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o.NameXml = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && (this.Reader.LocalName == this.id26_роль)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.RoleXml = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                            this.UnknownNode(o, ":имяФайла, :роль");
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            System.Int32 whileIterations1 = 0;
            System.Int32 readerCount1 = this.ReaderCount;
            // Every child node, element or not, is handed to UnknownNode. The reader must still
            // advance past each one so that CheckReaderCount does not stop the loop.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(o, "");
                }
                else {
                    this.UnknownNode(o, "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one содержимое element, taking only its имяФайла attribute into NameXml. This is
        /// the same attribute name that the signature reader uses, and any child content is passed
        /// to UnknownNode.
        /// </summary>
        private PackageFileInfoXml Read3_PackageFileInfoXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id27_PackageFileInfoXml) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            PackageFileInfoXml o = new PackageFileInfoXml();
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && (this.Reader.LocalName == this.id25_имяФайла)) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o.NameXml = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        this.UnknownNode(o, ":имяФайла");
                    }
                }
            }
            this.Reader.MoveToElement();
            // An empty содержимое element returns at once with just the file name set.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            System.Int32 whileIterations1 = 0;
            System.Int32 readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(o, "");
                }
                else {
                    this.UnknownNode(o, "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a sender or recipient element: идентификаторСубъекта goes to IdentifierXml and
        /// типСубъекта goes to RoleXml. The same method serves both parties, so the caller decides
        /// which property receives the result.
        /// </summary>
        private СorrespondencePartyXml Read2_СorrespondencePartyXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id28_СorrespondencePartyXml) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            СorrespondencePartyXml o = new СorrespondencePartyXml();
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && (this.Reader.LocalName == this.id29_идентификаторСубъекта)) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o.IdentifierXml = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && (this.Reader.LocalName == this.id30_типСубъекта)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.RoleXml = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                            this.UnknownNode(o, ":идентификаторСубъекта, :типСубъекта");
                        }
                    }
                }
            }
            // Anything inside the party element is unexpected and is reported through UnknownNode
            // until the end tag is reached.
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            System.Int32 whileIterations1 = 0;
            System.Int32 readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(o, "");
                }
                else {
                    this.UnknownNode(o, "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adding each name to the reader's XmlNameTable returns its atomized instance. Names read
        /// from the same reader then share that instance, so the many string comparisons in the
        /// Read methods usually succeed on reference equality.
        /// </summary>
        protected override void InitIDs() {
            this.id5_версияФормата = this.Reader.NameTable.Add("версияФормата");
            this.id29_идентификаторСубъекта = this.Reader.NameTable.Add("идентификаторСубъекта");
            this.id9_типТранзакции = this.Reader.NameTable.Add("типТранзакции");
            this.id1_ТрансИнф = this.Reader.NameTable.Add("ТрансИнф");
            this.id8_кодТипаДокументооборота = this.Reader.NameTable.Add("кодТипаДокументооборота");
            this.id21_сжат = this.Reader.NameTable.Add("сжат");
            this.id30_типСубъекта = this.Reader.NameTable.Add("типСубъекта");
            this.id24_PackageSignatureInfoXml = this.Reader.NameTable.Add("PackageSignatureInfoXml");
            this.id28_СorrespondencePartyXml = this.Reader.NameTable.Add("СorrespondencePartyXml");
            this.id22_содержимое = this.Reader.NameTable.Add("содержимое");
            this.id6_идентификаторДокументооборота = this.Reader.NameTable.Add("идентификаторДокументооборота");
            this.id17_кодТипаДокумента = this.Reader.NameTable.Add("кодТипаДокумента");
            this.id27_PackageFileInfoXml = this.Reader.NameTable.Add("PackageFileInfoXml");
            this.id18_типСодержимого = this.Reader.NameTable.Add("типСодержимого");
            this.id26_роль = this.Reader.NameTable.Add("роль");
            this.id25_имяФайла = this.Reader.NameTable.Add("имяФайла");
            this.id20_зашифрован = this.Reader.NameTable.Add("зашифрован");
            this.id4_ВерсПрог = this.Reader.NameTable.Add("ВерсПрог");
            this.id13_документ = this.Reader.NameTable.Add("документ");
            this.id19_типДокумента = this.Reader.NameTable.Add("типДокумента");
            this.id16_исходноеИмяФайла = this.Reader.NameTable.Add("исходноеИмяФайла");
            this.id11_отправитель = this.Reader.NameTable.Add("отправитель");
            this.id3_PackageDescriptionXml = this.Reader.NameTable.Add("PackageDescriptionXml");
            this.id14_DocumentInfoXml = this.Reader.NameTable.Add("DocumentInfoXml");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id10_кодТипаТранзакции = this.Reader.NameTable.Add("кодТипаТранзакции");
            this.id12_получатель = this.Reader.NameTable.Add("получатель");
            this.id15_идентификаторДокумента = this.Reader.NameTable.Add("идентификаторДокумента");
            this.id7_типДокументооборота = this.Reader.NameTable.Add("типДокументооборота");
            this.id23_подпись = this.Reader.NameTable.Add("подпись");
        }
    }

    
    /// <summary>
    /// Pairs the package reader with its writer. Any serializer derived from this class creates
    /// those two types for each Serialize or Deserialize call through the base XmlSerializer.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderPackageDescriptionXml();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterPackageDescriptionXml();
        }
    }

    
    /// <summary>
    /// Concrete serializer for PackageDescriptionXml whose root element is ТрансИнф. Casting the
    /// base reader or writer to the package types relies on XmlSerializer1 having created them.
    /// </summary>
    public sealed class PackageDescriptionXmlSerializer : XmlSerializer1 {
        
        /// <summary>
        /// This returns true only when the reader is at a start element named ТрансИнф in the same
        /// namespace that Read7_ТрансИнф checks, so it screens out input that would otherwise throw
        /// there.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("ТрансИнф", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterPackageDescriptionXml)(writer)).Write7_ТрансИнф(objectToSerialize);
        }
        
        /// <summary>
        /// Deserialize delegates to the root entry point, so a document whose root is not ТрансИнф
        /// throws, and a reader not positioned on an element yields null.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderPackageDescriptionXml)(reader)).Read7_ТрансИнф();
        }
    }
}
