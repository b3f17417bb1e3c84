/*
 * Reads an XML document whose root element is Файл into an Edo.Repository.Xml.Format.IZVPOL.Файл
 * object graph, through a subclass of XmlSerializationReader. Read16_Файл checks the root element
 * and hands off to Read15_Файл. Each ReadN method builds one object, fills it from the element's
 * attributes, then loops over the child elements and calls the matching ReadN for each known
 * child. InitIDs must fill the id fields from the reader's NameTable before any ReadN runs,
 * because every name match compares string references rather than contents. All methods share the
 * single Reader cursor, and each one leaves it just past the element it consumed.
 */
namespace Edo.Repository.Xml.Format.IZVPOL.Serializers.Файл {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Its only state of its own is the set of atomized name strings below. Reader and helpers such
    /// as UnknownNode, CheckReaderCount, EnsureArrayIndex and ShrinkArray come from the
    /// XmlSerializationReader base class.
    /// </summary>
    public class XmlSerializationReaderФайл : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN field holds the NameTable instance of one element, attribute or type name, and
        /// InitIDs fills it. Only the string a field holds matters, not the number in its name.
        /// Comparing Reader.LocalName to these fields after an (object) cast is a reference check.
        /// That check works only because the reader atomizes names through the same table.
        /// </summary>
        private string id25_ЮЛТип;
        
        private string id31_СведПолФайл;
        
        private string id3_ИдФайл;
        
        private string id40_НомКСФ;
        
        private string id19_ИП;
        
        private string id37_ДатаДок;
        
        private string id36_НомДок;
        
        private string id24_ИдОперЭДО;
        
        private string id38_НомИспрСФ;
        
        private string id22_НаимОрг;
        
        private string id16_Имя;
        
        private string id23_ИННЮЛ;
        
        private string id26_КПП;

        private string id30_ВремяПол;
        
        private string id34_ДанПолучДок;
        
        /// <summary>
        /// Used only as the xsi:type name that Read2_ФИОТип accepts. id25_ЮЛТип and id27_ФЛТип play
        /// the same role for Read4_ЮЛТип and Read3_ФЛТип.
        /// </summary>
        private string id14_ФИОТип;
        
        private string id20_ЮЛ;
        
        private string id12_Должность;
        
        private string id7_КНД;
        
        private string id39_ДатаИспрСФ;
        
        private string id27_ФЛТип;
        
        private string id5_ВерсФорм;
        
        private string id32_ИмяПостФайла;
        
        /// <summary>
        /// Every NamespaceURI check below compares against id2_Item, so elements and attributes are
        /// matched in that one namespace only. It is also the xsi:type name expected by readers
        /// whose type has no named id field.
        /// </summary>
        private string id2_Item;
        
        private string id11_Подписант;
        
        private string id28_ИННФЛ;
        
        private string id13_ФИО;
        
        private string id6_Документ;
        
        private string id21_ОперЭДО;
        
        private string id18_ИдУчастЭДО;
        
        private string id9_СвИзвПолуч;
        
        private string id33_ЭЦППолФайл;
        
        private string id41_ДатаКСФ;
        
        private string id1_Файл;
        
        private string id43_ДатаИспрКСФ;
        
        private string id35_НаимДок;
        
        private string id29_ДатаПол;
        
        private string id17_Отчество;
        
        private string id8_УчастЭДО;
        
        private string id42_НомИспрКСФ;
        
        private string id10_ОтпрДок;
        
        private string id15_Фамилия;
        
        private string id4_ВерсПрог;
        
