/*
 * Reads an XML document whose root element is Файл into an IZ_ACCEPT Файл object graph, and
 * registers the serializer types that expose this reading through XmlSerializer. Read12_Файл is
 * the entry point. It checks the root element and then hands off to a chain of private readers,
 * one per nested type. Each reader takes its element's attributes, then its child elements, then
 * its end tag, so the next reader starts after the element just handled. All readers share the
 * base class's Reader and the name strings that InitIDs stores in fields before any reading.
 * ФайлSerializer and XmlSerializerContract connect this reader, and a matching writer, to
 * XmlSerializer for the IZ_ACCEPT Файл type only.
 */
namespace Edo.Repository.Xml.Format.IZ_ACCEPT.Serializers.Файл {
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Collections;
    using System.Xml.Schema;
    using Edo.Repository.Xml.Format.IZ_ACCEPT;
    
    
    /// <summary>
    /// The base XmlSerializationReader supplies Reader, ReadNull, GetXsiType, CheckReaderCount and
    /// the UnknownNode and exception helpers that every Read method below relies on.
    /// </summary>
    public class XmlSerializationReaderФайл : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Each field holds one name string taken from the reader's name table by InitIDs. The Read
        /// methods compare element names, attribute names and namespaces against these fields, so
        /// InitIDs must have run before any of them.
        /// </summary>
        private string id30_ИмяДокПодп;
        private string id21_ФИО;
        private string id25_Отчество;
        private string id29_ФайлДокументСвИзвСвДокПодп;
        private string id13_ИП;
        private string id7_ФайлДокумент;
        private string id15_СвСостЮЛ;
        private string id6_Документ;
        private string id17_ИННЮЛ;
        private string id1_Файл;
        private string id8_КНД;
        private string id28_СвДок;
        private string id24_Имя;
        private string id20_ИННФЛ;
        private string id26_ФайлДокументСвИзв;
        private string id4_ВерсПрог;
        private string id9_СвИзв;
        private string id3_ИдФайл;
        private string id18_КПП;
        private string id11_СвСост;
        private string id23_Фамилия;
        private string id2_Item;
        private string id27_ДатаИзв;
        private string id16_НаимОрг;
        private string id10_Составитель;
        private string id14_ЮЛ;
        private string id12_ИдСостИзв;
        private string id5_ВерсФорм;
        private string id22_ФИОТип;
        private string id19_СвСостИП;
        
