/*
 * Turns an XML document rooted at Файл into the matching object graph by walking an XmlReader
 * depth-first. Read38_Файл checks the root element and hands it to Read37_Файл. From there each
 * private ReadN method reads one element, attributes first and then children, calls the reader for
 * each nested element and returns the filled object. Names are matched by reference against
 * strings that InitIDs stores from the reader's NameTable, so InitIDs must run on the current
 * reader before any Read method. Attribute values from a fixed vocabulary go through small switch
 * methods that throw on any string they do not list.
 */
#pragma warning disable 1591

namespace Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Serializers.Файл {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Apart from the base class's reader, the only state an instance keeps is the name strings set
    /// by InitIDs. All parsing state (paramsRead flags, the row buffer, loop counters) lives in
    /// locals of each method. Nested calls therefore never disturb their caller's progress, and the
    /// same reader type can be reused for every element of a given shape.
    /// </summary>
    public class XmlSerializationReaderФайл : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN field holds a name string that InitIDs takes from Reader.NameTable. The Read
        /// methods compare Reader.LocalName and NamespaceURI against these with (object) reference
        /// equality. That works only because the reader returns names atomized in the same table. A
        /// field still null because InitIDs has not run never matches, so every node would be
        /// treated as unknown.
        /// </summary>
        private string id59_НалСтТип;

        private string id47_СумНалПосле;

        private string id7_Документ;

        private string id60_СумАкцизТип;

        private string id1_Файл;

        private string id104_СвОЭДОтпр;

        private string id9_СвКСчФ;

        private string id36_КолТовПосле;

        private string id20_Отчество;

        private string id105_ИдЭДО;

        private string id8_КНД;

        private string id32_НаимТов;

        private string id25_ВсегоУм;

        private string id98_НомИспрСчФ;

        private string id78_АдрИно;

        private string id73_ИдФайлИнфПол;

        private string id102_ИдОтпр;

        private string id23_СведТов;

        private string id61_СумАкциз;

        private string id86_Улица;

        private string id19_Имя;

        private string id31_НомСтр;

        private string id3_ИдФайл;

        private string id64_НомерСчФ;

        private string id42_АкцизПосле;

        private string id56_СумУвел;

        private string id41_АкцизДо;

        private string id87_Дом;

        private string id62_НомерКСчФ;

        private string id43_АкцизРазн;

        private string id10_ТаблКСчФ;

        private string id24_ВсегоУвел;

        private string id95_НаимОрг;

        private string id81_Индекс;

        private string id45_НалСтПосле;

        /// <summary>
        /// Every element and attribute check in this class compares its namespace against this
        /// field. So does the xsi:type check in each reader that has no type-specific name.
        /// Changing what it holds changes matching for the whole document at once.
        /// </summary>
        private string id2_Item;

        private string id89_Кварт;

        private string id33_ОКЕИ_ТовДо;

        private string id82_КодРегион;

        private string id38_ЦенаТовПосле;

        private string id66_КодОКВ;

        private string id15_Должн;

        private string id88_Корпус;

        private string id37_ЦенаТовДо;

        private string id70_СвПокуп;

        private string id90_АдрИноТип;

        private string id18_Фамилия;

        private string id85_НаселПункт;

        private string id72_ТекстИнф;

        private string id17_ФИОТип;

        private string id71_ИнфПол;

        private string id65_ДатаСчФ;

        private string id84_Город;

        private string id76_Адрес;

        private string id101_ДатаИспрКСчФ;

        private string id63_ДатаКСчФ;

        private string id77_АдресТип;

        private string id27_СтТовУчНалВсего;

        private string id51_СтоимДоИзм;

        private string id30_СумНДС;

        private string id75_ИдСв;

        private string id74_СвПродПокТип;

        private string id35_КолТовДо;

        private string id103_ИдПок;

        private string id53_СтоимУвел;

        private string id34_ОКЕИ_ТовПосле;

        private string id14_ИННЮЛ;

        private string id79_АдрРФ;

        private string id39_ИнфПолСтр;

        private string id92_АдрТекст;

        private string id96_КПП;

        private string id12_ИП;

        private string id13_ЮЛ;

        private string id83_Район;

        private string id58_НалСтВел;

        private string id100_НомИспрКСчФ;

        private string id54_СтоимУм;

        private string id21_ИННФЛ;

        private string id80_АдрРФТип;

        private string id22_СвГосРегИП;

        private string id44_НалСтДо;

        private string id4_ВерсПрог;

        private string id67_ИспрКСчФ;

        private string id57_СумУм;

        private string id48_СумНалРазн;

        private string id68_ИспрСчФ;

        private string id99_ДатаИспрСчФ;

        private string id11_Подписант;

        private string id46_СумНалДо;

        private string id97_ФИОИП;

        private string id40_СтТовБезНДС;

        private string id26_СтТовБезНДСВсего;

        private string id52_СтоимПослеИзм;

        private string id50_СтоимТип;

        private string id55_РазнСумНалТип;

        private string id94_СвЮЛ;

        private string id28_СумНал;

        private string id91_КодСтр;

        private string id29_СумНДСТип;

        private string id5_ВерсФорм;

        private string id93_СвФЛ;

        private string id6_СвУчДокОбор;

        private string id49_СтТовУчНал;

        private string id69_СвПрод;

        private string id16_ФИО;

