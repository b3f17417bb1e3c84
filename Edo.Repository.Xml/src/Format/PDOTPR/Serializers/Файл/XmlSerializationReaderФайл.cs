/*
 * Parses an XML document whose root is a Файл element into an object graph, using one private
 * ReadN method per element type. Read14_Файл is the entry point. Each ReadN checks any xsi:type,
 * creates its object, walks the attributes, then loops over child elements and calls the ReadN for
 * each child it knows. The call tree therefore follows the nesting: Файл, Документ, then ОперЭДО,
 * СведПодтв, the two ОтпрПол parties and Подписант. Names are compared against strings set by
 * InitIDs, which must run before any ReadN, and enumerated attribute values go through Read10 and
 * Read12, which throw on any text they do not know.
 */
namespace Edo.Repository.Xml.Format.PDOTPR.Serializers.Файл {
    using System;
    using Edo.Repository.Xml.Format.PDOTPR;

    /// <remarks/>
    public class XmlSerializationReaderФайл : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// These name fields are filled by InitIDs from the reader's NameTable; every ReadN
        /// compares Reader.LocalName, NamespaceURI and xsi:type names against them, so they must be
        /// set before reading starts.
        /// </summary>
        private string id10_СвОтпрДок;
        private string id9_СведПодтв;
        private string id32_ИдОперЭДО;
        private string id31_ЭЦППолФайл;
        private string id29_СведОтпрФайл;
        private string id21_ОтпрЮЛ;
        private string id13_Должность;
        private string id6_Документ;
        private string id25_ИННЮЛ;
        private string id14_ФИО;
        private string id7_КНД;
        private string id30_ИмяПостФайла;
        private string id27_ДатаОтпр;
        private string id22_ОтпрИП;
        private string id17_Имя;
        private string id23_ИННФЛ;
        private string id28_ВремяОтпр;
        private string id24_НаимОрг;
        private string id4_ВерсПрог;
        private string id11_СвПолДок;
        private string id3_ИдФайл;
        private string id26_КПП;
        private string id12_Подписант;
        private string id16_Фамилия;
        /// <summary>
        /// id2_Item is the namespace in every name match in this class, and it is also the expected
        /// xsi:type name in all ReadN methods except Read6 and Read8.
        /// </summary>
        private string id2_Item;
        private string id19_ОтпрПол;
        private string id8_ОперЭДО;
        private string id18_Отчество;
        private string id1_Файл;
        private string id5_ВерсФорм;
        private string id15_ФИОТип;
        private string id20_ИдУчастЭДО;

