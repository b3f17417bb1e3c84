/*
 * Writes a Файл object graph as XML through the XmlSerializationWriter base class. The public
 * Write14_Файл opens the document and hands the root to Write13_Файл. Each private WriteN method
 * takes an element name, a namespace, the object and isNullable/needType flags. On null it writes
 * nothing, or a nil tag when nullable; otherwise it rejects subtypes unless needType is set,
 * writes its attributes, recurses into its child writers and closes the element. The element
 * nesting runs Файл → Документ → ОперЭДО, СведПодтв (→ СведОтпрФайл), ОтпрДок and ПолДок (each
 * УчастЭДО → ЮЛ or ИП) and Подписант (→ ФИО), and enum attributes go through Write10 and Write12.
 */
namespace Edo.Repository.Xml.Format.PDPOL.Serializers.Файл {
    /// <summary>
    /// Every call in this class passes false for both isNullable and needType. So a null child
    /// element is simply left out, and each object must be exactly its declared type.
    /// </summary>
    public class XmlSerializationWriterФайл : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point for a whole document. A null argument still produces a document
        /// holding an empty Файл tag rather than throwing. A non-null argument that is not a Файл
        /// fails at the cast with InvalidCastException.
        /// </summary>
        public void Write14_Файл(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteEmptyTag(@"Файл", @"");
                return;
            }
            // Called once, before the root element is started, so the base writer treats the next
            // element as the top-level one.
            this.TopLevelElement();
            this.Write13_Файл(@"Файл", @"", ((Edo.Repository.Xml.Format.PDPOL.Файл)(o)), false, false);
        }
        
        /// <summary>
        /// Attributes are written straight after WriteStartElement and before any child element,
        /// because an XML writer cannot add attributes to an element once its content has begun.
        /// Moving an attribute call below a child writer would break output.
        /// </summary>
        private void Write13_Файл(string n, string ns, Edo.Repository.Xml.Format.PDPOL.Файл o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // Without needType no xsi:type is emitted, so a reader could not recover a derived
            // type. A subclass of Файл is therefore rejected here instead of being written as a
            // plain Файл.
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.Файл))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            this.WriteAttribute(@"ИдФайл", @"", o.ИдФайл);
            this.WriteAttribute(@"ВерсПрог", @"", o.ВерсПрог);
            // ВерсФорм is an enum and is turned into its text by Write12. An undefined value
            // throws at this point, after the Файл start tag has already gone to the output,
            // leaving the document unfinished.
            this.WriteAttribute(@"ВерсФорм", @"", this.Write12_ФайлВерсФорм(o.ВерсФорм));
            // A null Документ is silently omitted because isNullable is false, so the Файл element
            // closes with attributes only.
            this.Write11_ФайлДокумент(@"Документ", @"", o.Документ, false, false);
            this.WriteEndElement(o);
        }
        
        private void Write11_ФайлДокумент(string n, string ns, Edo.Repository.Xml.Format.PDPOL.ФайлДокумент o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.ФайлДокумент))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            // КНД is converted the same way as ВерсФорм, through Write10, and any value other than
            // its single mapped member throws here.
            this.WriteAttribute(@"КНД", @"", this.Write10_ФайлДокументКНД(o.КНД));
            // The child elements are emitted in exactly this call order. Reordering these calls
            // changes the element order in the produced XML.
            this.Write2_ФайлДокументОперЭДО(@"ОперЭДО", @"", o.ОперЭДО, false, false);
            this.Write4_ФайлДокументСведПодтв(@"СведПодтв", @"", o.СведПодтв, false, false);
            // ОтпрДок and ПолДок share one writer for the УчастЭДО type; only the element name
            // passed in differs.
            this.Write8_УчастЭДО(@"ОтпрДок", @"", o.ОтпрДок, false, false);
            this.Write8_УчастЭДО(@"ПолДок", @"", o.ПолДок, false, false);
            this.Write9_ФайлДокументПодписант(@"Подписант", @"", o.Подписант, false, false);
            this.WriteEndElement(o);
        }
        
        private void Write9_ФайлДокументПодписант(string n, string ns, Edo.Repository.Xml.Format.PDPOL.ФайлДокументПодписант o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.ФайлДокументПодписант))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            this.WriteAttribute(@"Должность", @"", o.Должность);
            this.Write5_ФИОТип(@"ФИО", @"", o.ФИО, false, false);
            this.WriteEndElement(o);
        }
        
        private void Write5_ФИОТип(string n, string ns, Edo.Repository.Xml.Format.PDPOL.ФИОТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.ФИОТип))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                // This named type passes its own name to WriteXsiType when needType is set,
                // whereas the anonymous types above pass null.
                this.WriteXsiType(@"ФИОТип", @"");
            }
            this.WriteAttribute(@"Фамилия", @"", o.Фамилия);
            this.WriteAttribute(@"Имя", @"", o.Имя);
            this.WriteAttribute(@"Отчество", @"", o.Отчество);
            this.WriteEndElement(o);
        }
        
        private void Write8_УчастЭДО(string n, string ns, Edo.Repository.Xml.Format.PDPOL.УчастЭДО o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.УчастЭДО))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(@"УчастЭДО", @"");
            }
            this.WriteAttribute(@"ИдУчастЭДО", @"", o.ИдУчастЭДО);
            // Item holds one of two alternatives. A УчастЭДОЮЛ is written as ЮЛ and a УчастЭДОИП
            // as ИП, while null writes neither. Any other type throws after the start tag and
            // ИдУчастЭДО attribute are already written.
            if ((o.Item != null)) {
                if ((o.Item is Edo.Repository.Xml.Format.PDPOL.УчастЭДОЮЛ)) {
                    this.Write7_УчастЭДОЮЛ(@"ЮЛ", @"", ((Edo.Repository.Xml.Format.PDPOL.УчастЭДОЮЛ)(o.Item)), false, false);
                }
                else if ((o.Item is Edo.Repository.Xml.Format.PDPOL.УчастЭДОИП)) {
                    this.Write6_УчастЭДОИП(@"ИП", @"", ((Edo.Repository.Xml.Format.PDPOL.УчастЭДОИП)(o.Item)), false, false);
                }
                else {
                    if ((o.Item != null)) {
                        throw this.CreateUnknownTypeException(o.Item);
                    }
                }
            }
            this.WriteEndElement(o);
        }
        
        private void Write6_УчастЭДОИП(string n, string ns, Edo.Repository.Xml.Format.PDPOL.УчастЭДОИП o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.УчастЭДОИП))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            this.WriteAttribute(@"ИННФЛ", @"", o.ИННФЛ);
            // The same ФИОТип writer used for Подписант, so ФИО has identical attributes in both
            // places.
            this.Write5_ФИОТип(@"ФИО", @"", o.ФИО, false, false);
            this.WriteEndElement(o);
        }
        
        private void Write7_УчастЭДОЮЛ(string n, string ns, Edo.Repository.Xml.Format.PDPOL.УчастЭДОЮЛ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.УчастЭДОЮЛ))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            this.WriteAttribute(@"НаимОрг", @"", o.НаимОрг);
            this.WriteAttribute(@"ИННЮЛ", @"", o.ИННЮЛ);
            this.WriteAttribute(@"КПП", @"", o.КПП);
            this.WriteEndElement(o);
        }
        
        private void Write4_ФайлДокументСведПодтв(string n, string ns, Edo.Repository.Xml.Format.PDPOL.ФайлДокументСведПодтв o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.ФайлДокументСведПодтв))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            this.WriteAttribute(@"ДатаОтпр", @"", o.ДатаОтпр);
            this.WriteAttribute(@"ВремяОтпр", @"", o.ВремяОтпр);
            // СведОтпрФайл comes after the two attributes and is the only child element of
            // СведПодтв.
            this.Write3_Item(@"СведОтпрФайл", @"", o.СведОтпрФайл, false, false);
            this.WriteEndElement(o);
        }
        
        private void Write3_Item(string n, string ns, Edo.Repository.Xml.Format.PDPOL.ФайлДокументСведПодтвСведОтпрФайл o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.ФайлДокументСведПодтвСведОтпрФайл))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            this.WriteAttribute(@"ИмяПостФайла", @"", o.ИмяПостФайла);
            // Each array entry becomes its own sibling ЭЦППолФайл element in array order. For
            // example, {"a", "b"} yields two elements with texts a then b, after the ИмяПостФайла
            // attribute. A null or empty array yields none.
            string[] a_0 = ((string[])(o.ЭЦППолФайл));
            if ((a_0 != null)) {
                for (int ia_0 = 0; (ia_0 < a_0.Length); ia_0 = (ia_0 + 1)) {
                    this.WriteElementString(@"ЭЦППолФайл", @"", ((string)(a_0[ia_0])));
                }
            }
            this.WriteEndElement(o);
        }
        
        private void Write2_ФайлДокументОперЭДО(string n, string ns, Edo.Repository.Xml.Format.PDPOL.ФайлДокументОперЭДО o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                if ((o.GetType() != typeof(Edo.Repository.Xml.Format.PDPOL.ФайлДокументОперЭДО))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            this.WriteAttribute(@"НаимОрг", @"", o.НаимОрг);
            this.WriteAttribute(@"ИННЮЛ", @"", o.ИННЮЛ);
            this.WriteAttribute(@"ИдОперЭДО", @"", o.ИдОперЭДО);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps the enum to its attribute text with a switch. Item1115112 returns "1115112", and
        /// any other value, including one made by casting an arbitrary integer to the enum, reaches
        /// the default branch.
        /// </summary>
        private string Write10_ФайлДокументКНД(Edo.Repository.Xml.Format.PDPOL.ФайлДокументКНД v) {
            string s = null;
            switch (v) {
                case Edo.Repository.Xml.Format.PDPOL.ФайлДокументКНД.Item1115112:
                    s = @"1115112";
                    break;
                default:
                    // The failing value is reported as its underlying integer in invariant-culture
                    // form, so a cast value of 5 shows as "5" whatever the current culture.
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Edo.Repository.Xml.Format.PDPOL.ФайлДокументКНД");
            }
            return s;
        }
        
        /// <summary>
        /// Same pattern as Write10: Item102 returns "1.02" and every other value throws, so adding
        /// an enum member also needs a case here.
        /// </summary>
        private string Write12_ФайлВерсФорм(Edo.Repository.Xml.Format.PDPOL.ФайлВерсФорм v) {
            string s = null;
            switch (v) {
                case Edo.Repository.Xml.Format.PDPOL.ФайлВерсФорм.Item102:
                    s = @"1.02";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Edo.Repository.Xml.Format.PDPOL.ФайлВерсФорм");
            }
            return s;
        }
        
        /// <summary>
        /// Registers nothing; this writer dispatches every type by direct method calls instead of
        /// base-class callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
