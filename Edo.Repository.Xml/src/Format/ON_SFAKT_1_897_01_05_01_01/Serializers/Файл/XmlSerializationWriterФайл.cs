/*
 * Turns an in-memory Файл object tree into XML through the XmlSerializationWriter base class.
 * Write35_Файл is the only entry point. Every other writer method handles one element type and
 * calls the writers of its children in turn, so control walks the tree depth-first and the XML
 * comes out in call order. The element writers share one pattern: a null object is skipped, an
 * object whose runtime type is not exactly the declared type throws, the start tag opens, scalar
 * fields go out as attributes, child objects and arrays follow as nested elements, and the tag
 * closes. Fields typed as object are written by testing their runtime type, which also picks the
 * element name, while enum fields pass through small mapping methods that return fixed text or
 * throw.
 */
#pragma warning disable 1591

namespace Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.Serializers.Файл {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Declares no fields of its own; every method writes to the output held by the base class, and
    /// all writers but Write35_Файл are private, so the whole tree can only be written starting
    /// from the root.
    /// </summary>
    public class XmlSerializationWriterФайл : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Starts the document, then either writes an empty Файл element for a null argument or
        /// hands the cast object to Write34_Файл. An argument of an unrelated type fails at the
        /// cast, and a subclass of Файл passes the cast but is then rejected by the exact-type
        /// check in Write34_Файл, because needType is false.
        /// </summary>
        public void Write35_Файл(object o) {
            WriteStartDocument();
            // A null root still gives a well-formed document holding one empty Файл element with
            // no attributes or children.
            if ((o == null)) {
                WriteEmptyTag("Файл", "");
                return;
            }
            TopLevelElement();
            this.Write34_Файл("Файл", "", ((Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.Файл)(o)), false, false);
        }
        
