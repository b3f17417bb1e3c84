/*
 * Reads a РезультатПриемаПакета element into a РезультатПриемаПакета object, including its nested
 * Банк and Абонент elements and its Примечание text. Read6_РезультатПриемаПакета is the entry
 * point: it checks the root name and calls Read5_РезультатПриемаПакета. That method takes
 * ИмяФайлаПакета, ДатаПоступления, ВремяПоступления and СтатусПриема from attributes, then walks
 * the child elements, delegating to Read2_БанкТип and Read3_АбонентТип. Read4_СтатусПриемаТип maps
 * the СтатусПриема text to the enum. All name checks compare by reference against strings that
 * InitIDs adds to the name table, so InitIDs must run before any Read method.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.РезультатПриемаПакета {
    using System.Xml;
    using System.Xml.Serialization;
    using TORDALOR.Tax.RepositoryXml;
    
    
    /// <remarks/>
    public class XmlSerializationReaderРезультатПриемаПакета : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Name-table strings set by InitIDs and compared by reference against the reader's
        /// LocalName and NamespaceURI. A string that did not come from the same name table would
        /// never match.
        /// </summary>
        private string id5_ВремяПоступления;
        
        private string id14_БИК;
        
        private string id8_Абонент;
        
        private string id7_Банк;
        
        private string id10_АбонентТип;
        
        private string id9_Примечание;
        
        private string id6_СтатусПриема;
        
        private string id3_ИмяФайлаПакета;
        
        private string id2_Item;
        
        private string id1_РезультатПриемаПакета;
        
        private string id12_ИНН;
        
        private string id4_ДатаПоступления;
        
        private string id13_БанкТип;
        
        private string id11_Наименование;
        
        /// <summary>
        /// Returns null when there is no element at the current position, and throws if the root
        /// element has any other name or namespace.
        /// </summary>
        public object Read6_РезультатПриемаПакета() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(this.Reader.LocalName) == (object)(this.id1_РезультатПриемаПакета)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // isNullable is false at the root, so ReadNull is never called for this
                    // element.
                    o = this.Read5_РезультатПриемаПакета(false, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, @":РезультатПриемаПакета");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one object from the current element and leaves the reader past its end tag, or
        /// past the empty element. The caller relies on this to continue with the next node.
        /// </summary>
        private TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета Read5_РезультатПриемаПакета(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                // An xsi:type is accepted only when both its name and its namespace equal
                // id2_Item; any other value throws.
                if ((((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета o = new TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета();
            // Seven flags: indexes 0 to 2 track the child elements Банк, Абонент and Примечание,
            // and indexes 3 to 6 track the four attributes. Each member is taken at most once, and
            // a repeat goes to UnknownNode.
            bool[] paramsRead = new bool[7];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[3] 
                            && ((object)(this.Reader.LocalName) == (object)(this.id3_ИмяФайлаПакета))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Attribute values are stored as raw strings; ДатаПоступления and
                    // ВремяПоступления are not parsed here.
                    o.@ИмяФайлаПакета = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else {
                    if (((!paramsRead[4] 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_ДатаПоступления))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.@ДатаПоступления = this.Reader.Value;
                        paramsRead[4] = true;
                    }
                    else {
                        if (((!paramsRead[5] 
                                    && ((object)(this.Reader.LocalName) == (object)(this.id5_ВремяПоступления))) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            o.@ВремяПоступления = this.Reader.Value;
                            paramsRead[5] = true;
                        }
                        else {
                            if (((!paramsRead[6] 
                                        && ((object)(this.Reader.LocalName) == (object)(this.id6_СтатусПриема))) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                // СтатусПриема is converted while the attributes are read, so an
                                // unexpected value throws at once and stops the whole read.
                                o.@СтатусПриема = this.Read4_СтатусПриемаТип(this.Reader.Value);
                                paramsRead[6] = true;
                            }
                            else {
                                // Any attribute other than the four expected ones and xmlns
                                // declarations is reported with the list of expected names.
                                if ((base.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                    this.UnknownNode(((object)(o)), @":ИмяФайлаПакета, :ДатаПоступления, :ВремяПоступления, :СтатусПриема");
                                }
                            }
                        }
                    }
                }
            }
            // Once back on the element, an empty one has no children: it is skipped and the object
            // returned, with Банк, Абонент and Примечание left untouched by this method.
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount3 = this.ReaderCount;
            // Loops over child nodes until the matching end tag or end of input. Children may come
            // in any order, because each branch checks only its own flag.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && ((object)(this.Reader.LocalName) == (object)(this.id7_Банк))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Nested readers are called with isNullable false and checkType true. An
                        // xsi:type on Банк is therefore checked against БанкТип, but a nil marker
                        // is not read as null.
                        o.@Банк = this.Read2_БанкТип(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        if (((!paramsRead[1] 
                                    && ((object)(this.Reader.LocalName) == (object)(this.id8_Абонент))) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // Абонент is read the same way, with АбонентТип as the only accepted
                            // xsi:type.
                            o.@Абонент = this.Read3_АбонентТип(false, true);
                            paramsRead[1] = true;
                        }
                        else {
                            if (((!paramsRead[2] 
                                        && ((object)(this.Reader.LocalName) == (object)(this.id9_Примечание))) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                // ReadElementString reads the text content and moves past the
                                // Примечание end tag, so MoveToContent then lands on the next
                                // sibling.
                                o.@Примечание = this.Reader.ReadElementString();
                                paramsRead[2] = true;
                            }
                            else {
                                // Unexpected elements, and any second Банк, Абонент or Примечание,
                                // are passed to UnknownNode with the list of expected names.
                                this.UnknownNode(((object)(o)), @":Банк, :Абонент, :Примечание");
                            }
                        }
                    }
                }
                else {
                    // Text, comments and other non-element nodes between the children also go to
                    // UnknownNode.
                    this.UnknownNode(((object)(o)), @":Банк, :Абонент, :Примечание");
                }
                this.Reader.MoveToContent();
                // CheckReaderCount is a guard against a loop pass that does not move the reader
                // forward.
                this.CheckReaderCount(ref whileIterations2, ref readerCount3);
            }
            // Consumes the РезультатПриемаПакета end tag, leaving the reader on whatever follows.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Follows the same pattern as Read2_БанкТип, but with the Наименование and ИНН attributes
        /// and АбонентТип as the only accepted xsi:type.
        /// </summary>
        private TORDALOR.Tax.RepositoryXml.АбонентТип Read3_АбонентТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id10_АбонентТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.АбонентТип o = new TORDALOR.Tax.RepositoryXml.АбонентТип();
            // Index 0 is Наименование and index 1 is ИНН; a repeated attribute falls through to
            // UnknownNode.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && ((object)(this.Reader.LocalName) == (object)(this.id11_Наименование))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.@Наименование = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && ((object)(this.Reader.LocalName) == (object)(this.id12_ИНН))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.@ИНН = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if ((base.IsXmlnsAttribute(this.Reader.Name) == false)) {
                            this.UnknownNode(((object)(o)), @":Наименование, :ИНН");
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Абонент has no child members, so every node inside it is reported to UnknownNode
            // until the end tag.
            int whileIterations5 = 0;
            int readerCount6 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations5, ref readerCount6);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Банк element. Наименование shares id11_Наименование with the Абонент reader,
        /// because both attributes have the same name.
        /// </summary>
        private TORDALOR.Tax.RepositoryXml.БанкТип Read2_БанкТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id13_БанкТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.БанкТип o = new TORDALOR.Tax.RepositoryXml.БанкТип();
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && ((object)(this.Reader.LocalName) == (object)(this.id11_Наименование))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.@Наименование = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && ((object)(this.Reader.LocalName) == (object)(this.id14_БИК))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.@БИК = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if ((base.IsXmlnsAttribute(this.Reader.Name) == false)) {
                            this.UnknownNode(((object)(o)), @":Наименование, :БИК");
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount9 = this.ReaderCount;
            // Any content inside Банк is passed to UnknownNode rather than stored.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations8, ref readerCount9);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps the attribute text to the enum by exact string match: "1" gives Item1 and "2" gives
        /// Item2. Any other text, including one with surrounding spaces, throws.
        /// </summary>
        private TORDALOR.Tax.RepositoryXml.СтатусПриемаТип Read4_СтатусПриемаТип(string s) {
            switch (s) {
                case @"1":
                    return TORDALOR.Tax.RepositoryXml.СтатусПриемаТип.Item1;
                case @"2":
                    return TORDALOR.Tax.RepositoryXml.СтатусПриемаТип.Item2;
                default:
                    // The exception carries the unmatched text and the target enum type.
                    throw this.CreateUnknownConstantException(s, typeof(TORDALOR.Tax.RepositoryXml.СтатусПриемаТип));
            }
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name once to the reader's name table. The returned instances are what the Read
        /// methods compare by reference, so this must run after Reader is set and before any
        /// reading.
        /// </summary>
        protected override void InitIDs() {
            this.id5_ВремяПоступления = Reader.NameTable.Add(@"ВремяПоступления");
            this.id14_БИК = Reader.NameTable.Add(@"БИК");
            this.id8_Абонент = Reader.NameTable.Add(@"Абонент");
            this.id7_Банк = Reader.NameTable.Add(@"Банк");
            this.id10_АбонентТип = Reader.NameTable.Add(@"АбонентТип");
            this.id9_Примечание = Reader.NameTable.Add(@"Примечание");
            this.id6_СтатусПриема = Reader.NameTable.Add(@"СтатусПриема");
            this.id3_ИмяФайлаПакета = Reader.NameTable.Add(@"ИмяФайлаПакета");
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id1_РезультатПриемаПакета = Reader.NameTable.Add(@"РезультатПриемаПакета");
            this.id12_ИНН = Reader.NameTable.Add(@"ИНН");
            this.id4_ДатаПоступления = Reader.NameTable.Add(@"ДатаПоступления");
            this.id13_БанкТип = Reader.NameTable.Add(@"БанкТип");
            this.id11_Наименование = Reader.NameTable.Add(@"Наименование");
        }
    }
}
