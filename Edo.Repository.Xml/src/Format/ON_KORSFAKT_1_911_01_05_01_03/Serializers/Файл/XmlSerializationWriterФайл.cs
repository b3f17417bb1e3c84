/*
 * Turns an object graph rooted at a Файл instance into XML, writing one element per object and one
 * attribute per scalar property. The public entry method starts the document and hands the root to
 * a chain of private writers. Each writer checks its object for null and for its exact type, opens
 * the element, writes attributes, calls the writers of its children in a fixed order, then closes
 * the element. Choice members are dispatched on their runtime type or on an enum tag. Enum members
 * are mapped to literal strings by small switch methods that throw on any value outside their
 * cases.
 */
namespace Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Serializers.Файл {

    /// <summary>
    /// Holds no fields of its own; all writing state (the underlying XmlWriter, namespaces,
    /// top-level tracking) lives in the XmlSerializationWriter base class. So a single instance
    /// writes one document at a time, through the base class's writer.
    /// </summary>
    public class XmlSerializationWriterФайл : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point: writes the XML declaration first, then either an empty root or the
        /// full tree. Nothing else in this class is public, so every document starts here and every
        /// private writer is reached only through this call.
        /// </summary>
        public void Write38_Файл(object o) {
            this.WriteStartDocument();
            // A null root still yields a well-formed document: an empty Файл element with no
            // attributes or children, and nothing further is written.
            if ((o == null)) {
                this.WriteEmptyTag("Файл", "");
                return;
            }
            // Marks the element about to be opened as the document's top-level element for the
            // base writer, so it must come after the null check and before the root element is
            // started.
            this.TopLevelElement();
            // The cast runs before any element is opened, so an argument of some other type fails
            // with InvalidCastException and leaves only the XML declaration written. Passing false
            // for needType means a subclass of Файл is rejected inside Write37_Файл rather than
            // tagged with xsi:type.
            this.Write37_Файл("Файл", "", ((Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Файл)(o)), false, false);
        }
        