        /// <summary>
        /// Public entry point for a whole document. It returns the root object as object, or null
        /// when no element is found.
        /// </summary>
        public object Read16_Файл() {
            object o = null;
            // Skips non-content nodes such as comments and whitespace, so the check below sees the
            // root element.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Both the name and the namespace must be the atomized instances from InitIDs. A
                // root with the right local name but any other namespace fails this test.
                if (((object)(Reader.LocalName) == (object)(this.id1_Файл) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // The root is read with nulls disallowed and xsi:type checked.
                    o = this.Read15_Файл(false, true);
                }
                else {
                    // An element that is not Файл is rejected with an exception rather than
                    // skipped, so callers never get a silent null for a wrong root.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // Reached when MoveToContent stops on something other than an element, for example
                // at end of input. o stays null and null is returned.
                this.UnknownNode(null, @":Файл");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds the Файл root object. It reads the attributes ИдФайл, ВерсПрог and ВерсФорм
        /// first, then the single Документ child. Attributes that are absent leave their properties
        /// unset.
        /// </summary>
        private Edo.Repository.Xml.Format.IZVPOL.Файл Read15_Файл(bool isNullable, bool checkType) {
            // xsi:type is only looked up when checkType is true, and every call in this class
            // passes true.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // Every caller here passes isNullable false. ReadNull is therefore never consulted,
            // and xsi:nil on this element does not produce a null result.
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // An absent xsi:type is accepted. A present one must match id2_Item in both name and
            // namespace, or reading stops with an exception.
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Edo.Repository.Xml.Format.IZVPOL.Файл o = new Edo.Repository.Xml.Format.IZVPOL.Файл();
            // Slot 0 tracks the Документ child, and slots 1 to 3 track ИдФайл, ВерсПрог and
            // ВерсФорм. A set slot makes later matches of the same name fall through to
            // UnknownNode.
            bool[] paramsRead = new bool[4];
            // Visits each attribute on the element. xmlns declarations are ignored, and any other
            // unexpected attribute goes to UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id3_ИдФайл) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Stored as the raw attribute text, with no format check.
                    o.ИдФайл = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id4_ВерсПрог) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ВерсПрог = Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id5_ВерсФорм) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Unlike the other attributes, ВерсФорм is converted to the ФайлВерсФорм enum.
                    // An unexpected value throws here instead of being stored.
                    o.ВерсФорм = this.Read14_ФайлВерсФорм(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИдФайл, :ВерсПрог, :ВерсФорм");
                }
            }
            // The attribute loop leaves the reader on the last attribute. It must move back to the
            // element before IsEmptyElement gives a meaningful answer.
            Reader.MoveToElement();
            // A self-closing Файл element has no end tag, so Skip consumes it and ReadEndElement
            // must not run. Документ then stays unset.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag so that the loop below sees the children.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // whileIterations0 and readerCount0 are passed to CheckReaderCount. It uses them to
            // stop a loop in which the reader makes no progress.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Runs until Файл's closing tag, or until NodeType None at end of input.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id6_Документ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Only the first Документ is kept. A second one finds paramsRead[0] set
                        // and goes to UnknownNode.
                        o.Документ = this.Read13_ФайлДокумент(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        // Unknown or repeated child elements are handed to UnknownNode. Text and
                        // other non-element nodes take the same path in the branch below.
                        UnknownNode(((object)(o)), @":Документ");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":Документ");
                }
                // Moves past whitespace or comments between siblings, so the loop condition tests
                // the next real node.
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing Файл tag, leaving the reader just after it for the caller.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds ФайлДокумент from the КНД attribute, tracked in slot 4, and up to four child
        /// elements: УчастЭДО, СвИзвПолуч, ОтпрДок and Подписант. Each child is taken at most once
        /// through slots 0 to 3. A child that never appears leaves its property unset.
        /// </summary>
        private ФайлДокумент Read13_ФайлДокумент(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокумент o = new ФайлДокумент();
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id7_КНД) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // КНД must equal the single literal that Read12_ФайлДокументКНД accepts. Any
                    // other value throws instead of being stored.
                    o.КНД = this.Read12_ФайлДокументКНД(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":КНД");
                }
            }
            Reader.MoveToElement();
            // A self-closing Документ yields an object with at most КНД set and all four child
            // properties unset.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // From here the element has content, so the matching end tag is consumed by
            // ReadEndElement after the loop.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Child order is not enforced. Each branch checks only the name and its own
                    // slot, so Подписант before УчастЭДО is read the same way as the reverse.
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id8_УчастЭДО) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.УчастЭДО = this.Read5_ФайлДокументУчастЭДО(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id9_СвИзвПолуч) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // СвИзвПолуч leads down through Read8, Read7_Item and Read6_Item, the
                        // deepest branch of the tree.
                        o.СвИзвПолуч = this.Read8_ФайлДокументСвИзвПолуч(false, true);
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id10_ОтпрДок) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ОтпрДок = this.Read10_ФайлДокументОтпрДок(false, true);
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id11_Подписант) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Подписант = this.Read11_ФайлДокументПодписант(false, true);
                        paramsRead[3] = true;
                    }
                    else {
                        // Reached for unknown names and also for a repeated child, for example a
                        // second УчастЭДО once slot 0 is set.
                        UnknownNode(((object)(o)), @":УчастЭДО, :СвИзвПолуч, :ОтпрДок, :Подписант");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":УчастЭДО, :СвИзвПолуч, :ОтпрДок, :Подписант");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads Подписант: the Должность attribute into slot 1 and one ФИО child into slot 0. The
        /// name parts are read by Read2_ФИОТип.
        /// </summary>
        private ФайлДокументПодписант Read11_ФайлДокументПодписант(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументПодписант o = new ФайлДокументПодписант();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id12_Должность) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Должность = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":Должность");
                }
            }
            Reader.MoveToElement();
            // A self-closing Подписант leaves ФИО unset, even if Должность was given.
            if (Reader.IsEmptyElement) {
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
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id13_ФИО) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Read3_ФЛТип uses the same Read2_ФИОТип call, so ФИО is parsed the same
                        // way under Подписант and under ИП.
                        o.ФИО = this.Read2_ФИОТип(false, true);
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
        
        /// <summary>
        /// Reads a ФИО element made only of the attributes Фамилия, Имя and Отчество, and any that
        /// are absent stay null. Unlike the readers for unnamed types, a present xsi:type must be
        /// ФИОТип, compared through id14_ФИОТип.
        /// </summary>
        private ФИОТип Read2_ФИОТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                // This check is against the named type ФИОТип rather than id2_Item, so an element
                // that declares a different type name is rejected.
                if (((object)(xsiType.Name) != (object)(this.id14_ФИОТип) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФИОТип o = new ФИОТип();
            // Slots 0 to 2 follow Фамилия, Имя and Отчество in that order.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id15_Фамилия) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Фамилия = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id16_Имя) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Имя = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id17_Отчество) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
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
            // ФИО takes no child content. Every element or text node inside it goes to UnknownNode
            // with an empty list of expected names, and the loop still relies on that call to
            // advance the reader.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            // Needed even though no children were accepted, because the start tag was consumed and
            // the end tag must be matched.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ОтпрДок: the ИдУчастЭДО attribute plus one choice among ИП, ЮЛ and ОперЭДО. The
        /// choice is stored in the single Item property, and its runtime type shows which element
        /// was present.
        /// </summary>
        private ФайлДокументОтпрДок Read10_ФайлДокументОтпрДок(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументОтпрДок o = new ФайлДокументОтпрДок();
            // Slot 0 covers the whole ИП/ЮЛ/ОперЭДО choice, and slot 1 covers ИдУчастЭДО.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id18_ИдУчастЭДО) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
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
                // All three choices share paramsRead[0], so only the first one is kept. Given a ЮЛ
                // element followed by an ИП element, Item becomes a ЮЛТип and the ИП element goes
                // to UnknownNode.
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id19_ИП) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // The ИП element is read into a ФЛТип by Read3_ФЛТип.
                        o.Item = this.Read3_ФЛТип(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id20_ЮЛ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Item = this.Read4_ЮЛТип(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id21_ОперЭДО) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // ОперЭДО is accepted only here, not under УчастЭДО.
                        o.Item = this.Read9_ФайлДокументОтпрДокОперЭДО(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        // Listing all three names tells UnknownNode which elements were expected
                        // at this point.
                        UnknownNode(((object)(o)), @":ИП, :ЮЛ, :ОперЭДО");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ИП, :ЮЛ, :ОперЭДО");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ОперЭДО from its three attributes, НаимОрг, ИННЮЛ and ИдОперЭДО, all kept as
        /// strings. It expects no child elements.
        /// </summary>
        private ФайлДокументОтпрДокОперЭДО Read9_ФайлДокументОтпрДокОперЭДО(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // No named type id exists for ОперЭДО, so a present xsi:type must match id2_Item.
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументОтпрДокОперЭДО o = new ФайлДокументОтпрДокОперЭДО();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id22_НаимОрг) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НаимОрг = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id23_ИННЮЛ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИННЮЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id24_ИдОперЭДО) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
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
            int whileIterations5 = 0;
            int readerCount5 = ReaderCount;
            // Any content inside ОперЭДО is passed to UnknownNode with an empty expected list.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a ЮЛ element into ЮЛТип from the attributes НаимОрг, ИННЮЛ and КПП. It serves both
        /// ОтпрДок and УчастЭДО. A present xsi:type must be ЮЛТип, and the element takes no child
        /// content.
        /// </summary>
        private ЮЛТип Read4_ЮЛТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id25_ЮЛТип) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ЮЛТип o = new ЮЛТип();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                // НаимОрг and ИННЮЛ use the same id fields as Read9, so one atomized instance of
                // each name serves both readers.
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id22_НаимОрг) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НаимОрг = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id23_ИННЮЛ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИННЮЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id26_КПП) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.КПП = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":НаимОрг, :ИННЮЛ, :КПП");
                }
            }
            Reader.MoveToElement();
            // A self-closing ЮЛ is the normal shape, since all of its data is in attributes.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an ИП element into ФЛТип. The ИННФЛ attribute goes in slot 1, and a nested ФИО
        /// child in slot 0 is read through Read2_ФИОТип. A present xsi:type must be ФЛТип.
        /// </summary>
        private ФЛТип Read3_ФЛТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id27_ФЛТип) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФЛТип o = new ФЛТип();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id28_ИННФЛ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИННФЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИННФЛ");
                }
            }
            Reader.MoveToElement();
            // A self-closing ИП returns with ФИО unset and, at most, ИННФЛ filled.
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
                    // Only one ФИО is kept. A second one goes to UnknownNode.
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id13_ФИО) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ФИО = this.Read2_ФИОТип(false, true);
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
                CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads СвИзвПолуч. ДатаПол and ВремяПол stay as raw attribute strings with no date or
        /// time parsing. The one СведПолФайл child is read by Read7_Item.
        /// </summary>
        private ФайлДокументСвИзвПолуч Read8_ФайлДокументСвИзвПолуч(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументСвИзвПолуч o = new ФайлДокументСвИзвПолуч();
            // Slot 0 tracks the СведПолФайл child, and slots 1 and 2 track ДатаПол and ВремяПол.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id29_ДатаПол) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ДатаПол = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id30_ВремяПол) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ВремяПол = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ДатаПол, :ВремяПол");
                }
            }
            Reader.MoveToElement();
            // When the element is self-closing, СведПолФайл stays unset, so callers must allow for
            // a null value there.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id31_СведПолФайл) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.СведПолФайл = this.Read7_Item(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":СведПолФайл");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СведПолФайл");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads СведПолФайл: the ИмяПостФайла attribute, any number of ЭЦППолФайл text elements
        /// collected into a string array, and at most one ДанПолучДок child read by Read6_Item.
        /// </summary>
        private ФайлДокументСвИзвПолучСведПолФайл Read7_Item(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументСвИзвПолучСведПолФайл o = new ФайлДокументСвИзвПолучСведПолФайл();
            // a_1 is a growable buffer and ca_1 counts its filled slots. The array can be longer
            // than ca_1 until ShrinkArray trims it.
            string[] a_1 = null;
            int ca_1 = 0;
            // ЭЦППолФайл has no slot because it may repeat. Slot 1 tracks ДанПолучДок and slot 2
            // tracks ИмяПостФайла.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id32_ИмяПостФайла) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИмяПостФайла = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИмяПостФайла");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // The property is assigned even when there are no children. With nothing collected
                // and isNullable true, ShrinkArray returns null rather than an empty array.
                o.ЭЦППолФайл = ((string[])(ShrinkArray(a_1, ca_1, typeof(string), true)));
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount9 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // This branch has no paramsRead check, so every repetition is appended and
                    // none is sent to UnknownNode.
                    if (((object)(Reader.LocalName) == (object)(this.id33_ЭЦППолФайл) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // Returns a larger array, with the filled part copied, when index ca_1
                        // would not fit. Otherwise it returns a_1 unchanged.
                        a_1 = ((string[])(EnsureArrayIndex(a_1, ca_1, typeof(string))));
                        // ReadElementString takes the element's text and moves past its end tag,
                        // so the loop continues at the next sibling. For example, three ЭЦППолФайл
                        // elements leave ca_1 at 3.
                        a_1[ca_1++] = Reader.ReadElementString();
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id34_ДанПолучДок) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Only the first ДанПолучДок is kept, and it may come before or after the
                        // ЭЦППолФайл elements.
                        o.ДанПолучДок = this.Read6_Item(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":ЭЦППолФайл, :ДанПолучДок");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ЭЦППолФайл, :ДанПолучДок");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            // Trims a_1 to exactly ca_1 entries, so the three-element example ends with an array
            // of length 3. This must happen before returning because a_1 can be longer than the
            // data it holds.
            o.ЭЦППолФайл = ((string[])(ShrinkArray(a_1, ca_1, typeof(string), true)));
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ДанПолучДок, whose nine attributes are all copied as raw strings. None is
        /// required, so absent ones stay null, and the element takes no child content.
        /// </summary>
        private ФайлДокументСвИзвПолучСведПолФайлДанПолучДок Read6_Item(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументСвИзвПолучСведПолФайлДанПолучДок o = new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок();
            // Slots follow the order of the checks below, from 0 for НаимДок through 8 for
            // ДатаИспрКСФ.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id35_НаимДок) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НаимДок = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id36_НомДок) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НомДок = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id37_ДатаДок) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ДатаДок = Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id38_НомИспрСФ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НомИспрСФ = Reader.Value;
                    paramsRead[3] = true;
                }
                else if ((!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id39_ДатаИспрСФ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ДатаИспрСФ = Reader.Value;
                    paramsRead[4] = true;
                }
                else if ((!paramsRead[5] && ((object)(Reader.LocalName) == (object)(this.id40_НомКСФ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НомКСФ = Reader.Value;
                    paramsRead[5] = true;
                }
                else if ((!paramsRead[6] && ((object)(Reader.LocalName) == (object)(this.id41_ДатаКСФ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ДатаКСФ = Reader.Value;
                    paramsRead[6] = true;
                }
                else if ((!paramsRead[7] && ((object)(Reader.LocalName) == (object)(this.id42_НомИспрКСФ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НомИспрКСФ = Reader.Value;
                    paramsRead[7] = true;
                }
                else if ((!paramsRead[8] && ((object)(Reader.LocalName) == (object)(this.id43_ДатаИспрКСФ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ДатаИспрКСФ = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // The expected-names list given to UnknownNode names all nine accepted
                    // attributes.
                    UnknownNode(((object)(o)), @":НаимДок, :НомДок, :ДатаДок, :НомИспрСФ, :ДатаИспрСФ, :НомКСФ, :ДатаКСФ, :НомИспрКСФ, :ДатаИспрКСФ");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations10 = 0;
            int readerCount10 = ReaderCount;
            // Any content inside ДанПолучДок is handed to UnknownNode with an empty expected list.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations10, ref readerCount10);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads УчастЭДО: the ИдУчастЭДО attribute in slot 1 and a choice of ИП or ЮЛ in slot 0,
        /// stored in Item. Unlike ОтпрДок, an ОперЭДО element here goes to UnknownNode.
        /// </summary>
        private ФайлДокументУчастЭДО Read5_ФайлДокументУчастЭДО(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументУчастЭДО o = new ФайлДокументУчастЭДО();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id18_ИдУчастЭДО) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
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
            int whileIterations11 = 0;
            int readerCount11 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // ИП and ЮЛ share slot 0, so whichever comes first fills Item and the other is
                    // reported as unknown.
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id19_ИП) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Item = this.Read3_ФЛТип(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id20_ЮЛ) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Item = this.Read4_ЮЛТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":ИП, :ЮЛ");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ИП, :ЮЛ");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations11, ref readerCount11);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps the КНД attribute text to ФайлДокументКНД. The == comparison is exact and ordinal,
        /// so only the one literal is accepted. Surrounding spaces or any other text make
        /// CreateUnknownConstantException throw.
        /// </summary>
        private ФайлДокументКНД Read12_ФайлДокументКНД(string s) {
            if ((s == @"1115110")) {
                return ФайлДокументКНД.Item1115110;
            }
            throw this.CreateUnknownConstantException(s, typeof(ФайлДокументКНД));
        }
        
        /// <summary>
        /// Maps the ВерсФорм text to ФайлВерсФорм by exact match. For example, "1.02" gives
        /// Item102, while "1.2" or " 1.02" throws.
        /// </summary>
        private ФайлВерсФорм Read14_ФайлВерсФорм(string s) {
            if ((s == @"1.02")) {
                return ФайлВерсФорм.Item102;
            }
            throw this.CreateUnknownConstantException(s, typeof(ФайлВерсФорм));
        }

        /// <summary>
        /// Registers nothing, since no method above uses read callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Interns every name into Reader.NameTable and keeps the instance that Add returns. Add
        /// returns the existing instance for a string already in the table, so the reader's
        /// LocalName and NamespaceURI values and these fields are the same objects. The order of
        /// the calls does not matter, but all of them must run before any ReadN method.
        /// </summary>
        protected override void InitIDs() {
            this.id25_ЮЛТип = Reader.NameTable.Add(@"ЮЛТип");
            this.id31_СведПолФайл = Reader.NameTable.Add(@"СведПолФайл");
            this.id3_ИдФайл = Reader.NameTable.Add(@"ИдФайл");
            this.id40_НомКСФ = Reader.NameTable.Add(@"НомКСФ");
            this.id19_ИП = Reader.NameTable.Add(@"ИП");
            this.id37_ДатаДок = Reader.NameTable.Add(@"ДатаДок");
            this.id36_НомДок = Reader.NameTable.Add(@"НомДок");
            this.id24_ИдОперЭДО = Reader.NameTable.Add(@"ИдОперЭДО");
            this.id38_НомИспрСФ = Reader.NameTable.Add(@"НомИспрСФ");
            this.id22_НаимОрг = Reader.NameTable.Add(@"НаимОрг");
            this.id16_Имя = Reader.NameTable.Add(@"Имя");
            this.id23_ИННЮЛ = Reader.NameTable.Add(@"ИННЮЛ");
            this.id26_КПП = Reader.NameTable.Add(@"КПП");
            this.id30_ВремяПол = Reader.NameTable.Add(@"ВремяПол");
            this.id34_ДанПолучДок = Reader.NameTable.Add(@"ДанПолучДок");
            this.id14_ФИОТип = Reader.NameTable.Add(@"ФИОТип");
            this.id20_ЮЛ = Reader.NameTable.Add(@"ЮЛ");
            this.id12_Должность = Reader.NameTable.Add(@"Должность");
            this.id7_КНД = Reader.NameTable.Add(@"КНД");
            this.id39_ДатаИспрСФ = Reader.NameTable.Add(@"ДатаИспрСФ");
            this.id27_ФЛТип = Reader.NameTable.Add(@"ФЛТип");
            this.id5_ВерсФорм = Reader.NameTable.Add(@"ВерсФорм");
            this.id32_ИмяПостФайла = Reader.NameTable.Add(@"ИмяПостФайла");
            // Every NamespaceURI check compares against this instance, as do the xsi:type checks
            // for unnamed types.
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id11_Подписант = Reader.NameTable.Add(@"Подписант");
            this.id28_ИННФЛ = Reader.NameTable.Add(@"ИННФЛ");
            this.id13_ФИО = Reader.NameTable.Add(@"ФИО");
            this.id6_Документ = Reader.NameTable.Add(@"Документ");
            this.id21_ОперЭДО = Reader.NameTable.Add(@"ОперЭДО");
            this.id18_ИдУчастЭДО = Reader.NameTable.Add(@"ИдУчастЭДО");
            this.id9_СвИзвПолуч = Reader.NameTable.Add(@"СвИзвПолуч");
            this.id33_ЭЦППолФайл = Reader.NameTable.Add(@"ЭЦППолФайл");
            this.id41_ДатаКСФ = Reader.NameTable.Add(@"ДатаКСФ");
            this.id1_Файл = Reader.NameTable.Add(@"Файл");
            this.id43_ДатаИспрКСФ = Reader.NameTable.Add(@"ДатаИспрКСФ");
            this.id35_НаимДок = Reader.NameTable.Add(@"НаимДок");
            this.id29_ДатаПол = Reader.NameTable.Add(@"ДатаПол");
            this.id17_Отчество = Reader.NameTable.Add(@"Отчество");
            this.id8_УчастЭДО = Reader.NameTable.Add(@"УчастЭДО");
            this.id42_НомИспрКСФ = Reader.NameTable.Add(@"НомИспрКСФ");
            this.id10_ОтпрДок = Reader.NameTable.Add(@"ОтпрДок");
            this.id15_Фамилия = Reader.NameTable.Add(@"Фамилия");
            this.id4_ВерсПрог = Reader.NameTable.Add(@"ВерсПрог");
        }
    }
}
