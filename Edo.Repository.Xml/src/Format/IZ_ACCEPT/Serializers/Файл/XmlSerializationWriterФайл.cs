/*
 * Turns an object graph rooted at Файл into XML through calls on the XmlSerializationWriter base
 * class, with one private method per model type. Write12_Файл is the only public method. It starts
 * the document and passes the root to Write11_Файл, which then descends through Write9, Write3 and
 * Write2, and Write7 with Write6 or Write5 and Write4. Each of these writes one element: its
 * attributes first, then its children. Enum values go through Write8 and Write10, which turn each
 * mapped member into fixed attribute text. The element and attribute names here are string
 * literals and must stay in step with the XML attributes on the model classes.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Xml;

namespace Edo.Repository.Xml.Format.IZ_ACCEPT.Serializers.Файл
{


    /// <summary>
    /// Keeps no state of its own; all output goes through the writer held by the base class.
    /// </summary>
    public class XmlSerializationWriterФайл : System.Xml.Serialization.XmlSerializationWriter
    {
        /// <summary>
        /// Entry point: starts the document, then writes the root element, or a nil Файл element
        /// when o is null; an o of another type fails at the cast to Файл.
        /// </summary>
        public void Write12_Файл(object o)
        {
            WriteStartDocument();

            // The root is treated as nullable, so a null object still produces a Файл element,
            // marked xsi:nil.
            if (o == null)
            {
                WriteNullTagLiteral(@"Файл", @"");
                return;
            }

            TopLevelElement();
            // isNullable true and needType false, so the root object must be exactly of type Файл
            // and no xsi:type is written.
            Write11_Файл(@"Файл", @"", ((global::Edo.Repository.Xml.Format.IZ_ACCEPT.Файл)o), true, false);
        }

        /// <summary>
        /// Every WriteN element method has this shape. A null object writes a nil element only when
        /// isNullable is true, and otherwise nothing. With needType false, a derived type throws
        /// instead of being written. Then come the start tag, an optional xsi:type, attributes,
        /// child elements and the end tag.
        /// </summary>
        private void Write11_Файл(string n, string ns, global::Edo.Repository.Xml.Format.IZ_ACCEPT.Файл o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            // Exact type match: an instance of a subclass of Файл is rejected here rather than
            // written as Файл.
            if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Format.IZ_ACCEPT.Файл)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"Файл", @"");

            // Attributes must come before any child element because the underlying XmlWriter takes
            // attributes only while the start tag is open; a null string leaves the attribute out.
            WriteAttribute(@"ИдФайл", @"", ((global::System.String)o.ИдФайл));
            WriteAttribute(@"ВерсПрог", @"", ((global::System.String)o.ВерсПрог));
            // ВерсФорм is an enum, so it always yields text through Write10_ФайлВерсФорм and is
            // never skipped; an unmapped value throws.
            WriteAttribute(@"ВерсФорм", @"", Write10_ФайлВерсФорм(((global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлВерсФорм)o.ВерсФорм)));
            // Children are written with isNullable false, so a null Документ is left out entirely
            // instead of appearing as a nil element.
            Write9_ФайлДокумент(@"Документ", @"", ((global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокумент)o.Документ), false, false);
            WriteEndElement(o);
        }

        private void Write9_ФайлДокумент(string n, string ns, global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокумент o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокумент)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"ФайлДокумент", @"");

            // КНД is always written, converted by Write8_ФайлДокументКНД.
            WriteAttribute(@"КНД", @"", Write8_ФайлДокументКНД(((global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументКНД)o.КНД)));
            // The output order is fixed here: СвИзв first, then Составитель.
            Write3_ФайлДокументСвИзв(@"СвИзв", @"", ((global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументСвИзв)o.СвИзв), false, false);
            Write7_СвСост(@"Составитель", @"", ((global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСост)o.Составитель), false, false);
            WriteEndElement(o);
        }

        private void Write7_СвСост(string n, string ns, global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСост o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСост)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"СвСост", @"");

            WriteAttribute(@"ИдСостИзв", @"", ((global::System.String)o.ИдСостИзв));

            // Item is a choice whose runtime type picks the element name: СвСостЮЛ is written as
            // ЮЛ and СвСостИП as ИП. A null Item writes neither, and any other type throws.
            if (o.Item != null)
            {
                if (o.Item is global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСостЮЛ)
                {
                    Write6_СвСостЮЛ(@"ЮЛ", @"", ((global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСостЮЛ)o.Item), false, false);
                }
                else if (o.Item is global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСостИП)
                {
                    Write5_СвСостИП(@"ИП", @"", ((global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСостИП)o.Item), false, false);
                }
                else if (o.Item != null)
                {
                    throw CreateUnknownTypeException(((object)o.Item));
                }
            }

            WriteEndElement(o);
        }

        private void Write5_СвСостИП(string n, string ns, global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСостИП o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСостИП)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"СвСостИП", @"");

            // The ИННФЛ attribute has to precede the ФИО child element.
            WriteAttribute(@"ИННФЛ", @"", ((global::System.String)o.ИННФЛ));
            Write4_ФИОТип(@"ФИО", @"", ((global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФИОТип)o.ФИО), false, false);
            WriteEndElement(o);
        }

        private void Write4_ФИОТип(string n, string ns, global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФИОТип o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФИОТип)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"ФИОТип", @"");

            // Each null name part is simply absent from the ФИО element.
            WriteAttribute(@"Фамилия", @"", ((global::System.String)o.Фамилия));
            WriteAttribute(@"Имя", @"", ((global::System.String)o.Имя));
            WriteAttribute(@"Отчество", @"", ((global::System.String)o.Отчество));
            WriteEndElement(o);
        }

        private void Write6_СвСостЮЛ(string n, string ns, global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСостЮЛ o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Format.IZ_ACCEPT.СвСостЮЛ)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"СвСостЮЛ", @"");

            WriteAttribute(@"НаимОрг", @"", ((global::System.String)o.НаимОрг));
            WriteAttribute(@"ИННЮЛ", @"", ((global::System.String)o.ИННЮЛ));
            WriteAttribute(@"КПП", @"", ((global::System.String)o.КПП));
            WriteEndElement(o);
        }

        private void Write3_ФайлДокументСвИзв(string n, string ns, global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументСвИзв o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументСвИзв)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"ФайлДокументСвИзв", @"");

            WriteAttribute(@"ДатаИзв", @"", ((global::System.String)o.ДатаИзв));
            // Each list entry becomes its own СвДок element directly inside СвИзв, with no
            // wrapper. For example, three entries give three sibling СвДок elements in list order.
            // A null list writes none, and a null entry is skipped because isNullable is false.
            System.Collections.Generic.List<global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументСвИзвСвДокПодп> a = (System.Collections.Generic.List<global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументСвИзвСвДокПодп>)o.СвДок;

            if (a != null)
            {
                for (int i = 0; i < ((ICollection)a).Count; i++)
                {
                    Write2_ФайлДокументСвИзвСвДокПодп(@"СвДок", @"", ((global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументСвИзвСвДокПодп)a[i]), false, false);
                }
            }

            WriteEndElement(o);
        }

        private void Write2_ФайлДокументСвИзвСвДокПодп(string n, string ns, global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументСвИзвСвДокПодп o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументСвИзвСвДокПодп)) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"ФайлДокументСвИзвСвДокПодп", @"");

            WriteAttribute(@"ИмяДокПодп", @"", ((global::System.String)o.ИмяДокПодп));
            WriteEndElement(o);
        }

        /// <summary>
        /// Only Item0000003 is mapped, to the text 0000003. Any other value, such as an integer
        /// cast to the enum, throws, with the number formatted in invariant culture.
        /// </summary>
        private string Write8_ФайлДокументКНД(global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументКНД v)
        {
            string s = null;
            switch (v)
            {
                case global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументКНД.Item0000003: s = @"0000003"; break;
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлДокументКНД");
            }
            return s;
        }

        /// <summary>
        /// Only Item102 is mapped, to the text 1.02; every other value throws the same invalid enum
        /// exception.
        /// </summary>
        private string Write10_ФайлВерсФорм(global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлВерсФорм v)
        {
            string s = null;
            switch (v)
            {
                case global::Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлВерсФорм.Item102: s = @"1.02"; break;
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Edo.Repository.Xml.Format.IZ_ACCEPT.ФайлВерсФорм");
            }
            return s;
        }

        /// <summary>
        /// Registers no callbacks; the override exists because the base method is abstract.
        /// </summary>
        protected override void InitCallbacks()
        {
        }
    }
}
