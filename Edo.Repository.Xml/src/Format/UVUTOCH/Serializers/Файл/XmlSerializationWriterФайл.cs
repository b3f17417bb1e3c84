/*
 * Writes a Файл object graph to XML through the XmlSerializationWriter base class helpers. The
 * public entry Write14_Файл starts the document and passes the root to Write13_Файл, which then
 * descends into Документ and its children. Each nested writer writes its own attributes first,
 * then its child elements in a fixed order, then closes its element. The enum fields КНД and
 * ВерсФорм become attribute text through switch mappers that throw on unmapped values, and a
 * participant's Item becomes either an ИП or a ЮЛ element depending on its runtime type. All calls
 * share the base class's writer state, so start and end calls must stay nested.
 */
namespace Edo.Repository.Xml.Format.UVUTOCH.Serializers.Файл {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Globalization;
    
    
    public class XmlSerializationWriterФайл : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Entry point that expects o to be a Файл or null. A null root still produces an empty
        /// Файл element, so the document always has exactly one root. A non-null object of any
        /// other type fails the cast on the final line with an InvalidCastException.
        /// </summary>
        public void Write14_Файл(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteEmptyTag("Файл", "");
                return;
            }
            // Marks the next element as the document root for the base class before Write13_Файл
            // starts it.
            this.TopLevelElement();
            // Both flags are false, so the exact-type check inside Write13_Файл applies and no
            // xsi:type attribute is written.
            this.Write13_Файл("Файл", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.Файл)o), false, false);
        }
        
        /// <summary>
        /// Every element writer below follows the same contract. n and ns give the element name. A
        /// null object writes an xsi:nil tag only when isNullable is true, and otherwise writes
        /// nothing at all. When needType is false, an exact GetType comparison rejects subclasses,
        /// so a derived object is never written as if it were the base shape.
        /// </summary>
        private void Write13_Файл(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.Файл o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.Файл))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // Opens the element with no prefix and no extra namespace declarations. Attributes
            // must follow this call and come before any child element, because WriteAttribute
            // applies to the element that is currently open.
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // WriteAttribute with a null string value writes no attribute, so a null ИдФайл or
            // ВерсПрог is left out of the output instead of being written empty.
            this.WriteAttribute("ИдФайл", "", ((string)(o.ИдФайл)));
            this.WriteAttribute("ВерсПрог", "", ((string)(o.ВерсПрог)));
            // ВерсФорм goes through Write12_ФайлВерсФорм. An unmapped value throws at this point,
            // after the Файл start tag has already been written.
            this.WriteAttribute("ВерсФорм", "", this.Write12_ФайлВерсФорм(((global::Edo.Repository.Xml.Format.UVUTOCH.ФайлВерсФорм)(o.ВерсФорм))));
            // Документ is the only child of Файл. A null Документ is skipped because isNullable is
            // false.
            this.Write11_ФайлДокумент("Документ", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокумент)(o.Документ)), false, false);
            this.WriteEndElement(o);
        }
        
        private void Write11_ФайлДокумент(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокумент o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокумент))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // The КНД enum is mapped to its code text before any child element is written.
            // Children then follow in a fixed order: УчастЭДО, СвУведУточ, ОтпрДок, Подписант.
            this.WriteAttribute("КНД", "", this.Write10_ФайлДокументКНД(((global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументКНД)(o.КНД))));
            this.Write5_СвУчастЭДО("УчастЭДО", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДО)(o.УчастЭДО)), false, false);
            this.Write8_ФайлДокументСвУведУточ("СвУведУточ", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточ)(o.СвУведУточ)), false, false);
            // The same СвУчастЭДО writer is reused here. Only the element name differs from
            // УчастЭДО.
            this.Write5_СвУчастЭДО("ОтпрДок", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДО)(o.ОтпрДок)), false, false);
            this.Write9_ФайлДокументПодписант("Подписант", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументПодписант)(o.Подписант)), false, false);
            this.WriteEndElement(o);
        }
        
        private void Write9_ФайлДокументПодписант(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументПодписант o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументПодписант))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("Должность", "", ((string)(o.Должность)));
            // The signer's name is written as a nested ФИО element after the Должность attribute.
            this.Write3_ФИОТип("ФИО", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.ФИОТип)(o.ФИО)), false, false);
            this.WriteEndElement(o);
        }
        
        private void Write3_ФИОТип(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.ФИОТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.ФИОТип))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                // This branch passes the type name ФИОТип, where the writers for anonymous types
                // pass null. It runs only when needType is true, and every call in this class
                // passes false.
                this.WriteXsiType("ФИОТип", "");
            }
            this.WriteAttribute("Фамилия", "", ((string)(o.Фамилия)));
            this.WriteAttribute("Имя", "", ((string)(o.Имя)));
            this.WriteAttribute("Отчество", "", ((string)(o.Отчество)));
            this.WriteEndElement(o);
        }
        
        private void Write5_СвУчастЭДО(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДО o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДО))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("СвУчастЭДО", "");
            }
            this.WriteAttribute("ИдУчастЭДО", "", ((string)(o.ИдУчастЭДО)));
            // A null Item writes no child element. Otherwise the runtime type picks the element
            // name: СвУчастЭДОИП becomes ИП and СвУчастЭДОЮЛ becomes ЮЛ. Any other type throws an
            // unknown-type exception after the СвУчастЭДО start tag and ИдУчастЭДО attribute have
            // been written.
            if ((o.Item != null)) {
                if ((o.Item is global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДОИП)) {
                    this.Write4_СвУчастЭДОИП("ИП", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДОИП)(o.Item)), false, false);
                }
                else if ((o.Item is global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДОЮЛ)) {
                    this.Write2_СвУчастЭДОЮЛ("ЮЛ", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДОЮЛ)(o.Item)), false, false);
                }
                else {
                    if ((o.Item != null)) {
                        throw this.CreateUnknownTypeException(o.Item);
                    }
                }
            }
            this.WriteEndElement(o);
        }
        
        private void Write2_СвУчастЭДОЮЛ(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДОЮЛ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДОЮЛ))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // The three organisation attributes are written in this order, and any that are null
            // are omitted.
            this.WriteAttribute("НаимОрг", "", ((string)(o.НаимОрг)));
            this.WriteAttribute("ИННЮЛ", "", ((string)(o.ИННЮЛ)));
            this.WriteAttribute("КПП", "", ((string)(o.КПП)));
            this.WriteEndElement(o);
        }
        
        private void Write4_СвУчастЭДОИП(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДОИП o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.СвУчастЭДОИП))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИННФЛ", "", ((string)(o.ИННФЛ)));
            // The individual's name reuses Write3_ФИОТип, just as the signer's name does, under
            // the element name ФИО.
            this.Write3_ФИОТип("ФИО", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.ФИОТип)(o.ФИО)), false, false);
            this.WriteEndElement(o);
        }
        
        private void Write8_ФайлДокументСвУведУточ(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточ o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточ))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // ДатаПол and ВремяПол are attributes, so they must come before the three children
            // СведПолФайл, ТекстУведУточ and ДанПолучДок.
            this.WriteAttribute("ДатаПол", "", ((string)(o.ДатаПол)));
            this.WriteAttribute("ВремяПол", "", ((string)(o.ВремяПол)));
            this.Write6_Item("СведПолФайл", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточСведПолФайл)(o.СведПолФайл)), false, false);
            // ТекстУведУточ is written as a text-only child element. A null string produces no
            // element.
            this.WriteElementString("ТекстУведУточ", "", ((string)(o.ТекстУведУточ)));
            this.Write7_Item("ДанПолучДок", "", ((global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок)(o.ДанПолучДок)), false, false);
            this.WriteEndElement(o);
        }
        
        private void Write7_Item(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // Nine string attributes describing the received document. Each null one is omitted,
            // so an object with only НаимДок set produces a ДанПолучДок element with that single
            // attribute.
            this.WriteAttribute("НаимДок", "", ((string)(o.НаимДок)));
            this.WriteAttribute("НомСФ", "", ((string)(o.НомСФ)));
            this.WriteAttribute("ДатаСФ", "", ((string)(o.ДатаСФ)));
            this.WriteAttribute("НомИспрСФ", "", ((string)(o.НомИспрСФ)));
            this.WriteAttribute("ДатаИспрСФ", "", ((string)(o.ДатаИспрСФ)));
            this.WriteAttribute("НомКСФ", "", ((string)(o.НомКСФ)));
            this.WriteAttribute("ДатаКСФ", "", ((string)(o.ДатаКСФ)));
            this.WriteAttribute("НомИспрКСФ", "", ((string)(o.НомИспрКСФ)));
            this.WriteAttribute("ДатаИспрКСФ", "", ((string)(o.ДатаИспрКСФ)));
            this.WriteEndElement(o);
        }
        
        private void Write6_Item(string n, string ns, global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточСведПолФайл o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточСведПолФайл))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            this.WriteAttribute("ИмяПостФайла", "", ((string)(o.ИмяПостФайла)));
            // ИмяПостФайла is an attribute, while ЭЦППолФайл is written as a child element holding
            // its text.
            this.WriteElementString("ЭЦППолФайл", "", ((string)(o.ЭЦППолФайл)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each named КНД member to the same digits as attribute text; for example,
        /// Item1175002 yields "1175002". Any other underlying value, such as a cast from 99, throws
        /// CreateInvalidEnumValueException. That exception carries the number formatted with the
        /// invariant culture and the enum's full type name.
        /// </summary>
        private string Write10_ФайлДокументКНД(global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументКНД v) {
            string s = null;
            switch (v) {
                case global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументКНД.Item1115113:
                    s = @"1115113";
                    break;
                case global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументКНД.Item1175002:
                    s = @"1175002";
                    break;
                case global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументКНД.Item1175018:
                    s = @"1175018";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументКНД");
            }
            return s;
        }
        
        /// <summary>
        /// Only Item102 is mapped, to the text "1.02". Every other value throws in the same way as
        /// the КНД mapper.
        /// </summary>
        private string Write12_ФайлВерсФорм(global::Edo.Repository.Xml.Format.UVUTOCH.ФайлВерсФорм v) {
            string s = null;
            switch (v) {
                case global::Edo.Repository.Xml.Format.UVUTOCH.ФайлВерсФорм.Item102:
                    s = @"1.02";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Edo.Repository.Xml.Format.UVUTOCH.ФайлВерсФорм");
            }
            return s;
        }

        /// <summary>
        /// Registers no callbacks, because this writer handles every type directly. The override is
        /// still needed, since the base class declares this method abstract.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