        /// <summary>
        /// Writes the root element: the ИдФайл, ВерсПрог and ВерсФорм attributes, then the
        /// СвУчДокОбор and Документ children. With isNullable false, a null object writes nothing
        /// at all instead of an xsi:nil element. Every call in this class passes false for both
        /// isNullable and needType, so the exact-type check below is the branch that applies.
        /// </summary>
        private void Write34_Файл(string n, string ns, Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.Файл o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // Without an xsi:type attribute a derived type could not be marked in the output, so
            // when needType is false any object whose runtime type is not exactly Файл throws
            // here. Each element writer below repeats this check for its own type.
            if ((((needType == false) 
                        && (o.GetType() != typeof(Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.Файл))))) {
                throw this.CreateUnknownTypeException(o);
            }
            // The same object is passed to WriteStartElement and later to WriteEndElement, so the
            // base writer can pair the opening and closing calls for it.
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИдФайл", "", o.ИдФайл);
            this.WriteAttribute("ВерсПрог", "", o.ВерсПрог);
            // ВерсФорм is an enum, so it is turned into its attribute text first. An unmapped
            // value throws at this point, after ИдФайл and ВерсПрог are already written and while
            // the element is still open.
            this.WriteAttribute("ВерсФорм", "", this.Write33_ФайлВерсФорм(o.ВерсФорм));
            // Attributes must all be written before the first child element, and the children
            // appear in the XML in the order of these calls, so swapping the two calls swaps the
            // elements in the output.
            this.Write3_ФайлСвУчДокОбор("СвУчДокОбор", "", o.СвУчДокОбор, false, false);
            this.Write32_ФайлДокумент("Документ", "", o.Документ, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes Документ: the КНД attribute from its enum, then СвСчФакт, ТаблСчФакт and
        /// Подписант as children in that order. Any of the three children that is null is left out
        /// without an error, because isNullable is false.
        /// </summary>
        private void Write32_ФайлДокумент(string n, string ns, ФайлДокумент o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокумент))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("КНД", "", this.Write31_ФайлДокументКНД(o.КНД));
            this.Write19_ФайлДокументСвСчФакт("СвСчФакт", "", o.СвСчФакт, false, false);
            this.Write27_ФайлДокументТаблСчФакт("ТаблСчФакт", "", o.ТаблСчФакт, false, false);
            this.Write30_ФайлДокументПодписант("Подписант", "", o.Подписант, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Подписант keeps its content in the object field Item, so the element name inside it
        /// comes from the runtime type. ФайлДокументПодписантЮЛ is written as ЮЛ,
        /// ФайлДокументПодписантИП as ИП, any other non-null type throws, and a null Item leaves
        /// Подписант as an empty element.
        /// </summary>
        private void Write30_ФайлДокументПодписант(string n, string ns, ФайлДокументПодписант o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументПодписант))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // The branches use an is test, so the first match wins. A subclass of either type
            // passes the is test here but then throws in the called writer's exact-type check.
            if ((o.Item != null)) {
                if ((o.Item is ФайлДокументПодписантЮЛ)) {
                    this.Write29_ФайлДокументПодписантЮЛ("ЮЛ", "", ((ФайлДокументПодписантЮЛ)(o.Item)), false, false);
                }
                else if ((o.Item is ФайлДокументПодписантИП)) {
                    this.Write28_ФайлДокументПодписантИП("ИП", "", ((ФайлДокументПодписантИП)(o.Item)), false, false);
                }
                else if ((o.Item != null)) {
                    throw this.CreateUnknownTypeException(o.Item);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ИП with the ИННФЛ and СвГосРегИП attributes, then the shared ФИО child.
        /// </summary>
        private void Write28_ФайлДокументПодписантИП(string n, string ns, ФайлДокументПодписантИП o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументПодписантИП))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // A null string value produces no attribute at all, because the base WriteAttribute
            // skips null, so a missing field leaves out the attribute rather than writing it
            // empty.
            this.WriteAttribute("ИННФЛ", "", o.ИННФЛ);
            this.WriteAttribute("СвГосРегИП", "", o.СвГосРегИП);
            this.Write6_ФИОТип("ФИО", "", o.ФИО, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Shared writer for ФИОТип. It is called from four places under the element names ФИО and
        /// ФИОИП, and the name always comes from the caller, so one type serves several tags.
        /// </summary>
        private void Write6_ФИОТип(string n, string ns, ФИОТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФИОТип))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            // Named types such as ФИОТип pass their own type name to WriteXsiType, while the
            // nested types in this class pass null.
            if ((needType == true)) {
                this.WriteXsiType("ФИОТип", "");
            }
            this.WriteAttribute("Фамилия", "", o.Фамилия);
            this.WriteAttribute("Имя", "", o.Имя);
            this.WriteAttribute("Отчество", "", o.Отчество);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ЮЛ with the ИННЮЛ and Должн attributes, followed by the same shared ФИО child
        /// that ИП uses.
        /// </summary>
        private void Write29_ФайлДокументПодписантЮЛ(string n, string ns, ФайлДокументПодписантЮЛ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументПодписантЮЛ))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИННЮЛ", "", o.ИННЮЛ);
            this.WriteAttribute("Должн", "", o.Должн);
            this.Write6_ФИОТип("ФИО", "", o.ФИО, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ТаблСчФакт: one СведТов element for each array entry, in array order, then a
        /// single ВсегоОпл. A null array and an empty array both write no СведТов. A null entry
        /// inside the array is skipped silently, because the item writer returns early on null when
        /// isNullable is false.
        /// </summary>
        private void Write27_ФайлДокументТаблСчФакт(string n, string ns, ФайлДокументТаблСчФакт o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументТаблСчФакт))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            ФайлДокументТаблСчФактСведТов[] goods = ((ФайлДокументТаблСчФактСведТов[])(o.СведТов));
            if ((goods != null)) {
                for (int i = 0; (i < goods.Length); i = (i + 1)) {
                    this.Write25_ФайлДокументТаблСчФактСведТов("СведТов", "", ((ФайлДокументТаблСчФактСведТов)(goods[i])), false, false);
                }
            }
            this.Write26_ФайлДокументТаблСчФактВсегоОпл("ВсегоОпл", "", o.ВсегоОпл, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the ВсегоОпл totals. СтТовБезНДСВсего is optional and is written only when
        /// СтТовБезНДСВсегоSpecified is true, so a value that is set while the flag stays false is
        /// dropped. СтТовУчНалВсего has no flag and is always written, even when it is zero.
        /// </summary>
        private void Write26_ФайлДокументТаблСчФактВсегоОпл(string n, string ns, ФайлДокументТаблСчФактВсегоОпл o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументТаблСчФактВсегоОпл))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            if (o.СтТовБезНДСВсегоSpecified) {
                // XmlConvert gives the culture-independent form, so a value of 1234.5 is written
                // as "1234.5" whatever the current thread culture is, never with a comma.
                this.WriteAttribute("СтТовБезНДСВсего", "", System.Xml.XmlConvert.ToString(o.СтТовБезНДСВсего));
            }
            this.WriteAttribute("СтТовУчНалВсего", "", System.Xml.XmlConvert.ToString(o.СтТовУчНалВсего));
            // The tax total reuses the shared СумНДСТип writer under the element name СумНалВсего.
            this.Write24_СумНДСТип("СумНалВсего", "", o.СумНалВсего, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Shared writer for СумНДСТип. It is used both for the per-line СумНал and for the total
        /// СумНалВсего, and writes only the СумНДС string attribute.
        /// </summary>
        private void Write24_СумНДСТип(string n, string ns, СумНДСТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(СумНДСТип))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("СумНДСТип", "");
            }
            this.WriteAttribute("СумНДС", "", o.СумНДС);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one goods line in a fixed order. First come the string attributes, then the
        /// optional numeric attributes, each gated by its own Specified flag, then the required
        /// СтТовУчНал and ИнфПолСтр. After those come the Акциз, НалСт and СумНал children, and
        /// last the repeated КодПроисх and НомерТД text elements.
        /// </summary>
        private void Write25_ФайлДокументТаблСчФактСведТов(string n, string ns, ФайлДокументТаблСчФактСведТов o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументТаблСчФактСведТов))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НомСтр", "", o.НомСтр);
            this.WriteAttribute("НаимТов", "", o.НаимТов);
            this.WriteAttribute("ОКЕИ_Тов", "", o.ОКЕИ_Тов);
            // Each Specified flag is checked on its own, so a line can carry КолТов without
            // ЦенаТов. A flag left false drops its attribute even when the value is non-zero.
            if (o.КолТовSpecified) {
                this.WriteAttribute("КолТов", "", System.Xml.XmlConvert.ToString(o.КолТов));
            }
            if (o.ЦенаТовSpecified) {
                this.WriteAttribute("ЦенаТов", "", System.Xml.XmlConvert.ToString(o.ЦенаТов));
            }
            if (o.СтТовБезНДСSpecified) {
                this.WriteAttribute("СтТовБезНДС", "", System.Xml.XmlConvert.ToString(o.СтТовБезНДС));
            }
            // СтТовУчНал has no Specified flag, so it is always written; a default of zero comes
            // out as "0".
            this.WriteAttribute("СтТовУчНал", "", System.Xml.XmlConvert.ToString(o.СтТовУчНал));
            this.WriteAttribute("ИнфПолСтр", "", o.ИнфПолСтр);
            this.Write20_СумАкцизТип("Акциз", "", o.Акциз, false, false);
            // НалСт goes through Write23_Item, which turns its two enum fields into attribute
            // text.
            this.Write23_Item("НалСт", "", o.НалСт, false, false);
            this.Write24_СумНДСТип("СумНал", "", o.СумНал, false, false);
            // Each string in КодПроисх becomes its own КодПроисх element, so an array of two codes
            // gives two sibling elements. A null array writes none, and these elements follow
            // every other child of the line.
            string[] originCodes = ((string[])(o.КодПроисх));
            if ((originCodes != null)) {
                for (int i = 0; (i < originCodes.Length); i = (i + 1)) {
                    this.WriteElementString("КодПроисх", "", originCodes[i]);
                }
            }
            // НомерТД works the same way and always comes after all КодПроисх elements. An array
            // of three numbers gives three НомерТД elements, in array order.
            string[] declarationNumbers = ((string[])(o.НомерТД));
            if ((declarationNumbers != null)) {
                for (int i = 0; (i < declarationNumbers.Length); i = (i + 1)) {
                    this.WriteElementString("НомерТД", "", declarationNumbers[i]);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes НалСт with НалСтВел and НалСтТип as attributes. Each is mapped from its enum by
        /// Write21_Item and Write22_Item, and an unmapped value throws from the mapper before its
        /// attribute is written.
        /// </summary>
        private void Write23_Item(string n, string ns, ФайлДокументТаблСчФактСведТовНалСт o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументТаблСчФактСведТовНалСт))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НалСтВел", "", this.Write21_Item(o.НалСтВел));
            this.WriteAttribute("НалСтТип", "", this.Write22_Item(o.НалСтТип));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps the three named НалСтТип values to text equal to their member names. Any value
        /// without a case here, such as an integer cast to the enum, throws an exception carrying
        /// that number, formatted invariantly, together with the enum's full type name.
        /// </summary>
        private string Write22_Item(ФайлДокументТаблСчФактСведТовНалСтНалСтТип v) {
            string s = null;
            switch (((ФайлДокументТаблСчФактСведТовНалСтНалСтТип)(v))) {
                case ФайлДокументТаблСчФактСведТовНалСтНалСтТип.процент:
                    s = "процент";
                    break;
                case ФайлДокументТаблСчФактСведТовНалСтНалСтТип.дробь:
                    s = "дробь";
                    break;
                case ФайлДокументТаблСчФактСведТовНалСтНалСтТип.текст:
                    s = "текст";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.ФайлДокументТаблСчФактСведТовНал" +
                            "СтНалСтТип");
            }
            return s;
        }
        
