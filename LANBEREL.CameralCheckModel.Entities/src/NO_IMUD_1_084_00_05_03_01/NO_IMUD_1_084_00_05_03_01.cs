/*
 * Loads a property-tax declaration from XML and exposes read-only views over it: a title-page
 * view, a list of section-1 wrappers built from Документ.ИмущНД, and under each of those the
 * section-2 and section-3 wrappers built from its nested collections. The wrappers keep only a
 * reference to the deserialized objects and recompute every value on each read. Each read turns
 * the stored string into an int, double or string, with a null value read as "0". Nothing is
 * cached, so every collection getter builds fresh wrapper lists and sees any later change to the
 * underlying objects.
 */
#pragma warning disable 1591

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01 {
    using System.Linq;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using LANBEREL.CameralCheckModel.Attributes;
    using System.IO;
    [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("ФАЙЛ")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    public partial class NO_IMUD_1_084_00_05_03_01 : AbstractDeclarationProxy<NO_IMUD_1_084_00_05_03_01> {
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("ТитульныйЛист")]
        public ТитульныйЛист ТитульныйЛист
        {
            get
            {
                // A new view is built on each access; it stores this declaration and reads
                // Документ only when one of its properties is read.
                return new ТитульныйЛист(this);
            }
        }

        /// <summary>
        /// XmlIgnore keeps the serializer from trying to read or write this computed list.
        /// </summary>
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Разделы1")]
        [System.Xml.Serialization.XmlIgnore]
        public List<Раздел1> Разделы1
        {
            // One Раздел1 is created per ИмущНД entry, in document order; if ИмущНД is null,
            // Enumerable.Select throws ArgumentNullException.
            get { return Документ.ИмущНД.Select(s => new Раздел1(s)).ToList(); }
        }


        /// <summary>
        /// Reads the XML from the stream's current position; the stream is neither rewound nor
        /// disposed here, so the caller keeps ownership of it.
        /// </summary>
        public static NO_IMUD_1_084_00_05_03_01 Create(Stream declarationContent)
        {
            // A new XmlSerializer is created on every call; malformed XML or a root element other
            // than Файл makes Deserialize throw InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(NO_IMUD_1_084_00_05_03_01));
            return (NO_IMUD_1_084_00_05_03_01)serializer.Deserialize(declarationContent);
        }
        

        public int Строка030И040Раздел1
        {
            // Adds the НалПУ of every section 1, rebuilding the list on each call: sections with
            // "1200" and "300" give 1500, no sections give 0, and int Sum throws OverflowException
            // if the total exceeds int.MaxValue.
            get { return Разделы1.Sum(r => r.НалПУ); }
        }

        private ФайлДокумент документField;
        
        private string идФайлField;
        
        private string версПрогField;
        
        private ФайлВерсФорм версФормField;
        
        public NO_IMUD_1_084_00_05_03_01() {
            // The default constructor runs before XmlSerializer fills the properties, so Документ
            // is non-null even when the XML has no such element.
            this.документField = new ФайлДокумент();
        }
        
        public ФайлДокумент Документ {
            get {
                return this.документField;
            }
            set {
                this.документField = value;
            }
        }
        
        /// <summary>
        /// ИдФайл, ВерсПрог and ВерсФорм are written as attributes of the root element, not as
        /// child elements.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдФайл {
            get {
                return this.идФайлField;
            }
            set {
                this.идФайлField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог {
            get {
                return this.версПрогField;
            }
            set {
                this.версПрогField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм {
            get {
                return this.версФормField;
            }
            set {
                this.версФормField = value;
            }
        }
    }

    public class ТитульныйЛист
    {
        /// <summary>
        /// Holds the declaration this title page reads from; every property goes through its
        /// Документ.
        /// </summary>
        private NO_IMUD_1_084_00_05_03_01 _otch;
        public ТитульныйЛист(NO_IMUD_1_084_00_05_03_01 otch)
        {
            _otch = otch;
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("ОтчетныйГод")]
        public int ОтчетныйГод
        {
            get
            {
                // TryParse makes a null or non-numeric ОтчетГод yield 0 instead of throwing: "abc"
                // gives 0, "12" gives 12.
                int othod = 0;
                int.TryParse(_otch.Документ.ОтчетГод, out othod);
                return othod;
            }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Период")]
        public int Период
        {
            get
            {
                // Only null becomes "0"; any other text that is not an integer makes
                // XmlConvert.ToInt32 throw FormatException, which differs from ОтчетныйГод.
                return System.Xml.XmlConvert.ToInt32(_otch.Документ.Период ?? "0");
            }
        }
    }

    public class Раздел1
    {
        /// <summary>
        /// The single ИмущНД entry this section reads; all getters go straight to it.
        /// </summary>
        private ФайлДокументСумНалПУ _sumnalpu;
        public Раздел1(ФайлДокументСумНалПУ sumnalpu)
        {
            _sumnalpu = sumnalpu;
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("КБК")]
        public string КБК
        {
            // A missing КБК comes back as the string "0", not null, so callers can compare it
            // without a null check.
            get { return _sumnalpu.КБК ?? "0"; }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("ОКТМО")]
        public string ОКТМО
        {
            get { return _sumnalpu.ОКТМО ?? "0"; }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("НалПУ")]
        public int НалПУ
        {
            // XmlConvert.ToInt32 parses with XML rules, independent of culture; this value is what
            // Строка030И040Раздел1 sums.
            get { return System.Xml.XmlConvert.ToInt32(_sumnalpu.НалПУ ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Разделы2")]
        public List<Раздел2> Разделы2
        {
            // One Раздел2 per РасОбДеятРФ entry; a null collection throws ArgumentNullException.
            get { return _sumnalpu.РасОбДеятРФ.Select(s=>new Раздел2(s)).ToList(); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Разделы3")]
        public List<Раздел3> Разделы3
        {
            // Same pattern as Разделы2, applied to the РасОБНедИО collection.
            get { return _sumnalpu.РасОБНедИО.Select(s => new Раздел3(s)).ToList(); }
        }
    }


    public class Раздел2
    {
        /// <summary>
        /// The single РасОб entry this section reads; every line value below is read from it.
        /// </summary>
        private ФайлДокументСумНалПУРасОб _rasOb;
        public Раздел2(ФайлДокументСумНалПУРасОб rasOb)
        {
            _rasOb = rasOb;
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("ВидИмущ")]
        public int ВидИмущ
        {
            get
            {
                // Falls back to 0 for a null or non-numeric ВидИмущ rather than throwing.
                int vi = 0;
                int.TryParse(_rasOb.ВидИмущ, out vi);
                return vi;
            }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка020_3")]
        public int Строка020_3
        {
            // Only the final attribute defaults to "0"; if ДанРас, СтоимМес or ОстСтом0101 is
            // absent the chain throws NullReferenceException. The _3 properties read СтОстОН and
            // the _4 properties read СтЛьгИмущ.
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0101.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка020_4")]
        public int Строка020_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0101.СтЛьгИмущ ?? "0"); }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка030_3")]
        public int Строка030_3
        {
            // Each following pair advances one element, so Строка030 reads ОстСтом0102 and so on
            // through Строка130, which reads ОстСтом0112.
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0102.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка030_4")]
        public int Строка030_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0102.СтЛьгИмущ ?? "0"); }
        }


        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка040_3")]
        public int Строка040_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0103.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка040_4")]
        public int Строка040_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0103.СтЛьгИмущ ?? "0"); }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка050_3")]
        public int Строка050_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0104.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка050_4")]
        public int Строка050_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0104.СтЛьгИмущ ?? "0"); }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка060_3")]
        public int Строка060_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0105.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка060_4")]
        public int Строка060_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0105.СтЛьгИмущ ?? "0"); }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка070_3")]
        public int Строка070_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0106.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка070_4")]
        public int Строка070_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0106.СтЛьгИмущ ?? "0"); }
        }
        
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка080_3")]
        public int Строка080_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0107.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка080_4")]
        public int Строка080_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0107.СтЛьгИмущ ?? "0"); }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка090_3")]
        public int Строка090_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0108.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка090_4")]
        public int Строка090_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0108.СтЛьгИмущ ?? "0"); }
        }
        
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка100_3")]
        public int Строка100_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0109.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка100_4")]
        public int Строка100_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0109.СтЛьгИмущ ?? "0"); }
        }
        
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка110_3")]
        public int Строка110_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0110.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка110_4")]
        public int Строка110_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0110.СтЛьгИмущ ?? "0"); }
        }
        
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка120_3")]
        public int Строка120_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0111.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка120_4")]
        public int Строка120_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0111.СтЛьгИмущ ?? "0"); }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка130_3")]
        public int Строка130_3
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0112.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка130_4")]
        public int Строка130_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом0112.СтЛьгИмущ ?? "0"); }
        }
        
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка140_3")]
        public int Строка140_3
        {
            // Строка140 breaks the sequence and reads ОстСтом3112 instead of a thirteenth numbered
            // element.
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом3112.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка140_4")]
        public int Строка140_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ОстСтом3112.СтЛьгИмущ ?? "0"); }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("СтрокаНед_3")]
        public int СтрокаНед_3
        {
            // Reads the ВтчНедИм element of СтоимМес with the same СтОстОН/СтЛьгИмущ pair as the
            // numbered lines.
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ВтчНедИм.СтОстОН ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("СтрокаНед_4")]
        public int СтрокаНед_4
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.ВтчНедИм.СтЛьгИмущ ?? "0"); }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка150")]
        public int Строка150
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтИмущ ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка160")]
        public string Строка160
        {
            // Returned as text without parsing, so any code value passes through unchanged; null
            // becomes "0".
            get { return _rasOb.ДанРас.КодНалЛьг ?? "0"; }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка170")]
        public int Строка170
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтИмущНеобл ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка180")]
        public double Строка180
        {
            get
            {
                // Converts a share written as "numerator/denominator" to a fraction: "1/4" gives
                // 0.25, null or exactly "0" gives 0.
                string doli = _rasOb.ДанРас.ДолСт ?? "0";
                if (doli != "0")
                {
                    // Text other than "0" with no slash leaves a single element, and reading
                    // doliArr[1] then throws IndexOutOfRangeException.
                    string[] doliArr = doli.Split('/');
                    double chis = System.Xml.XmlConvert.ToDouble(doliArr[0]);
                    double znam = System.Xml.XmlConvert.ToDouble(doliArr[1]);
                    // Division is in double, so a zero denominator such as "1/0" yields positive
                    // infinity instead of an exception.
                    return chis / znam;
                }
                else
                {
                    return 0;
                }
            }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка190")]
        public int Строка190
        {
            // Unlike the lines around it, the tax base comes from НалПер, not ДанРас.
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.НалПер.НалБаза ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка200")]
        public string Строка200
        {
            get { return _rasOb.ДанРас.КодЛгПНС ?? "0"; }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка210")]
        public double Строка210
        {
            get { return System.Xml.XmlConvert.ToDouble(_rasOb.ДанРас.НалСтав ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка220")]
        public int Строка220
        {
            // Строка220, 230, 250 and 260 all read integer attributes from НалПер and default a
            // missing one to 0.
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.НалПер.СумНалИсчисл ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка230")]
        public int Строка230
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.НалПер.СумАвИсчисл ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка240")]
        public string Строка240
        {
            // A code kept as text like Строка160 and Строка200; null comes back as "0".
            get { return _rasOb.НалПер.КодЛгУмен ?? "0"; }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка250")]
        public int Строка250
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.НалПер.СумЛгУмен ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка260")]
        public int Строка260
        {
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.НалПер.СумНалПред ?? "0"); }
        }
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка270")]
        public int Строка270
        {
            // СтОстВс sits directly under СтоимМес rather than inside one of its ОстСтом elements,
            // but an absent ДанРас or СтоимМес still throws NullReferenceException.
            get { return System.Xml.XmlConvert.ToInt32(_rasOb.ДанРас.СтоимМес.СтОстВс ?? "0"); }
        }
    }
}

#pragma warning restore 1591
