/*
 * Reads a declaration XML stream into an object graph and exposes read-only views over it, tagged
 * with InCameralCheckName for check rules. Create hands the stream to XmlSerializer, which fills
 * Документ and the root attributes. ТитульныйЛист wraps the whole report, and Раздел1 wraps one
 * ИмущАв entry. These views turn string attributes into numbers and use "0" when a value is
 * missing. They are built anew on every property read and hold only a reference, so they always
 * reflect the current Документ.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_03_01
{
    [Serializable]
    [InCameralCheckName("ФАЙЛ")]
    [XmlRoot("Файл")]
    public class NO_IMUR_1_085_00_05_03_01 : AbstractDeclarationProxy<NO_IMUR_1_085_00_05_03_01>
    {
        [InCameralCheckName("ТитульныйЛист")]
        public ТитульныйЛист ТитульныйЛист
        {
            // Each read returns a fresh wrapper around this report rather than a cached copy.
            get { return new ТитульныйЛист(this); }
        }

        /// <summary>
        /// XmlIgnore keeps the serializer from treating this computed list as XML content.
        /// </summary>
        [InCameralCheckName("Разделы1")]
        [XmlIgnore]
        public List<Раздел1> Разделы1
        {
            get
            {
                // Yields one Раздел1 per ИмущАв entry, in document order, as a new list on each
                // read.
                return Документ.ИмущАв.Select(s => new Раздел1(s)).ToList();
            }
        }

        public static NO_IMUR_1_085_00_05_03_01 Create(Stream declarationContent)
        {
            var xs = new XmlSerializer(typeof(NO_IMUR_1_085_00_05_03_01));
            return (NO_IMUR_1_085_00_05_03_01)xs.Deserialize(declarationContent);
        }

        /// <summary>
        /// Rebuilds Разделы1 on every read. For example, sections with НалПУ "100" and a missing
        /// value give 100 + 0 = 100. The int Sum throws OverflowException if the total exceeds int
        /// range.
        /// </summary>
        public int Строка030Раздел1 => Разделы1.Sum(r => r.НалПУ);

        public NO_IMUR_1_085_00_05_03_01()
        {
            // Makes Документ non-null even on an instance that was not deserialized.
            документField = new ФайлДокумент();
        }

        private ФайлДокумент документField;

        /// <remarks/>
        [XmlElementAttribute("Документ")]
        public ФайлДокумент Документ
        {
            get
            {
                return this.документField;
            }
            set
            {
                this.документField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute("ИдФайл")]
        public string ИдФайл { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute("ВерсПрог")]
        public string ВерсПрог { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute("ВерсФорм")]
        public string ВерсФорм { get; set; }

    }

    public class ТитульныйЛист
    {
        private NO_IMUR_1_085_00_05_03_01 _otch;

        public ТитульныйЛист(NO_IMUR_1_085_00_05_03_01 otch)
        {
            _otch = otch;
        }

        [InCameralCheckName("ОтчетныйГод")]
        public double ОтчетныйГод
        {
            get
            {
                double result = 0;
                // Uses the current culture and never throws: "2023" gives 2023, while unparsable
                // text gives 0.
                double.TryParse(_otch.Документ.ОтчетГод, out result);
                return result;
            }
        }

        [InCameralCheckName("Период")]
        public double Период
        {
            // XmlConvert is culture-invariant and throws on malformed text. Only a missing value
            // becomes 0.
            get { return XmlConvert.ToDouble(_otch.Документ.Период ?? "0"); }
        }

    }

    public class Раздел1
    {
        private ФайлДокументСумНалПУ _sumnalpu;

        public Раздел1(ФайлДокументСумНалПУ sumnalpu)
        {
            _sumnalpu = sumnalpu;
        }

        [InCameralCheckName("КБК")]
        public string КБК { get { return _sumnalpu.КБК ?? "0"; } }

        [InCameralCheckName("ОКТМО")]
        public string ОКТМО { get { return _sumnalpu.ОКТМО ?? "0"; } }

        /// <summary>
        /// Throws on non-integer text or a value outside int range. A missing attribute gives 0.
        /// </summary>
        [InCameralCheckName("НалПУ")]
        public int НалПУ { get { return XmlConvert.ToInt32(_sumnalpu.НалПУ ?? "0"); } }

        [InCameralCheckName("Разделы2")]
        public List<Раздел2> Разделы2
        {
            get
            {
                // Select throws ArgumentNullException if the list was never set.
                return _sumnalpu.РасОбДеятРФ.Select(s => new Раздел2(s)).ToList();
            }
        }

        [InCameralCheckName("Разделы3")]
        public List<Раздел3> Разделы3
        {
            get
            {
                return _sumnalpu.РасОБНедИО.Select(s => new Раздел3(s)).ToList();
            }
        }
    }
}