        /// <remarks/>
        public object Read14_Файл() {
            // Stays null when the first content node is not an element, so the caller can get null
            // back without an exception.
            object o = null;
            // Skips whitespace, comments and processing instructions so the test below sees the
            // root node itself.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((Reader.LocalName == id1_Файл) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    // All ReadN calls in this class pass isNullable false and checkType true:
                    // xsi:nil is never read, but an xsi:type attribute is checked.
                    o = Read13_Файл(false, true);
                }
                else {
                    // A root element with any other local name or namespace ends the read with an
                    // exception instead of a null result.
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Non-element content, such as end of input, is reported through UnknownNode and o
                // remains null.
                UnknownNode(null, @":Файл");
            }
            // Callers such as ФайлSerializer.Deserialize receive either a Файл or null.
            return ((object)(o));
        }

        /// <remarks/>
        private Edo.Repository.Xml.Format.PDOTPR.Файл Read13_Файл(bool isNullable, bool checkType) {
            // GetXsiType returns null when the element has no xsi:type attribute, and then the
            // type test below is skipped.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // Not reached from this class, since every caller passes isNullable false; isNull
                // stays false.
                isNull = ReadNull();
            }
            // An xsi:type is accepted only if both its name and its namespace equal id2_Item; any
            // other value throws.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id2_Item) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            Edo.Repository.Xml.Format.PDOTPR.Файл o;
            o = new Edo.Repository.Xml.Format.PDOTPR.Файл();
            // Slots 1 to 3 track the ИдФайл, ВерсПрог and ВерсФорм attributes and slot 0 the
            // Документ child; once a slot is set, a later node with that name falls through to
            // UnknownNode instead of overwriting the property.
            bool[] paramsRead = new bool[4];
            // Visits each attribute of the element; any unmatched attribute other than a namespace
            // declaration goes to UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[1] 
                                && (Reader.LocalName == id3_ИдФайл)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    // Stored as the raw attribute text; no format or length check happens here.
                    o.ИдФайл = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((((!paramsRead[2] 
                                && (Reader.LocalName == id4_ВерсПрог)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.ВерсПрог = Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((((!paramsRead[3] 
                                && (Reader.LocalName == id5_ВерсФорм)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    // The text is converted by Read12_ФайлВерсФорм, which throws for anything but
                    // its single known value and so aborts the whole read.
                    o.ВерсФорм = Read12_ФайлВерсФорм(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИдФайл, :ВерсПрог, :ВерсФорм");
                }
            }
            // Returns from the attribute list to the element, so IsEmptyElement and
            // ReadStartElement below apply to the element itself.
            Reader.MoveToElement();
            // For a self-closing Файл there is no content: Skip moves past it and Документ is left
            // unassigned.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag so the loop begins at the first child node.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // These two counters feed CheckReaderCount, which raises an error instead of looping
            // forever if an iteration leaves the reader where it was.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Runs until the closing tag, or until None at end of input.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == id6_Документ)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Документ = Read11_ФайлДокумент(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        // A second Документ, or any other element, is handed to UnknownNode, which
                        // reads past it; with two Документ children only the first is kept.
                        UnknownNode(((object)(o)), @":Документ");
                    }
                }
                else {
                    // Text and other non-element nodes between children go to UnknownNode as well.
                    UnknownNode(((object)(o)), @":Документ");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing tag, leaving the reader just after this element for the caller.
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ФайлДокумент Read11_ФайлДокумент(bool isNullable, bool checkType) {
            // Same xsi:type test and null handling as Read13_Файл.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id2_Item) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ФайлДокумент o;
            o = new ФайлДокумент();
            // Slot 5 is the КНД attribute; slots 0 to 4 are the five child elements, in the order
            // they are tested below.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[5] 
                                && (Reader.LocalName == id7_КНД)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    // КНД must be the one string Read10_ФайлДокументКНД knows; any other value
                    // throws and the whole read fails.
                    o.КНД = Read10_ФайлДокументКНД(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":КНД");
                }
            }
            Reader.MoveToElement();
            // A self-closing Документ returns with none of its child properties assigned.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            // Each of the five children is taken once, in any order; the loop does not enforce
            // document order.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == id8_ОперЭДО)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ОперЭДО = Read2_ФайлДокументОперЭДО(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] 
                                && (Reader.LocalName == id9_СведПодтв)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.СведПодтв = Read4_ФайлДокументСведПодтв(false, true);
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] 
                                && (Reader.LocalName == id10_СвОтпрДок)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // СвОтпрДок and СвПолДок both use Read8_ОтпрПол and so share the ОтпрПол
                        // type; only the element name decides which property is set.
                        o.СвОтпрДок = Read8_ОтпрПол(false, true);
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] 
                                && (Reader.LocalName == id11_СвПолДок)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.СвПолДок = Read8_ОтпрПол(false, true);
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] 
                                && (Reader.LocalName == id12_Подписант)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Подписант = Read9_ФайлДокументПодписант(false, true);
                        paramsRead[4] = true;
                    }
                    else {
                        // Repeats of an element already read also end up here, because its slot is
                        // set.
                        UnknownNode(((object)(o)), @":ОперЭДО, :СведПодтв, :СвОтпрДок, :СвПолДок, :Подписант");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ОперЭДО, :СведПодтв, :СвОтпрДок, :СвПолДок, :Подписант");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the closing Документ tag after all children have been handled.
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ФайлДокументПодписант Read9_ФайлДокументПодписант(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id2_Item) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ФайлДокументПодписант o;
            o = new ФайлДокументПодписант();
            // Slot 1 is the Должность attribute and slot 0 the ФИО child.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[1] 
                                && (Reader.LocalName == id13_Должность)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.Должность = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":Должность");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // A self-closing Подписант returns with ФИО unassigned.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == id14_ФИО)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // ФИО is parsed by Read6_ФИОТип, the same method used for ОтпрИП.
                        o.ФИО = Read6_ФИОТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":ФИО");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ФИО");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ФИОТип Read6_ФИОТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // Here the accepted xsi:type name is id15_ФИОТип rather than id2_Item, still with
            // namespace id2_Item.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id15_ФИОТип) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ФИОТип o;
            o = new ФИОТип();
            // Slots 0 to 2 track Фамилия, Имя and Отчество; all data of this type comes from
            // attributes.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[0] 
                                && (Reader.LocalName == id16_Фамилия)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    // Stored as the raw attribute text; an absent attribute leaves the property
                    // unassigned.
                    o.Фамилия = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((((!paramsRead[1] 
                                && (Reader.LocalName == id17_Имя)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.Имя = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((((!paramsRead[2] 
                                && (Reader.LocalName == id18_Отчество)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.Отчество = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":Фамилия, :Имя, :Отчество");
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
            int readerCount3 = ReaderCount;
            // No child element is expected: every child node, element or not, is passed to
            // UnknownNode with an empty list of expected names.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            // Consumes the closing tag of whichever element was parsed as ФИОТип.
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ОтпрПол Read8_ОтпрПол(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // The accepted xsi:type name is id19_ОтпрПол.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id19_ОтпрПол) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ОтпрПол o;
            o = new ОтпрПол();
            // Slot 1 is ИдУчастЭДО; slot 0 is shared by the ОтпрЮЛ and ОтпрИП pair below.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[1] 
                                && (Reader.LocalName == id20_ИдУчастЭДО)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.ИдУчастЭДО = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИдУчастЭДО");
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
            int readerCount4 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // ОтпрЮЛ and ОтпрИП both write o.Item and both set slot 0, so only the first
                    // of them is kept: for an ОтпрИП followed by an ОтпрЮЛ, Item holds an
                    // ОтпрПолОтпрИП and the ОтпрЮЛ element goes to UnknownNode.
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == id21_ОтпрЮЛ)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Item = Read5_ОтпрПолОтпрЮЛ(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[0] 
                                && (Reader.LocalName == id22_ОтпрИП)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Callers tell the two cases apart by the runtime type stored in Item.
                        o.Item = Read7_ОтпрПолОтпрИП(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        // Any other element name, or a second party element, lands here.
                        UnknownNode(((object)(o)), @":ОтпрЮЛ, :ОтпрИП");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ОтпрЮЛ, :ОтпрИП");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ОтпрПолОтпрИП Read7_ОтпрПолОтпрИП(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id2_Item) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ОтпрПолОтпрИП o;
            o = new ОтпрПолОтпрИП();
            // Slot 1 is the ИННФЛ attribute and slot 0 the ФИО child.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[1] 
                                && (Reader.LocalName == id23_ИННФЛ)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    // Stored as the raw attribute text; no digit or length check is made here.
                    o.ИННФЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИННФЛ");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations5 = 0;
            int readerCount5 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == id14_ФИО)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Same ФИОТип parser that Подписант uses.
                        o.ФИО = Read6_ФИОТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":ФИО");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ФИО");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ОтпрПолОтпрЮЛ Read5_ОтпрПолОтпрЮЛ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id2_Item) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ОтпрПолОтпрЮЛ o;
            o = new ОтпрПолОтпрЮЛ();
            // Slots 0 to 2 track НаимОрг, ИННЮЛ and КПП, all stored as raw strings.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[0] 
                                && (Reader.LocalName == id24_НаимОрг)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.НаимОрг = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((((!paramsRead[1] 
                                && (Reader.LocalName == id25_ИННЮЛ)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.ИННЮЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((((!paramsRead[2] 
                                && (Reader.LocalName == id26_КПП)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.КПП = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":НаимОрг, :ИННЮЛ, :КПП");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = ReaderCount;
            // This type takes no child elements; each child node is passed to UnknownNode.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ФайлДокументСведПодтв Read4_ФайлДокументСведПодтв(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id2_Item) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ФайлДокументСведПодтв o;
            o = new ФайлДокументСведПодтв();
            // Slots 1 and 2 are ДатаОтпр and ВремяОтпр and slot 0 the СведОтпрФайл child.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[1] 
                                && (Reader.LocalName == id27_ДатаОтпр)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    // Date and time stay as the attribute text; nothing here parses or checks
                    // their format.
                    o.ДатаОтпр = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((((!paramsRead[2] 
                                && (Reader.LocalName == id28_ВремяОтпр)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.ВремяОтпр = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ДатаОтпр, :ВремяОтпр");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations7 = 0;
            int readerCount7 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == id29_СведОтпрФайл)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Read3_Item parses СведОтпрФайл, which carries the repeated ЭЦППолФайл
                        // list.
                        o.СведОтпрФайл = Read3_Item(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":СведОтпрФайл");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СведОтпрФайл");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ФайлДокументСведПодтвСведОтпрФайл Read3_Item(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id2_Item) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ФайлДокументСведПодтвСведОтпрФайл o;
            o = new ФайлДокументСведПодтвСведОтпрФайл();
            // a_1 collects ЭЦППолФайл values and ai_1 counts them; a_1 stays null until the first
            // value arrives.
            string[] a_1 = null;
            int ai_1 = 0;
            // Only slot 1, for ИмяПостФайла, is used; ЭЦППолФайл is a list and has no slot, so it
            // may repeat.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[1] 
                                && (Reader.LocalName == id30_ИмяПостФайла)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.ИмяПостФайла = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИмяПостФайла");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // For a self-closing element a_1 is still null, and ShrinkArray with isNullable
                // true returns null, so ЭЦППолФайл becomes null rather than an empty array.
                o.ЭЦППолФайл = ((string[])(ShrinkArray(((System.Array)(a_1)), ai_1, typeof(string), true)));
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Every ЭЦППолФайл child is appended, in document order, wherever it appears
                    // among the children.
                    if (((Reader.LocalName == id31_ЭЦППолФайл) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // EnsureArrayIndex creates a_1 on first use and returns a larger copy when
                        // ai_1 would fall outside it.
                        a_1 = ((string[])(EnsureArrayIndex(((System.Array)(a_1)), ai_1, typeof(string))));
                        // ReadElementString returns the element's text and moves past its end tag;
                        // an ЭЦППолФайл holding child elements makes it throw.
                        a_1[ai_1++] = Reader.ReadElementString();
                    }
                    else {
                        UnknownNode(((object)(o)), @":ЭЦППолФайл");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ЭЦППолФайл");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            // Trims the buffer to the ai_1 items read: with three ЭЦППолФайл children ai_1 is 3
            // and the array has length 3; with none, a_1 is null and the property is set to null.
            o.ЭЦППолФайл = ((string[])(ShrinkArray(((System.Array)(a_1)), ai_1, typeof(string), true)));
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ФайлДокументОперЭДО Read2_ФайлДокументОперЭДО(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id2_Item) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ФайлДокументОперЭДО o;
            o = new ФайлДокументОперЭДО();
            // Slots 0 to 2 track НаимОрг, ИННЮЛ and ИдОперЭДО; the first two use the same name
            // fields as ОтпрЮЛ.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((((!paramsRead[0] 
                                && (Reader.LocalName == id24_НаимОрг)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.НаимОрг = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((((!paramsRead[1] 
                                && (Reader.LocalName == id25_ИННЮЛ)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.ИННЮЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((((!paramsRead[2] 
                                && (Reader.LocalName == id32_ИдОперЭДО)) 
                                && (Reader.NamespaceURI == id2_Item)) 
                                && true)) {
                    o.ИдОперЭДО = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":НаимОрг, :ИННЮЛ, :ИдОперЭДО");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount9 = ReaderCount;
            // ОперЭДО takes no child elements; each child node goes to UnknownNode.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            ReadEndElement();
            return o;
        }

        /// <remarks/>
        private ФайлДокументКНД Read10_ФайлДокументКНД(string s) {
            // Exact, case-sensitive match on the one allowed string; surrounding spaces or any
            // other text throw through CreateUnknownConstantException, which names the enum type.
            if ((s == @"1115111")) {
                return ФайлДокументКНД.Item1115111;
            }
            throw CreateUnknownConstantException(s, typeof(ФайлДокументКНД));
        }

        /// <remarks/>
        private ФайлВерсФорм Read12_ФайлВерсФорм(string s) {
            // Same rule for ВерсФорм: only this exact string maps to Item102, and anything else
            // throws, ending the whole Read14_Файл call.
            if ((s == @"1.02")) {
                return ФайлВерсФорм.Item102;
            }
            throw CreateUnknownConstantException(s, typeof(ФайлВерсФорм));
        }

        /// <remarks/>
        protected override void InitCallbacks() {
        }

        /// <remarks/>
        protected override void InitIDs() {
            // Each Add returns the NameTable's stored instance of the name, kept here for the
            // comparisons in the ReadN methods; this must happen before the first ReadN runs.
            id10_СвОтпрДок = Reader.NameTable.Add(@"СвОтпрДок");
            id9_СведПодтв = Reader.NameTable.Add(@"СведПодтв");
            id32_ИдОперЭДО = Reader.NameTable.Add(@"ИдОперЭДО");
            id31_ЭЦППолФайл = Reader.NameTable.Add(@"ЭЦППолФайл");
            id29_СведОтпрФайл = Reader.NameTable.Add(@"СведОтпрФайл");
            id21_ОтпрЮЛ = Reader.NameTable.Add(@"ОтпрЮЛ");
            id13_Должность = Reader.NameTable.Add(@"Должность");
            id6_Документ = Reader.NameTable.Add(@"Документ");
            id25_ИННЮЛ = Reader.NameTable.Add(@"ИННЮЛ");
            id14_ФИО = Reader.NameTable.Add(@"ФИО");
            id7_КНД = Reader.NameTable.Add(@"КНД");
            id30_ИмяПостФайла = Reader.NameTable.Add(@"ИмяПостФайла");
            id27_ДатаОтпр = Reader.NameTable.Add(@"ДатаОтпр");
            id22_ОтпрИП = Reader.NameTable.Add(@"ОтпрИП");
            id17_Имя = Reader.NameTable.Add(@"Имя");
            id23_ИННФЛ = Reader.NameTable.Add(@"ИННФЛ");
            id28_ВремяОтпр = Reader.NameTable.Add(@"ВремяОтпр");
            id24_НаимОрг = Reader.NameTable.Add(@"НаимОрг");
            id4_ВерсПрог = Reader.NameTable.Add(@"ВерсПрог");
            id11_СвПолДок = Reader.NameTable.Add(@"СвПолДок");
            id3_ИдФайл = Reader.NameTable.Add(@"ИдФайл");
            id26_КПП = Reader.NameTable.Add(@"КПП");
            id12_Подписант = Reader.NameTable.Add(@"Подписант");
            id16_Фамилия = Reader.NameTable.Add(@"Фамилия");
            id2_Item = Reader.NameTable.Add(@"");
            id19_ОтпрПол = Reader.NameTable.Add(@"ОтпрПол");
            id8_ОперЭДО = Reader.NameTable.Add(@"ОперЭДО");
            id18_Отчество = Reader.NameTable.Add(@"Отчество");
            id1_Файл = Reader.NameTable.Add(@"Файл");
            id5_ВерсФорм = Reader.NameTable.Add(@"ВерсФорм");
            id15_ФИОТип = Reader.NameTable.Add(@"ФИОТип");
            id20_ИдУчастЭДО = Reader.NameTable.Add(@"ИдУчастЭДО");
        }
    }
}
