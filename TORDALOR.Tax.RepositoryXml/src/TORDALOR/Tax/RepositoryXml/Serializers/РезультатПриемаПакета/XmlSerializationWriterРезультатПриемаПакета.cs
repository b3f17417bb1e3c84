/*
 * Writes a РезультатПриемаПакета object as XML. Its four scalar fields become attributes, then
 * Банк and Абонент are written as nested elements and Примечание as a text element, in that order.
 * Write6_РезультатПриемаПакета is the entry point and hands the object to
 * Write5_РезультатПриемаПакета, which calls Write2_БанкТип, Write3_АбонентТип and
 * Write4_СтатусПриемаТип for the parts. An XmlWriter only accepts attributes before any child
 * content, so the attributes must stay ahead of the nested elements.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.РезультатПриемаПакета {
    using System.Xml;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.Globalization;
    using TORDALOR.Tax.RepositoryXml;
    
    
    /// <remarks/>
    public class XmlSerializationWriterРезультатПриемаПакета : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write6_РезультатПриемаПакета(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                // A null root here produces an empty РезультатПриемаПакета element with no nil
                // marker. The call below matches this by passing isNullable false.
                this.WriteEmptyTag(@"РезультатПриемаПакета", @"");
                return;
            }
            this.TopLevelElement();
            this.Write5_РезультатПриемаПакета(@"РезультатПриемаПакета", @"", ((TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета)(o)), false, false);
        }
        
        private void Write5_РезультатПриемаПакета(string n, string ns, TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // Only the exact РезультатПриемаПакета type is written; a subclass instance throws.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета)) == false) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            // WriteAttribute writes nothing for a null string, so a missing ИмяФайлаПакета,
            // ДатаПоступления or ВремяПоступления is simply absent from the output.
            this.WriteAttribute(@"ИмяФайлаПакета", @"", ((string)(o.@ИмяФайлаПакета)));
            this.WriteAttribute(@"ДатаПоступления", @"", ((string)(o.@ДатаПоступления)));
            this.WriteAttribute(@"ВремяПоступления", @"", ((string)(o.@ВремяПоступления)));
            // СтатусПриема is always written, because the enum is converted to "1" or "2". Any
            // other value throws before the attribute is written.
            this.WriteAttribute(@"СтатусПриема", @"", this.Write4_СтатусПриемаТип(((TORDALOR.Tax.RepositoryXml.СтатусПриемаТип)(o.@СтатусПриема))));
            // isNullable false means a null Банк or Абонент produces no element at all, rather
            // than a nil element.
            this.Write2_БанкТип(@"Банк", @"", ((TORDALOR.Tax.RepositoryXml.БанкТип)(o.@Банк)), false, false);
            this.Write3_АбонентТип(@"Абонент", @"", ((TORDALOR.Tax.RepositoryXml.АбонентТип)(o.@Абонент)), false, false);
            // A null Примечание is skipped, so that element appears only when there is text.
            this.WriteElementString(@"Примечание", @"", ((string)(o.@Примечание)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an Абонент child with Наименование and ИНН attributes. The element name comes
        /// from the caller, while the xsi:type, when requested, is always АбонентТип.
        /// </summary>
        private void Write3_АбонентТип(string n, string ns, TORDALOR.Tax.RepositoryXml.АбонентТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(TORDALOR.Tax.RepositoryXml.АбонентТип)) == false) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(@"АбонентТип", @"");
            }
            this.WriteAttribute(@"Наименование", @"", ((string)(o.@Наименование)));
            this.WriteAttribute(@"ИНН", @"", ((string)(o.@ИНН)));
            this.WriteEndElement(o);
        }
        
        private void Write2_БанкТип(string n, string ns, TORDALOR.Tax.RepositoryXml.БанкТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(TORDALOR.Tax.RepositoryXml.БанкТип)) == false) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(@"БанкТип", @"");
            }
            this.WriteAttribute(@"Наименование", @"", ((string)(o.@Наименование)));
            this.WriteAttribute(@"БИК", @"", ((string)(o.@БИК)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Converts the enum to the same text that Read4_СтатусПриемаТип accepts, so values
        /// round-trip: Item1 gives "1" and Item2 gives "2".
        /// </summary>
        private string Write4_СтатусПриемаТип(TORDALOR.Tax.RepositoryXml.СтатусПриемаТип v) {
            string s = null;
            switch (v) {
                case TORDALOR.Tax.RepositoryXml.СтатусПриемаТип.Item1:
                    s = @"1";
                    break;
                case TORDALOR.Tax.RepositoryXml.СтатусПриемаТип.Item2:
                    s = @"2";
                    break;
                // A value outside the two named members, such as one made by casting an integer,
                // throws with its numeric value formatted in the invariant culture.
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"TORDALOR.Tax.RepositoryXml.СтатусПриемаТип");
            }
            return s;
        }
        
        protected override void InitCallbacks() {
        }
    }
}
