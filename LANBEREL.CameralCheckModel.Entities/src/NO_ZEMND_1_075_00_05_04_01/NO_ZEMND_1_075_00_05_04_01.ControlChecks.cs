// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's version 5.06 (NO_ZEMND_1_075_00_05_06_01): scalar values are
// XML attributes, integer sums and codes are text, rates and coefficients are decimals, repeated
// elements are arrays. The checks read the return through the section views Раздел_1 (СумПУ) and
// Раздел_2 (РасчПлатЗН), whose lines are named after the lines of the paper form.
namespace LANBEREL.CameralCheckModel.Entities.NO_ZEMND_1_075_00_05_04_01
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Root Файл of the land-tax return, holding only the elements the checks read. The views below
    /// parse attribute text on every read and never cache it, so they always reflect the current
    /// object graph.
    /// </summary>
    [XmlRoot("Файл")]
    public class Файл
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }

        /// <summary>
        /// Section 1, one per СумПУ (OKTMO and KBK); empty when the return has none.
        /// </summary>
        [XmlIgnore]
        public List<Раздел_1> Разделы_1
        {
            // A null Документ, ЗемНалНД or СумПУ array gives an empty list, so callers can loop
            // without null checks. Otherwise the list holds one view per СумПУ in document order;
            // for example, two СумПУ give two views. The list is new on each read, so edits to it
            // do not reach the document.
            get
            {
                if (Документ == null || Документ.ЗемНалНД == null || Документ.ЗемНалНД.СумПУ == null)
                    return new List<Раздел_1>();
                return Документ.ЗемНалНД.СумПУ.Select(a => new Раздел_1(a)).ToList();
            }
        }

        // Absent sums read as 0, as in the section views of the other formats.
        private static decimal ToDecimal(string value)
        {
            // XmlConvert parses the invariant XML decimal form. "1500" gives 1500 and "12.5" gives
            // 12.5, while "12,5" or "1 500" throw FormatException. Null becomes "0" and so 0.
            return XmlConvert.ToDecimal(value ?? "0");
        }

        // A share is written "numerator/denominator"; a denominator of 0 gives 0.
        private static decimal ShareToDecimal(string value)
        {
            // Text with no slash parses as a plain decimal, so "0.5" gives 0.5 and null gives 0.
            if (value == null || !value.Contains("/"))
                return ToDecimal(value);
            // Only the first two parts are used. "3/4" gives 0.75, "1/3" gives about 0.3333 at
            // decimal precision, and any text after a second slash is ignored.
            var parts = value.Split('/');
            var denominator = ToDecimal(parts[1]);
            // A zero denominator, as in "5/0", gives 0 instead of throwing DivideByZeroException.
            return denominator == 0 ? 0 : ToDecimal(parts[0]) / denominator;
        }

        /// <summary>
        /// View of section 1 over one СумПУ. It is nested so that its lines can use Файл's private
        /// parsers.
        /// </summary>
        public class Раздел_1
        {
            private readonly ФайлДокументЗемНалНДСумПУ _sumpu;

            public Раздел_1(ФайлДокументЗемНалНДСумПУ sumpu)
            {
                _sumpu = sumpu;
            }

            /// <summary>
            /// Each line parses its attribute on every read. An absent attribute gives 0, and text
            /// outside the XML decimal form throws.
            /// </summary>
            public decimal Строка_021 { get { return ToDecimal(_sumpu.НалИсчисл); } }

            public decimal Строка_023 { get { return ToDecimal(_sumpu.АвПУКв1); } }

            public decimal Строка_025 { get { return ToDecimal(_sumpu.АвПУКв2); } }

            public decimal Строка_027 { get { return ToDecimal(_sumpu.АвПУКв3); } }

            public decimal Строка_030 { get { return ToDecimal(_sumpu.НалПУ); } }

            public decimal Строка_040 { get { return ToDecimal(_sumpu.НалУмен); } }

            /// <summary>
            /// Section 2, one per plot (РасчПлатЗН) of this section 1; empty when there is none.
            /// </summary>
            public List<Раздел_2> Разделы_2
            {
                // A null РасчПлатЗН array gives an empty list. Otherwise the list holds one view
                // per plot in document order, rebuilt on each read.
                get
                {
                    if (_sumpu.РасчПлатЗН == null)
                        return new List<Раздел_2>();
                    return _sumpu.РасчПлатЗН.Select(a => new Раздел_2(a)).ToList();
                }
            }
        }

        /// <summary>
        /// View of section 2 over one plot. Lines that sit under optional child elements go through
        /// База and Налог, so an absent child yields the line's default instead of throwing.
        /// </summary>
        public class Раздел_2
        {
            private readonly ФайлДокументЗемНалНДСумПУРасчПлатЗН _raschplat;

            public Раздел_2(ФайлДокументЗемНалНДСумПУРасчПлатЗН raschplat)
            {
                _raschplat = raschplat;
            }

            private ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБаза База
            {
                get { return _raschplat.ОпрНалБаза ?? new ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБаза(); }
            }

            private ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчисл Налог
            {
                // Same for СумНалИсчисл: its coefficients Кв and Кл then read 0, and its text
                // lines read "0" or 0.
                get { return _raschplat.СумНалИсчисл ?? new ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчисл(); }
            }

            // An absent ПерСтр reads as Item0 (no increasing factor).
            public ФайлДокументЗемНалНДСумПУРасчПлатЗНПерСтр Строка_040
            {
                // ПерСтрSpecified, set by XmlSerializer when the attribute is present, decides the
                // result. A present ПерСтр "2" gives Item2; an absent one gives Item0.
                get { return _raschplat.ПерСтрSpecified ? _raschplat.ПерСтр : ФайлДокументЗемНалНДСумПУРасчПлатЗНПерСтр.Item0; }
            }

            /// <summary>
            /// СтКадастрЗУ is a decimal attribute, so an absent value is already 0 after
            /// deserialization.
            /// </summary>
            public decimal Строка_050 { get { return _raschplat.СтКадастрЗУ; } }

            /// <summary>
            /// Share of the plot: "1/2" gives 0.5, and an absent ДоляЗУ gives 0.
            /// </summary>
            public decimal Строка_060 { get { return ShareToDecimal(_raschplat.ДоляЗУ); } }

            // Benefit codes read as "0" when the benefit is absent.
            public string Строка_070
            {
                // The code is taken only when both the benefit element and its code exist;
                // otherwise the line reads the text "0".
                get { return База.Льгот387_2Сум != null && База.Льгот387_2Сум.КодНалЛьгот != null ? База.Льгот387_2Сум.КодНалЛьгот : "0"; }
            }

            public decimal Строка_080
            {
                // The non-taxed sum is 0 when either the benefit element or its sum is absent.
                get { return ToDecimal(База.Льгот387_2Сум != null ? База.Льгот387_2Сум.СумНеОбл1 : null); }
            }

            public string Строка_090
            {
                get { return База.Льгот387_2Пл != null && База.Льгот387_2Пл.КодНалЛьгот != null ? База.Льгот387_2Пл.КодНалЛьгот : "0"; }
            }

            public decimal Строка_100
            {
                get { return ShareToDecimal(База.Льгот387_2Пл != null ? База.Льгот387_2Пл.ДоляПлЗУ : null); }
            }

            public decimal Строка_110 { get { return ToDecimal(База.НалБаза); } }

            public decimal Строка_120 { get { return _raschplat.НалСтав; } }

            public decimal Строка_130 { get { return ToDecimal(Налог.КолМесВлЗУ); } }

            /// <summary>
            /// Кв is read straight from the decimal attribute. With no СумНалИсчисл it reads 0
            /// through Налог.
            /// </summary>
            public decimal Строка_140 { get { return Налог.Кв; } }

            public decimal Строка_150 { get { return ToDecimal(Налог.СумНалИсчисл); } }

            public decimal Строка_160 { get { return ToDecimal(Налог.КолМесЛьгот); } }

            /// <summary>
            /// Reads Кл without consulting КлSpecified, so an absent coefficient and a written 0
            /// both give 0.
            /// </summary>
            public decimal Строка_170 { get { return Налог.Кл; } }

            public string Строка_180
            {
                get { return Налог.Льгот387_2Осв != null && Налог.Льгот387_2Осв.КодНалЛьгот != null ? Налог.Льгот387_2Осв.КодНалЛьгот : "0"; }
            }

            public decimal Строка_190
            {
                get { return ToDecimal(Налог.Льгот387_2Осв != null ? Налог.Льгот387_2Осв.СумЛьг : null); }
            }

            public string Строка_200
            {
                get { return Налог.Льгот395 != null && Налог.Льгот395.КодНалЛьгот != null ? Налог.Льгот395.КодНалЛьгот : "0"; }
            }

            public decimal Строка_210
            {
                get { return ToDecimal(Налог.Льгот395 != null ? Налог.Льгот395.СумЛьг : null); }
            }

            public string Строка_220
            {
                get { return Налог.Льгот387_2УмСум != null && Налог.Льгот387_2УмСум.КодНалЛьгот != null ? Налог.Льгот387_2УмСум.КодНалЛьгот : "0"; }
            }

            public decimal Строка_230
            {
                get { return ToDecimal(Налог.Льгот387_2УмСум != null ? Налог.Льгот387_2УмСум.СумЛьг : null); }
            }

            public string Строка_240
            {
                get { return Налог.Льгот387_2СнСт != null && Налог.Льгот387_2СнСт.КодНалЛьгот != null ? Налог.Льгот387_2СнСт.КодНалЛьгот : "0"; }
            }

            public decimal Строка_250 { get { return ToDecimal(Налог.СумНалУплат); } }
        }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <summary>
        /// There is no XmlElement attribute, so the child element is matched by the property name
        /// ЗемНалНД.
        /// </summary>
        public ФайлДокументЗемНалНД ЗемНалНД { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНД
    {
        /// <summary>
        /// XmlElement on an array binds repeated СумПУ children that sit directly under ЗемНалНД,
        /// with no wrapping element.
        /// </summary>
        [XmlElement("СумПУ")]
        public ФайлДокументЗемНалНДСумПУ[] СумПУ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУ
    {
        /// <summary>
        /// The plots of this СумПУ bind the same flat way.
        /// </summary>
        [XmlElement("РасчПлатЗН")]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗН[] РасчПлатЗН { get; set; }

        /// <summary>
        /// Sums stay as text here and are parsed by the Раздел_1 lines.
        /// </summary>
        [XmlAttribute]
        public string НалИсчисл { get; set; }

        [XmlAttribute]
        public string АвПУКв1 { get; set; }

        [XmlAttribute]
        public string АвПУКв2 { get; set; }

        [XmlAttribute]
        public string АвПУКв3 { get; set; }

        [XmlAttribute]
        public string НалПУ { get; set; }

        [XmlAttribute]
        public string НалУмен { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗН
    {
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБаза ОпрНалБаза { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчисл СумНалИсчисл { get; set; }

        [XmlAttribute]
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНПерСтр ПерСтр { get; set; }

        /// <summary>
        /// XmlSerializer sets this flag when the ПерСтр attribute is present. Being XmlIgnore, the
        /// flag is never written as an attribute itself.
        /// </summary>
        [XmlIgnore]
        public bool ПерСтрSpecified { get; set; }

        /// <summary>
        /// Decimal attributes are parsed during deserialization. Text outside the XML decimal form
        /// therefore fails the whole Deserialize call, not just one line.
        /// </summary>
        [XmlAttribute]
        public decimal СтКадастрЗУ { get; set; }

        [XmlAttribute]
        public string ДоляЗУ { get; set; }

        [XmlAttribute]
        public decimal НалСтав { get; set; }
    }

    /// <summary>
    /// Attribute text "0", "1" or "2" maps to Item0, Item1 or Item2; any other text fails
    /// deserialization.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументЗемНалНДСумПУРасчПлатЗНПерСтр
    {
        [XmlEnum("0")]
        Item0,
        [XmlEnum("1")]
        Item1,
        [XmlEnum("2")]
        Item2,
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБаза
    {
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Сум Льгот387_2Сум { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Пл Льгот387_2Пл { get; set; }

        [XmlAttribute]
        public string НалБаза { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Сум
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумНеОбл1 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНОпрНалБазаЛьгот387_2Пл
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string ДоляПлЗУ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчисл
    {
        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2Осв Льгот387_2Осв { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот395 Льгот395 { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2УмСум Льгот387_2УмСум { get; set; }

        public ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2СнСт Льгот387_2СнСт { get; set; }

        [XmlAttribute]
        public string КолМесВлЗУ { get; set; }

        [XmlAttribute]
        public decimal Кв { get; set; }

        [XmlAttribute]
        public string СумНалИсчисл { get; set; }

        [XmlAttribute]
        public string КолМесЛьгот { get; set; }

        // Кл is optional: when absent it reads as 0.
        [XmlAttribute]
        public decimal Кл { get; set; }

        /// <summary>
        /// Set by XmlSerializer when Кл is present; Раздел_2 does not read it.
        /// </summary>
        [XmlIgnore]
        public bool КлSpecified { get; set; }

        [XmlAttribute]
        public string СумНалУплат { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2Осв
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот395
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2УмСум
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }

        [XmlAttribute]
        public string СумЛьг { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументЗемНалНДСумПУРасчПлатЗНСумНалИсчислЛьгот387_2СнСт
    {
        [XmlAttribute]
        public string КодНалЛьгот { get; set; }
    }
}