        /// <summary>
        /// Maps НалСтВел to its attribute text. C# member names cannot contain '/' or spaces, so
        /// the text differs from the name: Item10110 becomes "10/110", Item18118 becomes "18/118",
        /// безНДС becomes "без НДС" with a space, and Item0 becomes "0".
        /// </summary>
        private string Write21_Item(ФайлДокументТаблСчФактСведТовНалСтНалСтВел v) {
            string s = null;
            switch (((ФайлДокументТаблСчФактСведТовНалСтНалСтВел)(v))) {
                case ФайлДокументТаблСчФактСведТовНалСтНалСтВел.Item0:
                    s = "0";
                    break;
                case ФайлДокументТаблСчФактСведТовНалСтНалСтВел.Item10:
                    s = "10";
                    break;
                case ФайлДокументТаблСчФактСведТовНалСтНалСтВел.Item18:
                    s = "18";
                    break;
                case ФайлДокументТаблСчФактСведТовНалСтНалСтВел.Item20:
                    s = "20";
                    break;
                case ФайлДокументТаблСчФактСведТовНалСтНалСтВел.Item10110:
                    s = "10/110";
                    break;
                case ФайлДокументТаблСчФактСведТовНалСтНалСтВел.Item18118:
                    s = "18/118";
                    break;
                case ФайлДокументТаблСчФактСведТовНалСтНалСтВел.безНДС:
                    s = "без НДС";
                    break;
                // Any other value throws, so a member added to the enum without a matching case
                // here makes every line that uses it fail to serialize.
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.ФайлДокументТаблСчФактСведТовНал" +
                            "СтНалСтВел");
            }
            return s;
        }
        
        /// <summary>
        /// Writes Акциз with its single СумАкциз string attribute. As a named type it would put
        /// СумАкцизТип into xsi:type.
        /// </summary>
        private void Write20_СумАкцизТип(string n, string ns, СумАкцизТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(СумАкцизТип))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("СумАкцизТип", "");
            }
            this.WriteAttribute("СумАкциз", "", o.СумАкциз);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes СвСчФакт: three string attributes, then its children in a fixed order: ИспрСчФ,
        /// СвПрод, ГрузОт, ГрузПолуч, each СвПРД, СвПокуп and ИнфПол. СвПрод and СвПокуп share the
        /// СвПродПокТип writer and differ only in element name.
        /// </summary>
        private void Write19_ФайлДокументСвСчФакт(string n, string ns, ФайлДокументСвСчФакт o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументСвСчФакт))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НомерСчФ", "", o.НомерСчФ);
            this.WriteAttribute("ДатаСчФ", "", o.ДатаСчФ);
            this.WriteAttribute("КодОКВ", "", o.КодОКВ);
            this.Write4_ФайлДокументСвСчФактИспрСчФ("ИспрСчФ", "", o.ИспрСчФ, false, false);
            this.Write12_СвПродПокТип("СвПрод", "", o.СвПрод, false, false);
            this.Write16_ФайлДокументСвСчФактГрузОт("ГрузОт", "", o.ГрузОт, false, false);
            this.Write15_СвГрузОтпрПолТип("ГрузПолуч", "", o.ГрузПолуч, false, false);
            // Each payment document becomes one СвПРД element. They sit between ГрузПолуч and
            // СвПокуп, so moving this loop moves them in the output. A null array writes none.
            ФайлДокументСвСчФактСвПРД[] paymentDocuments = ((ФайлДокументСвСчФактСвПРД[])(o.СвПРД));
            if ((paymentDocuments != null)) {
                for (int i = 0; (i < paymentDocuments.Length); i = (i + 1)) {
                    this.Write17_ФайлДокументСвСчФактСвПРД("СвПРД", "", ((ФайлДокументСвСчФактСвПРД)(paymentDocuments[i])), false, false);
                }
            }
            this.Write12_СвПродПокТип("СвПокуп", "", o.СвПокуп, false, false);
            this.Write18_ФайлДокументСвСчФактИнфПол("ИнфПол", "", o.ИнфПол, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes ИнфПол with the ТекстИнф and ИдФайлИнфПол string attributes and no children.
        /// </summary>
        private void Write18_ФайлДокументСвСчФактИнфПол(string n, string ns, ФайлДокументСвСчФактИнфПол o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументСвСчФактИнфПол))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ТекстИнф", "", o.ТекстИнф);
            this.WriteAttribute("ИдФайлИнфПол", "", o.ИдФайлИнфПол);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a СвПродПокТип element under the name the caller gives: the ИдСв child first,
        /// then the Адрес child, both through shared writers.
        /// </summary>
        private void Write12_СвПродПокТип(string n, string ns, СвПродПокТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(СвПродПокТип))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("СвПродПокТип", "");
            }
            this.Write8_СвПродПокТипИдСв("ИдСв", "", o.ИдСв, false, false);
            this.Write11_АдресТип("Адрес", "", o.Адрес, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Адрес holds one of two address forms in Item. АдрИноТип is written as АдрИно, АдрРФТип
        /// as АдрРФ, any other type throws, and a null Item leaves Адрес empty. Both СвПродПокТип
        /// and СвГрузОтпрПолТип call this writer.
        /// </summary>
        private void Write11_АдресТип(string n, string ns, АдресТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(АдресТип))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("АдресТип", "");
            }
            if ((o.Item != null)) {
                if ((o.Item is АдрИноТип)) {
                    this.Write10_АдрИноТип("АдрИно", "", ((АдрИноТип)(o.Item)), false, false);
                }
                else if ((o.Item is АдрРФТип)) {
                    this.Write9_АдрРФТип("АдрРФ", "", ((АдрРФТип)(o.Item)), false, false);
                }
                else if ((o.Item != null)) {
                    throw this.CreateUnknownTypeException(o.Item);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the nine АдрРФ fields as attributes in a fixed order. A null field is left out,
        /// so an address with no Корпус value gets no Корпус attribute.
        /// </summary>
        private void Write9_АдрРФТип(string n, string ns, АдрРФТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(АдрРФТип))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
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
        /// Writes АдрИно with the КодСтр and АдрТекст string attributes.
        /// </summary>
        private void Write10_АдрИноТип(string n, string ns, АдрИноТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(АдрИноТип))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("АдрИноТип", "");
            }
            this.WriteAttribute("КодСтр", "", o.КодСтр);
            this.WriteAttribute("АдрТекст", "", o.АдрТекст);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// ИдСв holds its content in Item. СвПродПокТипИдСвСвФЛ is written as СвФЛ,
        /// СвПродПокТипИдСвСвЮЛ as СвЮЛ, any other type throws, and a null Item gives an empty
        /// ИдСв.
        /// </summary>
        private void Write8_СвПродПокТипИдСв(string n, string ns, СвПродПокТипИдСв o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(СвПродПокТипИдСв))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            if ((o.Item != null)) {
                if ((o.Item is СвПродПокТипИдСвСвФЛ)) {
                    this.Write7_СвПродПокТипИдСвСвФЛ("СвФЛ", "", ((СвПродПокТипИдСвСвФЛ)(o.Item)), false, false);
                }
                else if ((o.Item is СвПродПокТипИдСвСвЮЛ)) {
                    this.Write5_СвПродПокТипИдСвСвЮЛ("СвЮЛ", "", ((СвПродПокТипИдСвСвЮЛ)(o.Item)), false, false);
                }
                else if ((o.Item != null)) {
                    throw this.CreateUnknownTypeException(o.Item);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes СвЮЛ with the НаимОрг, ИННЮЛ and КПП string attributes.
        /// </summary>
        private void Write5_СвПродПокТипИдСвСвЮЛ(string n, string ns, СвПродПокТипИдСвСвЮЛ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(СвПродПокТипИдСвСвЮЛ))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НаимОрг", "", o.НаимОрг);
            this.WriteAttribute("ИННЮЛ", "", o.ИННЮЛ);
            this.WriteAttribute("КПП", "", o.КПП);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes СвФЛ with the ИННФЛ attribute, then a ФИОИП child through the shared ФИОТип
        /// writer.
        /// </summary>
        private void Write7_СвПродПокТипИдСвСвФЛ(string n, string ns, СвПродПокТипИдСвСвФЛ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(СвПродПокТипИдСвСвФЛ))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИННФЛ", "", o.ИННФЛ);
            this.Write6_ФИОТип("ФИОИП", "", o.ФИОИП, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one СвПРД element with the НомерПРД and ДатаПРД string attributes.
        /// </summary>
        private void Write17_ФайлДокументСвСчФактСвПРД(string n, string ns, ФайлДокументСвСчФактСвПРД o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументСвСчФактСвПРД))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НомерПРД", "", o.НомерПРД);
            this.WriteAttribute("ДатаПРД", "", o.ДатаПРД);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a СвГрузОтпрПолТип under the name the caller gives, with НаимГОП first and Адрес
        /// second. It is called directly for ГрузПолуч and through the ГрузОт choice for ГрузОтпр.
        /// </summary>
        private void Write15_СвГрузОтпрПолТип(string n, string ns, СвГрузОтпрПолТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(СвГрузОтпрПолТип))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType("СвГрузОтпрПолТип", "");
            }
            this.Write14_СвГрузОтпрПолТипНаимГОП("НаимГОП", "", o.НаимГОП, false, false);
            this.Write11_АдресТип("Адрес", "", o.Адрес, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// НаимГОП holds either a plain string, written as a НаимОрг text element, or a ФИОТип,
        /// written as ФИОИП. The string test runs first, any other type throws, and a null Item
        /// leaves НаимГОП empty.
        /// </summary>
        private void Write14_СвГрузОтпрПолТипНаимГОП(string n, string ns, СвГрузОтпрПолТипНаимГОП o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(СвГрузОтпрПолТипНаимГОП))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            if ((o.Item != null)) {
                if ((o.Item is string)) {
                    this.WriteElementString("НаимОрг", "", ((string)(o.Item)));
                }
                else if ((o.Item is ФИОТип)) {
                    this.Write6_ФИОТип("ФИОИП", "", ((ФИОТип)(o.Item)), false, false);
                }
                else if ((o.Item != null)) {
                    throw this.CreateUnknownTypeException(o.Item);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// ГрузОт holds either the ОнЖе enum, written as an ОнЖе text element whose content comes
        /// from Write13_ФайлДокументСвСчФактГрузОтОнЖе, or a СвГрузОтпрПолТип, written as ГрузОтпр.
        /// A boxed enum in Item matches only by its exact enum type, so an integer stored there
        /// falls through to the exception.
        /// </summary>
        private void Write16_ФайлДокументСвСчФактГрузОт(string n, string ns, ФайлДокументСвСчФактГрузОт o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументСвСчФактГрузОт))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            if ((o.Item != null)) {
                if ((o.Item is ФайлДокументСвСчФактГрузОтОнЖе)) {
                    this.WriteElementString("ОнЖе", "", this.Write13_ФайлДокументСвСчФактГрузОтОнЖе(((ФайлДокументСвСчФактГрузОтОнЖе)(o.Item))));
                }
                else if ((o.Item is СвГрузОтпрПолТип)) {
                    this.Write15_СвГрузОтпрПолТип("ГрузОтпр", "", ((СвГрузОтпрПолТип)(o.Item)), false, false);
                }
                else if ((o.Item != null)) {
                    throw this.CreateUnknownTypeException(o.Item);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// The enum has one accepted member, Item, whose text is "он же"; any other value throws.
        /// </summary>
        private string Write13_ФайлДокументСвСчФактГрузОтОнЖе(ФайлДокументСвСчФактГрузОтОнЖе v) {
            string s = null;
            if ((v == ФайлДокументСвСчФактГрузОтОнЖе.Item)) {
                s = "он же";
            }
            else {
                throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.ФайлДокументСвСчФактГрузОтОн" +
                        "Же");
            }
            return s;
        }
        
        /// <summary>
        /// Writes ИспрСчФ with the НомИспрСчФ and ДатаИспрСчФ string attributes.
        /// </summary>
        private void Write4_ФайлДокументСвСчФактИспрСчФ(string n, string ns, ФайлДокументСвСчФактИспрСчФ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлДокументСвСчФактИспрСчФ))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НомИспрСчФ", "", o.НомИспрСчФ);
            this.WriteAttribute("ДатаИспрСчФ", "", o.ДатаИспрСчФ);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Accepts only ФайлДокументКНД.Item and writes it as "1115101"; any other value throws, so
        /// the КНД attribute can carry just this one text.
        /// </summary>
        private string Write31_ФайлДокументКНД(ФайлДокументКНД v) {
            string s = null;
            if ((v == ФайлДокументКНД.Item)) {
                s = "1115101";
            }
            else {
                throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.ФайлДокументКНД");
            }
            return s;
        }
        
        /// <summary>
        /// Writes СвУчДокОбор with the ИдОтпр and ИдПок attributes, then the СвОЭДОтпр child.
        /// </summary>
        private void Write3_ФайлСвУчДокОбор(string n, string ns, ФайлСвУчДокОбор o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлСвУчДокОбор))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИдОтпр", "", o.ИдОтпр);
            this.WriteAttribute("ИдПок", "", o.ИдПок);
            this.Write2_ФайлСвУчДокОборСвОЭДОтпр("СвОЭДОтпр", "", o.СвОЭДОтпр, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes СвОЭДОтпр with the НаимОрг, ИННЮЛ and ИдЭДО string attributes.
        /// </summary>
        private void Write2_ФайлСвУчДокОборСвОЭДОтпр(string n, string ns, ФайлСвУчДокОборСвОЭДОтпр o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((((needType == false) 
                        && (o.GetType() != typeof(ФайлСвУчДокОборСвОЭДОтпр))))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("НаимОрг", "", o.НаимОрг);
            this.WriteAttribute("ИННЮЛ", "", o.ИННЮЛ);
            this.WriteAttribute("ИдЭДО", "", o.ИдЭДО);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Same single-value mapping as Write31_ФайлДокументКНД: only Item is accepted and is
        /// written as "5.01", and anything else throws.
        /// </summary>
        private string Write33_ФайлВерсФорм(ФайлВерсФорм v) {
            string s = null;
            if ((v == ФайлВерсФорм.Item)) {
                s = "5.01";
            }
            else {
                throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.ФайлВерсФорм");
            }
            return s;
        }
        
        /// <summary>
        /// The base class declares this method abstract, so it must be overridden. It registers
        /// nothing, because this writer reaches every type through direct method calls.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}

#pragma warning restore 1591
