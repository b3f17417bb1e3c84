/*
 * Serializes an object graph rooted at `Файл` into XML through the inherited
 * `XmlSerializationWriter` output. `Write16_Файл` is the only public entry. It descends `Write15`
 * → `Write13` → one method per child type, and each method writes its start tag, its attributes,
 * its child elements and then its end tag. Fields typed as `object` hold one of several types, and
 * each is written under an element name picked from its runtime type. Enum values become fixed
 * strings, and any unmapped value throws midway through the document. All methods write to the
 * same base-class output, so the order of their calls is the order of the XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace Edo.Repository.Xml.Format.IZVPOL.Serializers.Файл {
    public class XmlSerializationWriterФайл : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry. A null root still yields a well-formed document holding an empty `Файл`
        /// element. A non-null root that is not a `Файл` fails at the cast below.
        /// </summary>
        public void Write16_Файл(object o) {
            this.WriteStartDocument();
            if ((object)(o) == null) {
                this.WriteEmptyTag("Файл", "");
                return;
            }
            // Marks the next start element as the top-level one before the nested writes begin.
            this.TopLevelElement();
            this.Write15_Файл("Файл", "", ((Edo.Repository.Xml.Format.IZVPOL.Файл)(o)), false, false);
        }
        
        /// <summary>
        /// Every `WriteN` method here follows this pattern. A null object writes a nil element only
        /// when `isNullable` is set, and all callers pass false, so a null child is simply left
        /// out. With `needType` false, a subclass instance is rejected by the exact-type check
        /// rather than written as its base.
        /// </summary>
        private void Write15_Файл(string n, string ns, Edo.Repository.Xml.Format.IZVPOL.Файл o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(Edo.Repository.Xml.Format.IZVPOL.Файл))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            // `WriteXsiType` with a null name is used by the anonymous types, while `ФИОТип`,
            // `ФЛТип` and `ЮЛТип` pass their own type names.
            if (needType) WriteXsiType(null, "");
            WriteAttribute("ИдФайл", "", ((string)o.ИдФайл));
            WriteAttribute("ВерсПрог", "", ((string)o.ВерсПрог));
            // The enum goes through `Write14_ФайлВерсФорм`, which throws for any value other than
            // `Item102`.
            WriteAttribute("ВерсФорм", "", this.Write14_ФайлВерсФорм(((Edo.Repository.Xml.Format.IZVPOL.ФайлВерсФорм)o.ВерсФорм)));
            // Attributes come first because an `XmlWriter` cannot add attributes to an element
            // once its child content has started.
            Write13_ФайлДокумент("Документ", "", ((Edo.Repository.Xml.Format.IZVPOL.ФайлДокумент)o.Документ), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the `КНД` attribute and then four child elements in a fixed order. Reordering
        /// these calls reorders the output.
        /// </summary>
        private void Write13_ФайлДокумент(string n, string ns, ФайлДокумент o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФайлДокумент))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("КНД", "", this.Write12_ФайлДокументКНД(((ФайлДокументКНД)o.КНД)));
            Write5_ФайлДокументУчастЭДО("УчастЭДО", "", ((ФайлДокументУчастЭДО)o.УчастЭДО), false, false);
            Write8_ФайлДокументСвИзвПолуч("СвИзвПолуч", "", ((ФайлДокументСвИзвПолуч)o.СвИзвПолуч), false, false);
            Write10_ФайлДокументОтпрДок("ОтпрДок", "", ((ФайлДокументОтпрДок)o.ОтпрДок), false, false);
            Write11_ФайлДокументПодписант("Подписант", "", ((ФайлДокументПодписант)o.Подписант), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// The signer element writes the `Должность` attribute and then a nested `ФИО` element.
        /// </summary>
        private void Write11_ФайлДокументПодписант(string n, string ns, ФайлДокументПодписант o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФайлДокументПодписант))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("Должность", "", ((string)o.Должность));
            Write2_ФИОТип("ФИО", "", ((ФИОТип)o.ФИО), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Shared by the signer and by `ФЛТип`, so a change here alters both places. It writes
        /// three name attributes and no child elements.
        /// </summary>
        private void Write2_ФИОТип(string n, string ns, ФИОТип o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФИОТип))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType("ФИОТип", "");
            WriteAttribute("Фамилия", "", ((string)o.Фамилия));
            WriteAttribute("Имя", "", ((string)o.Имя));
            WriteAttribute("Отчество", "", ((string)o.Отчество));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// `Item` is a choice, and its element name comes from its runtime type. For example, an
        /// `ЮЛТип` instance is written as `&lt;ЮЛ …/&gt;`, an `ФЛТип` as `&lt;ИП …/&gt;`, and a
        /// `ФайлДокументОтпрДокОперЭДО` as `&lt;ОперЭДО …/&gt;`. A null `Item` writes no child, and
        /// any other type throws.
        /// </summary>
        private void Write10_ФайлДокументОтпрДок(string n, string ns, ФайлДокументОтпрДок o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФайлДокументОтпрДок))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("ИдУчастЭДО", "", ((string)o.ИдУчастЭДО));
            {
                object o1 = ((object)o.Item);
                if (o1 != null) {
                    if (o1 is ФайлДокументОтпрДокОперЭДО) {
                        Write9_ФайлДокументОтпрДокОперЭДО("ОперЭДО", "", ((ФайлДокументОтпрДокОперЭДО)o1), false, false);
                    }
                    else if (o1 is ЮЛТип) {
                        Write4_ЮЛТип("ЮЛ", "", ((ЮЛТип)o1), false, false);
                    }
                    else if (o1 is ФЛТип) {
                        Write3_ФЛТип("ИП", "", ((ФЛТип)o1), false, false);
                    }
                    else {
                        // The exception carries the offending object, so an unexpected `Item` type
                        // stops serialization partway through the output.
                        throw CreateUnknownTypeException(((System.Object)(o.Item)));
                    }
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Callers write this type under the element name `ИП`, not under its type name. It holds
        /// the `ИННФЛ` attribute plus a nested `ФИО`.
        /// </summary>
        private void Write3_ФЛТип(string n, string ns, ФЛТип o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФЛТип))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType("ФЛТип", "");
            WriteAttribute("ИННФЛ", "", ((string)o.ИННФЛ));
            Write2_ФИОТип("ФИО", "", ((ФИОТип)o.ФИО), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes three attributes and no child elements. Callers write it under the element name
        /// `ЮЛ`.
        /// </summary>
        private void Write4_ЮЛТип(string n, string ns, ЮЛТип o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ЮЛТип))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType("ЮЛТип", "");
            WriteAttribute("НаимОрг", "", ((string)o.НаимОрг));
            WriteAttribute("ИННЮЛ", "", ((string)o.ИННЮЛ));
            WriteAttribute("КПП", "", ((string)o.КПП));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Used only inside `ОтпрДок`. It writes three attributes, and the child placed under
        /// `УчастЭДО` cannot take this type.
        /// </summary>
        private void Write9_ФайлДокументОтпрДокОперЭДО(string n, string ns, ФайлДокументОтпрДокОперЭДО o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФайлДокументОтпрДокОперЭДО))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("НаимОрг", "", ((string)o.НаимОрг));
            WriteAttribute("ИННЮЛ", "", ((string)o.ИННЮЛ));
            WriteAttribute("ИдОперЭДО", "", ((string)o.ИдОперЭДО));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the two attributes before the nested `СведПолФайл`, which keeps the
        /// attributes-first rule of the writer.
        /// </summary>
        private void Write8_ФайлДокументСвИзвПолуч(string n, string ns, ФайлДокументСвИзвПолуч o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФайлДокументСвИзвПолуч))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("ДатаПол", "", ((string)o.ДатаПол));
            WriteAttribute("ВремяПол", "", ((string)o.ВремяПол));
            Write7_Item("СведПолФайл", "", ((ФайлДокументСвИзвПолучСведПолФайл)o.СведПолФайл), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes `ИмяПостФайла`, then one `ЭЦППолФайл` element per array entry, then
        /// `ДанПолучДок`.
        /// </summary>
        private void Write7_Item(string n, string ns, ФайлДокументСвИзвПолучСведПолФайл o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФайлДокументСвИзвПолучСведПолФайл))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("ИмяПостФайла", "", ((string)o.ИмяПостФайла));
            {
                // The array is written with no wrapper element. For example, an array of two
                // strings yields two sibling `<ЭЦППолФайл>` elements, and a null array yields
                // none.
                string[] a = ((string[])o.ЭЦППолФайл);
                if (a != null) {
                    for (int ia = 0; ia < ((System.Array)a).Length; ia++) {
                        WriteElementString("ЭЦППолФайл", "", ((string)a[ia]));
                    }
                }
            }
            // This call comes after the loop, so `ДанПолучДок` always follows every `ЭЦППолФайл`
            // element in the output.
            Write6_Item("ДанПолучДок", "", ((ФайлДокументСвИзвПолучСведПолФайлДанПолучДок)o.ДанПолучДок), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes nine string attributes in a fixed order and no child elements.
        /// </summary>
        private void Write6_Item(string n, string ns, ФайлДокументСвИзвПолучСведПолФайлДанПолучДок o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФайлДокументСвИзвПолучСведПолФайлДанПолучДок))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("НаимДок", "", ((string)o.НаимДок));
            WriteAttribute("НомДок", "", ((string)o.НомДок));
            WriteAttribute("ДатаДок", "", ((string)o.ДатаДок));
            WriteAttribute("НомИспрСФ", "", ((string)o.НомИспрСФ));
            WriteAttribute("ДатаИспрСФ", "", ((string)o.ДатаИспрСФ));
            WriteAttribute("НомКСФ", "", ((string)o.НомКСФ));
            WriteAttribute("ДатаКСФ", "", ((string)o.ДатаКСФ));
            WriteAttribute("НомИспрКСФ", "", ((string)o.НомИспрКСФ));
            WriteAttribute("ДатаИспрКСФ", "", ((string)o.ДатаИспрКСФ));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Works like the `ОтпрДок` choice but accepts only `ЮЛТип` (written as `ЮЛ`) and `ФЛТип`
        /// (written as `ИП`). A `ФайлДокументОтпрДокОперЭДО` placed here throws.
        /// </summary>
        private void Write5_ФайлДокументУчастЭДО(string n, string ns, ФайлДокументУчастЭДО o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && ((object)(o.GetType()) != typeof(ФайлДокументУчастЭДО))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("ИдУчастЭДО", "", ((string)o.ИдУчастЭДО));
            {
                object o2 = ((object)o.Item);
                if (o2 != null) {
                    if (o2 is ЮЛТип) {
                        Write4_ЮЛТип("ЮЛ", "", ((ЮЛТип)o2), false, false);
                    }
                    else if (o2 is ФЛТип) {
                        Write3_ФЛТип("ИП", "", ((ФЛТип)o2), false, false);
                    }
                    else {
                        throw CreateUnknownTypeException(((System.Object)(o.Item)));
                    }
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps the single member `Item1115110` to the literal `"1115110"`. Any other numeric value
        /// throws, and the message holds that value formatted as an invariant-culture `Int64`
        /// together with the enum's full name. For example, a cast value of 5 reports `"5"`.
        /// </summary>
        private string Write12_ФайлДокументКНД(ФайлДокументКНД v) {
            string s = null;
            switch (v) {
                case Edo.Repository.Xml.Format.IZVPOL.ФайлДокументКНД.Item1115110: s = @"1115110"; break;
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Edo.Repository.Xml.Format.IZVPOL.ФайлДокументКНД");
            }
            return s;
        }
        
        /// <summary>
        /// Maps the single member `Item102` to `"1.02"`. Every other value throws in the same way
        /// as the `КНД` conversion.
        /// </summary>
        private string Write14_ФайлВерсФорм(ФайлВерсФорм v) {
            string s = null;
            switch (v) {
                case Edo.Repository.Xml.Format.IZVPOL.ФайлВерсФорм.Item102: s = @"1.02"; break;
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Edo.Repository.Xml.Format.IZVPOL.ФайлВерсФорм");
            }
            return s;
        }
        
        /// <summary>
        /// Fills the base class's abstract member. This writer registers no type callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
