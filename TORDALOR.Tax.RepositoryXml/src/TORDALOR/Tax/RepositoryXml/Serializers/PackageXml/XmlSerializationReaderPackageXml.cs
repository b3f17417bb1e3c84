/*
 * Turns a ТрансИнф XML document into a PackageXml object graph. The read descends from the root
 * through Read10_PackageXml to its parties, extra data and documents, and from each document to
 * its content file and signatures. Every Read method follows the same steps: check xsi:type and
 * xsi:nil, copy the known attributes, skip out at once on a self-closing element, then walk the
 * child nodes. Elements must arrive in a fixed order, which a small state counter tracks. Token
 * strings become SignerRole, ParticipantRole and ContentType values through exact-match switches,
 * and unrecognised tokens throw. Every name comparison uses the id fields, so InitIDs must fill
 * them before any read starts.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.PackageXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationReaderPackageXml : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each id field holds one element, attribute or type name taken from the reader's
        /// NameTable. The fields stay null until InitIDs runs, and a null field matches no node.
        /// </summary>
        string id31_СorrespondencePartyXml;
        
        string id22_зашифрован;
        
        string id3_PackageXml;
        
        string id20_типСодержимого;
        
        string id1_ТрансИнф;
        
        string id30_AdditionalDataXml;
        
        string id6_типДокументооборота;
        
        string id13_получатель;
        
        string id32_идентификаторСубъекта;
        
        string id28_роль;
        
        string id11_отправитель;
        
        string id8_кодТипаТранзакции;
        
        string id9_идентификаторДокументооборота;
        
        string id26_SignatureInfoXml;
        
        string id29_FileInfoXml;
        
        string id2_Item;
        
        string id25_подпись;
        
        string id19_кодТипаДокумента;
        
        string id5_ВерсПрог;
        
        string id18_исходноеИмяФайла;
        
        string id15_документ;
        
        string id21_типДокумента;
        
        string id23_сжат;
        
        string id17_идентификаторДокумента;
        
        string id24_содержимое;
        
        string id27_имяФайла;
        
        string id10_типТранзакции;
        
        string id12_спецоператор;
        
        string id16_DocumentInfoXml;
        
        string id4_версияФормата;
        
        string id33_типСубъекта;
        
        string id14_ДопСв;
        
        string id7_кодТипаДокументооборота;
        
        /// <summary>
        /// Entry point used by PackageXmlSerializer.Deserialize. It accepts only a root element
        /// whose name and namespace match id1_ТрансИнф and id2_Item. It returns null when the root
        /// is nil or when no element is found.
        /// </summary>
        public object Read11_ТрансИнф() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // A root element with any other name, or in any other namespace, throws at once
                // instead of being skipped. Only the non-element case further down gets the
                // lenient path.
                if (((Reader.LocalName == id1_ТрансИнф) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o = Read10_PackageXml(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // This branch is reached only when MoveToContent stops on something other than an
                // element, such as the end of the input. The node is reported to UnknownNode and o
                // stays null.
                UnknownNode(null, @":ТрансИнф");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one PackageXml. Seven header attributes are copied as raw strings with no
        /// conversion. Child elements are then read in a fixed sequence: отправитель, спецоператор,
        /// получатель, ДопСв, and any number of документ.
        /// </summary>
        LANBEREL.Tax.Transport.Packages.Xml.PackageXml Read10_PackageXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // The xsi:type check runs before the nil check, so an element that is nil but carries
            // a foreign xsi:type still throws. An xsi:type that names PackageXml in the id2_Item
            // namespace is accepted.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id3_PackageXml) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LANBEREL.Tax.Transport.Packages.Xml.PackageXml o;
            o = new LANBEREL.Tax.Transport.Packages.Xml.PackageXml();
            // The list is built here only if the constructor did not already provide one. Parsed
            // documents are appended to whatever list o.Documents holds, through the alias a_2_0.
            if ((o.Documents == null)) {
                o.Documents = new System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml>();
            }
            System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml> a_2_0 = ((System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml>)(o.Documents));
            // Each slot in paramsRead marks one attribute as already taken. Once a slot is set, a
            // later attribute with the same name no longer matches its branch and falls through to
            // the unknown-node check.
            bool[] paramsRead = new bool[12];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[5] 
                            && ((Reader.LocalName == id4_версияФормата) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.Version = Reader.Value;
                    paramsRead[5] = true;
                }
                else if ((!paramsRead[6] 
                            && ((Reader.LocalName == id5_ВерсПрог) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.ProgramVersion = Reader.Value;
                    paramsRead[6] = true;
                }
                else if ((!paramsRead[7] 
                            && ((Reader.LocalName == id6_типДокументооборота) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.ExchangeType = Reader.Value;
                    paramsRead[7] = true;
                }
                else if ((!paramsRead[8] 
                            && ((Reader.LocalName == id7_кодТипаДокументооборота) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.ExchangeTypeCodeStr = Reader.Value;
                    paramsRead[8] = true;
                }
                else if ((!paramsRead[9] 
                            && ((Reader.LocalName == id8_кодТипаТранзакции) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.TransactionCodeString = Reader.Value;
                    paramsRead[9] = true;
                }
                else if ((!paramsRead[10] 
                            && ((Reader.LocalName == id9_идентификаторДокументооборота) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.ExсhangeGuid = Reader.Value;
                    paramsRead[10] = true;
                }
                else if ((!paramsRead[11] 
                            && ((Reader.LocalName == id10_типТранзакции) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.TransactionType = Reader.Value;
                    paramsRead[11] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":версияФормата, :ВерсПрог, :типДокументооборота, :кодТипаДокументооборота, :кодТипаТранзакции, :идентификаторДокументооборота, :типТранзакции");
                }
            }
            // The attribute loop leaves the reader on the last attribute. Moving back to the
            // element is required before IsEmptyElement, Skip or ReadStartElement can act on it.
            Reader.MoveToElement();
            // A self-closing ТрансИнф ends here with its attributes filled and an empty Documents
            // list, because it has no children and no end tag to read.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // state records which place in the child sequence has been reached. Values 0 to 3
            // stand for the four single parties and data slots, 4 for the repeating документ, and
            // 5 for past the end.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // An element that does not match the current slot still advances state without
                    // being consumed. The same node is then tested against the next slot. For
                    // example, if the first child is получатель, state moves from 0 to 2 over two
                    // passes, and the third pass reads it. The optional elements can therefore be
                    // left out, but not reordered.
                    if (((int)(state) < 1)) {
                        if (((Reader.LocalName == id11_отправитель) 
                                    && (Reader.NamespaceURI == id2_Item))) {
                            o.Sender = Read3_СorrespondencePartyXml(false, true);
                        }
                        // state is moved to 1 whether or not отправитель matched. This means a
                        // second отправитель later on no longer fits any slot.
                        state = 1;
                    }
                    else if (((int)(state) < 2)) {
                        if (((Reader.LocalName == id12_спецоператор) 
                                    && (Reader.NamespaceURI == id2_Item))) {
                            o.SpecOp = Read3_СorrespondencePartyXml(false, true);
                        }
                        state = 2;
                    }
                    else if (((int)(state) < 3)) {
                        if (((Reader.LocalName == id13_получатель) 
                                    && (Reader.NamespaceURI == id2_Item))) {
                            o.Recipient = Read3_СorrespondencePartyXml(false, true);
                        }
                        state = 3;
                    }
                    else if (((int)(state) < 4)) {
                        if (((Reader.LocalName == id14_ДопСв) 
                                    && (Reader.NamespaceURI == id2_Item))) {
                            o.AdditionalData = Read4_AdditionalDataXml(false, true);
                        }
                        state = 4;
                    }
                    else if (((int)(state) < 5)) {
                        // While state is 4, each consecutive документ is appended and state stays
                        // put. This is the only slot that can repeat.
                        if (((Reader.LocalName == id15_документ) 
                                    && (Reader.NamespaceURI == id2_Item))) {
                            if ((a_2_0 == null)) {
                                Reader.Skip();
                            }
                            else {
                                a_2_0.Add(Read9_DocumentInfoXml(false, true));
                            }
                        }
                        else {
                            // The first non-документ element closes the list. On the next pass it
                            // falls to UnknownNode, as does any later child, including an
                            // out-of-order party element.
                            state = 5;
                        }
                    }
                    else {
                        UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    // Text and other non-element children of ТрансИнф are not stored. They are
                    // passed to UnknownNode.
                    UnknownNode(((object)(o)), null);
                }
                // MoveToContent skips whitespace and comments between children. CheckReaderCount
                // lets the base class detect a loop in which the reader has stopped moving
                // forward.
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            // The loop ends on the closing tag, or when the input runs out (NodeType None).
            // ReadEndElement then consumes the closing tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds one DocumentInfoXml from a документ element. It reads seven attributes, an
        /// optional содержимое, and then any number of подпись signatures, in that order.
        /// </summary>
        LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml Read9_DocumentInfoXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id16_DocumentInfoXml) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml o;
            o = new LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml();
            // As with Documents in Read10_PackageXml, an existing Signatures list is reused.
            // Parsed signatures are appended to it through a_2_0.
            if ((o.Signatures == null)) {
                o.Signatures = new System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml>();
            }
            System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml> a_2_0 = ((System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml>)(o.Signatures));
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[2] 
                            && ((Reader.LocalName == id17_идентификаторДокумента) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.Guid = Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3] 
                            && ((Reader.LocalName == id18_исходноеИмяФайла) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.OriginalFileName = Reader.Value;
                    paramsRead[3] = true;
                }
                else if ((!paramsRead[4] 
                            && ((Reader.LocalName == id19_кодТипаДокумента) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.DocumentTypeCodeStr = Reader.Value;
                    paramsRead[4] = true;
                }
                else if ((!paramsRead[5] 
                            && ((Reader.LocalName == id20_типСодержимого) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    // The типСодержимого token goes through the exact-match table in
                    // Read5_ContentType, so an unlisted token throws instead of being stored.
                    o.ContentType = Read5_ContentType(Reader.Value);
                    paramsRead[5] = true;
                }
                else if ((!paramsRead[6] 
                            && ((Reader.LocalName == id21_типДокумента) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.DocumentType = Reader.Value;
                    paramsRead[6] = true;
                }
                else if ((!paramsRead[7] 
                            && ((Reader.LocalName == id22_зашифрован) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    // XmlConvert.ToBoolean accepts only true, false, 1 or 0, with surrounding
                    // whitespace allowed. Any other value, such as yes, throws a FormatException.
                    o.IsCrypted = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[7] = true;
                }
                else if ((!paramsRead[8] 
                            && ((Reader.LocalName == id23_сжат) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.IsZipped = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":идентификаторДокумента, :исходноеИмяФайла, :кодТипаДокумента, :типСодержимого, :типДокумента, :зашифрован, :сжат");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // Uses the same slot scheme as Read10_PackageXml. State 0 expects содержимое, state 1
            // collects подпись, and state 2 sends anything left to UnknownNode.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations7 = 0;
            int readerCount7 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((int)(state) < 1)) {
                        if (((Reader.LocalName == id24_содержимое) 
                                    && (Reader.NamespaceURI == id2_Item))) {
                            o.File = Read6_FileInfoXml(false, true);
                        }
                        // Even when the first child is a подпись and not содержимое, state still
                        // becomes 1. That подпись is then matched on the next pass, and o.File
                        // stays null.
                        state = 1;
                    }
                    else if (((int)(state) < 2)) {
                        if (((Reader.LocalName == id25_подпись) 
                                    && (Reader.NamespaceURI == id2_Item))) {
                            if ((a_2_0 == null)) {
                                Reader.Skip();
                            }
                            else {
                                a_2_0.Add(Read8_SignatureInfoXml(false, true));
                            }
                        }
                        else {
                            // The first element after the signatures ends the list. It and any
                            // later elements go to UnknownNode on the following passes.
                            state = 2;
                        }
                    }
                    else {
                        UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a подпись element. Only its имяФайла and роль attributes carry data; any child
        /// node is reported as unknown.
        /// </summary>
        LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml Read8_SignatureInfoXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id26_SignatureInfoXml) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml o;
            o = new LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] 
                            && ((Reader.LocalName == id27_имяФайла) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.Name = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] 
                            && ((Reader.LocalName == id28_роль) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    // The роль token is mapped through Read7_SignerRole. A value outside its six
                    // tokens throws and ends the whole deserialisation.
                    o.Role = Read7_SignerRole(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":имяФайла, :роль");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations11 = 0;
            int readerCount11 = ReaderCount;
            // SignatureInfoXml has no child members, so every child element or text node inside
            // подпись goes to UnknownNode. That call consumes the node, so the loop advances.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations11, ref readerCount11);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Each case must match the token exactly, including case and the space in "нет данных".
        /// Anything else throws through CreateUnknownConstantException.
        /// </summary>
        LANBEREL.Tax.Repository.Enums.SignerRole Read7_SignerRole(string s) {
            switch (s) {
                case @"нет данных":
                    return LANBEREL.Tax.Repository.Enums.SignerRole.Unknown;
                case @"абонент":
                    return LANBEREL.Tax.Repository.Enums.SignerRole.Abonent;
                case @"налоговыйОрган":
                    return LANBEREL.Tax.Repository.Enums.SignerRole.Tax;
                case @"спецоператор":
                    return LANBEREL.Tax.Repository.Enums.SignerRole.SpecOp;
                case @"доверенныйУЦ":
                    return LANBEREL.Tax.Repository.Enums.SignerRole.CA;
                case @"банк":
                    return LANBEREL.Tax.Repository.Enums.SignerRole.Bank;
                default:
                    throw CreateUnknownConstantException(s, typeof(LANBEREL.Tax.Repository.Enums.SignerRole));
            }
        }
        
        /// <summary>
        /// Reads the содержимое element into a FileInfoXml, whose only data is the имяФайла
        /// attribute. Child content is reported as unknown.
        /// </summary>
        LANBEREL.Tax.Transport.Packages.Xml.FileInfoXml Read6_FileInfoXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id29_FileInfoXml) 
                        || (xsiType.Namespace != id2_Item)))) {
                // An xsi:type naming SignatureInfoXml is handed to Read8_SignatureInfoXml, and
                // that result is returned as a FileInfoXml. This compiles only because
                // SignatureInfoXml derives from FileInfoXml. checkType is passed as false so that
                // the type is not checked a second time.
                if (((xsiType.Name == id26_SignatureInfoXml) 
                            && (xsiType.Namespace == id2_Item))) {
                    return Read8_SignatureInfoXml(isNullable, false);
                }
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LANBEREL.Tax.Transport.Packages.Xml.FileInfoXml o;
            o = new LANBEREL.Tax.Transport.Packages.Xml.FileInfoXml();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] 
                            && ((Reader.LocalName == id27_имяФайла) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.Name = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":имяФайла");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations14 = 0;
            int readerCount14 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations14, ref readerCount14);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps типСодержимого tokens to ContentType. Only lower case matches, so "PDF" throws.
        /// Keep this table in step with Write5_ContentType.
        /// </summary>
        LANBEREL.Tax.Repository.Enums.ContentType Read5_ContentType(string s) {
            switch (s) {
                case @"unknown":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Unknown;
                case @"plain866":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Plain866;
                case @"plain1251":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Plain1251;
                case @"xml":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Xml;
                case @"html":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Html;
                case @"pdf":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Pdf;
                case @"rtf":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Rtf;
                case @"tiff":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Tiff;
                case @"jpeg":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Jpeg;
                case @"ms-word":
                    return LANBEREL.Tax.Repository.Enums.ContentType.MsWord;
                case @"ms-excel":
                    return LANBEREL.Tax.Repository.Enums.ContentType.MsExcel;
                case @"odf-text":
                    return LANBEREL.Tax.Repository.Enums.ContentType.OdfText;
                case @"odf-spreadsheet":
                    return LANBEREL.Tax.Repository.Enums.ContentType.OdfSpreadsheet;
                case @"oxml-word":
                    return LANBEREL.Tax.Repository.Enums.ContentType.OxmlWord;
                case @"oxml-spreadsheet":
                    return LANBEREL.Tax.Repository.Enums.ContentType.OxmlSpreadsheet;
                case @"sgn":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Sgn;
                case @"png":
                    return LANBEREL.Tax.Repository.Enums.ContentType.Png;
                default:
                    throw CreateUnknownConstantException(s, typeof(LANBEREL.Tax.Repository.Enums.ContentType));
            }
        }
        
        /// <summary>
        /// Holds the ДопСв element's children without interpreting them. Each child element is read
        /// as a whole XmlElement node into o.Elements, and attributes on ДопСв itself are only
        /// reported.
        /// </summary>
        AdditionalDataXml Read4_AdditionalDataXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id30_AdditionalDataXml) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            AdditionalDataXml o;
            o = new AdditionalDataXml();
            // a_0_0 is a growing buffer, and a_0_0_ counts the slots filled so far. The two must
            // move together, because ShrinkArray trims the buffer to exactly that count.
            System.Xml.XmlElement[] a_0_0 = null;
            int a_0_0_ = 0;
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                // AdditionalDataXml maps no attributes, so every non-xmlns attribute on ДопСв goes
                // to UnknownNode. Unlike the other readers, no list of expected names is passed.
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // The empty-element path still sets Elements through ShrinkArray with a null
                // buffer and a count of 0. The member is therefore assigned on both exit paths.
                o.Elements = ((System.Xml.XmlElement[])(ShrinkArray(a_0_0, a_0_0_, typeof(System.Xml.XmlElement), true)));
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations17 = 0;
            int readerCount17 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // EnsureArrayIndex returns the same array if index a_0_0_ already fits, or a
                    // larger copy if it does not. The element is stored only after that check.
                    a_0_0 = ((System.Xml.XmlElement[])(EnsureArrayIndex(a_0_0, a_0_0_, typeof(System.Xml.XmlElement))));
                    // ReadXmlNode(false) consumes the entire child subtree, so the reader advances
                    // without extra skipping. Text between the elements goes to the else branch.
                    a_0_0[a_0_0_++] = ((System.Xml.XmlElement)(ReadXmlNode(false)));
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations17, ref readerCount17);
            }
            // Elements is set before ReadEndElement. The stored array holds only the filled slots,
            // in document order.
            o.Elements = ((System.Xml.XmlElement[])(ShrinkArray(a_0_0, a_0_0_, typeof(System.Xml.XmlElement), true)));
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a party element (отправитель, спецоператор or получатель) into an
        /// СorrespondencePartyXml. It keeps the идентификаторСубъекта string as given and maps
        /// типСубъекта to a ParticipantRole.
        /// </summary>
        СorrespondencePartyXml Read3_СorrespondencePartyXml(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id31_СorrespondencePartyXml) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            СorrespondencePartyXml o;
            o = new СorrespondencePartyXml();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] 
                            && ((Reader.LocalName == id32_идентификаторСубъекта) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.ID = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] 
                            && ((Reader.LocalName == id33_типСубъекта) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    // A типСубъекта token outside Read1_ParticipantRole's table throws. Because of
                    // that, an unexpected party type stops the whole package read, not just this
                    // element.
                    o.Role = Read1_ParticipantRole(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":идентификаторСубъекта, :типСубъекта");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations20 = 0;
            int readerCount20 = ReaderCount;
            // Parties have no child members, so anything nested inside one is reported and
            // skipped.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations20, ref readerCount20);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Uses the same tokens as Read7_SignerRole but a different enum. A change to one table
        /// does not carry over to the other.
        /// </summary>
        LANBEREL.Tax.Repository.Enums.ParticipantRole Read1_ParticipantRole(string s) {
            switch (s) {
                case @"нет данных":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.Unknown;
                case @"абонент":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.Abonent;
                case @"налоговыйОрган":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.Tax;
                case @"спецоператор":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.SpecOp;
                case @"доверенныйУЦ":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.CA;
                case @"банк":
                    return LANBEREL.Tax.Repository.Enums.ParticipantRole.Bank;
                default:
                    throw CreateUnknownConstantException(s, typeof(LANBEREL.Tax.Repository.Enums.ParticipantRole));
            }
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's NameTable and keeps the returned string. Every Read
        /// method compares against these fields, so this must run before reading begins. If it has
        /// not run, every node is treated as unknown.
        /// </summary>
        protected override void InitIDs() {
            id31_СorrespondencePartyXml = Reader.NameTable.Add(@"СorrespondencePartyXml");
            id22_зашифрован = Reader.NameTable.Add(@"зашифрован");
            id3_PackageXml = Reader.NameTable.Add(@"PackageXml");
            id20_типСодержимого = Reader.NameTable.Add(@"типСодержимого");
            id1_ТрансИнф = Reader.NameTable.Add(@"ТрансИнф");
            id30_AdditionalDataXml = Reader.NameTable.Add(@"AdditionalDataXml");
            id6_типДокументооборота = Reader.NameTable.Add(@"типДокументооборота");
            id13_получатель = Reader.NameTable.Add(@"получатель");
            id32_идентификаторСубъекта = Reader.NameTable.Add(@"идентификаторСубъекта");
            id28_роль = Reader.NameTable.Add(@"роль");
            id11_отправитель = Reader.NameTable.Add(@"отправитель");
            id8_кодТипаТранзакции = Reader.NameTable.Add(@"кодТипаТранзакции");
            id9_идентификаторДокументооборота = Reader.NameTable.Add(@"идентификаторДокументооборота");
            id26_SignatureInfoXml = Reader.NameTable.Add(@"SignatureInfoXml");
            id29_FileInfoXml = Reader.NameTable.Add(@"FileInfoXml");
            // id2_Item is the namespace that every element, attribute and xsi:type check compares
            // against, so changing it changes which input is accepted everywhere.
            id2_Item = Reader.NameTable.Add(@"");
            id25_подпись = Reader.NameTable.Add(@"подпись");
            id19_кодТипаДокумента = Reader.NameTable.Add(@"кодТипаДокумента");
            id5_ВерсПрог = Reader.NameTable.Add(@"ВерсПрог");
            id18_исходноеИмяФайла = Reader.NameTable.Add(@"исходноеИмяФайла");
            id15_документ = Reader.NameTable.Add(@"документ");
            id21_типДокумента = Reader.NameTable.Add(@"типДокумента");
            id23_сжат = Reader.NameTable.Add(@"сжат");
            id17_идентификаторДокумента = Reader.NameTable.Add(@"идентификаторДокумента");
            id24_содержимое = Reader.NameTable.Add(@"содержимое");
            id27_имяФайла = Reader.NameTable.Add(@"имяФайла");
            id10_типТранзакции = Reader.NameTable.Add(@"типТранзакции");
            id12_спецоператор = Reader.NameTable.Add(@"спецоператор");
            id16_DocumentInfoXml = Reader.NameTable.Add(@"DocumentInfoXml");
            id4_версияФормата = Reader.NameTable.Add(@"версияФормата");
            id33_типСубъекта = Reader.NameTable.Add(@"типСубъекта");
            id14_ДопСв = Reader.NameTable.Add(@"ДопСв");
            id7_кодТипаДокументооборота = Reader.NameTable.Add(@"кодТипаДокументооборота");
        }
    }
}
