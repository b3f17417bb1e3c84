/*
 * Turns an XML tree whose root is a Файл element in the empty namespace into a Файл object graph,
 * and pairs that reader with a writer so an XmlSerializer can use both. Read14_Файл checks the
 * root and hands it to Read13_Файл, which descends through one Read method per element type: Файл,
 * then Документ, then the participants, СвУведУточ and Подписант, then ФИО. Each method creates
 * its object, copies attributes, then loops over child elements until the closing tag. Every name
 * comparison uses strings that InitIDs adds to the reader's NameTable, so InitIDs must run before
 * any Read call. КНД and ВерсФорм map to enum members and throw on any other text; all other
 * values stay raw strings.
 */
namespace Edo.Repository.Xml.Format.UVUTOCH.Serializers.Файл {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Each private Read method uses the same pattern: an optional xsi:type check, attributes, an
    /// empty-element shortcut, then the child loop. Each method returns a new object, or null only
    /// when xsi:nil is honoured. No method here passes isNullable as true, so ReadNull is never
    /// consulted and null never comes back from the nested reads.
    /// </summary>
    public class XmlSerializationReaderФайл : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Each id field holds the NameTable copy of one XML local name. The field is null until
        /// InitIDs fills it, so a Read method that runs before InitIDs compares against null and
        /// matches nothing.
        /// </summary>
        private string id5_ВерсФорм;
        
        private string id18_СвУчастЭДО;
        
        private string id3_ИдФайл;
        
        private string id36_НомКСФ;
        
        private string id21_ИП;
        
        private string id34_НомИспрСФ;
        
        private string id23_НаимОрг;
        
        private string id29_ТекстУведУточ;
        
        private string id16_Имя;
        
        private string id9_СвУведУточ;
        
        private string id25_КПП;
        
        private string id27_ВремяПол;
        
        private string id7_КНД;
        
        private string id30_ДанПолучДок;
        
        private string id14_ФИОТип;
        
        private string id20_ЮЛ;
        
        private string id12_Должность;
        
        private string id33_ДатаСФ;
        
        private string id35_ДатаИспрСФ;
        
        private string id40_ИмяПостФайла;
        
        /// <summary>
        /// Holds the empty string from InitIDs. It is used as the namespace for every element and
        /// attribute. For most types it is also the expected xsi:type name.
        /// </summary>
        private string id2_Item;
        
        private string id11_Подписант;
        
        private string id22_ИННФЛ;
        
        private string id13_ФИО;
        
        private string id6_Документ;
        
        private string id38_НомИспрКСФ;
        
        private string id19_ИдУчастЭДО;
        
        private string id28_СведПолФайл;
        
        private string id41_ЭЦППолФайл;
        
        private string id37_ДатаКСФ;
        
        private string id1_Файл;
        
        private string id39_ДатаИспрКСФ;
        
        private string id31_НаимДок;
        
        private string id26_ДатаПол;
        
        private string id17_Отчество;
        
        private string id24_ИННЮЛ;
        
        private string id8_УчастЭДО;
        
        private string id4_ВерсПрог;
        
        private string id10_ОтпрДок;
        
        private string id15_Фамилия;
        
        private string id32_НомСФ;
        
