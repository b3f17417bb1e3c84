/*
 * Exposes an XML file whose root element is Файл through a tree of read-only wrapper classes, each
 * member tagged with the name that cameral-check rules use to find it. The serializer fills
 * Документ and the three root attributes. The section getters then wrap parts of that document in
 * new view objects on every read. Each wrapper keeps only a reference to its XML node and converts
 * on each property read. Missing strings become empty strings, missing numbers are parsed as "0"
 * with XmlConvert, and child collections are turned into lists of wrappers in source order.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_03_01
{
    using System;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.CameralCheckModel.Entities;
    using LANBEREL.Utility.Extensions;

    [System.SerializableAttribute()]
    [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Документ")]
    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    public partial class NO_NDPI_1_010_00_05_03_01 : AbstractDeclarationProxy<NO_NDPI_1_010_00_05_03_01>
    {
        /// <summary>
        /// Backing store for Документ. Every section getter reads it at call time, so a document
        /// assigned later is seen by sections requested after the assignment.
        /// </summary>
        private ФайлДокумент документField;

        /// <summary>
        /// Backing stores for the root attributes stay null unless the serializer finds the
        /// attribute or a caller sets it; no default is substituted here.
        /// </summary>
        private string идФайлField;

        private string версПрогField;

        private string версФормField;

        /// <summary>
        /// Титульный лист
        /// </summary>
        [InCameralCheckName("ТитульныйЛист")]
        public ТитульныйЛист ТитульныйЛист => new ТитульныйЛист(Документ);

        /// <summary>
        /// Раздел 1
        /// </summary>
        [InCameralCheckName("Раздел_1")]
        public Раздел_1 Раздел_1 => Документ.НДПИ.СумНалПУ.With(q => new Раздел_1(q));


        /// <summary>
        /// Разделы 2
        /// </summary>
        [InCameralCheckName("Разделы_2")]
        [XmlIgnore]
        public List<Раздел_2> Разделы_2 => Документ.НДПИ.ИсчУплНал.With(b => b.Select(q => new Раздел_2(q)).ToList()) ?? new List<Раздел_2>();

        /// <summary>
        /// Раздел 3
        /// </summary>
        [InCameralCheckName("Раздел_3")]
        public Раздел_3 Раздел_3 => Документ.НДПИ.With(a => a.СтоимЕдДПИ.With(q => new Раздел_3(q)));

        /// <summary>
        ///  Разделы 4
        /// </summary>
        [InCameralCheckName("Разделы_4")]
        [XmlIgnore]
        public List<Раздел_4> Разделы_4 => Документ.НДПИ.With(a => a.ИсчУплНалУг.Select(q => new Раздел_4(q)).ToList()) ?? new List<Раздел_4>();

        /// <summary>
        /// The root starts with an empty document so that section getters reading Документ have an
        /// object to work on when no document element has been assigned yet; the serializer sets
        /// Документ again once it reads the element.
        /// </summary>
        public NO_NDPI_1_010_00_05_03_01()
        {
            this.документField = new ФайлДокумент();
        }
        
        /// <summary>
        /// Maps to the child element Документ of Файл. The setter swaps the reference, so wrappers
        /// built before a swap still point to the document they were given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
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
        
        /// <summary>
        /// The three root attributes are kept as raw strings, with no parsing or format check,
        /// unlike the numeric values read further down the tree.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ИдФайл")]
        public string ИдФайл
        {
            get
            {
                return this.идФайлField;
            }
            set
            {
                this.идФайлField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ВерсПрог")]
        public string ВерсПрог
        {
            get
            {
                return this.версПрогField;
            }
            set
            {
                this.версПрогField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ВерсФорм")]
        public string ВерсФорм
        {
            get
            {
                return this.версФормField;
            }
            set
            {
                this.версФормField = value;
            }
        }
    }

    /// <summary>
    /// Титульный лист
    /// </summary>
    public class ТитульныйЛист
    {
        /// <summary>
        /// Holds the document itself, not a copy, so every property reads the value as it stands at
        /// the moment of the call.
        /// </summary>
        private ФайлДокумент _ndpi;

        /// <summary>
        /// Stores the reference without a null check, so a null document only fails when one of the
        /// properties below is read.
        /// </summary>
        public ТитульныйЛист(ФайлДокумент ndpi)
        {
            _ndpi = ndpi;
        }

        /// <summary>
        /// String fields return an empty string for a missing value, so checks compare against ""
        /// and never receive null.
        /// </summary>
        [InCameralCheckName("КНД")]
        public string КНД => _ndpi.КНД ?? string.Empty;

        [InCameralCheckName("ДатаДок")]
        public string ДатаДок => _ndpi.ДатаДок ?? string.Empty;

        [InCameralCheckName("Период")]
        public string Период => _ndpi.Период ?? string.Empty;

        [InCameralCheckName("ОтчетныйГод")]
        public int ОтчетныйГод { get
            {
                // TryParse leaves zero in a when the year is missing or not a whole number, so a
                // year of 0 means "not given or unreadable" and never raises an error. For example
                // "2019" gives 2019 and "19г" gives 0.
                int a = 0;
                // int.TryParse also accepts surrounding whitespace and a leading sign, so " 2019 "
                // gives 2019, "-1" gives -1 and a null year gives 0.
                int.TryParse(_ndpi.ОтчетГод, out a);
                return a;
            } }

        [InCameralCheckName("КодНО")]
        public string КодНО => _ndpi.КодНО ?? string.Empty;

        [InCameralCheckName("НомКорр")]
        public string НомКорр => _ndpi.НомКорр ?? string.Empty;

        [InCameralCheckName("ПоМесту")]
        public string ПоМесту => _ndpi.ПоМесту ?? string.Empty;
    }
    /// <summary>
    ///    Раздел 1
    /// </summary>
    public class Раздел_1
    {
        /// <summary>
        /// The Раздел_1 wrapper holds the СумНалПУ node itself; nothing is copied or cached.
        /// </summary>
        private ФайлДокументНДПИСумНалПУ _sumNal;

        public Раздел_1(ФайлДокументНДПИСумНалПУ sumNal)
        {
            _sumNal = sumNal;
        }

        /// <summary>
        /// The list is rebuilt on each read, one wrapper per СумПУ entry in source order. Adding to
        /// or removing from the returned list never changes the document, and two reads give two
        /// different list objects.
        /// </summary>
        [InCameralCheckName("Строки010_030")]
        public List<ГруппаСтрокРаздел_1> Раздел1Строки => _sumNal.СумПУ.Select(s => new ГруппаСтрокРаздел_1(s)).ToList();
    }

    public class ГруппаСтрокРаздел_1
    {
        private ФайлДокументНДПИСумНалПУСумПУ _sumPu;

        public ГруппаСтрокРаздел_1(ФайлДокументНДПИСумНалПУСумПУ sumPu)
        {
            _sumPu = sumPu;
        }

        [InCameralCheckName("Строка010")]
        public string Строка010 => _sumPu.КБК ?? string.Empty;

        [InCameralCheckName("Строка020")]
        public string Строка020 => _sumPu.ОКТМО ?? string.Empty;

        [InCameralCheckName("Строка030")]
        public string Строка030 => _sumPu.НалПУ ?? string.Empty;

    }
    /// <summary>
    /// Раздел 2 
    /// </summary>
    public class Раздел_2
    {
        private ФайлДокументНДПИИсчУплНал _isluplNal;

        /// <summary>
        /// The root creates one Раздел_2 per ИсчУплНал item, so rules see one object per reported
        /// mineral entry in the order of the XML.
        /// </summary>
        public Раздел_2(ФайлДокументНДПИИсчУплНал isluplNal)
        {
            _isluplNal = isluplNal;
        }
        /// <summary>
        /// A new ДанДПИ wrapper is produced by With on each read, so it always reflects the current
        /// ДанДПИ node.
        /// </summary>
        [InCameralCheckName("ДанДПИ")]
        public ДанДПИ ДанДПИ => _isluplNal.ДанДПИ.With(a => new ДанДПИ(a));

        /// <summary>
        /// Строки 010–030 expose the code, КБК and ОКЕИ values unchanged as strings, with missing
        /// values read as "".
        /// </summary>
        [InCameralCheckName("Строка010")]
        public string Строка010 => _isluplNal.КодДПИ ?? string.Empty;

        [InCameralCheckName("Строка020")]
        public string Строка020 => _isluplNal.КБК ?? string.Empty;

        [InCameralCheckName("Строка030")]
        public string Строка030 => _isluplNal.ОКЕИ ?? string.Empty;
        /// <summary>
        /// The XML number format is used, not the current culture, so a decimal point is always
        /// expected: "12.5" gives 12.5 on any machine, while "12,5" throws FormatException instead
        /// of falling back to zero. Only a missing value becomes 0.
        /// </summary>
        [InCameralCheckName("СтоимЕдДПИ")]
        public double СтоимЕдДПИ => XmlConvert.ToDouble(_isluplNal.СтоимЕдДПИ ?? "0");
        [InCameralCheckName("ДоляДрМетДПИ")]
        public double ДоляДрМетДПИ => XmlConvert.ToDouble(_isluplNal.ДоляДрМетДПИ ?? "0");
        [InCameralCheckName("КолРеалДПИ")]
        public double КолРеалДПИ => XmlConvert.ToDouble(_isluplNal.КолРеалДПИ ?? "0");
        [InCameralCheckName("ВырРеалДПИ")]
        public double ВырРеалДПИ => XmlConvert.ToDouble(_isluplNal.ВырРеалДПИ ?? "0");
        /// <summary>
        /// НалБаза and НалИсчисл are read as Int32, so a value with a fraction such as "100.5", or
        /// a value above 2147483647, throws instead of being rounded.
        /// </summary>
        [InCameralCheckName("НалБаза")]
        public int НалБаза => XmlConvert.ToInt32(_isluplNal.НалБаза ?? "0");
        /// <summary>
        /// НалВыч is read as a double, so a value such as "100.5" is accepted here, while the same
        /// text in НалБаза or НалИсчисл would throw.
        /// </summary>
        [InCameralCheckName("НалВыч")]
        public double НалВыч => XmlConvert.ToDouble(_isluplNal.НалВыч ?? "0");
        [InCameralCheckName("НалИсчисл")]
        public int НалИсчисл => XmlConvert.ToInt32(_isluplNal.НалИсчисл ?? "0");
    }
    /// <summary>
    /// ДанДПИ adds one level of nesting: it only turns its ДанДПИУч items into a list of wrappers.
    /// </summary>
    public class ДанДПИ
    {
        private ФайлДокументНДПИИсчУплНалДанДПИ _dandpi;

        public ДанДПИ(ФайлДокументНДПИИсчУплНалДанДПИ dandpi)
        {
            _dandpi = dandpi;
        }

        [InCameralCheckName("ДанДПИУч")]
        public List<ДанДПИУч> ДанДПИУч => _dandpi.ДанДПИУч.Select(s => new ДанДПИУч(s)).ToList();

    }

    /// <summary>
    /// One licence-level block. Its two lists are rebuilt from the node on each read, and the
    /// remaining values are strings with "" for missing.
    /// </summary>
    public class ДанДПИУч
    {
        private ФайлДокументНДПИИсчУплНалДанДПИДанДПИУч _danDPIUch;

        public ДанДПИУч(ФайлДокументНДПИИсчУплНалДанДПИДанДПИУч dandpiuCH)
        {
            _danDPIUch = dandpiuCH;
        }

        [InCameralCheckName("КолДПИОсн")]
        public List<КолДПИОсн> КолДПИОсн => _danDPIUch.КолДПИОсн.Select(s => new КолДПИОсн(s)).ToList();

        /// <summary>
        /// The Коэф items are plain strings, so each one is wrapped in its own Коэф object and
        /// keeps its position from the source.
        /// </summary>
        [InCameralCheckName("КоэфЛист")]
        public List<Коэф> КоэфЛист => _danDPIUch.Коэф.Select(s => new Коэф(s)).ToList();

        [InCameralCheckName("ОКТМО")]
        public string ОКТМО => _danDPIUch.ОКТМО ?? string.Empty;

        [InCameralCheckName("СерЛицНерд")]
        public string СерЛицНерд => _danDPIUch.СерЛицНерд ?? string.Empty;


        [InCameralCheckName("НомЛицНедр")]
        public string НомЛицНедр => _danDPIUch.НомЛицНедр ?? string.Empty;

        [InCameralCheckName("ВидЛицНерд")]
        public string ВидЛицНерд => _danDPIUch.ВидЛицНерд ?? string.Empty;
    }
    public class Коэф
    {
        private string _kof;

        /// <summary>
        /// Wraps one raw coefficient string; each item of the Коэф collection becomes its own
        /// object so rules can address it by check name.
        /// </summary>
        public Коэф(string kof)
        {
            _kof = kof;
        }

        /// <summary>
        /// A null item reads as 0 and "1.2" gives 1.2. Values are parsed with the XML number format
        /// regardless of culture.
        /// </summary>
        [InCameralCheckName("КоэфДоб")]
        public double КоэфДоб => XmlConvert.ToDouble(_kof ?? "0");
    }
    public class КолДПИОсн
    {
        private ФайлДокументНДПИИсчУплНалДанДПИДанДПИУчКолДПИОсн _koldpiosn;

        public КолДПИОсн(ФайлДокументНДПИИсчУплНалДанДПИДанДПИУчКолДПИОсн koldpiosn)
        {
            _koldpiosn = koldpiosn;
        }

        /// <summary>
        /// КодОснов is returned as given, with "" for missing, so rules can match it against codes
        /// as text.
        /// </summary>
        [InCameralCheckName("КодОснов")]
        public string КодОснов => _koldpiosn.КодОснов ?? string.Empty;

        /// <summary>
        /// Quantities keep their fraction as a double, unlike НалБаза in Раздел_2.
        /// </summary>
        [InCameralCheckName("КолДПИ")]
        public double КолДПИ => XmlConvert.ToDouble(_koldpiosn.КолДПИ ?? "0");
    }
    /// <summary>
    /// Раздел_3 wraps the СтоимЕдДПИ node and builds each of its two subsection wrappers through
    /// With on every read.
    /// </summary>
    public class Раздел_3
    {
            private ФайлДокументНДПИСтоимЕдДПИ _rashEDPI;

        public Раздел_3(ФайлДокументНДПИСтоимЕдДПИ rashEDPI)
        {
            _rashEDPI = rashEDPI;
        }

        /// <summary>
        /// Подраздел_3_1 comes from СумРасхДПИОбщ and Подраздел_3_2 comes from СумРасхДПИОтд; the
        /// two are independent of each other.
        /// </summary>
        [InCameralCheckName("Подраздел_3_1")]
        public Подраздел_3_1 Подраздел_3_1 => _rashEDPI.СумРасхДПИОбщ.With(a => new Подраздел_3_1(a));

        [InCameralCheckName("Подраздел_3_2")]
        public Подраздел_3_2 Подраздел_3_2 => _rashEDPI.СумРасхДПИОтд.With(s => new Подраздел_3_2(s));
    }

    /// <summary>
    /// Every value here is a double parsed with XmlConvert. A missing element and an explicit "0"
    /// both read as 0, so a rule cannot tell them apart through this class.
    /// </summary>
    public class Подраздел_3_1
    {
        private ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОбщ _sumRasHOb;

        public Подраздел_3_1(ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОбщ sumRasHOb)
        {
            _sumRasHOb = sumRasHOb;
        }

        /// <summary>
        /// For example, "1500.75" gives 1500.75, while a comma decimal separator throws rather than
        /// reading as 0.
        /// </summary>
        [InCameralCheckName("ПрРасхДобПер")]
        public double ПрРасхДобПер => XmlConvert.ToDouble(_sumRasHOb.ПрРасхДобПер ?? "0");

        [InCameralCheckName("ОстНПНачПер")]
        public double ОстНПНачПер => XmlConvert.ToDouble(_sumRasHOb.ОстНПНачПер ?? "0");

        [InCameralCheckName("ОстНПКонПер")]
        public double ОстНПКонПер => XmlConvert.ToDouble(_sumRasHOb.ОстНПКонПер ?? "0");

        [InCameralCheckName("ПрРасхДПИПер")]
        public double ПрРасхДПИПер => XmlConvert.ToDouble(_sumRasHOb.ПрРасхДПИПер ?? "0");

        [InCameralCheckName("ВнереалРасхДПИ")]
        public double ВнереалРасхДПИ => XmlConvert.ToDouble(_sumRasHOb.ВнереалРасхДПИ ?? "0");

        [InCameralCheckName("КосвРасхДПИ")]
        public double КосвРасхДПИ => XmlConvert.ToDouble(_sumRasHOb.КосвРасхДПИ ?? "0");

        [InCameralCheckName("КосвРасхДр")]
        public double КосвРасхДр => XmlConvert.ToDouble(_sumRasHOb.КосвРасхДр ?? "0");

        [InCameralCheckName("ПрРасхПерОбщ")]
        public double ПрРасхПерОбщ => XmlConvert.ToDouble(_sumRasHOb.ПрРасхПерОбщ ?? "0");

        [InCameralCheckName("КосвИнРасхПер")]
        public double КосвИнРасхПер => XmlConvert.ToDouble(_sumRasHOb.КосвИнРасхПер ?? "0");

        [InCameralCheckName("РасхОбщДобПер")]
        public double РасхОбщДобПер => XmlConvert.ToDouble(_sumRasHOb.РасхОбщДобПер ?? "0");
    }
    /// <summary>
    /// Подраздел_3_2 exposes the per-type rows as Р3Строки wrappers together with the unit code
    /// ОКЕИ shared by them.
    /// </summary>
    public class Подраздел_3_2
    {
        private ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтд _sumRasHOt;

        public Подраздел_3_2(ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтд sumRasHOt)
        {
            _sumRasHOt = sumRasHOt;
        }


        /// <summary>
        /// Строки 02_
        /// </summary>
        [InCameralCheckName("Р3Строки")]
        public List<Р3Строки> Раздел1Строки => _sumRasHOt.СумРасхДПИВид.Select(s => new Р3Строки(s)).ToList();

        /// <summary>
        /// ОКЕИ is a string with "" for missing, so it is available even when the row list is
        /// empty.
        /// </summary>
        [InCameralCheckName("ОКЕИ")]
        public string ОКЕИ => _sumRasHOt.ОКЕИ ?? string.Empty;

    }

    /// <summary>
    /// Р3Строки wraps one СумРасхДПИВид row: the code stays a string and the three amounts are
    /// parsed as doubles.
    /// </summary>
    public class Р3Строки
    {
        private ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИВид _sumRasHOt;

        public Р3Строки(ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИВид sumRasHOt)
        {
            _sumRasHOt = sumRasHOt;
        }

        [InCameralCheckName("КодДПИ")]
        public string КодДПИ => _sumRasHOt.КодДПИ ?? string.Empty;

        [InCameralCheckName("КоличДПИ")]
        public double КоличДПИ => XmlConvert.ToDouble(_sumRasHOt.КоличДПИ ?? "0");

        /// <summary>
        /// The share is returned exactly as written. For example, "0.25" gives 0.25; nothing here
        /// rescales or checks it against the other rows.
        /// </summary>
        [InCameralCheckName("ДоляДПИОбщКол")]
        public double ДоляДПИОбщКол => XmlConvert.ToDouble(_sumRasHOt.ДоляДПИОбщКол ?? "0");

        /// <summary>
        /// A missing amount reads as 0, so summing СумРасхДобПИ over all rows counts absent rows as
        /// zero.
        /// </summary>
        [InCameralCheckName("СумРасхДобПИ")]
        public double СумРасхДобПИ => XmlConvert.ToDouble(_sumRasHOt.СумРасхДобПИ ?? "0");
    }

    /// <summary>
    /// The root creates one Раздел_4 per ИсчУплНалУг item. Its strings default to "" and its three
    /// subsections are built through With from the matching nodes on each read.
    /// </summary>
    public class Раздел_4
    {
        private ФайлДокументНДПИИсчУплНалУг _ischNalUg;

        public Раздел_4(ФайлДокументНДПИИсчУплНалУг ischNalUg)
        {
            _ischNalUg = ischNalUg;
        }

        /// <summary>
        /// Строка010 carries the КБК of this item, and the licence fields below are passed through
        /// as strings without validation.
        /// </summary>
        [InCameralCheckName("Строка010")]
        public string Строка010 => _ischNalUg.КБК ?? string.Empty;

        [InCameralCheckName("СерЛицНедр")]
        public string СерЛицНедр => _ischNalUg.СерЛицНедр ?? string.Empty;

        [InCameralCheckName("НомЛицНедр")]
        public string НомЛицНедр => _ischNalUg.НомЛицНедр ?? string.Empty;

        [InCameralCheckName("ВидЛицНедр")]
        public string ВидЛицНедр => _ischNalUg.ВидЛицНедр ?? string.Empty;

        [InCameralCheckName("ОКЕИ")]
        public string ОКЕИ => _ischNalUg.ОКЕИ ?? string.Empty;

        /// <summary>
        /// Подраздел_4_1, Подраздел_4_2 and Подраздел_4_3 are built from ДанДПИУг, РасчНалУпл and
        /// РасчНалВыч respectively. Each read gives a new wrapper around the current node.
        /// </summary>
        [InCameralCheckName("Подраздел_4_1")]
        public Подраздел_4_1 Подраздел_4_1 => _ischNalUg.ДанДПИУг.With(a => new Подраздел_4_1(a));

        [InCameralCheckName("Подраздел_4_2")]
        public Подраздел_4_2 Подраздел_4_2 => _ischNalUg.РасчНалУпл.With(a => new Подраздел_4_2(a));

        [InCameralCheckName("Подраздел_4_3")]
        public Подраздел_4_3 Подраздел_4_3 => _ischNalUg.РасчНалВыч.With(a => new Подраздел_4_3(a));
    }
}