        /// <summary>
        /// Entry point for a whole document. It returns the Файл object typed as object, or null
        /// when the first content node is not an element. A root element whose local name or
        /// namespace differs from id1_Файл and id2_Item is rejected with an exception rather than
        /// skipped, so a document with a different root never yields a partial object.
        /// </summary>
        public object Read38_Файл() {
            object o = null;
            // MoveToContent skips the XML declaration, comments, processing instructions and
            // whitespace, so the NodeType test below sees the first real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(this.id1_Файл)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // With isNullable false, xsi:nil is not consulted. With checkType true, any
                    // xsi:type attribute on the root is checked inside Read37_Файл.
                    o = this.Read37_Файл(false, true);
                }
                else {
                    // A wrong root element is fatal here, unlike inside elements, where unexpected
                    // nodes are only reported and skipped.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // A non-element, such as the end of input, is handed to UnknownNode with the
                // expected name for reporting. o stays null, and that null is what the caller
                // receives.
                this.UnknownNode(null, @":Файл");
            }
            return ((object)(o));
        }

        /// <summary>
        /// Builds Файл in two passes over the current element: first the attributes ИдФайл,
        /// ВерсПрог and ВерсФорм, then the children СвУчДокОбор and Документ in any order.
        /// paramsRead slots 0–1 track the children and slots 2–4 the attributes. A name seen a
        /// second time finds its slot already set and drops to UnknownNode, so the first occurrence
        /// wins. Children absent from the input leave their properties as a new Файл has them.
        /// </summary>
        private Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Файл Read37_Файл(bool isNullable, bool checkType) {
            // The xsi:type attribute is looked up while the reader is still positioned on the
            // element, before the attribute loop below moves it from attribute to attribute.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // Every call in this class passes isNullable false. ReadNull is then skipped, isNull
            // stays false, and the method goes on to build an object.
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // A missing xsi:type is accepted. A present one must carry exactly id2_Item as both
            // name and namespace, otherwise CreateUnknownTypeException is thrown before any
            // attribute is read.
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Файл o = new Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Файл();
            // Five flags. Indices 0 and 1 belong to the two child elements and 2 to 4 to the three
            // attributes, in the same order as the checks below.
            bool[] paramsRead = new bool[5];
            // MoveToNextAttribute visits each attribute once. An attribute whose name matches and
            // whose flag is still clear is stored and its flag set; the rest fall through.
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id3_ИдФайл)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИдФайл = Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id4_ВерсПрог)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ВерсПрог = Reader.Value;
                    paramsRead[3] = true;
                }
                else if ((!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id5_ВерсФорм)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // ВерсФорм is not kept as text. Read36_ФайлВерсФорм maps it to an enum and
                    // throws for any value other than the single one it lists, which aborts the
                    // whole read at this point.
                    o.ВерсФорм = this.Read36_ФайлВерсФорм(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИдФайл, :ВерсПрог, :ВерсФорм");
                }
            }
            // Moves the reader from the last attribute back to the element itself. IsEmptyElement
            // and ReadStartElement below only give the right answer when the reader is positioned
            // on the element.
            Reader.MoveToElement();
            // A self-closing Файл has no end tag. Skip moves past it and the method returns with
            // attributes only. Going on to ReadStartElement and ReadEndElement here would make the
            // end-tag step consume a tag that belongs to an outer level.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag; MoveToContent then puts the reader on the first child
            // element or on the end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // whileIterations0 and readerCount0 feed CheckReaderCount. It compares the base
            // class's ReaderCount from pass to pass, so a pass that consumes nothing is detected
            // instead of looping forever.
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            // Runs until this element's end tag, or until None at the end of input. Each branch
            // inside must move the reader forward for the loop to finish.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id6_СвУчДокОбор)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Each child reader consumes its whole element, end tag included, and
                        // leaves the reader after it, ready for the next sibling.
                        o.СвУчДокОбор = this.Read3_ФайлСвУчДокОбор(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id7_Документ)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Документ = this.Read35_ФайлДокумент(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        // Unknown or repeated children are handed to UnknownNode, which lets the
                        // base class report and skip them. The expected names are listed for that
                        // report.
                        UnknownNode(((object)(o)), @":СвУчДокОбор, :Документ");
                    }
                }
                else {
                    // Text and other non-element nodes inside Файл take this branch and are
                    // skipped in the same way.
                    UnknownNode(((object)(o)), @":СвУчДокОбор, :Документ");
                }
                // Skips whitespace and comments between children, so the loop condition sees the
                // next element or the closing tag.
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // The base class's ReadEndElement consumes the closing Файл tag. This step is needed
            // to hand the reader back to the caller positioned after this element.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads Документ: the КНД attribute (flag 3) and at most one each of СвКСчФ, ТаблКСчФ and
        /// Подписант (flags 0–2), in any order. КНД is converted by Read34_ФайлДокументКНД, so an
        /// unlisted code throws and aborts the read rather than being stored as text. Missing
        /// children leave their properties unset.
        /// </summary>
        private ФайлДокумент Read35_ФайлДокумент(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокумент o = new ФайлДокумент();
            // Four flags: 0–2 for the three child elements in the order checked below, and 3 for
            // КНД.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id8_КНД)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // The conversion happens during the attribute pass, so a bad КНД fails before
                    // any child of Документ is read.
                    o.КНД = this.Read34_ФайлДокументКНД(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":КНД");
                }
            }
            Reader.MoveToElement();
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
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id9_СвКСчФ)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Each of the three children goes to its own reader, and each returns only
                        // after its element's end tag has been consumed.
                        o.СвКСчФ = this.Read15_ФайлДокументСвКСчФ(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id10_ТаблКСчФ)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ТаблКСчФ = this.Read30_ФайлДокументТаблКСчФ(false, true);
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id11_Подписант)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Подписант = this.Read33_ФайлДокументПодписант(false, true);
                        paramsRead[2] = true;
                    }
                    else {
                        // A second СвКСчФ, ТаблКСчФ or Подписант lands here, because its flag is
                        // already set, and is skipped. The first one stays in place.
                        UnknownNode(((object)(o)), @":СвКСчФ, :ТаблКСчФ, :Подписант");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СвКСчФ, :ТаблКСчФ, :Подписант");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads Подписант, whose single content slot Item holds either ИП or ЮЛ. Both names share
        /// paramsRead[0], so the first of them wins. For example, ИП followed by ЮЛ leaves Item as
        /// the ИП object, and ЮЛ is sent to UnknownNode. Подписант has no attributes of its own, so
        /// any attribute except a namespace declaration is unexpected.
        /// </summary>
        private ФайлДокументПодписант Read33_ФайлДокументПодписант(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументПодписант o = new ФайлДокументПодписант();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                // No attributes are defined for this element, so UnknownNode gets no list of
                // expected names.
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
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
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id12_ИП)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Item receives either object type. No separate field records which name
                        // was read, so callers tell ИП from ЮЛ by the runtime type of Item.
                        o.Item = this.Read31_ФайлДокументПодписантИП(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id13_ЮЛ)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Item = this.Read32_ФайлДокументПодписантЮЛ(false, true);
                        // Setting the same flag slot as the ИП branch is what makes the two names
                        // mutually exclusive.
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
                base.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads the ЮЛ signer: attributes ИННЮЛ (flag 1) and Должн (flag 2), both kept as raw
        /// strings, plus at most one ФИО child (flag 0) read by Read6_ФИОТип. An empty ЮЛ element
        /// yields an object with all three properties unset.
        /// </summary>
        private ФайлДокументПодписантЮЛ Read32_ФайлДокументПодписантЮЛ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументПодписантЮЛ o = new ФайлДокументПодписантЮЛ();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id14_ИННЮЛ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Stored exactly as written. This reader checks neither the length nor the
                    // characters of the value.
                    o.ИННЮЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id15_Должн)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Должн = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИННЮЛ, :Должн");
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
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id16_ФИО)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Read6_ФИОТип is shared with the ИП signer and with СвФЛ's ФИОИП, so a
                        // change to it affects all three places.
                        o.ФИО = this.Read6_ФИОТип(false, true);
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
                base.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a ФИОТип value from whichever element carries it, ФИО or ФИОИП. The element name
        /// was already checked by the caller, so only the attributes Фамилия, Имя and Отчество
        /// matter here (flags 0–2). If xsi:type is present it must name id17_ФИОТип, unlike the
        /// readers that compare against id2_Item. Any child content is unexpected.
        /// </summary>
        private ФИОТип Read6_ФИОТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id17_ФИОТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФИОТип o = new ФИОТип();
            // Three flags, one per attribute. This element has no child elements that are
            // recognised, so no slot is needed for them.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id18_Фамилия)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Фамилия = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id19_Имя)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Имя = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id20_Отчество)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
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
            int whileIterations4 = 0;
            int readerCount4 = base.ReaderCount;
            // This element carries no recognised content. Every node inside it, element or text,
            // goes to UnknownNode with an empty expected list and is skipped until the end tag.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads the ИП signer: ИННФЛ (flag 1) and СвГосРегИП (flag 2) as unparsed strings, and at
        /// most one ФИО child (flag 0) through the shared Read6_ФИОТип. Its layout matches the ЮЛ
        /// reader, except for the attribute names and the resulting type.
        /// </summary>
        private ФайлДокументПодписантИП Read31_ФайлДокументПодписантИП(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументПодписантИП o = new ФайлДокументПодписантИП();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id21_ИННФЛ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИННФЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id22_СвГосРегИП)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Kept verbatim as a string, like every other identifier-style attribute in
                    // this reader.
                    o.СвГосРегИП = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИННФЛ, :СвГосРегИП");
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
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id16_ФИО)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ФИО = this.Read6_ФИОТип(false, true);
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
                base.CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads ТаблКСчФ, the only element here with a repeating child. СведТов rows are appended
        /// to a growable buffer without any paramsRead check, so every occurrence is kept in
        /// document order. ВсегоУвел and ВсегоУм are limited to one each through flags 1 and 2.
        /// Before returning, the row buffer is trimmed to the number of rows actually read.
        /// </summary>
        private ФайлДокументТаблКСчФ Read30_ФайлДокументТаблКСчФ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументТаблКСчФ o = new ФайлДокументТаблКСчФ();
            // уСведТовArr may be longer than the number of rows. уСведТовIndex is both the count
            // of stored rows and the next free slot.
            ФайлДокументТаблКСчФСведТов[] уСведТовArr = null;
            int уСведТовIndex = 0;
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // On a self-closing ТаблКСчФ the buffer is still null. ShrinkArray called with
                // isNullable true returns null for it, so СведТов ends up null rather than an
                // empty array.
                o.СведТов = ((ФайлДокументТаблКСчФСведТов[])(base.ShrinkArray(((System.Array)(уСведТовArr)), уСведТовIndex, typeof(ФайлДокументТаблКСчФСведТов), true)));
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // There is no paramsRead guard on this branch, so repeated СведТов elements
                    // are all collected, while any other repeated name is skipped.
                    if (((object)(Reader.LocalName) == (object)(this.id23_СведТов)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // EnsureArrayIndex returns the same array while the index fits. Otherwise
                        // it returns a larger copy: 32 slots at first, then doubled. For example,
                        // the 33rd row, at index 32, grows 32 slots to 64. The result has to be
                        // reassigned because the array object may be replaced.
                        уСведТовArr = ((ФайлДокументТаблКСчФСведТов[])(base.EnsureArrayIndex(((System.Array)(уСведТовArr)), уСведТовIndex, typeof(ФайлДокументТаблКСчФСведТов))));
                        // The post-increment stores the row at the current index and then advances
                        // the count. After three rows уСведТовIndex is 3.
                        уСведТовArr[уСведТовIndex++] = this.Read27_ФайлДокументТаблКСчФСведТов(false, true);
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id24_ВсегоУвел)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ВсегоУвел = this.Read28_ФайлДокументТаблКСчФВсегоУвел(false, true);
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id25_ВсегоУм)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ВсегоУм = this.Read29_ФайлДокументТаблКСчФВсегоУм(false, true);
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":СведТов, :ВсегоУвел, :ВсегоУм");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СведТов, :ВсегоУвел, :ВсегоУм");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            // Trims the buffer. Three rows in a 32-slot buffer are copied into a new three-element
            // array; a buffer whose length equals the count is returned as is. With no rows it
            // stays null.
            o.СведТов = ((ФайлДокументТаблКСчФСведТов[])(base.ShrinkArray(((System.Array)(уСведТовArr)), уСведТовIndex, typeof(ФайлДокументТаблКСчФСведТов), true)));
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads ВсегоУм: the decimal attributes СтТовБезНДСВсего (flag 1) and СтТовУчНалВсего
        /// (flag 2), and at most one СумНал child (flag 0) parsed by Read26_СумНДСТип.
        /// Read28_ФайлДокументТаблКСчФВсегоУвел does the same for ВсегоУвел and builds its own
        /// type.
        /// </summary>
        private ФайлДокументТаблКСчФВсегоУм Read29_ФайлДокументТаблКСчФВсегоУм(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументТаблКСчФВсегоУм o = new ФайлДокументТаблКСчФВсегоУм();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id26_СтТовБезНДСВсего)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // XmlConvert.ToDecimal parses in invariant form. "1234.50" gives 1234.50,
                    // while "1234,50" or non-numeric text throws a FormatException, which ends the
                    // whole read.
                    o.СтТовБезНДСВсего = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    // The Specified flag records that this optional attribute was present. When
                    // the attribute is absent the decimal stays 0 and the flag false, which keeps
                    // a missing value apart from an explicit 0.
                    o.СтТовБезНДСВсегоSpecified = true;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id27_СтТовУчНалВсего)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // СтТовУчНалВсего has no Specified flag, so once read, a missing attribute
                    // cannot be told apart from a value of 0.
                    o.СтТовУчНалВсего = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":СтТовБезНДСВсего, :СтТовУчНалВсего");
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
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id28_СумНал)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // The СумНДСТип reader is shared with ВсегоУвел and with the СумНалДо and
                        // СумНалПосле columns of each row.
                        o.СумНал = this.Read26_СумНДСТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":СумНал");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СумНал");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a СумНДСТип value, which arrives under the names СумНал, СумНалДо and СумНалПосле.
        /// Its one attribute, СумНДС, is kept as an unparsed string, unlike the decimal totals
        /// around it, so no numeric check happens here. If xsi:type is present it must name
        /// id29_СумНДСТип.
        /// </summary>
        private СумНДСТип Read26_СумНДСТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id29_СумНДСТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            СумНДСТип o = new СумНДСТип();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id30_СумНДС)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Stored verbatim. Code that needs a number must parse it itself and handle
                    // text that is not numeric.
                    o.СумНДС = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":СумНДС");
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
            // Any child node or text inside a СумНДСТип element is reported and skipped; only the
            // attribute carries data.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Same layout as Read29_ФайлДокументТаблКСчФВсегоУм, with the same flags, the same decimal
        /// parsing and the same Specified handling, but it builds ВсегоУвел. The two readers differ
        /// only in the type they produce.
        /// </summary>
        private ФайлДокументТаблКСчФВсегоУвел Read28_ФайлДокументТаблКСчФВсегоУвел(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументТаблКСчФВсегоУвел o = new ФайлДокументТаблКСчФВсегоУвел();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id26_СтТовБезНДСВсего)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // The same parsing rules as in ВсегоУм apply: invariant decimal form, and an
                    // exception on anything else.
                    o.СтТовБезНДСВсего = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    o.СтТовБезНДСВсегоSpecified = true;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id27_СтТовУчНалВсего)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.СтТовУчНалВсего = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":СтТовБезНДСВсего, :СтТовУчНалВсего");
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
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id28_СумНал)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Same shared reader as in ВсегоУм, so both totals accept and reject
                        // exactly the same СумНал content.
                        o.СумНал = this.Read26_СумНДСТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":СумНал");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СумНал");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads one СведТов row: nine attributes (flags 10–18) and up to ten child elements (flags
        /// 0–9), in any order. The КолТов and ЦенаТов attributes are parsed as decimals with
        /// Specified flags; the other five stay strings. Several children share a type reader:
        /// СтоимТип for СтТовБезНДС and СтТовУчНал, СумАкцизТип for АкцизДо and АкцизПосле,
        /// СумНДСТип for СумНал, СумНалДо and СумНалПосле, and РазнСумНалТип for АкцизРазн and
        /// СумНалРазн.
        /// </summary>
        private ФайлДокументТаблКСчФСведТов Read27_ФайлДокументТаблКСчФСведТов(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументТаблКСчФСведТов o = new ФайлДокументТаблКСчФСведТов();
            // Nineteen flags: 0–9 for the child elements in the order of the element checks below,
            // and 10–18 for the attributes in the order of the attribute checks.
            bool[] paramsRead = new bool[19];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[10] && ((object)(Reader.LocalName) == (object)(this.id31_НомСтр)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // НомСтр is passed through the base class's CollapseWhitespace, so surrounding
                    // spaces are dropped: " 5 " is stored as "5". The other string attributes are
                    // kept exactly as written.
                    o.НомСтр = base.CollapseWhitespace(Reader.Value);
                    paramsRead[10] = true;
                }
                else if ((!paramsRead[11] && ((object)(Reader.LocalName) == (object)(this.id32_НаимТов)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НаимТов = Reader.Value;
                    paramsRead[11] = true;
                }
                else if ((!paramsRead[12] && ((object)(Reader.LocalName) == (object)(this.id33_ОКЕИ_ТовДо)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ОКЕИ_ТовДо = Reader.Value;
                    paramsRead[12] = true;
                }
                else if ((!paramsRead[13] && ((object)(Reader.LocalName) == (object)(this.id34_ОКЕИ_ТовПосле)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ОКЕИ_ТовПосле = Reader.Value;
                    paramsRead[13] = true;
                }
                else if ((!paramsRead[14] && ((object)(Reader.LocalName) == (object)(this.id35_КолТовДо)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // The До and После values are parsed separately, and this reader makes no
                    // comparison between them. Each gets its own Specified flag, so either may be
                    // absent.
                    o.КолТовДо = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    o.КолТовДоSpecified = true;
                    paramsRead[14] = true;
                }
                else if ((!paramsRead[15] && ((object)(Reader.LocalName) == (object)(this.id36_КолТовПосле)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.КолТовПосле = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    o.КолТовПослеSpecified = true;
                    paramsRead[15] = true;
                }
                else if ((!paramsRead[16] && ((object)(Reader.LocalName) == (object)(this.id37_ЦенаТовДо)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ЦенаТовДо = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    o.ЦенаТовДоSpecified = true;
                    paramsRead[16] = true;
                }
                else if ((!paramsRead[17] && ((object)(Reader.LocalName) == (object)(this.id38_ЦенаТовПосле)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ЦенаТовПосле = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    o.ЦенаТовПослеSpecified = true;
                    paramsRead[17] = true;
                }
                else if ((!paramsRead[18] && ((object)(Reader.LocalName) == (object)(this.id39_ИнфПолСтр)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИнфПолСтр = Reader.Value;
                    paramsRead[18] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // A repeated attribute lands here too, because its flag is already set. The
                    // first value stays in the row.
                    UnknownNode(((object)(o)), @":НомСтр, :НаимТов, :ОКЕИ_ТовДо, :ОКЕИ_ТовПосле, :КолТовДо, :КолТовПосле, :ЦенаТовДо, :ЦенаТовПосле, :ИнфПолСтр");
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
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id40_СтТовБезНДС)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Read16_СтоимТип also reads СтТовУчНал below. Which property receives the
                        // object depends only on the element name matched here.
                        o.СтТовБезНДС = this.Read16_СтоимТип(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id41_АкцизДо)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.АкцизДо = this.Read17_СумАкцизТип(false, true);
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id42_АкцизПосле)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.АкцизПосле = this.Read17_СумАкцизТип(false, true);
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id43_АкцизРазн)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // РазнСумНалТип is read for both АкцизРазн and СумНалРазн. In each case
                        // the chosen increase or decrease is recorded in the returned object.
                        o.АкцизРазн = this.Read19_РазнСумНалТип(false, true);
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id44_НалСтДо)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Read22_Item reads НалСтДо and Read25_Item reads НалСтПосле. They return
                        // different types, each with its own pair of enum mappers.
                        o.НалСтДо = this.Read22_Item(false, true);
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] && ((object)(Reader.LocalName) == (object)(this.id45_НалСтПосле)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.НалСтПосле = this.Read25_Item(false, true);
                        paramsRead[5] = true;
                    }
                    else if ((!paramsRead[6] && ((object)(Reader.LocalName) == (object)(this.id46_СумНалДо)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // The same Read26_СумНДСТип serves СумНалДо and СумНалПосле. Only the
                        // element name decides which property receives the result.
                        o.СумНалДо = this.Read26_СумНДСТип(false, true);
                        paramsRead[6] = true;
                    }
                    else if ((!paramsRead[7] && ((object)(Reader.LocalName) == (object)(this.id47_СумНалПосле)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.СумНалПосле = this.Read26_СумНДСТип(false, true);
                        paramsRead[7] = true;
                    }
                    else if ((!paramsRead[8] && ((object)(Reader.LocalName) == (object)(this.id48_СумНалРазн)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.СумНалРазн = this.Read19_РазнСумНалТип(false, true);
                        paramsRead[8] = true;
                    }
                    else if ((!paramsRead[9] && ((object)(Reader.LocalName) == (object)(this.id49_СтТовУчНал)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.СтТовУчНал = this.Read16_СтоимТип(false, true);
                        paramsRead[9] = true;
                    }
                    else {
                        // Unknown or repeated child elements are skipped with the full list of
                        // expected names, so a misspelt column name is reported rather than
                        // silently lost.
                        UnknownNode(((object)(o)), @":СтТовБезНДС, :АкцизДо, :АкцизПосле, :АкцизРазн, :НалСтДо, :НалСтПосле, :СумНалДо, :СумНалПосле, :СумНалРазн, :СтТовУчНал");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СтТовБезНДС, :АкцизДо, :АкцизПосле, :АкцизРазн, :НалСтДо, :НалСтПосле, :СумНалДо, :СумНалПосле, :СумНалРазн, :СтТовУчНал");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations10, ref readerCount10);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a СтоимТип block. СтоимДоИзм and СтоимПослеИзм (flags 0, 1) are plain decimals;
        /// СтоимУвел and СтоимУм (flags 2, 3) are decimals with Specified flags. The first two have
        /// no presence flag, so an element without them yields 0 for each. For example, an element
        /// carrying only СтоимУвел="10" gives 0, 0 and 10, with СтоимУвелSpecified true.
        /// </summary>
        private СтоимТип Read16_СтоимТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id50_СтоимТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            СтоимТип o = new СтоимТип();
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id51_СтоимДоИзм)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Invariant decimal parsing, as elsewhere: "100.00" is accepted, while
                    // "100,00" throws and ends the read.
                    o.СтоимДоИзм = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id52_СтоимПослеИзм)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.СтоимПослеИзм = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id53_СтоимУвел)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.СтоимУвел = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    o.СтоимУвелSpecified = true;
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id54_СтоимУм)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.СтоимУм = System.Xml.XmlConvert.ToDecimal(Reader.Value);
                    o.СтоимУмSpecified = true;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":СтоимДоИзм, :СтоимПослеИзм, :СтоимУвел, :СтоимУм");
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
            int readerCount11 = base.ReaderCount;
            // Only attributes carry data in СтоимТип. Any content inside it is reported and
            // skipped until the end tag.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations11, ref readerCount11);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a РазнСумНалТип value for АкцизРазн or СумНалРазн. It has no attributes, and its
        /// content is a choice of one СумУвел or one СумУм child, both sharing paramsRead[0]. The
        /// element text becomes the decimal Item, and ItemElementName records which name carried
        /// it, because the number alone cannot tell an increase from a decrease.
        /// </summary>
        private РазнСумНалТип Read19_РазнСумНалТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id55_РазнСумНалТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            РазнСумНалТип o = new РазнСумНалТип();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations12 = 0;
            int readerCount12 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id56_СумУвел)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        {
                            // ReadElementString reads the text and moves past the end tag, so no
                            // nested reader is needed. For example, СумУм containing 12.5 gives
                            // Item 12.5 with ItemElementName СумУм. Text that XmlConvert cannot
                            // parse throws.
                            o.Item = System.Xml.XmlConvert.ToDecimal(Reader.ReadElementString());
                            o.ItemElementName = ItemChoiceType.СумУвел;
                        }
                        // Setting the shared flag sends any later СумУвел or СумУм to UnknownNode,
                        // so the first occurrence decides the choice.
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id57_СумУм)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        {
                            o.Item = System.Xml.XmlConvert.ToDecimal(Reader.ReadElementString());
                            o.ItemElementName = ItemChoiceType.СумУм;
                        }
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":СумУвел, :СумУм");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СумУвел, :СумУм");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations12, ref readerCount12);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads НалСтПосле, which carries only attributes: НалСтВел and НалСтТип, mapped to enums
        /// by Read23_Item and Read24_Item. An unlisted value in either one throws from its mapper,
        /// so the row, and with it the whole document, fails to read.
        /// </summary>
        private ФайлДокументТаблКСчФСведТовНалСтПосле Read25_Item(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументТаблКСчФСведТовНалСтПосле o = new ФайлДокументТаблКСчФСведТовНалСтПосле();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id58_НалСтВел)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // The mapping needs an exact match of the whole attribute text. A value with a
                    // trailing space matches no case and throws.
                    o.НалСтВел = this.Read23_Item(Reader.Value);
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id59_НалСтТип)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НалСтТип = this.Read24_Item(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":НалСтВел, :НалСтТип");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations13 = 0;
            int readerCount13 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Child content of НалСтПосле is not recognised and is skipped.
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations13, ref readerCount13);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Maps НалСтТип text to its enum by exact, case-sensitive comparison with the three listed
        /// words. Any other string throws through CreateUnknownConstantException, naming the value
        /// and the target enum type.
        /// </summary>
        private ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип Read24_Item(string s) {
            switch (s) {
                case @"процент":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип.процент;

                case @"дробь":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип.дробь;

                case @"текст":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип.текст;

                default:
                    throw CreateUnknownConstantException(s, typeof(ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип));
            }
        }

        /// <summary>
        /// Maps НалСтВел text to its enum with an exact string switch. Enum member names differ
        /// from the text: "10/110" becomes Item10110, and "без НДС" becomes безНДС. A value not in
        /// the list, such as "12", throws.
        /// </summary>
        private ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел Read23_Item(string s) {
            switch (s) {
                case @"0":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item0;

                case @"10":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item10;

                case @"18":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item18;

                case @"20":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item20;

                case @"10/110":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item10110;

                case @"18/118":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item18118;

                case @"без НДС":
                    return ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.безНДС;

                default:
                    throw CreateUnknownConstantException(s, typeof(ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел));
            }
        }

        /// <summary>
        /// Counterpart of Read25_Item for НалСтДо. It has the same two attributes and the same flag
        /// slots, and uses Read20_Item and Read21_Item to produce the НалСтДо enum types.
        /// </summary>
        private ФайлДокументТаблКСчФСведТовНалСтДо Read22_Item(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументТаблКСчФСведТовНалСтДо o = new ФайлДокументТаблКСчФСведТовНалСтДо();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id58_НалСтВел)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Read20_Item maps НалСтВел and Read21_Item maps НалСтТип, each into an enum
                    // type of its own on the НалСтДо side.
                    o.НалСтВел = this.Read20_Item(Reader.Value);
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id59_НалСтТип)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НалСтТип = this.Read21_Item(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":НалСтВел, :НалСтТип");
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
            int readerCount14 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations14, ref readerCount14);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Accepts the same three words as Read24_Item but returns the НалСтДо-side enum. The two
        /// switches are separate, so editing one list does not change the other.
        /// </summary>
        private ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип Read21_Item(string s) {
            switch (s) {
                case @"процент":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип.процент;

                case @"дробь":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип.дробь;

                case @"текст":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип.текст;

                default:
                    throw CreateUnknownConstantException(s, typeof(ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип));
            }
        }

        /// <summary>
        /// Mirrors Read23_Item for the НалСтДо-side enum, with the same seven accepted strings.
        /// "18/118" maps to Item18118, and anything unlisted throws.
        /// </summary>
        private ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел Read20_Item(string s) {
            switch (s) {
                case @"0":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item0;

                case @"10":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item10;

                case @"18":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item18;

                case @"20":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item20;

                case @"10/110":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item10110;

                case @"18/118":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item18118;

                case @"без НДС":
                    return ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.безНДС;

                default:
                    throw CreateUnknownConstantException(s, typeof(ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел));
            }
        }

        /// <summary>
        /// Reads a СумАкцизТип value, used for both АкцизДо and АкцизПосле. Its single attribute,
        /// СумАкциз, is stored as an unparsed string. If xsi:type is present it must name
        /// id60_СумАкцизТип.
        /// </summary>
        private СумАкцизТип Read17_СумАкцизТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id60_СумАкцизТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            СумАкцизТип o = new СумАкцизТип();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id61_СумАкциз)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Kept as text, so no numeric check is made on it in this reader.
                    o.СумАкциз = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":СумАкциз");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations15 = 0;
            int readerCount15 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations15, ref readerCount15);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads СвКСчФ: five string attributes, НомерКСчФ, ДатаКСчФ, НомерСчФ, ДатаСчФ and КодОКВ
        /// (flags 5–9), and up to five children (flags 0–4). СвПрод and СвПокуп go through the same
        /// Read13_СвПродПокТип, and the element name alone decides which property receives the
        /// result. ИспрКСчФ, ИспрСчФ and ИнфПол each have a dedicated reader.
        /// </summary>
        private ФайлДокументСвКСчФ Read15_ФайлДокументСвКСчФ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументСвКСчФ o = new ФайлДокументСвКСчФ();
            // Ten flags: 0–4 for the child elements, then 5–9 for the attributes, in the order
            // they are checked.
            bool[] paramsRead = new bool[10];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[5] && ((object)(Reader.LocalName) == (object)(this.id62_НомерКСчФ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НомерКСчФ = Reader.Value;
                    paramsRead[5] = true;
                }
                else if ((!paramsRead[6] && ((object)(Reader.LocalName) == (object)(this.id63_ДатаКСчФ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Kept as the raw attribute text. No format check or conversion is made on it
                    // here.
                    o.ДатаКСчФ = Reader.Value;
                    paramsRead[6] = true;
                }
                else if ((!paramsRead[7] && ((object)(Reader.LocalName) == (object)(this.id64_НомерСчФ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НомерСчФ = Reader.Value;
                    paramsRead[7] = true;
                }
                else if ((!paramsRead[8] && ((object)(Reader.LocalName) == (object)(this.id65_ДатаСчФ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ДатаСчФ = Reader.Value;
                    paramsRead[8] = true;
                }
                else if ((!paramsRead[9] && ((object)(Reader.LocalName) == (object)(this.id66_КодОКВ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.КодОКВ = Reader.Value;
                    paramsRead[9] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":НомерКСчФ, :ДатаКСчФ, :НомерСчФ, :ДатаСчФ, :КодОКВ");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations16 = 0;
            int readerCount16 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id67_ИспрКСчФ)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ИспрКСчФ = this.Read4_ФайлДокументСвКСчФИспрКСчФ(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id68_ИспрСчФ)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ИспрСчФ = this.Read5_ФайлДокументСвКСчФИспрСчФ(false, true);
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id69_СвПрод)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // The shared reader means a second СвПрод is skipped as a repeat, while
                        // СвПокуп, with its own flag, is still read normally.
                        o.СвПрод = this.Read13_СвПродПокТип(false, true);
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id70_СвПокуп)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.СвПокуп = this.Read13_СвПродПокТип(false, true);
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id71_ИнфПол)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ИнфПол = this.Read14_ФайлДокументСвКСчФИнфПол(false, true);
                        paramsRead[4] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":ИспрКСчФ, :ИспрСчФ, :СвПрод, :СвПокуп, :ИнфПол");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ИспрКСчФ, :ИспрСчФ, :СвПрод, :СвПокуп, :ИнфПол");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations16, ref readerCount16);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads ИнфПол, which holds only the string attributes ТекстИнф (flag 0) and ИдФайлИнфПол
        /// (flag 1). Any child content is reported to UnknownNode and skipped.
        /// </summary>
        private ФайлДокументСвКСчФИнфПол Read14_ФайлДокументСвКСчФИнфПол(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументСвКСчФИнфПол o = new ФайлДокументСвКСчФИнфПол();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id72_ТекстИнф)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ТекстИнф = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id73_ИдФайлИнфПол)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИдФайлИнфПол = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ТекстИнф, :ИдФайлИнфПол");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations17 = 0;
            int readerCount17 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations17, ref readerCount17);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a СвПродПокТип value, used for both СвПрод and СвПокуп. It has no attributes; the
        /// children ИдСв (flag 0) and Адрес (flag 1) are read at most once each. If xsi:type is
        /// present it must name id74_СвПродПокТип.
        /// </summary>
        private СвПродПокТип Read13_СвПродПокТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id74_СвПродПокТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            СвПродПокТип o = new СвПродПокТип();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations18 = 0;
            int readerCount18 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id75_ИдСв)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ИдСв = this.Read9_СвПродПокТипИдСв(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id76_Адрес)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Read12_АдресТип decides between the two address variants inside its own
                        // loop. This branch only matches the wrapping Адрес element.
                        o.Адрес = this.Read12_АдресТип(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":ИдСв, :Адрес");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ИдСв, :Адрес");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations18, ref readerCount18);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads АдресТип, whose Item holds exactly one of АдрИно (through Read10_АдрИноТип) or
        /// АдрРФ (through Read11_АдрРФТип). Both share paramsRead[0], so when АдрРФ comes before
        /// АдрИно, the АдрРФ object is kept and АдрИно is skipped through UnknownNode. No
        /// element-name field is set, so the variant is known only from the object's type.
        /// </summary>
        private АдресТип Read12_АдресТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id77_АдресТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            АдресТип o = new АдресТип();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations19 = 0;
            int readerCount19 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id78_АдрИно)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Item takes the АдрИноТип object; the АдрРФ branch below writes the same
                        // property.
                        o.Item = this.Read10_АдрИноТип(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id79_АдрРФ)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Item = this.Read11_АдрРФТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":АдрИно, :АдрРФ");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":АдрИно, :АдрРФ");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations19, ref readerCount19);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads АдрРФТип: nine string attributes, each with its own flag in the order checked, and
        /// no recognised child content. Values are stored exactly as written. Attributes that are
        /// left out keep the properties as a new АдрРФТип has them.
        /// </summary>
        private АдрРФТип Read11_АдрРФТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id80_АдрРФТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            АдрРФТип o = new АдрРФТип();
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id81_Индекс)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Индекс = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id82_КодРегион)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.КодРегион = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id83_Район)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Район = Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id84_Город)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Город = Reader.Value;
                    paramsRead[3] = true;
                }
                else if ((!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id85_НаселПункт)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НаселПункт = Reader.Value;
                    paramsRead[4] = true;
                }
                else if ((!paramsRead[5] && ((object)(Reader.LocalName) == (object)(this.id86_Улица)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Улица = Reader.Value;
                    paramsRead[5] = true;
                }
                else if ((!paramsRead[6] && ((object)(Reader.LocalName) == (object)(this.id87_Дом)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Дом = Reader.Value;
                    paramsRead[6] = true;
                }
                else if ((!paramsRead[7] && ((object)(Reader.LocalName) == (object)(this.id88_Корпус)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Корпус = Reader.Value;
                    paramsRead[7] = true;
                }
                else if ((!paramsRead[8] && ((object)(Reader.LocalName) == (object)(this.id89_Кварт)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Кварт = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Listing all nine names helps the unknown-node report show which attribute
                    // was expected when one is misspelt.
                    UnknownNode(((object)(o)), @":Индекс, :КодРегион, :Район, :Город, :НаселПункт, :Улица, :Дом, :Корпус, :Кварт");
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
            int readerCount20 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations20, ref readerCount20);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads АдрИноТип, with the string attributes КодСтр (flag 0) and АдрТекст (flag 1). Child
        /// content is skipped as unknown.
        /// </summary>
        private АдрИноТип Read10_АдрИноТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id90_АдрИноТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            АдрИноТип o = new АдрИноТип();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id91_КодСтр)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.КодСтр = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id92_АдрТекст)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.АдрТекст = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":КодСтр, :АдрТекст");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations21 = 0;
            int readerCount21 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations21, ref readerCount21);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads ИдСв, a choice between СвФЛ and СвЮЛ stored in Item. The shared paramsRead[0]
        /// keeps only the first of them: when СвЮЛ comes before СвФЛ, Item is the СвЮЛ object and
        /// СвФЛ is reported as unknown.
        /// </summary>
        private СвПродПокТипИдСв Read9_СвПродПокТипИдСв(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            СвПродПокТипИдСв o = new СвПродПокТипИдСв();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations22 = 0;
            int readerCount22 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id93_СвФЛ)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Item = this.Read7_СвПродПокТипИдСвСвФЛ(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id94_СвЮЛ)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Item = this.Read8_СвПродПокТипИдСвСвЮЛ(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":СвФЛ, :СвЮЛ");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СвФЛ, :СвЮЛ");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations22, ref readerCount22);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads СвЮЛ, with the string attributes НаимОрг, ИННЮЛ and КПП. The name string
        /// id14_ИННЮЛ is also matched by the ЮЛ signer and СвОЭДОтпр readers, so changing it in
        /// InitIDs changes all three.
        /// </summary>
        private СвПродПокТипИдСвСвЮЛ Read8_СвПродПокТипИдСвСвЮЛ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            СвПродПокТипИдСвСвЮЛ o = new СвПродПокТипИдСвСвЮЛ();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id95_НаимОрг)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НаимОрг = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id14_ИННЮЛ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИННЮЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id96_КПП)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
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
            int whileIterations23 = 0;
            int readerCount23 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations23, ref readerCount23);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads СвФЛ: the ИННФЛ attribute in flag 1 and at most one ФИОИП child in flag 0. The
        /// child is parsed by the shared Read6_ФИОТип.
        /// </summary>
        private СвПродПокТипИдСвСвФЛ Read7_СвПродПокТипИдСвСвФЛ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            СвПродПокТипИдСвСвФЛ o = new СвПродПокТипИдСвСвФЛ();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id21_ИННФЛ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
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
            int whileIterations24 = 0;
            int readerCount24 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id97_ФИОИП)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Here the ФИОТип object is stored under ФИОИП, while the signer readers
                        // store the same type under ФИО.
                        o.ФИОИП = this.Read6_ФИОТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":ФИОИП");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":ФИОИП");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations24, ref readerCount24);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads ИспрСчФ, with the string attributes НомИспрСчФ (flag 0) and ДатаИспрСчФ (flag 1).
        /// Any child content is skipped.
        /// </summary>
        private ФайлДокументСвКСчФИспрСчФ Read5_ФайлДокументСвКСчФИспрСчФ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументСвКСчФИспрСчФ o = new ФайлДокументСвКСчФИспрСчФ();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id98_НомИспрСчФ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НомИспрСчФ = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id99_ДатаИспрСчФ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ДатаИспрСчФ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":НомИспрСчФ, :ДатаИспрСчФ");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations25 = 0;
            int readerCount25 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations25, ref readerCount25);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads ИспрКСчФ, with the string attributes НомИспрКСчФ and ДатаИспрКСчФ. Its shape
        /// matches Read5_ФайлДокументСвКСчФИспрСчФ, but it builds a different type.
        /// </summary>
        private ФайлДокументСвКСчФИспрКСчФ Read4_ФайлДокументСвКСчФИспрКСчФ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлДокументСвКСчФИспрКСчФ o = new ФайлДокументСвКСчФИспрКСчФ();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id100_НомИспрКСчФ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НомИспрКСчФ = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id101_ДатаИспрКСчФ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ДатаИспрКСчФ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":НомИспрКСчФ, :ДатаИспрКСчФ");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations26 = 0;
            int readerCount26 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations26, ref readerCount26);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Accepts exactly one КНД string and returns the enum's single member. Any other text,
        /// even the same digits with extra whitespace, throws and aborts the Документ read.
        /// </summary>
        private ФайлДокументКНД Read34_ФайлДокументКНД(string s) {
            if ((s == @"1115108")) {
                return ФайлДокументКНД.Item1115108;
            }
            throw CreateUnknownConstantException(s, typeof(ФайлДокументКНД));
        }

        /// <summary>
        /// Reads СвУчДокОбор: the string attributes ИдОтпр (flag 1) and ИдПок (flag 2), and at most
        /// one СвОЭДОтпр child (flag 0).
        /// </summary>
        private ФайлСвУчДокОбор Read3_ФайлСвУчДокОбор(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлСвУчДокОбор o = new ФайлСвУчДокОбор();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id102_ИдОтпр)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИдОтпр = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id103_ИдПок)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИдПок = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":ИдОтпр, :ИдПок");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations27 = 0;
            int readerCount27 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id104_СвОЭДОтпр)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // The СвОЭДОтпр reader takes only attributes, so its content loop below
                        // merely skips whatever is inside.
                        o.СвОЭДОтпр = this.Read2_ФайлСвУчДокОборСвОЭДОтпр(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":СвОЭДОтпр");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":СвОЭДОтпр");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations27, ref readerCount27);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads СвОЭДОтпр, with the string attributes НаимОрг, ИННЮЛ and ИдЭДО. Any child content
        /// is skipped through UnknownNode.
        /// </summary>
        private ФайлСвУчДокОборСвОЭДОтпр Read2_ФайлСвУчДокОборСвОЭДОтпр(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) == null)) {
                }
                else if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ФайлСвУчДокОборСвОЭДОтпр o = new ФайлСвУчДокОборСвОЭДОтпр();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id95_НаимОрг)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.НаимОрг = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id14_ИННЮЛ)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИННЮЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id105_ИдЭДО)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.ИдЭДО = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), @":НаимОрг, :ИННЮЛ, :ИдЭДО");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations28 = 0;
            int readerCount28 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations28, ref readerCount28);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Accepts exactly one ВерсФорм string and maps it to Item501. A file declaring any other
        /// value throws here, during the attribute pass of Read37_Файл, before any child element is
        /// read.
        /// </summary>
        private ФайлВерсФорм Read36_ФайлВерсФорм(string s) {
            if ((s == @"5.01")) {
                return ФайлВерсФорм.Item501;
            }
            throw CreateUnknownConstantException(s, typeof(ФайлВерсФорм));
        }

        /// <summary>
        /// Empty override: this reader registers no callbacks with the base class.
        /// </summary>
        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Adds every element, attribute and type name to Reader.NameTable and keeps the returned
        /// instance. NameTable.Add returns the already stored string when a name is present, so
        /// these fields are the same objects the reader reports for matching nodes. The (object)
        /// comparisons in the Read methods depend on that. The table must belong to the same reader
        /// later used for reading.
        /// </summary>
        protected override void InitIDs() {
            this.id59_НалСтТип = Reader.NameTable.Add(@"НалСтТип");
            this.id47_СумНалПосле = Reader.NameTable.Add(@"СумНалПосле");
            this.id7_Документ = Reader.NameTable.Add(@"Документ");
            this.id60_СумАкцизТип = Reader.NameTable.Add(@"СумАкцизТип");
            this.id1_Файл = Reader.NameTable.Add(@"Файл");
            this.id104_СвОЭДОтпр = Reader.NameTable.Add(@"СвОЭДОтпр");
            this.id9_СвКСчФ = Reader.NameTable.Add(@"СвКСчФ");
            this.id36_КолТовПосле = Reader.NameTable.Add(@"КолТовПосле");
            this.id20_Отчество = Reader.NameTable.Add(@"Отчество");
            this.id105_ИдЭДО = Reader.NameTable.Add(@"ИдЭДО");
            this.id8_КНД = Reader.NameTable.Add(@"КНД");
            this.id32_НаимТов = Reader.NameTable.Add(@"НаимТов");
            this.id25_ВсегоУм = Reader.NameTable.Add(@"ВсегоУм");
            this.id98_НомИспрСчФ = Reader.NameTable.Add(@"НомИспрСчФ");
            this.id78_АдрИно = Reader.NameTable.Add(@"АдрИно");
            this.id73_ИдФайлИнфПол = Reader.NameTable.Add(@"ИдФайлИнфПол");
            this.id102_ИдОтпр = Reader.NameTable.Add(@"ИдОтпр");
            this.id23_СведТов = Reader.NameTable.Add(@"СведТов");
            this.id61_СумАкциз = Reader.NameTable.Add(@"СумАкциз");
            this.id86_Улица = Reader.NameTable.Add(@"Улица");
            this.id19_Имя = Reader.NameTable.Add(@"Имя");
            this.id31_НомСтр = Reader.NameTable.Add(@"НомСтр");
            this.id3_ИдФайл = Reader.NameTable.Add(@"ИдФайл");
            this.id64_НомерСчФ = Reader.NameTable.Add(@"НомерСчФ");
            this.id42_АкцизПосле = Reader.NameTable.Add(@"АкцизПосле");
            this.id56_СумУвел = Reader.NameTable.Add(@"СумУвел");
            this.id41_АкцизДо = Reader.NameTable.Add(@"АкцизДо");
            this.id87_Дом = Reader.NameTable.Add(@"Дом");
            this.id62_НомерКСчФ = Reader.NameTable.Add(@"НомерКСчФ");
            this.id43_АкцизРазн = Reader.NameTable.Add(@"АкцизРазн");
            this.id10_ТаблКСчФ = Reader.NameTable.Add(@"ТаблКСчФ");
            this.id24_ВсегоУвел = Reader.NameTable.Add(@"ВсегоУвел");
            this.id95_НаимОрг = Reader.NameTable.Add(@"НаимОрг");
            this.id81_Индекс = Reader.NameTable.Add(@"Индекс");
            this.id45_НалСтПосле = Reader.NameTable.Add(@"НалСтПосле");
            // The string stored here is compared with NamespaceURI and with xsi:type names
            // throughout. It therefore fixes which namespace every matched node must carry.
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id89_Кварт = Reader.NameTable.Add(@"Кварт");
            this.id33_ОКЕИ_ТовДо = Reader.NameTable.Add(@"ОКЕИ_ТовДо");
            this.id82_КодРегион = Reader.NameTable.Add(@"КодРегион");
            this.id38_ЦенаТовПосле = Reader.NameTable.Add(@"ЦенаТовПосле");
            this.id66_КодОКВ = Reader.NameTable.Add(@"КодОКВ");
            this.id15_Должн = Reader.NameTable.Add(@"Должн");
            this.id88_Корпус = Reader.NameTable.Add(@"Корпус");
            this.id37_ЦенаТовДо = Reader.NameTable.Add(@"ЦенаТовДо");
            this.id70_СвПокуп = Reader.NameTable.Add(@"СвПокуп");
            this.id90_АдрИноТип = Reader.NameTable.Add(@"АдрИноТип");
            this.id18_Фамилия = Reader.NameTable.Add(@"Фамилия");
            this.id85_НаселПункт = Reader.NameTable.Add(@"НаселПункт");
            this.id72_ТекстИнф = Reader.NameTable.Add(@"ТекстИнф");
            this.id17_ФИОТип = Reader.NameTable.Add(@"ФИОТип");
            this.id71_ИнфПол = Reader.NameTable.Add(@"ИнфПол");
            this.id65_ДатаСчФ = Reader.NameTable.Add(@"ДатаСчФ");
            this.id84_Город = Reader.NameTable.Add(@"Город");
            this.id76_Адрес = Reader.NameTable.Add(@"Адрес");
            this.id101_ДатаИспрКСчФ = Reader.NameTable.Add(@"ДатаИспрКСчФ");
            this.id63_ДатаКСчФ = Reader.NameTable.Add(@"ДатаКСчФ");
            this.id77_АдресТип = Reader.NameTable.Add(@"АдресТип");
            this.id27_СтТовУчНалВсего = Reader.NameTable.Add(@"СтТовУчНалВсего");
            this.id51_СтоимДоИзм = Reader.NameTable.Add(@"СтоимДоИзм");
            this.id30_СумНДС = Reader.NameTable.Add(@"СумНДС");
            this.id75_ИдСв = Reader.NameTable.Add(@"ИдСв");
            this.id74_СвПродПокТип = Reader.NameTable.Add(@"СвПродПокТип");
            this.id35_КолТовДо = Reader.NameTable.Add(@"КолТовДо");
            this.id103_ИдПок = Reader.NameTable.Add(@"ИдПок");
            this.id53_СтоимУвел = Reader.NameTable.Add(@"СтоимУвел");
            this.id34_ОКЕИ_ТовПосле = Reader.NameTable.Add(@"ОКЕИ_ТовПосле");
            this.id14_ИННЮЛ = Reader.NameTable.Add(@"ИННЮЛ");
            this.id79_АдрРФ = Reader.NameTable.Add(@"АдрРФ");
            this.id39_ИнфПолСтр = Reader.NameTable.Add(@"ИнфПолСтр");
            this.id92_АдрТекст = Reader.NameTable.Add(@"АдрТекст");
            this.id96_КПП = Reader.NameTable.Add(@"КПП");
            this.id12_ИП = Reader.NameTable.Add(@"ИП");
            this.id13_ЮЛ = Reader.NameTable.Add(@"ЮЛ");
            this.id83_Район = Reader.NameTable.Add(@"Район");
            this.id58_НалСтВел = Reader.NameTable.Add(@"НалСтВел");
            this.id100_НомИспрКСчФ = Reader.NameTable.Add(@"НомИспрКСчФ");
            this.id54_СтоимУм = Reader.NameTable.Add(@"СтоимУм");
            this.id21_ИННФЛ = Reader.NameTable.Add(@"ИННФЛ");
            this.id80_АдрРФТип = Reader.NameTable.Add(@"АдрРФТип");
            this.id22_СвГосРегИП = Reader.NameTable.Add(@"СвГосРегИП");
            this.id44_НалСтДо = Reader.NameTable.Add(@"НалСтДо");
            this.id4_ВерсПрог = Reader.NameTable.Add(@"ВерсПрог");
            this.id67_ИспрКСчФ = Reader.NameTable.Add(@"ИспрКСчФ");
            this.id57_СумУм = Reader.NameTable.Add(@"СумУм");
            this.id48_СумНалРазн = Reader.NameTable.Add(@"СумНалРазн");
            this.id68_ИспрСчФ = Reader.NameTable.Add(@"ИспрСчФ");
            this.id99_ДатаИспрСчФ = Reader.NameTable.Add(@"ДатаИспрСчФ");
            this.id11_Подписант = Reader.NameTable.Add(@"Подписант");
            this.id46_СумНалДо = Reader.NameTable.Add(@"СумНалДо");
            this.id97_ФИОИП = Reader.NameTable.Add(@"ФИОИП");
            this.id40_СтТовБезНДС = Reader.NameTable.Add(@"СтТовБезНДС");
            this.id26_СтТовБезНДСВсего = Reader.NameTable.Add(@"СтТовБезНДСВсего");
            this.id52_СтоимПослеИзм = Reader.NameTable.Add(@"СтоимПослеИзм");
            this.id50_СтоимТип = Reader.NameTable.Add(@"СтоимТип");
            this.id55_РазнСумНалТип = Reader.NameTable.Add(@"РазнСумНалТип");
            this.id94_СвЮЛ = Reader.NameTable.Add(@"СвЮЛ");
            this.id28_СумНал = Reader.NameTable.Add(@"СумНал");
            this.id91_КодСтр = Reader.NameTable.Add(@"КодСтр");
            this.id29_СумНДСТип = Reader.NameTable.Add(@"СумНДСТип");
            this.id5_ВерсФорм = Reader.NameTable.Add(@"ВерсФорм");
            this.id93_СвФЛ = Reader.NameTable.Add(@"СвФЛ");
            this.id6_СвУчДокОбор = Reader.NameTable.Add(@"СвУчДокОбор");
            this.id49_СтТовУчНал = Reader.NameTable.Add(@"СтТовУчНал");
            this.id69_СвПрод = Reader.NameTable.Add(@"СвПрод");
            this.id16_ФИО = Reader.NameTable.Add(@"ФИО");
        }
    }
}