        /// <summary>
        /// Entry point used by ФайлSerializer.Deserialize. MoveToContent skips the XML declaration,
        /// comments, processing instructions and whitespace, so the test below sees the first real
        /// node.
        /// </summary>
        public object Read14_Файл() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Both the local name and the empty namespace must match. For example, <Файл
                // xmlns="urn:x"> fails the namespace test and throws rather than being skipped.
                if (((Reader.LocalName == this.id1_Файл) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o = this.Read13_Файл(false, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // Reached when the first content node is not an element, such as an empty or
                // text-only input. The node goes to UnknownNode and o stays null, so the caller
                // receives null instead of an exception.
                this.UnknownNode(null, ":Файл");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Reads the root element's three attributes and its single Документ child. The caller
        /// passes isNullable false and checkType true, so xsi:nil is ignored but a declared
        /// xsi:type is checked.
        /// </summary>
        private Edo.Repository.Xml.Format.UVUTOCH.Файл Read13_Файл(bool isNullable, bool checkType) {
            // GetXsiType returns the qualified name from an xsi:type attribute on the current
            // element, or null when there is none. Without such an attribute, the check below is
            // skipped entirely.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                // With id2_Item holding the empty string, an xsi:type passes only when both its
                // name and its namespace are empty. Any other declared type throws before the
                // object is built.
                if (((xsiType.Name != this.id2_Item) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            // The object exists before any attribute is read. An attribute missing from the input
            // leaves the matching property at its default value.
            Edo.Repository.Xml.Format.UVUTOCH.Файл o = new Edo.Repository.Xml.Format.UVUTOCH.Файл();
            // Slot 0 tracks the Документ element and slots 1 to 3 track ИдФайл, ВерсПрог and
            // ВерсФорм. A slot is set after the first match, so a repeated name no longer passes
            // the !paramsRead test and goes to UnknownNode instead of overwriting.
            bool[] paramsRead = new bool[4];
            // MoveToNextAttribute visits every attribute in document order. Attribute order in the
            // input therefore does not matter.
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (Reader.LocalName == this.id3_ИдФайл)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o.ИдФайл = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((!paramsRead[2] 
                                && (Reader.LocalName == this.id4_ВерсПрог)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        o.ВерсПрог = Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if (((!paramsRead[3] 
                                    && (Reader.LocalName == this.id5_ВерсФорм)) 
                                    && (Reader.NamespaceURI == this.id2_Item))) {
                            // The value goes through Read12_ФайлВерсФорм, which throws for
                            // anything other than "1.02". That means one bad version string aborts
                            // the whole read.
                            o.ВерсФорм = this.Read12_ФайлВерсФорм(Reader.Value);
                            paramsRead[3] = true;
                        }
                        else {
                            // Namespace declarations are skipped silently. Any other unexpected
                            // attribute goes to UnknownNode with the list of names that were
                            // expected.
                            if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                                this.UnknownNode(((object)(o)), ":ИдФайл, :ВерсПрог, :ВерсФорм");
                            }
                        }
                    }
                }
            }
            // Returns the reader from the last attribute to the element itself. IsEmptyElement and
            // ReadStartElement both need the reader positioned on the element node.
            Reader.MoveToElement();
            // A self-closing <Файл .../> has no end tag to read. Skip moves past it and the object
            // comes back with only its attributes, and Документ stays null.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag. MoveToContent then skips whitespace and comments so the loop
            // begins on the first child or on the closing tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            // Saves the starting counters for CheckReaderCount. CheckReaderCount uses them to
            // detect a loop pass that does not move the reader forward.
            int readerCount1 = base.ReaderCount;
            // The loop stops at this element's own end tag or at end of input (None). Nested end
            // tags are consumed by the child Read methods before control comes back here.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first Документ is read into the object. A second one fails the
                    // !paramsRead[0] test and is handed to UnknownNode.
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == this.id6_Документ)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        o.Документ = this.Read11_ФайлДокумент(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":Документ");
                    }
                }
                else {
                    // Text, CDATA or other non-element content between children is also reported
                    // through UnknownNode. The loop then carries on with the next node.
                    this.UnknownNode(((object)(o)), ":Документ");
                }
                Reader.MoveToContent();
                // Guards the loop against spinning forever when a pass leaves the reader where it
                // was.
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes </Файл>, so the reader ends up positioned after this element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads Документ: the КНД attribute and up to four children, УчастЭДО, СвУведУточ, ОтпрДок
        /// and Подписант. The children may appear in any order, and any of them may be absent,
        /// which leaves its property null.
        /// </summary>
        private ФайлДокумент Read11_ФайлДокумент(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id2_Item) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            ФайлДокумент o = new ФайлДокумент();
            // Slots 0 to 3 track the four child elements in the order they are tested below. Slot
            // 4 tracks the КНД attribute.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[4] 
                            && (Reader.LocalName == this.id7_КНД)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    // КНД must match one of the values in Read10_ФайлДокументКНД exactly, or the
                    // whole read throws.
                    o.КНД = this.Read10_ФайлДокументКНД(Reader.Value);
                    // A second КНД attribute on the same element falls through to UnknownNode once
                    // this slot is set.
                    paramsRead[4] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        this.UnknownNode(((object)(o)), ":КНД");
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
            int whileIterations2 = 0;
            int readerCount2 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == this.id8_УчастЭДО)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        // УчастЭДО and ОтпрДок are both read by Read5_СвУчастЭДО into the same
                        // СвУчастЭДО shape. They differ only in which property receives the
                        // result.
                        o.УчастЭДО = this.Read5_СвУчастЭДО(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        if (((!paramsRead[1] 
                                    && (Reader.LocalName == this.id9_СвУведУточ)) 
                                    && (Reader.NamespaceURI == this.id2_Item))) {
                            o.СвУведУточ = this.Read8_ФайлДокументСвУведУточ(false, true);
                            paramsRead[1] = true;
                        }
                        else {
                            if (((!paramsRead[2] 
                                        && (Reader.LocalName == this.id10_ОтпрДок)) 
                                        && (Reader.NamespaceURI == this.id2_Item))) {
                                o.ОтпрДок = this.Read5_СвУчастЭДО(false, true);
                                paramsRead[2] = true;
                            }
                            else {
                                if (((!paramsRead[3] 
                                            && (Reader.LocalName == this.id11_Подписант)) 
                                            && (Reader.NamespaceURI == this.id2_Item))) {
                                    o.Подписант = this.Read9_ФайлДокументПодписант(false, true);
                                    paramsRead[3] = true;
                                }
                                else {
                                    // Child elements whose name is not among the four expected
                                    // ones are reported with this list and skipped. The same
                                    // happens to a second copy of an expected one.
                                    this.UnknownNode(((object)(o)), ":УчастЭДО, :СвУведУточ, :ОтпрДок, :Подписант");
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":УчастЭДО, :СвУведУточ, :ОтпрДок, :Подписант");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads Подписант: a Должность attribute plus at most one ФИО child, which is parsed by
        /// the same Read3_ФИОТип used for individual participants.
        /// </summary>
        private ФайлДокументПодписант Read9_ФайлДокументПодписант(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id2_Item) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            ФайлДокументПодписант o = new ФайлДокументПодписант();
            // Slot 0 tracks the ФИО element and slot 1 tracks the Должность attribute.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (Reader.LocalName == this.id12_Должность)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o.Должность = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        this.UnknownNode(((object)(o)), ":Должность");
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
            int whileIterations3 = 0;
            int readerCount3 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == this.id13_ФИО)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        // The ФИО element carries its name parts as attributes. Read3_ФИОТип reads
                        // those attributes and leaves the reader past the element.
                        o.ФИО = this.Read3_ФИОТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":ФИО");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":ФИО");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a ФИО element whose name parts are all attributes. Any child content is reported
        /// and skipped, so the result carries only Фамилия, Имя and Отчество.
        /// </summary>
        private ФИОТип Read3_ФИОТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                // This type checks xsi:type against its own name ФИОТип rather than the empty
                // string. For example, xsi:type="ФИОТип" with no namespace prefix is accepted,
                // while any other declared type throws.
                if (((xsiType.Name != this.id14_ФИОТип) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            ФИОТип o = new ФИОТип();
            // Three slots, one per name attribute, and none for elements, because ФИО has no
            // expected children.
            bool[] paramsRead = new bool[3];
            // Each name part is copied verbatim as a string. An absent Отчество, for example,
            // simply leaves that property null.
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && (Reader.LocalName == this.id15_Фамилия)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o.Фамилия = Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && (Reader.LocalName == this.id16_Имя)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        o.Имя = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[2] 
                                    && (Reader.LocalName == this.id17_Отчество)) 
                                    && (Reader.NamespaceURI == this.id2_Item))) {
                            o.Отчество = Reader.Value;
                            paramsRead[2] = true;
                        }
                        else {
                            if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                                this.UnknownNode(((object)(o)), ":Фамилия, :Имя, :Отчество");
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
            int whileIterations4 = 0;
            int readerCount4 = base.ReaderCount;
            // Every child node here, element or not, goes to UnknownNode with an empty expected
            // list. The object itself is left unchanged.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a participant: the ИдУчастЭДО attribute and one child that is either ЮЛ or ИП. The
        /// result goes into the single Item property.
        /// </summary>
        private СвУчастЭДО Read5_СвУчастЭДО(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                // A declared xsi:type must be СвУчастЭДО in the empty namespace, otherwise the
                // read throws.
                if (((xsiType.Name != this.id18_СвУчастЭДО) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            СвУчастЭДО o = new СвУчастЭДО();
            // Slot 0 is shared by ЮЛ and ИП, and slot 1 tracks the ИдУчастЭДО attribute.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (Reader.LocalName == this.id19_ИдУчастЭДО)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o.ИдУчастЭДО = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        this.UnknownNode(((object)(o)), ":ИдУчастЭДО");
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
            int whileIterations5 = 0;
            int readerCount5 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == this.id20_ЮЛ)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        // Item holds an СвУчастЭДОЮЛ or an СвУчастЭДОИП object. Code that reads it
                        // must test the runtime type to tell which kind was present.
                        o.Item = this.Read2_СвУчастЭДОЮЛ(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        // Because ЮЛ and ИП share slot 0, whichever appears first wins. For
                        // example, <ЮЛ/><ИП/> leaves Item as the ЮЛ object and sends ИП to
                        // UnknownNode.
                        if (((!paramsRead[0] 
                                    && (Reader.LocalName == this.id21_ИП)) 
                                    && (Reader.NamespaceURI == this.id2_Item))) {
                            o.Item = this.Read4_СвУчастЭДОИП(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            this.UnknownNode(((object)(o)), ":ЮЛ, :ИП");
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":ЮЛ, :ИП");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the ИП variant: the ИННФЛ attribute, kept as an unchecked string, and one ФИО
        /// child element.
        /// </summary>
        private СвУчастЭДОИП Read4_СвУчастЭДОИП(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id2_Item) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            СвУчастЭДОИП o = new СвУчастЭДОИП();
            // Slot 0 tracks the ФИО element and slot 1 tracks the ИННФЛ attribute.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (Reader.LocalName == this.id22_ИННФЛ)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o.ИННФЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        this.UnknownNode(((object)(o)), ":ИННФЛ");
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
            int whileIterations6 = 0;
            int readerCount6 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == this.id13_ФИО)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        o.ФИО = this.Read3_ФИОТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":ФИО");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":ФИО");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the ЮЛ variant from three attributes only. НаимОрг, ИННЮЛ and КПП are copied as-is
        /// with no length or digit check, and child content is reported and skipped.
        /// </summary>
        private СвУчастЭДОЮЛ Read2_СвУчастЭДОЮЛ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id2_Item) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            СвУчастЭДОЮЛ o = new СвУчастЭДОЮЛ();
            // One slot per attribute in the order tested. There is no element slot because ЮЛ
            // expects no children.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && (Reader.LocalName == this.id23_НаимОрг)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o.НаимОрг = Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && (Reader.LocalName == this.id24_ИННЮЛ)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        o.ИННЮЛ = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[2] 
                                    && (Reader.LocalName == this.id25_КПП)) 
                                    && (Reader.NamespaceURI == this.id2_Item))) {
                            o.КПП = Reader.Value;
                            paramsRead[2] = true;
                        }
                        else {
                            if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                                this.UnknownNode(((object)(o)), ":НаимОрг, :ИННЮЛ, :КПП");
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
            int whileIterations7 = 0;
            int readerCount7 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads СвУведУточ: ДатаПол and ВремяПол as attributes plus three optional children. The
        /// date and time stay raw strings and are not parsed, so any text is accepted.
        /// </summary>
        private ФайлДокументСвУведУточ Read8_ФайлДокументСвУведУточ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id2_Item) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            ФайлДокументСвУведУточ o = new ФайлДокументСвУведУточ();
            // Slots 0 to 2 track the child elements СведПолФайл, ТекстУведУточ and ДанПолучДок.
            // Slots 3 and 4 track the two attributes.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[3] 
                            && (Reader.LocalName == this.id26_ДатаПол)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o.ДатаПол = Reader.Value;
                    paramsRead[3] = true;
                }
                else {
                    if (((!paramsRead[4] 
                                && (Reader.LocalName == this.id27_ВремяПол)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        o.ВремяПол = Reader.Value;
                        paramsRead[4] = true;
                    }
                    else {
                        if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                            this.UnknownNode(((object)(o)), ":ДатаПол, :ВремяПол");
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
            int whileIterations8 = 0;
            int readerCount8 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == this.id28_СведПолФайл)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        o.СведПолФайл = this.Read6_Item(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        if (((!paramsRead[1] 
                                    && (Reader.LocalName == this.id29_ТекстУведУточ)) 
                                    && (Reader.NamespaceURI == this.id2_Item))) {
                            // ReadElementString returns the element's text content and moves past
                            // its end tag. An empty <ТекстУведУточ/> yields an empty string, and
                            // child elements inside it make the call throw.
                            o.ТекстУведУточ = Reader.ReadElementString();
                            paramsRead[1] = true;
                        }
                        else {
                            if (((!paramsRead[2] 
                                        && (Reader.LocalName == this.id30_ДанПолучДок)) 
                                        && (Reader.NamespaceURI == this.id2_Item))) {
                                // ДанПолучДок carries all of its data in attributes and is built
                                // by Read7_Item.
                                o.ДанПолучДок = this.Read7_Item(false, true);
                                paramsRead[2] = true;
                            }
                            else {
                                this.UnknownNode(((object)(o)), ":СведПолФайл, :ТекстУведУточ, :ДанПолучДок");
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":СведПолФайл, :ТекстУведУточ, :ДанПолучДок");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ДанПолучДок from up to nine attributes, all kept as strings. Absent attributes
        /// leave their properties null, and child content is reported and skipped.
        /// </summary>
        private ФайлДокументСвУведУточДанПолучДок Read7_Item(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id2_Item) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            ФайлДокументСвУведУточДанПолучДок o = new ФайлДокументСвУведУточДанПолучДок();
            // Slot i corresponds to the i-th attribute tested in the chain below, from НаимДок at
            // slot 0 through ДатаИспрКСФ at slot 8.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && (Reader.LocalName == this.id31_НаимДок)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o.НаимДок = Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && (Reader.LocalName == this.id32_НомСФ)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        o.НомСФ = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[2] 
                                    && (Reader.LocalName == this.id33_ДатаСФ)) 
                                    && (Reader.NamespaceURI == this.id2_Item))) {
                            o.ДатаСФ = Reader.Value;
                            paramsRead[2] = true;
                        }
                        else {
                            if (((!paramsRead[3] 
                                        && (Reader.LocalName == this.id34_НомИспрСФ)) 
                                        && (Reader.NamespaceURI == this.id2_Item))) {
                                o.НомИспрСФ = Reader.Value;
                                paramsRead[3] = true;
                            }
                            else {
                                if (((!paramsRead[4] 
                                            && (Reader.LocalName == this.id35_ДатаИспрСФ)) 
                                            && (Reader.NamespaceURI == this.id2_Item))) {
                                    o.ДатаИспрСФ = Reader.Value;
                                    paramsRead[4] = true;
                                }
                                else {
                                    if (((!paramsRead[5] 
                                                && (Reader.LocalName == this.id36_НомКСФ)) 
                                                && (Reader.NamespaceURI == this.id2_Item))) {
                                        o.НомКСФ = Reader.Value;
                                        paramsRead[5] = true;
                                    }
                                    else {
                                        if (((!paramsRead[6] 
                                                    && (Reader.LocalName == this.id37_ДатаКСФ)) 
                                                    && (Reader.NamespaceURI == this.id2_Item))) {
                                            o.ДатаКСФ = Reader.Value;
                                            paramsRead[6] = true;
                                        }
                                        else {
                                            if (((!paramsRead[7] 
                                                        && (Reader.LocalName == this.id38_НомИспрКСФ)) 
                                                        && (Reader.NamespaceURI == this.id2_Item))) {
                                                o.НомИспрКСФ = Reader.Value;
                                                paramsRead[7] = true;
                                            }
                                            else {
                                                if (((!paramsRead[8] 
                                                            && (Reader.LocalName == this.id39_ДатаИспрКСФ)) 
                                                            && (Reader.NamespaceURI == this.id2_Item))) {
                                                    o.ДатаИспрКСФ = Reader.Value;
                                                    paramsRead[8] = true;
                                                }
                                                else {
                                                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                                                        // Reached for any attribute outside the nine
                                                        // expected names that is not a namespace
                                                        // declaration. It is also reached for a repeat of an
                                                        // attribute already read.
                                                        this.UnknownNode(((object)(o)), ":НаимДок, :НомСФ, :ДатаСФ, :НомИспрСФ, :ДатаИспрСФ, :НомКСФ, :ДатаКСФ, :НомИспрКСФ, :ДатаИспрКСФ");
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
            int whileIterations9 = 0;
            int readerCount9 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // ДанПолучДок expects no child nodes, so each one is reported with an empty
                    // expected list.
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads СведПолФайл: the ИмяПостФайла attribute and one text child ЭЦППолФайл.
        /// </summary>
        private ФайлДокументСвУведУточСведПолФайл Read6_Item(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id2_Item) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            ФайлДокументСвУведУточСведПолФайл o = new ФайлДокументСвУведУточСведПолФайл();
            // Slot 0 tracks the ЭЦППолФайл element and slot 1 tracks the ИмяПостФайла attribute.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (Reader.LocalName == this.id40_ИмяПостФайла)) 
                            && (Reader.NamespaceURI == this.id2_Item))) {
                    o.ИмяПостФайла = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        this.UnknownNode(((object)(o)), ":ИмяПостФайла");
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
            int whileIterations10 = 0;
            int readerCount10 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == this.id41_ЭЦППолФайл)) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        // The element's text is stored exactly as read, with no decoding or
                        // validation. Whatever encoding it uses is left to the code that consumes
                        // the property.
                        o.ЭЦППолФайл = Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":ЭЦППолФайл");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":ЭЦППолФайл");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations10, ref readerCount10);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps the КНД attribute text to an enum member by exact, case- and whitespace-sensitive
        /// comparison. Only the three strings below are accepted; a value with a trailing space,
        /// such as "1115113 ", throws.
        /// </summary>
        private ФайлДокументКНД Read10_ФайлДокументКНД(string s) {
            if ((s == "1115113")) {
                return ФайлДокументКНД.Item1115113;
            }
            if ((s == "1175002")) {
                return ФайлДокументКНД.Item1175002;
            }
            if ((s == "1175018")) {
                return ФайлДокументКНД.Item1175018;
            }
            // CreateUnknownConstantException builds an exception that names the rejected text and
            // the enum type. The exception ends the whole Deserialize call.
            throw this.CreateUnknownConstantException(s, typeof(ФайлДокументКНД));
        }
        
        /// <summary>
        /// Only the exact text "1.02" is accepted. Variants such as "1.2" or "1.020" throw.
        /// </summary>
        private ФайлВерсФорм Read12_ФайлВерсФорм(string s) {
            if ((s == "1.02")) {
                return ФайлВерсФорм.Item102;
            }
            throw this.CreateUnknownConstantException(s, typeof(ФайлВерсФорм));
        }
        
        /// <summary>
        /// Registers nothing, because every element is read directly by the Read methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Atomizes every expected name in the reader's NameTable and stores the shared instance in
        /// its id field. Add returns the existing instance when the name is already present, so
        /// each field ends up holding the string the reader uses for that name.
        /// </summary>
        protected override void InitIDs() {
            this.id5_ВерсФорм = Reader.NameTable.Add("ВерсФорм");
            this.id18_СвУчастЭДО = Reader.NameTable.Add("СвУчастЭДО");
            this.id3_ИдФайл = Reader.NameTable.Add("ИдФайл");
            this.id36_НомКСФ = Reader.NameTable.Add("НомКСФ");
            this.id21_ИП = Reader.NameTable.Add("ИП");
            this.id34_НомИспрСФ = Reader.NameTable.Add("НомИспрСФ");
            this.id23_НаимОрг = Reader.NameTable.Add("НаимОрг");
            this.id29_ТекстУведУточ = Reader.NameTable.Add("ТекстУведУточ");
            this.id16_Имя = Reader.NameTable.Add("Имя");
            this.id9_СвУведУточ = Reader.NameTable.Add("СвУведУточ");
            this.id25_КПП = Reader.NameTable.Add("КПП");
            this.id27_ВремяПол = Reader.NameTable.Add("ВремяПол");
            this.id7_КНД = Reader.NameTable.Add("КНД");
            this.id30_ДанПолучДок = Reader.NameTable.Add("ДанПолучДок");
            this.id14_ФИОТип = Reader.NameTable.Add("ФИОТип");
            this.id20_ЮЛ = Reader.NameTable.Add("ЮЛ");
            this.id12_Должность = Reader.NameTable.Add("Должность");
            this.id33_ДатаСФ = Reader.NameTable.Add("ДатаСФ");
            this.id35_ДатаИспрСФ = Reader.NameTable.Add("ДатаИспрСФ");
            this.id40_ИмяПостФайла = Reader.NameTable.Add("ИмяПостФайла");
            // The empty string serves as the namespace for every name and as the default expected
            // xsi:type name.
            this.id2_Item = Reader.NameTable.Add("");
            this.id11_Подписант = Reader.NameTable.Add("Подписант");
            this.id22_ИННФЛ = Reader.NameTable.Add("ИННФЛ");
            this.id13_ФИО = Reader.NameTable.Add("ФИО");
            this.id6_Документ = Reader.NameTable.Add("Документ");
            this.id38_НомИспрКСФ = Reader.NameTable.Add("НомИспрКСФ");
            this.id19_ИдУчастЭДО = Reader.NameTable.Add("ИдУчастЭДО");
            this.id28_СведПолФайл = Reader.NameTable.Add("СведПолФайл");
            this.id41_ЭЦППолФайл = Reader.NameTable.Add("ЭЦППолФайл");
            this.id37_ДатаКСФ = Reader.NameTable.Add("ДатаКСФ");
            this.id1_Файл = Reader.NameTable.Add("Файл");
            this.id39_ДатаИспрКСФ = Reader.NameTable.Add("ДатаИспрКСФ");
            this.id31_НаимДок = Reader.NameTable.Add("НаимДок");
            this.id26_ДатаПол = Reader.NameTable.Add("ДатаПол");
            this.id17_Отчество = Reader.NameTable.Add("Отчество");
            this.id24_ИННЮЛ = Reader.NameTable.Add("ИННЮЛ");
            this.id8_УчастЭДО = Reader.NameTable.Add("УчастЭДО");
            this.id4_ВерсПрог = Reader.NameTable.Add("ВерсПрог");
            this.id10_ОтпрДок = Reader.NameTable.Add("ОтпрДок");
            this.id15_Фамилия = Reader.NameTable.Add("Фамилия");
            this.id32_НомСФ = Reader.NameTable.Add("НомСФ");
        }
    }
    
    /// <summary>
    /// Binds the Файл reader and writer to XmlSerializer. The base class calls CreateReader for
    /// each Deserialize call and CreateWriter for each Serialize call, so every call gets a new
    /// reader or writer object.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            // A new reader per call keeps the id fields and reader state from being shared between
            // deserializations.
            return new XmlSerializationReaderФайл();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterФайл();
        }
    }
    
    /// <summary>
    /// The XmlSerializer that callers use for Файл documents. Its overrides route to the reader and
    /// writer supplied by XmlSerializer1.
    /// </summary>
    public sealed class ФайлSerializer : XmlSerializer1 {
        
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // IsStartElement first moves to content, then tests for a Файл start tag in the empty
            // namespace. It returns false for a namespaced or differently named root and may
            // advance the reader past leading nodes.
            return xmlReader.IsStartElement("Файл", "");
        }
        
        /// <summary>
        /// Expects the writer created by CreateWriter. Casting any other XmlSerializationWriter
        /// throws InvalidCastException before anything is written, and the object is passed
        /// unchanged to Write14_Файл.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterФайл)(writer)).Write14_Файл(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // The cast relies on CreateReader having produced the reader. The result is the Файл
            // object, or null when the input has no root element.
            return ((XmlSerializationReaderФайл)(reader)).Read14_Файл();
        }
    }
}