        /// <summary>
        /// Every private element writer below follows this template. n and ns give the element name
        /// and namespace, so one writer can serve several element names. isNullable decides whether
        /// a null object produces an xsi:nil element or nothing. needType decides whether a
        /// subclass is allowed and tagged with xsi:type instead of rejected. Every call in this
        /// class passes false for both, so a null child is silently left out and only the exact
        /// declared type is accepted.
        /// </summary>
        private void Write37_Файл(string n, string ns, Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Файл o, bool isNullable, bool needType) {
            // With isNullable false, which is the only value the callers pass, a null object
            // writes nothing at all, so the parent element simply lacks this child.
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // GetType is compared for exact equality, not with "is", so an instance of a derived
            // class throws here whenever needType is false, even though it would pass a cast.
            if ((!needType && (o.GetType() != typeof(Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Файл)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            // Never taken with the arguments this class passes. It exists for the needType path,
            // where the element carries an xsi:type attribute.
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            // Attributes have to be written right after WriteStartElement and before any child
            // element, because the underlying XmlWriter cannot add attributes once element content
            // has begun. Reordering these lines below the child calls would break writing.
            this.WriteAttribute("ИдФайл", "", o.ИдФайл);
            this.WriteAttribute("ВерсПрог", "", o.ВерсПрог);
            // The enum is turned into its text by Write36_ФайлВерсФорм, which throws for any
            // member other than Item501, so an unset or out-of-range version stops the whole
            // document.
            this.WriteAttribute("ВерсФорм", "", this.Write36_ФайлВерсФорм(o.ВерсФорм));
            // The order of these two calls fixes the order of СвУчДокОбор and Документ in the
            // output. Either child that is null is omitted without error.
            this.Write3_ФайлСвУчДокОбор("СвУчДокОбор", "", ((ФайлСвУчДокОбор)(o.СвУчДокОбор)), false, false);
            this.Write35_ФайлДокумент("Документ", "", ((ФайлДокумент)(o.Документ)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the Документ element: one attribute from an enum, then three child sections in
        /// the fixed order СвКСчФ, ТаблКСчФ, Подписант.
        /// </summary>
        private void Write35_ФайлДокумент(string n, string ns, ФайлДокумент o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокумент)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            // Write34_ФайлДокументКНД accepts only the single member Item1115108. Any other value
            // throws before the child sections are written, leaving the element open and the
            // output incomplete.
            this.WriteAttribute("КНД", "", this.Write34_ФайлДокументКНД(o.КНД));
            this.Write15_ФайлДокументСвКСчФ("СвКСчФ", "", ((ФайлДокументСвКСчФ)(o.СвКСчФ)), false, false);
            this.Write30_ФайлДокументТаблКСчФ("ТаблКСчФ", "", ((ФайлДокументТаблКСчФ)(o.ТаблКСчФ)), false, false);
            this.Write33_ФайлДокументПодписант("Подписант", "", ((ФайлДокументПодписант)(o.Подписант)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes Подписант, whose only content is one of two mutually exclusive child elements
        /// held in a single object-typed Item property.
        /// </summary>
        private void Write33_ФайлДокументПодписант(string n, string ns, ФайлДокументПодписант o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументПодписант)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            // The element name is chosen by runtime type: ЮЛ is tested first, then ИП. A null Item
            // produces an empty Подписант element. Because "is" matches subclasses, a subclass
            // passes this test but is then rejected by the exact type check inside the chosen
            // writer.
            if ((o.Item != null)) {
                if ((o.Item is ФайлДокументПодписантЮЛ)) {
                    this.Write32_ФайлДокументПодписантЮЛ("ЮЛ", "", ((ФайлДокументПодписантЮЛ)(o.Item)), false, false);
                }
                else {
                    if ((o.Item is ФайлДокументПодписантИП)) {
                        this.Write31_ФайлДокументПодписантИП("ИП", "", ((ФайлДокументПодписантИП)(o.Item)), false, false);
                    }
                    else {
                        // Any Item that is neither of the two types throws. The start tag of
                        // Подписант has already been written at that point, so the output is left
                        // unfinished.
                        if ((o.Item != null)) {
                            throw this.CreateUnknownTypeException(o.Item);
                        }
                    }
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the ИП variant of the signer: two string attributes followed by one ФИО child.
        /// </summary>
        private void Write31_ФайлДокументПодписантИП(string n, string ns, ФайлДокументПодписантИП o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументПодписантИП)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИННФЛ", "", o.ИННФЛ);
            this.WriteAttribute("СвГосРегИП", "", o.СвГосРегИП);
            // Shares Write6_ФИОТип with the ЮЛ signer and the СвФЛ party. Only the element name
            // passed in differs between those callers.
            this.Write6_ФИОТип("ФИО", "", ((ФИОТип)(o.ФИО)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a named complex type, so on the needType path it passes its own type name to
        /// WriteXsiType, where the nested anonymous types pass null. Its three string attributes
        /// are written as they are, without conversion.
        /// </summary>
        private void Write6_ФИОТип(string n, string ns, ФИОТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФИОТип)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                // The named types in this class (ФИОТип, СумНДСТип, СтоимТип, РазнСумНалТип,
                // СумАкцизТип, СвПродПокТип, АдресТип, АдрРФТип, АдрИноТип) are the ones that give
                // a type name here.
                this.WriteXsiType("ФИОТип", "");
            }
            this.WriteAttribute("Фамилия", "", o.Фамилия);
            this.WriteAttribute("Имя", "", o.Имя);
            this.WriteAttribute("Отчество", "", o.Отчество);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the ЮЛ variant of the signer: like the ИП writer, but with ИННЮЛ and Должн as
        /// attributes before the shared ФИО child.
        /// </summary>
        private void Write32_ФайлДокументПодписантЮЛ(string n, string ns, ФайлДокументПодписантЮЛ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументПодписантЮЛ)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИННЮЛ", "", o.ИННЮЛ);
            this.WriteAttribute("Должн", "", o.Должн);
            this.Write6_ФИОТип("ФИО", "", ((ФИОТип)(o.ФИО)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the table section: a repeated row element first, then the two total elements
        /// ВсегоУвел and ВсегоУм after all rows.
        /// </summary>
        private void Write30_ФайлДокументТаблКСчФ(string n, string ns, ФайлДокументТаблКСчФ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументТаблКСчФ)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            // The array is read once into a local and walked by index. A null or empty array
            // produces no СведТов elements and no error. Each entry becomes one СведТов element,
            // and a null entry is skipped because the row writer is called with isNullable false;
            // for example, three entries with a null in the middle give two СведТов elements.
            ФайлДокументТаблКСчФСведТов[] items = ((ФайлДокументТаблКСчФСведТов[])(o.СведТов));
            if ((items != null)) {
                for (int i = 0; (i < items.Length); i = (i + 1)) {
                    this.Write27_ФайлДокументТаблКСчФСведТов("СведТов", "", ((ФайлДокументТаблКСчФСведТов)(items[i])), false, false);
                }
            }
            // Totals are written after the loop, so in the output they always follow the last row.
            this.Write28_ФайлДокументТаблКСчФВсегоУвел("ВсегоУвел", "", ((ФайлДокументТаблКСчФВсегоУвел)(o.ВсегоУвел)), false, false);
            this.Write29_ФайлДокументТаблКСчФВсегоУм("ВсегоУм", "", ((ФайлДокументТаблКСчФВсегоУм)(o.ВсегоУм)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ВсегоУм. Its body is the same as the ВсегоУвел writer except for the object type,
        /// so a change to one usually has to be mirrored in the other.
        /// </summary>
        private void Write29_ФайлДокументТаблКСчФВсегоУм(string n, string ns, ФайлДокументТаблКСчФВсегоУм o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументТаблКСчФВсегоУм)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            // СтТовБезНДСВсего is optional: it is written only when its companion Specified flag
            // is true, and otherwise left out regardless of its value.
            if ((o.СтТовБезНДСВсегоSpecified != false)) {
                // XmlConvert.ToString formats a decimal with the invariant culture and keeps its
                // scale, so 1234.50m becomes "1234.50" even on a machine whose culture uses a
                // comma.
                this.WriteAttribute("СтТовБезНДСВсего", "", System.Xml.XmlConvert.ToString(((decimal)(o.СтТовБезНДСВсего))));
            }
            // No Specified flag guards this value, so it is written every time the element is
            // written, even when it is zero, which gives "0".
            this.WriteAttribute("СтТовУчНалВсего", "", System.Xml.XmlConvert.ToString(o.СтТовУчНалВсего));
            // The tax sum goes in a СумНал child built by the shared СумНДСТип writer, after both
            // attributes.
            this.Write26_СумНДСТип("СумНал", "", ((СумНДСТип)(o.СумНал)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the shared СумНДСТип element, used by both totals and by the before and after tax
        /// sums of each row. Its single СумНДС attribute is passed through without conversion.
        /// </summary>
        private void Write26_СумНДСТип(string n, string ns, СумНДСТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(СумНДСТип)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("СумНДСТип", "");
            }
            this.WriteAttribute("СумНДС", "", o.СумНДС);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ВсегоУвел. It uses the same optional-then-mandatory attribute pattern and the
        /// same СумНал child as the ВсегоУм writer.
        /// </summary>
        private void Write28_ФайлДокументТаблКСчФВсегоУвел(string n, string ns, ФайлДокументТаблКСчФВсегоУвел o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументТаблКСчФВсегоУвел)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            if ((o.СтТовБезНДСВсегоSpecified != false)) {
                this.WriteAttribute("СтТовБезНДСВсего", "", System.Xml.XmlConvert.ToString(((decimal)(o.СтТовБезНДСВсего))));
            }
            this.WriteAttribute("СтТовУчНалВсего", "", System.Xml.XmlConvert.ToString(o.СтТовУчНалВсего));
            this.Write26_СумНДСТип("СумНал", "", ((СумНДСТип)(o.СумНал)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one table row (СведТов): string attributes, four optional decimal attributes, one
        /// more string attribute, then eleven child elements in a fixed order.
        /// </summary>
        private void Write27_ФайлДокументТаблКСчФСведТов(string n, string ns, ФайлДокументТаблКСчФСведТов o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументТаблКСчФСведТов)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            // These five string attributes carry no Specified flag and are handed to
            // WriteAttribute as stored.
            this.WriteAttribute("НомСтр", "", o.НомСтр);
            this.WriteAttribute("НаимТов", "", o.НаимТов);
            this.WriteAttribute("ОКЕИ_ТовДо", "", o.ОКЕИ_ТовДо);
            this.WriteAttribute("ОКЕИ_ТовПосле", "", o.ОКЕИ_ТовПосле);
            // Each of the four quantity and price attributes has its own Specified flag, so any
            // subset can appear. For example, КолТовДоSpecified true with the other three false
            // writes only КолТовДо.
            if ((o.КолТовДоSpecified != false)) {
                this.WriteAttribute("КолТовДо", "", System.Xml.XmlConvert.ToString(((decimal)(o.КолТовДо))));
            }
            if ((o.КолТовПослеSpecified != false)) {
                this.WriteAttribute("КолТовПосле", "", System.Xml.XmlConvert.ToString(((decimal)(o.КолТовПосле))));
            }
            if ((o.ЦенаТовДоSpecified != false)) {
                this.WriteAttribute("ЦенаТовДо", "", System.Xml.XmlConvert.ToString(((decimal)(o.ЦенаТовДо))));
            }
            if ((o.ЦенаТовПослеSpecified != false)) {
                this.WriteAttribute("ЦенаТовПосле", "", System.Xml.XmlConvert.ToString(((decimal)(o.ЦенаТовПосле))));
            }
            // ИнфПолСтр is written after the optional decimals but before any child element,
            // because every attribute has to precede the element content.
            this.WriteAttribute("ИнфПолСтр", "", o.ИнфПолСтр);
            // Child order here sets element order in the output: СтТовБезНДС, АкцизДо, АкцизПосле,
            // АкцизРазн, НалСтДо, НалСтПосле, СумНалДо, СумНалПосле, СумНалРазн, СтТовУчНал.
            // Several shared writers are called more than once with different element names.
            this.Write16_СтоимТип("СтТовБезНДС", "", ((СтоимТип)(o.СтТовБезНДС)), false, false);
            this.Write17_СумАкцизТип("АкцизДо", "", ((СумАкцизТип)(o.АкцизДо)), false, false);
            this.Write17_СумАкцизТип("АкцизПосле", "", ((СумАкцизТип)(o.АкцизПосле)), false, false);
            // The excise and tax differences share Write19_РазнСумНалТип, whose element holds
            // either a СумУм or a СумУвел child depending on a tag field.
            this.Write19_РазнСумНалТип("АкцизРазн", "", ((РазнСумНалТип)(o.АкцизРазн)), false, false);
            // The before and after rate elements have separate writer methods and separate enum
            // types even though the strings they produce are the same.
            this.Write22_Item("НалСтДо", "", ((ФайлДокументТаблКСчФСведТовНалСтДо)(o.НалСтДо)), false, false);
            this.Write25_Item("НалСтПосле", "", ((ФайлДокументТаблКСчФСведТовНалСтПосле)(o.НалСтПосле)), false, false);
            this.Write26_СумНДСТип("СумНалДо", "", ((СумНДСТип)(o.СумНалДо)), false, false);
            this.Write26_СумНДСТип("СумНалПосле", "", ((СумНДСТип)(o.СумНалПосле)), false, false);
            this.Write19_РазнСумНалТип("СумНалРазн", "", ((РазнСумНалТип)(o.СумНалРазн)), false, false);
            this.Write16_СтоимТип("СтТовУчНал", "", ((СтоимТип)(o.СтТовУчНал)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the shared СтоимТип element, used for both СтТовБезНДС and СтТовУчНал in a row.
        /// It is made of attributes only.
        /// </summary>
        private void Write16_СтоимТип(string n, string ns, СтоимТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(СтоимТип)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("СтоимТип", "");
            }
            // The before and after values are always written. The increase and decrease values
            // below are each written only when their own Specified flag is set.
            this.WriteAttribute("СтоимДоИзм", "", System.Xml.XmlConvert.ToString(o.СтоимДоИзм));
            this.WriteAttribute("СтоимПослеИзм", "", System.Xml.XmlConvert.ToString(o.СтоимПослеИзм));
            // When both flags are true, both СтоимУвел and СтоимУм appear on the element. Nothing
            // here enforces that only one of them is present.
            if ((o.СтоимУвелSpecified != false)) {
                this.WriteAttribute("СтоимУвел", "", System.Xml.XmlConvert.ToString(o.СтоимУвел));
            }
            if ((o.СтоимУмSpecified != false)) {
                this.WriteAttribute("СтоимУм", "", System.Xml.XmlConvert.ToString(o.СтоимУм));
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a choice element whose one child is named by the ItemElementName tag rather than
        /// by the runtime type of Item.
        /// </summary>
        private void Write19_РазнСумНалТип(string n, string ns, РазнСумНалТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(РазнСумНалТип)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("РазнСумНалТип", "");
            }
            // The tag selects the child name, and Item is then unboxed as decimal. If Item holds
            // anything other than a boxed decimal, the unboxing throws InvalidCastException. For
            // example, a tag of СумУвел with Item 15.5m writes a СумУвел child with text "15.5".
            if ((o.ItemElementName == ItemChoiceType.СумУм)) {
                // WriteElementStringRaw writes the text unescaped. That is enough here because
                // XmlConvert output for a decimal contains only digits, a minus sign and a decimal
                // point.
                this.WriteElementStringRaw("СумУм", "", System.Xml.XmlConvert.ToString(((decimal)(o.Item))));
            }
            else {
                if ((o.ItemElementName == ItemChoiceType.СумУвел)) {
                    this.WriteElementStringRaw("СумУвел", "", System.Xml.XmlConvert.ToString(((decimal)(o.Item))));
                }
                else {
                    // A tag value matching neither case throws, and the exception is built from
                    // Item, not from the tag. The parent start tag has already been written when
                    // this happens.
                    throw this.CreateUnknownTypeException(o.Item);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes НалСтПосле as two attributes, each produced by an enum-to-string mapper. It has
        /// no child elements.
        /// </summary>
        private void Write25_Item(string n, string ns, ФайлДокументТаблКСчФСведТовНалСтПосле o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументТаблКСчФСведТовНалСтПосле)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            // Both mappers throw on unmapped enum values, so a defaulted or cast integer outside
            // the declared members stops the writing here.
            this.WriteAttribute("НалСтВел", "", this.Write23_Item(o.НалСтВел));
            this.WriteAttribute("НалСтТип", "", this.Write24_Item(o.НалСтТип));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps the rate-kind enum for НалСтПосле to its text. The mapping is one-to-one and covers
        /// three members.
        /// </summary>
        private string Write24_Item(ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип v) {
            string s = default;
            switch (v) {
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип.процент:
                    s = "процент";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип.дробь:
                    s = "дробь";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип.текст:
                    s = "текст";
                    break;
                default:
                    // The invalid value is reported as its numeric form in invariant culture; for
                    // example, a value cast from 5 gives "5". The second argument is only the type
                    // label shown in the message.
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_KORSFAKT.ФайлДокументТаблКСчФСведТовНалСтПослеНалСтТип");
            }
            return s;
        }
        
        /// <summary>
        /// Maps the rate-value enum for НалСтПосле to its text. Member names cannot contain a slash
        /// or a space, so the written text differs from the member name for several members.
        /// </summary>
        private string Write23_Item(ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел v) {
            string s = default;
            switch (v) {
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item0:
                    s = "0";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item10:
                    s = "10";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item18:
                    s = "18";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item20:
                    s = "20";
                    break;
                // Item10110 writes "10/110" and Item18118 writes "18/118": the slash exists only
                // in the output string.
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item10110:
                    s = "10/110";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.Item18118:
                    s = "18/118";
                    break;
                // безНДС writes "без НДС", with a space the member name cannot hold.
                case ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел.безНДС:
                    s = "без НДС";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_KORSFAKT.ФайлДокументТаблКСчФСведТовНалСтПослеНалСтВел");
            }
            return s;
        }
        
        /// <summary>
        /// Writes НалСтДо. Its layout mirrors the НалСтПосле writer but it takes its own object and
        /// enum types, so the two must be kept in step by hand.
        /// </summary>
        private void Write22_Item(string n, string ns, ФайлДокументТаблКСчФСведТовНалСтДо o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументТаблКСчФСведТовНалСтДо)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НалСтВел", "", this.Write20_Item(o.НалСтВел));
            this.WriteAttribute("НалСтТип", "", this.Write21_Item(o.НалСтТип));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps the rate-kind enum for НалСтДо. Its cases and strings are the same as Write24_Item
        /// but for a separate enum type.
        /// </summary>
        private string Write21_Item(ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип v) {
            string s = default;
            switch (v) {
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип.процент:
                    s = "процент";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип.дробь:
                    s = "дробь";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип.текст:
                    s = "текст";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_KORSFAKT.ФайлДокументТаблКСчФСведТовНалСтДоНалСтТип");
            }
            return s;
        }
        
        /// <summary>
        /// Maps the rate-value enum for НалСтДо. Its seven cases and strings match Write23_Item,
        /// including the slash and space forms.
        /// </summary>
        private string Write20_Item(ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел v) {
            string s = default;
            switch (v) {
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item0:
                    s = "0";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item10:
                    s = "10";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item18:
                    s = "18";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item20:
                    s = "20";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item10110:
                    s = "10/110";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.Item18118:
                    s = "18/118";
                    break;
                case ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел.безНДС:
                    s = "без НДС";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_KORSFAKT.ФайлДокументТаблКСчФСведТовНалСтДоНалСтВел");
            }
            return s;
        }
        
        /// <summary>
        /// Writes the shared СумАкцизТип element, used for both АкцизДо and АкцизПосле. The single
        /// СумАкциз attribute is passed through as stored.
        /// </summary>
        private void Write17_СумАкцизТип(string n, string ns, СумАкцизТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(СумАкцизТип)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("СумАкцизТип", "");
            }
            this.WriteAttribute("СумАкциз", "", o.СумАкциз);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes СвКСчФ: five attributes first, then two correction sections, the seller and buyer
        /// parties, and the optional ИнфПол section, in that order.
        /// </summary>
        private void Write15_ФайлДокументСвКСчФ(string n, string ns, ФайлДокументСвКСчФ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументСвКСчФ)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            // These five values are handed to WriteAttribute as stored. Dates included, nothing
            // here reformats them.
            this.WriteAttribute("НомерКСчФ", "", o.НомерКСчФ);
            this.WriteAttribute("ДатаКСчФ", "", o.ДатаКСчФ);
            this.WriteAttribute("НомерСчФ", "", o.НомерСчФ);
            this.WriteAttribute("ДатаСчФ", "", o.ДатаСчФ);
            this.WriteAttribute("КодОКВ", "", o.КодОКВ);
            // Either correction section is left out when its property is null, so a document can
            // carry neither, one or both.
            this.Write4_ФайлДокументСвКСчФИспрКСчФ("ИспрКСчФ", "", ((ФайлДокументСвКСчФИспрКСчФ)(o.ИспрКСчФ)), false, false);
            this.Write5_ФайлДокументСвКСчФИспрСчФ("ИспрСчФ", "", ((ФайлДокументСвКСчФИспрСчФ)(o.ИспрСчФ)), false, false);
            // Seller and buyer share Write13_СвПродПокТип, and only the element name passed in
            // tells them apart in the output.
            this.Write13_СвПродПокТип("СвПрод", "", ((СвПродПокТип)(o.СвПрод)), false, false);
            this.Write13_СвПродПокТип("СвПокуп", "", ((СвПродПокТип)(o.СвПокуп)), false, false);
            this.Write14_ФайлДокументСвКСчФИнфПол("ИнфПол", "", ((ФайлДокументСвКСчФИнфПол)(o.ИнфПол)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ИнфПол with two string attributes and no children.
        /// </summary>
        private void Write14_ФайлДокументСвКСчФИнфПол(string n, string ns, ФайлДокументСвКСчФИнфПол o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументСвКСчФИнфПол)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ТекстИнф", "", o.ТекстИнф);
            this.WriteAttribute("ИдФайлИнфПол", "", o.ИдФайлИнфПол);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a party: an identification child, then an address child. A null in either is
        /// omitted without error.
        /// </summary>
        private void Write13_СвПродПокТип(string n, string ns, СвПродПокТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(СвПродПокТип)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("СвПродПокТип", "");
            }
            this.Write9_СвПродПокТипИдСв("ИдСв", "", ((СвПродПокТипИдСв)(o.ИдСв)), false, false);
            this.Write12_АдресТип("Адрес", "", ((АдресТип)(o.Адрес)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes Адрес as a type-dispatched choice: АдрРФТип is tested first, then АдрИноТип. A
        /// null Item gives an empty Адрес element.
        /// </summary>
        private void Write12_АдресТип(string n, string ns, АдресТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(АдресТип)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("АдресТип", "");
            }
            if ((o.Item != null)) {
                if ((o.Item is АдрРФТип)) {
                    this.Write11_АдрРФТип("АдрРФ", "", ((АдрРФТип)(o.Item)), false, false);
                }
                else {
                    if ((o.Item is АдрИноТип)) {
                        this.Write10_АдрИноТип("АдрИно", "", ((АдрИноТип)(o.Item)), false, false);
                    }
                    else {
                        // Any other non-null Item type throws after the Адрес start tag has been
                        // written.
                        if ((o.Item != null)) {
                            throw this.CreateUnknownTypeException(o.Item);
                        }
                    }
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a foreign address as two string attributes.
        /// </summary>
        private void Write10_АдрИноТип(string n, string ns, АдрИноТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(АдрИноТип)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("АдрИноТип", "");
            }
            this.WriteAttribute("КодСтр", "", o.КодСтр);
            this.WriteAttribute("АдрТекст", "", o.АдрТекст);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a domestic address as nine string attributes. It has no Specified flags, so an
        /// optional field can be left out only by the way WriteAttribute treats the value handed to
        /// it.
        /// </summary>
        private void Write11_АдрРФТип(string n, string ns, АдрРФТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(АдрРФТип)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("АдрРФТип", "");
            }
            this.WriteAttribute("Индекс", "", o.Индекс);
            this.WriteAttribute("КодРегион", "", o.КодРегион);
            this.WriteAttribute("Район", "", o.Район);
            this.WriteAttribute("Город", "", o.Город);
            this.WriteAttribute("НаселПункт", "", o.НаселПункт);
            this.WriteAttribute("Улица", "", o.Улица);
            this.WriteAttribute("Дом", "", o.Дом);
            this.WriteAttribute("Корпус", "", o.Корпус);
            this.WriteAttribute("Кварт", "", o.Кварт);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ИдСв as a type-dispatched choice between an organisation (СвЮЛ, tested first) and
        /// an individual (СвФЛ). It follows the same null and unknown-type rules as the other
        /// choice writers.
        /// </summary>
        private void Write9_СвПродПокТипИдСв(string n, string ns, СвПродПокТипИдСв o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(СвПродПокТипИдСв)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            if ((o.Item != null)) {
                if ((o.Item is СвПродПокТипИдСвСвЮЛ)) {
                    this.Write8_СвПродПокТипИдСвСвЮЛ("СвЮЛ", "", ((СвПродПокТипИдСвСвЮЛ)(o.Item)), false, false);
                }
                else {
                    if ((o.Item is СвПродПокТипИдСвСвФЛ)) {
                        this.Write7_СвПродПокТипИдСвСвФЛ("СвФЛ", "", ((СвПродПокТипИдСвСвФЛ)(o.Item)), false, false);
                    }
                    else {
                        if ((o.Item != null)) {
                            throw this.CreateUnknownTypeException(o.Item);
                        }
                    }
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes СвФЛ: the ИННФЛ attribute, then a ФИОТип child that is named ФИОИП here instead
        /// of ФИО.
        /// </summary>
        private void Write7_СвПродПокТипИдСвСвФЛ(string n, string ns, СвПродПокТипИдСвСвФЛ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(СвПродПокТипИдСвСвФЛ)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИННФЛ", "", o.ИННФЛ);
            this.Write6_ФИОТип("ФИОИП", "", ((ФИОТип)(o.ФИОИП)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes СвЮЛ with three string attributes and no children.
        /// </summary>
        private void Write8_СвПродПокТипИдСвСвЮЛ(string n, string ns, СвПродПокТипИдСвСвЮЛ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(СвПродПокТипИдСвСвЮЛ)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НаимОрг", "", o.НаимОрг);
            this.WriteAttribute("ИННЮЛ", "", o.ИННЮЛ);
            this.WriteAttribute("КПП", "", o.КПП);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ИспрСчФ with a number and a date attribute, both passed through as stored.
        /// </summary>
        private void Write5_ФайлДокументСвКСчФИспрСчФ(string n, string ns, ФайлДокументСвКСчФИспрСчФ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументСвКСчФИспрСчФ)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НомИспрСчФ", "", o.НомИспрСчФ);
            this.WriteAttribute("ДатаИспрСчФ", "", o.ДатаИспрСчФ);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ИспрКСчФ with the same shape as ИспрСчФ but its own attribute names.
        /// </summary>
        private void Write4_ФайлДокументСвКСчФИспрКСчФ(string n, string ns, ФайлДокументСвКСчФИспрКСчФ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлДокументСвКСчФИспрКСчФ)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НомИспрКСчФ", "", o.НомИспрКСчФ);
            this.WriteAttribute("ДатаИспрКСчФ", "", o.ДатаИспрКСчФ);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// The enum has one accepted member, so this returns one fixed string or throws. For
        /// example, a default value that is not Item1115108 ends in CreateInvalidEnumValueException
        /// carrying its number.
        /// </summary>
        private string Write34_ФайлДокументКНД(ФайлДокументКНД v) {
            string s = default;
            if ((v == ФайлДокументКНД.Item1115108)) {
                s = "1115108";
            }
            else {
                throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_KORSFAKT.ФайлДокументКНД");
            }
            return s;
        }
        
        /// <summary>
        /// Writes СвУчДокОбор: two string attributes, then the СвОЭДОтпр child, which is omitted
        /// when null.
        /// </summary>
        private void Write3_ФайлСвУчДокОбор(string n, string ns, ФайлСвУчДокОбор o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлСвУчДокОбор)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИдОтпр", "", o.ИдОтпр);
            this.WriteAttribute("ИдПок", "", o.ИдПок);
            this.Write2_ФайлСвУчДокОборСвОЭДОтпр("СвОЭДОтпр", "", ((ФайлСвУчДокОборСвОЭДОтпр)(o.СвОЭДОтпр)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes СвОЭДОтпр with three string attributes and no children.
        /// </summary>
        private void Write2_ФайлСвУчДокОборСвОЭДОтпр(string n, string ns, ФайлСвУчДокОборСвОЭДОтпр o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(ФайлСвУчДокОборСвОЭДОтпр)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НаимОрг", "", o.НаимОрг);
            this.WriteAttribute("ИННЮЛ", "", o.ИННЮЛ);
            this.WriteAttribute("ИдЭДО", "", o.ИдЭДО);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Same single-member pattern as the КНД mapper: Item501 writes "5.01", and any other value
        /// throws before the root's other attributes are written.
        /// </summary>
        private string Write36_ФайлВерсФорм(ФайлВерсФорм v) {
            string s = default;
            if ((v == ФайлВерсФорм.Item501)) {
                s = "5.01";
            }
            else {
                throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_KORSFAKT.ФайлВерсФорм");
            }
            return s;
        }
        
        /// <summary>
        /// XmlSerializationWriter declares this method abstract, so it has to be overridden. It is
        /// left empty because this writer registers no callbacks and resolves every type through
        /// the explicit checks above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