        /// <summary>
        /// Public entry point, called by ФайлSerializer.Deserialize. It returns the Файл read from
        /// the first content node, or null when that node is not an element. A root element with
        /// any other name or namespace throws instead of being skipped.
        /// </summary>
        public object Read12_Файл() {
            object o = null;
            // MoveToContent skips the declaration, comments and whitespace, so the checks below
            // see the first real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((Reader.LocalName == id1_Файл) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    // isNullable true lets an xsi:nil root produce null. checkType true makes a
                    // conflicting xsi:type throw.
                    o = Read11_Файл(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // A non-element here, such as the end of input, is handed to UnknownNode with no
                // owner object, and the method returns null.
                UnknownNode(null, ":Файл");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Follows the pattern shared by every Read method below. It reads xsi:type and, when
        /// nullable, xsi:nil, then rejects a foreign xsi:type and creates the object. Next it takes
        /// the attributes, returns early for an empty element, and otherwise walks the children up
        /// to the end tag.
        /// </summary>
        private Edo.Repository.Xml.Format.IZ_ACCEPT.Файл Read11_Файл(bool isNullable, bool checkType) {
            // When checkType is false, xsiType stays null and the type check below is skipped. A
            // missing xsi:type is accepted as this type.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // Only an xsi:type whose name or namespace differs from Файл throws. An element
            // carrying exactly xsi:type Файл passes.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id1_Файл) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            // The nil test comes after the type test, so a nil element with a wrong xsi:type still
            // throws rather than returning null.
            if ((isNull == true)) {
                return null;
            }
            Edo.Repository.Xml.Format.IZ_ACCEPT.Файл o = new Edo.Repository.Xml.Format.IZ_ACCEPT.Файл();
            // One flag per member: index 0 is the Документ child and indexes 1 to 3 are the
            // attributes. Each member is taken only the first time it appears. For example, a
            // second ИдФайл attribute finds paramsRead[1] already true, falls through to
            // UnknownNode, and the first value stays.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[1]) 
                            && (Reader.LocalName == id3_ИдФайл)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.ИдФайл = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!(paramsRead[2]) 
                            && (Reader.LocalName == id4_ВерсПрог)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.ВерсПрог = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!(paramsRead[3]) 
                            && (Reader.LocalName == id5_ВерсФорм)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    // ВерсФорм goes through Read10_ФайлВерсФорм. Any value other than the one
                    // constant it accepts throws and aborts the whole read.
                    o.ВерсФорм = Read10_ФайлВерсФорм(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":ИдФайл, :ВерсПрог, :ВерсФорм");
                }
            }
            // Returns from the attribute nodes to the element node, so that IsEmptyElement and
            // ReadStartElement act on the element itself.
            Reader.MoveToElement();
            // A self-closing element has no separate end tag. Skip moves past it because the child
            // loop and ReadEndElement below expect one.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // These counters let CheckReaderCount detect a loop pass that failed to move the
            // reader forward.
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            // The loop stops at this element's closing tag, or at None when the input runs out.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!(paramsRead[0]) 
                                && (Reader.LocalName == id6_Документ)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // The child is read with isNullable false, so ReadNull is not consulted
                        // and the call yields an object or throws. checkType true still rejects a
                        // foreign xsi:type.
                        o.Документ = Read9_ФайлДокумент(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), ":Документ");
                    }
                }
                else {
                    // Text or other non-element content directly inside Файл is reported and
                    // skipped, not stored.
                    UnknownNode(((object)(o)), ":Документ");
                }
                // Skips whitespace and comments between children, so the loop condition tests the
                // next element or the closing tag.
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            // Consumes the closing tag, so the caller resumes after this element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ФайлДокумент in the same shape as Read11_Файл. It takes the КНД attribute, then
        /// СвИзв and Составитель children in any order, each taken at most once. Missing children
        /// leave their properties unset.
        /// </summary>
        private ФайлДокумент Read9_ФайлДокумент(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id7_ФайлДокумент) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            ФайлДокумент o = new ФайлДокумент();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[2]) 
                            && (Reader.LocalName == id8_КНД)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    // КНД accepts only the single constant known to Read8_ФайлДокументКНД. Any
                    // other value throws.
                    o.КНД = Read8_ФайлДокументКНД(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":КНД");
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
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!(paramsRead[0]) 
                                && (Reader.LocalName == id9_СвИзв)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.СвИзв = Read3_ФайлДокументСвИзв(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((!(paramsRead[1]) 
                                && (Reader.LocalName == id10_Составитель)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Составитель is read as the СвСост type, so its content follows
                        // Read7_СвСост.
                        o.Составитель = Read7_СвСост(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), ":СвИзв, :Составитель");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":СвИзв, :Составитель");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads СвСост: the ИдСостИзв attribute and one choice child, either ИП or ЮЛ. Whichever
        /// comes first is stored in the same Item property.
        /// </summary>
        private СвСост Read7_СвСост(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id11_СвСост) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            СвСост o = new СвСост();
            // Index 0 guards the shared Item choice and index 1 guards the ИдСостИзв attribute.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[1]) 
                            && (Reader.LocalName == id12_ИдСостИзв)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.ИдСостИзв = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":ИдСостИзв");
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
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // ИП and ЮЛ share paramsRead[0], so the first of them fills Item and any later
                    // ИП or ЮЛ goes to UnknownNode. For content ИП then ЮЛ, Item holds a СвСостИП
                    // and the ЮЛ element is reported and skipped.
                    if (((!(paramsRead[0]) 
                                && (Reader.LocalName == id13_ИП)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // The runtime type stored in Item, СвСостИП or СвСостЮЛ, is the only
                        // record of which element was present.
                        o.Item = Read5_СвСостИП(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((!(paramsRead[0]) 
                                && (Reader.LocalName == id14_ЮЛ)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Item = Read6_СвСостЮЛ(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), ":ИП, :ЮЛ");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":ИП, :ЮЛ");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads СвСостЮЛ from attributes only: НаимОрг, ИННЮЛ and КПП, each kept as the raw
        /// attribute string. No child content is stored.
        /// </summary>
        private СвСостЮЛ Read6_СвСостЮЛ(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id15_СвСостЮЛ) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            СвСостЮЛ o = new СвСостЮЛ();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[0]) 
                            && (Reader.LocalName == id16_НаимОрг)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.НаимОрг = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (((!(paramsRead[1]) 
                            && (Reader.LocalName == id17_ИННЮЛ)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.ИННЮЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!(paramsRead[2]) 
                            && (Reader.LocalName == id18_КПП)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.КПП = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":НаимОрг, :ИННЮЛ, :КПП");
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
            int readerCount2 = ReaderCount;
            // СвСостЮЛ has no element members, so the loop only drains its content. Every child
            // node, element or text, is reported and skipped.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads СвСостИП: the ИННФЛ attribute, kept as a raw string, and at most one ФИО child
        /// read as ФИОТип.
        /// </summary>
        private СвСостИП Read5_СвСостИП(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id19_СвСостИП) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            СвСостИП o = new СвСостИП();
            // Index 0 guards the ФИО child and index 1 guards the ИННФЛ attribute.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[1]) 
                            && (Reader.LocalName == id20_ИННФЛ)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.ИННФЛ = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":ИННФЛ");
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
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!(paramsRead[0]) 
                                && (Reader.LocalName == id21_ФИО)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ФИО = Read4_ФИОТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), ":ФИО");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":ФИО");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ФИОТип from three attributes: Фамилия, Имя and Отчество, each stored as its raw
        /// string. Any child content is reported and skipped. An attribute that is absent leaves
        /// its property unset.
        /// </summary>
        private ФИОТип Read4_ФИОТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id22_ФИОТип) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            ФИОТип o = new ФИОТип();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[0]) 
                            && (Reader.LocalName == id23_Фамилия)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.Фамилия = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (((!(paramsRead[1]) 
                            && (Reader.LocalName == id24_Имя)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.Имя = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!(paramsRead[2]) 
                            && (Reader.LocalName == id25_Отчество)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.Отчество = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Фамилия, :Имя, :Отчество");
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
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ФайлДокументСвИзв: the ДатаИзв attribute and any number of СвДок children, which
        /// are collected into a list in document order.
        /// </summary>
        private ФайлДокументСвИзв Read3_ФайлДокументСвИзв(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id26_ФайлДокументСвИзв) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            ФайлДокументСвИзв o = new ФайлДокументСвИзв();
            // The list is created before any reading if the object does not already hold one. As a
            // result, an element with no СвДок children, or a self-closing one, still yields an
            // empty list rather than null.
            if ((o.СвДок == null)) {
                o.СвДок = new System.Collections.Generic.List<ФайлДокументСвИзвСвДокПодп>();
            }
            // A local alias of o.СвДок: items added through it land in the object's own list.
            System.Collections.Generic.List<ФайлДокументСвИзвСвДокПодп> signedDocuments = o.СвДок;
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[1]) 
                            && (Reader.LocalName == id27_ДатаИзв)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    // ДатаИзв is kept as the raw attribute text. No date parsing or format check
                    // happens here.
                    o.ДатаИзв = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":ДатаИзв");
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
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // No paramsRead flag guards СвДок, so repeats are all kept. Three СвДок
                    // children give a list of three entries, in document order.
                    if (((Reader.LocalName == id28_СвДок) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if ((signedDocuments == null)) {
                            Reader.Skip();
                        }
                        else {
                            signedDocuments.Add(Read2_ФайлДокументСвИзвСвДокПодп(false, true));
                        }
                    }
                    else {
                        UnknownNode(((object)(o)), ":СвДок");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":СвДок");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one СвДок entry. Its only member is the ИмяДокПодп attribute, kept as the raw
        /// string, and any child content is reported and skipped.
        /// </summary>
        private ФайлДокументСвИзвСвДокПодп Read2_ФайлДокументСвИзвСвДокПодп(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id29_ФайлДокументСвИзвСвДокПодп) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            ФайлДокументСвИзвСвДокПодп o = new ФайлДокументСвИзвСвДокПодп();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[0]) 
                            && (Reader.LocalName == id30_ИмяДокПодп)) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o.ИмяДокПодп = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":ИмяДокПодп");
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
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps the КНД attribute text to ФайлДокументКНД by an exact, case-sensitive string
        /// comparison with no trimming. For example, " 0000003" with a leading space throws just
        /// like an unknown value.
        /// </summary>
        private ФайлДокументКНД Read8_ФайлДокументКНД(string s) {
            if ((s == "0000003")) {
                return ФайлДокументКНД.Item0000003;
            }
            // The exception is thrown, not returned, so one bad КНД value ends the whole
            // deserialization.
            throw CreateUnknownConstantException(s, typeof(ФайлДокументКНД));
        }
        
        /// <summary>
        /// Maps the ВерсФорм attribute text to ФайлВерсФорм by exact comparison. Only "1.02"
        /// succeeds, so "1.2" or "1.020" throw.
        /// </summary>
        private ФайлВерсФорм Read10_ФайлВерсФорм(string s) {
            if ((s == "1.02")) {
                return ФайлВерсФорм.Item102;
            }
            throw CreateUnknownConstantException(s, typeof(ФайлВерсФорм));
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// The base class calls this when it sets up the reader, before any Read method runs. Each
        /// field receives the name table's instance of its string, and the comparisons in the Read
        /// methods use these fields.
        /// </summary>
        protected override void InitIDs() {
            id30_ИмяДокПодп = Reader.NameTable.Add("ИмяДокПодп");
            id21_ФИО = Reader.NameTable.Add("ФИО");
            id25_Отчество = Reader.NameTable.Add("Отчество");
            id29_ФайлДокументСвИзвСвДокПодп = Reader.NameTable.Add("ФайлДокументСвИзвСвДокПодп");
            id13_ИП = Reader.NameTable.Add("ИП");
            id7_ФайлДокумент = Reader.NameTable.Add("ФайлДокумент");
            id15_СвСостЮЛ = Reader.NameTable.Add("СвСостЮЛ");
            id6_Документ = Reader.NameTable.Add("Документ");
            id17_ИННЮЛ = Reader.NameTable.Add("ИННЮЛ");
            id1_Файл = Reader.NameTable.Add("Файл");
            id8_КНД = Reader.NameTable.Add("КНД");
            id28_СвДок = Reader.NameTable.Add("СвДок");
            id24_Имя = Reader.NameTable.Add("Имя");
            id20_ИННФЛ = Reader.NameTable.Add("ИННФЛ");
            id26_ФайлДокументСвИзв = Reader.NameTable.Add("ФайлДокументСвИзв");
            id4_ВерсПрог = Reader.NameTable.Add("ВерсПрог");
            id9_СвИзв = Reader.NameTable.Add("СвИзв");
            id3_ИдФайл = Reader.NameTable.Add("ИдФайл");
            id18_КПП = Reader.NameTable.Add("КПП");
            id11_СвСост = Reader.NameTable.Add("СвСост");
            id23_Фамилия = Reader.NameTable.Add("Фамилия");
            id2_Item = Reader.NameTable.Add("");
            id27_ДатаИзв = Reader.NameTable.Add("ДатаИзв");
            id16_НаимОрг = Reader.NameTable.Add("НаимОрг");
            id10_Составитель = Reader.NameTable.Add("Составитель");
            id14_ЮЛ = Reader.NameTable.Add("ЮЛ");
            id12_ИдСостИзв = Reader.NameTable.Add("ИдСостИзв");
            id5_ВерсФорм = Reader.NameTable.Add("ВерсФорм");
            id22_ФИОТип = Reader.NameTable.Add("ФИОТип");
            id19_СвСостИП = Reader.NameTable.Add("СвСостИП");
        }
    }
    
    /// <summary>
    /// Pairs the reader and the writer for ФайлSerializer. Serialize and Deserialize cast to
    /// exactly these classes, so both overrides must keep returning them.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderФайл();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterФайл();
        }
    }
    
    public sealed class ФайлSerializer : XmlSerializer1 {
        
        /// <summary>
        /// The namespace argument matches the value InitIDs stores in id2_Item. CanDeserialize
        /// therefore accepts the same root element that Read12_Файл reads, and rejects any other
        /// start element.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("Файл", "");
        }
        
        /// <summary>
        /// The cast relies on CreateWriter in XmlSerializer1 having produced an
        /// XmlSerializationWriterФайл.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterФайл)(writer)).Write12_Файл(objectToSerialize);
        }
        
        /// <summary>
        /// Returns null when Read12_Файл finds no element at the current position.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderФайл)(reader)).Read12_Файл();
        }
    }
    
    /// <summary>
    /// Exposes this reader, the writer and ФайлSerializer through the XmlSerializerImplementation
    /// members. It covers the IZ_ACCEPT Файл type only.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Each access creates a new reader, so callers never share reader state between reads.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderФайл();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterФайл();
            }
        }
        
        /// <summary>
        /// The table is built on first access and then cached in the field. The second null check
        /// only prevents replacing a table that is already stored. Its single key maps the Файл
        /// root to the method name Read12_Файл.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["Edo.Repository.Xml.Format.IZ_ACCEPT.Файл::Файл:True:"] = "Read12_Файл";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <summary>
        /// Built and cached like ReadMethods. Its key maps to the writer method name Write12_Файл.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["Edo.Repository.Xml.Format.IZ_ACCEPT.Файл::Файл:True:"] = "Write12_Файл";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Built and cached like ReadMethods. It holds one ФайлSerializer instance under the same
        /// key, and that instance is reused once cached.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("Edo.Repository.Xml.Format.IZ_ACCEPT.Файл::Файл:True:", new ФайлSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// The comparison is exact, so subclasses of Файл, and the same-named
        /// Edo.Repository.Xml.Format.UVUTOCH.Файл, return false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(Edo.Repository.Xml.Format.IZ_ACCEPT.Файл))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new ФайлSerializer on each call for IZ_ACCEPT Файл, and null for every other
        /// type, including UVUTOCH.Файл.
        /// </summary>
        public override XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(Edo.Repository.Xml.Format.IZ_ACCEPT.Файл))) {
                return new ФайлSerializer();
            }
            return null;
        }
    }
}
