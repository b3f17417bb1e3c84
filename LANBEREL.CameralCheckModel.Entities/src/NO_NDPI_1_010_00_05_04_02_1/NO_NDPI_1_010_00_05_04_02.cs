/*
 * Exposes a deserialized XML declaration with root element Файл through read-only wrapper objects,
 * each property labelled by an InCameralCheckName attribute. The root class holds the document and
 * three file attributes. Its labelled properties build fresh wrapper lists from the collections
 * under Документ.НДПИ on every read. Wrappers nest the way the data does: Раздел_3 wraps an
 * ИсчНалГаз entry and yields Раздел_31 per ПокРасчНал, which yields Раздел_311, which in turn
 * yields Разделы_311Строки. Each wrapper only holds the source object passed to its constructor. A
 * missing text value becomes an empty string, or "0" before numeric parsing.
 */
using LANBEREL.CameralCheckModel.Attributes;
using System;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using System.Linq;
using System.Collections.Generic;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02_1
{
    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    [Serializable]
    [InCameralCheckName("Документ")]
    public partial class NO_NDPI_1_010_00_05_04_02 : AbstractDeclarationProxy<NO_NDPI_1_010_00_05_04_02>
    {
        /// <summary>
        /// Backing store for Документ. The constructor fills it, so the computed sections can be
        /// read at once on a new instance.
        /// </summary>
        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private ФайлВерсФорм версФормField;

        /// <summary>
        /// Built anew around the current Документ on each read. The property is get-only and is not
        /// a collection, so XmlSerializer does not write it and it needs no XmlIgnore, unlike the
        /// lists below.
        /// </summary>
        [InCameralCheckName("ТитульныйЛист")]
        public ТитульныйЛист ТитульныйЛист => new ТитульныйЛист(Документ);

        /// <summary>
        /// Each read runs Select over СумНалПУ and returns a new list of new wrappers, so two reads
        /// never return the same list instance. A null СумНалПУ makes Select throw
        /// ArgumentNullException, and a null Документ or НДПИ throws NullReferenceException.
        /// XmlIgnore keeps XmlSerializer away from these wrapper types, which have no parameterless
        /// constructor. The other section lists below follow the same pattern over their own НДПИ
        /// collections.
        /// </summary>
        [InCameralCheckName("Р_1Строки")]
        [XmlIgnore]
        public List<Р_1Строки> Р_1Строки => Документ.НДПИ.СумНалПУ.Select(s => new Р_1Строки(s)).ToList();

        [InCameralCheckName("Секции_2")]
        [XmlIgnore]
        public List<Секция_2> Секции_2 => Документ.НДПИ.ИсчНалНефт.Select(s => new Секция_2(s)).ToList();

        [InCameralCheckName("Разделы_3")]
        [XmlIgnore]
        public List<Раздел_3> Разделы_3 => Документ.НДПИ.ИсчНалГаз.Select(s => new Раздел_3(s)).ToList();

        [InCameralCheckName("Разделы_4")]
        [XmlIgnore]
        public List<Раздел_4> Разделы_4 => Документ.НДПИ.ИсчУплНалНов.Select(s => new Раздел_4(s)).ToList();

        [InCameralCheckName("Разделы_5")]
        [XmlIgnore]
        public List<Раздел_5> Разделы_5 => Документ.НДПИ.ИсчУплНалИскл.Select(s => new Раздел_5(s)).ToList();

        /// <summary>
        /// A single section rather than a list, produced by passing СтоимЕдДПИ to the With
        /// extension from LANBEREL.Utility.Extensions.
        /// </summary>
        [InCameralCheckName("Раздел_6")]
        [XmlIgnore]
        public Раздел_6 Раздел_6 => Документ.НДПИ.СтоимЕдДПИ.With(s => new Раздел_6(s));

        [InCameralCheckName("Разделы_7")]
        [XmlIgnore]
        public List<Раздел_7> Разделы_7 => Документ.НДПИ.ИсчУплНалУг.Select(s => new Раздел_7(s)).ToList();

        /// <summary>
        /// Starts with an empty ФайлДокумент. The Документ setter accepts any value, including
        /// null, without a check, and every computed section depends on it.
        /// </summary>
        public NO_NDPI_1_010_00_05_04_02()
        {
            this.документField = new ФайлДокумент();
        }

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
        /// ИдФайл, ВерсПрог and ВерсФорм are written as XML attributes on the Файл element, not as
        /// child elements.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм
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
    /// Flattens header values of one ФайлДокумент into strings and one int, reading the document on
    /// every property access.
    /// </summary>
    public class ТитульныйЛист
    {
        private ФайлДокумент _ndpi;
        public ТитульныйЛист(ФайлДокумент ndpi)
        {
            _ndpi = ndpi;
        }

        /// <summary>
        /// The ?? fallback applies to the string ToString returns, not to КНД itself. Период,
        /// ПоМесту and the other ToString-based properties in this file work the same way.
        /// </summary>
        [InCameralCheckName("КНД")]
        public string КНД => _ndpi.КНД.ToString() ?? string.Empty;

        [InCameralCheckName("ДатаДок")]
        public string ДатаДок => _ndpi.ДатаДок ?? string.Empty;

        [InCameralCheckName("Период")]
        public string Период => _ndpi.Период.ToString() ?? string.Empty;

        [InCameralCheckName("ОтчетныйГод")]
        public int ОтчетныйГод
        {
            // int.TryParse uses the default integer style and the current culture. " 17 " gives
            // 17, while null, "" or "1x" give 0, because TryParse sets the out value to 0 whenever
            // parsing fails.
            get
            {
                int retVal = 0;
                int.TryParse(_ndpi.ОтчетГод, out retVal);
                return retVal;
            }
        }

        [InCameralCheckName("КодНО")]
        public string КодНО => _ndpi.КодНО ?? string.Empty;

        [InCameralCheckName("НомКорр")]
        public string НомКорр => _ndpi.НомКорр ?? string.Empty;

        [InCameralCheckName("ПоМесту")]
        public string ПоМесту => _ndpi.ПоМесту.ToString() ?? string.Empty;
    }

    /// <summary>
    /// Wraps one СумНалПУ entry and exposes its three text values, each falling back to an empty
    /// string.
    /// </summary>
    public class Р_1Строки
    {
        private ФайлДокументНДПИСумПУ _sumNal;
        public Р_1Строки(ФайлДокументНДПИСумПУ sumNal)
        {
            _sumNal = sumNal;
        }

        [InCameralCheckName("Р1стр010")]
        public string Р1стр010 => _sumNal.КБК ?? string.Empty;

        [InCameralCheckName("Р1стр020")]
        public string Р1стр020 => _sumNal.ОКТМО ?? string.Empty;

        [InCameralCheckName("Р1стр030")]
        public string Р1стр030 => _sumNal.НалПУ ?? string.Empty;
    }

    /// <summary>
    /// Wraps one ИсчНалНефт entry. Its header values are text, and its ПокРасчНал entries open the
    /// nested Разделы2 level.
    /// </summary>
    public class Секция_2
    {
        private ФайлДокументНДПИИсчНалНефт _ischNalNef;
        public Секция_2(ФайлДокументНДПИИсчНалНефт ischNalNef)
        {
            _ischNalNef = ischNalNef;
        }

        [InCameralCheckName("Строка010")]
        public string Строка010 => _ischNalNef.КодДПИ.ToString() ?? string.Empty;

        [InCameralCheckName("Р2Строка020")]
        public string Р2Строка020 => _ischNalNef.КБК ?? string.Empty;

        [InCameralCheckName("Строка030")]
        public string Строка030 => _ischNalNef.ОКЕИ.ToString() ?? string.Empty;

        /// <summary>
        /// Each ПокРасчНал entry becomes one Разделы2. A null ПокРасчНал makes Select throw.
        /// </summary>
        [InCameralCheckName("Разделы2")]
        [XmlIgnore]
        public List<Разделы2> Разделы2 => _ischNalNef.ПокРасчНал.Select(s => new Разделы2(s)).ToList();
    }

    /// <summary>
    /// Some rows come from source fields already typed as double. Others are text converted with
    /// XmlConvert, so only those rows can fail at read time.
    /// </summary>
    public class Разделы2
    {
        private ФайлДокументНДПИИсчНалНефтПокРасчНал _ischNalGasPokRas;
        public Разделы2(ФайлДокументНДПИИсчНалНефтПокРасчНал ischNalGasPokRas)
        {
            _ischNalGasPokRas = ischNalGasPokRas;
        }

        [InCameralCheckName("Р2Строка040")]
        public string Р2Строка040 => _ischNalGasPokRas.ОКТМО ?? string.Empty;

        [InCameralCheckName("Р2Строка060")]
        public double Р2Строка060 => _ischNalGasPokRas.ПоказДм;

        [InCameralCheckName("Р2Строка070")]
        public double Р2Строка070 => XmlConvert.ToDouble(_ischNalGasPokRas.Кндпи ?? "0");

        [InCameralCheckName("Р2Строка080")]
        public double Р2Строка080 => _ischNalGasPokRas.КоэфКц;

        [InCameralCheckName("Р2Строка090")]
        public double Р2Строка090 => _ischNalGasPokRas.КоэфКв;

        [InCameralCheckName("Р2Строка100")]
        public double Р2Строка100 => _ischNalGasPokRas.СтепеньСв;

        [InCameralCheckName("Р2Строка110")]
        public double Р2Строка110 => _ischNalGasPokRas.КоэфКз;

        [InCameralCheckName("Р2Строка115")]
        public double Р2Строка115 => _ischNalGasPokRas.КоэфКдв;

        [InCameralCheckName("Р2Строка120")]
        public double Р2Строка120 => XmlConvert.ToDouble(_ischNalGasPokRas.КоэфКкан ?? "0");

        [InCameralCheckName("Р2Строка130")]
        public double Р2Строка130 => XmlConvert.ToDouble(_ischNalGasPokRas.НалИсчисл ?? "0");

        [InCameralCheckName("Р2Строка140")]
        public double Р2Строка140 => XmlConvert.ToDouble(_ischNalGasPokRas.НалВыч ?? "0");

        [InCameralCheckName("Р2Строка150")]
        public double Р2Строка150 => XmlConvert.ToDouble(_ischNalGasPokRas.НалУпл ?? "0");

        /// <summary>
        /// Each call wraps the ДобНефтУчНедр entries anew. Разделы212 below does the same over
        /// ДобНефтЗалеж.
        /// </summary>
        [InCameralCheckName("Разделы211")]
        [XmlIgnore]
        public List<Раздел211> Разделы211 => _ischNalGasPokRas.ДобНефтУчНедр.Select(s => new Раздел211(s)).ToList();

        [InCameralCheckName("Разделы212")]
        [XmlIgnore]
        public List<Раздел212> Разделы212 => _ischNalGasPokRas.ДобНефтЗалеж.Select(s => new Раздел212(s)).ToList();
    }

    /// <summary>
    /// Wraps one ДобНефтУчНедр entry as two columns: a code parsed to int and a double quantity.
    /// </summary>
    public class Раздел211
    {
        private ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтУчНедр _neftUchNedr;
        public Раздел211(ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтУчНедр neftUchNedr)
        {
            _neftUchNedr = neftUchNedr;
        }

        /// <summary>
        /// XmlConvert.ToInt32 turns "1010" into 1010 and null into 0. Fractional text such as "1.5"
        /// throws FormatException, and text beyond the Int32 range throws OverflowException.
        /// </summary>
        [InCameralCheckName("Р211гр1")]
        public int Р211гр1 => XmlConvert.ToInt32(_neftUchNedr.КодОснов ?? "0");

        [InCameralCheckName("Р211гр2")]
        public double Р211гр2 => _neftUchNedr.КолНефтПН;
    }

    /// <summary>
    /// Wraps one ДобНефтЗалеж entry. Rows 240 and 260 are parsed from text, the others are read as
    /// doubles, and its КолНефтОсн entries form a further nested list.
    /// </summary>
    public class Раздел212
    {
        private ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалеж _dobNeftZal;
        public Раздел212(ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалеж dobNeftZal)
        {
            _dobNeftZal = dobNeftZal;
        }

        [InCameralCheckName("Р212строка210")]
        public double Р212строка210 => _dobNeftZal.ПоказатДм;

        [InCameralCheckName("Р212строка220")]
        public double Р212строка220 => _dobNeftZal.СтепеньСвз;

        [InCameralCheckName("Р212строка230")]
        public double Р212строка230 => _dobNeftZal.КоэфКд;

        [InCameralCheckName("Р212строка240")]
        public double Р212строка240 => XmlConvert.ToDouble(_dobNeftZal.КолНалПер ?? "0");

        [InCameralCheckName("Р212строка250")]
        public double Р212строка250 => _dobNeftZal.КоэфКдв;

        [InCameralCheckName("Р212строка260")]
        public double Р212строка260 => XmlConvert.ToDouble( _dobNeftZal.КолНалПерСт0 ?? "0");

        /// <summary>
        /// The label given to InCameralCheckName here is Раздел212ДопСтр, not the property name
        /// Разделы212.
        /// </summary>
        [InCameralCheckName("Раздел212ДопСтр")]
        [XmlIgnore]
        public List<Раздел212ДопСтр> Разделы212 => _dobNeftZal.КолНефтОсн.Select(s => new Раздел212ДопСтр(s)).ToList();
    }

    /// <summary>
    /// Has the same two-column shape as Раздел211, over a КолНефтОсн entry: the code is parsed with
    /// XmlConvert.ToInt32 and the quantity is read as a double.
    /// </summary>
    public class Раздел212ДопСтр
    {
        private ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалежКолНефтОсн _neftUchNedr;
        public Раздел212ДопСтр(ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалежКолНефтОсн neftUchNedr)
        {
            _neftUchNedr = neftUchNedr;
        }

        [InCameralCheckName("Р212гр1")]
        public int Р212гр1 => XmlConvert.ToInt32(_neftUchNedr.КодОснов ?? "0");

        [InCameralCheckName("Р212гр2")]
        public double Р212гр2 => _neftUchNedr.КолНефтПН;
    }

    /// <summary>
    /// Wraps one ИсчНалГаз entry. ОКЕИ and ПоказатТг are passed through as text, НалИсчисл is
    /// parsed to double, and the ПокРасчНал entries open the Раздел_31 level.
    /// </summary>
    public class Раздел_3
    {
        private ФайлДокументНДПИИсчНалГаз _ischNalGas;
        public Раздел_3(ФайлДокументНДПИИсчНалГаз ischNalGas)
        {
            _ischNalGas = ischNalGas;
        }

        [InCameralCheckName("Р3Строка010")]
        public string Р3Строка010 => _ischNalGas.КодДПИ.ToString() ?? string.Empty;

        [InCameralCheckName("Р3Строка020")]
        public string Р3Строка020 => _ischNalGas.КБК ?? string.Empty;

        [InCameralCheckName("Р3Строка030")]
        public string Р3Строка030 => _ischNalGas.ОКЕИ ?? string.Empty;

        [InCameralCheckName("Р3Строка040")]
        public double Р3Строка040 => XmlConvert.ToDouble(_ischNalGas.НалИсчисл ?? "0");

        [InCameralCheckName("Р3Строка050")]
        public string Р3Строка050 => _ischNalGas.ПоказатТг ?? string.Empty;

        [InCameralCheckName("Р3Строка060")]
        public string Р3Строка060 => _ischNalGas.КоэфОв.ToString() ?? string.Empty;

        [InCameralCheckName("Р3Строка070")]
        public string Р3Строка070 => _ischNalGas.КоэфКгпн.ToString() ?? string.Empty;

        /// <summary>
        /// XmlIgnore keeps the serializer off this computed list of wrappers that have no
        /// parameterless constructor.
        /// </summary>
        [InCameralCheckName("Разделы_31")]
        [System.Xml.Serialization.XmlIgnore]
        public List<Раздел_31> Разделы_31 => _ischNalGas.ПокРасчНал.Select(s => new Раздел_31(s)).ToList();
    }

    /// <summary>
    /// Wraps one gas ПокРасчНал entry. It mixes ToString text with direct double values and nests a
    /// list built from КолДПИЗал.
    /// </summary>
    public class Раздел_31
    {
        private ФайлДокументНДПИИсчНалГазПокРасчНал _ischNalGasPokRas;
        public Раздел_31(ФайлДокументНДПИИсчНалГазПокРасчНал ischNalGasPokRas)
        {
            _ischNalGasPokRas = ischNalGasPokRas;
        }

        [InCameralCheckName("Р31Строка080")]
        public string Р31Строка080 => _ischNalGasPokRas.ОКТМО.ToString() ?? string.Empty;

        [InCameralCheckName("Р31Строка100")]
        public double Р31Строка100 => _ischNalGasPokRas.СтепеньСвг;

        [InCameralCheckName("Р31Строка110")]
        public string Р31Строка110 => _ischNalGasPokRas.ЗначенЕут.ToString() ?? string.Empty;

        [InCameralCheckName("Р31Строка120")]
        public string Р31Строка120 => _ischNalGasPokRas.КоэфКкм.ToString() ?? string.Empty;

        [InCameralCheckName("Р31Строка130")]
        public double Р31Строка130 => _ischNalGasPokRas.КоэфДг;

        [InCameralCheckName("Разделы_311")]
        [XmlIgnore]
        public List<Раздел_311> Разделы_311 => _ischNalGasPokRas.КолДПИЗал.Select(s => new Раздел_311(s)).ToList();
    }

    /// <summary>
    /// Wraps one КолДПИЗал entry. Row 170 is split into five separately labelled values, one per
    /// source coefficient field.
    /// </summary>
    public class Раздел_311
    {
        private ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗал _ischNalGasPokRas;
        public Раздел_311(ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗал ischNalGasPokRas)
        {
            _ischNalGasPokRas = ischNalGasPokRas;
        }

        /// <summary>
        /// A null ГлубПласт yields 0. Non-numeric text throws FormatException rather than falling
        /// back.
        /// </summary>
        [InCameralCheckName("Р311Строка150")]
        public double Р311Строка150 => XmlConvert.ToDouble(_ischNalGasPokRas.ГлубПласт ?? "0");

        [InCameralCheckName("Р311Строка170квг")]
        public double Р311Строка170квг => _ischNalGasPokRas.ЗначениеКвг;
        [InCameralCheckName("Р311Строка170кр")]
        public double Р311Строка170кр => _ischNalGasPokRas.ЗначениеКр;
        [InCameralCheckName("Р311Строка170кгз")]
        public double Р311Строка170кгз => _ischNalGasPokRas.ЗначениеКгз;
        [InCameralCheckName("Р311Строка170кас")]
        public double Р311Строка170кас => _ischNalGasPokRas.ЗначениеКас;
        [InCameralCheckName("Р311Строка170корз")]
        public double Р311Строка170корз => _ischNalGasPokRas.ЗначениеКорз;

        [InCameralCheckName("Р311Строка180")]
        public double Р311Строка180 => _ischNalGasPokRas.КоэфКс;

        [InCameralCheckName("Р311Строка190")]
        public double Р311Строка190 => XmlConvert.ToDouble(_ischNalGasPokRas.НалИсчислЗлж ?? "0");

        /// <summary>
        /// Built from КолДПИЗалОсн on every read; a null source collection makes Select throw
        /// ArgumentNullException.
        /// </summary>
        [InCameralCheckName("Разделы_311Строки")]
        [System.Xml.Serialization.XmlIgnore]
        public List<Разделы_311Строки> Разделы_311Строки => _ischNalGasPokRas.КолДПИЗалОсн.Select(s => new Разделы_311Строки(s)).ToList();
    }

    /// <summary>
    /// The innermost gas level: a code parsed with XmlConvert.ToInt32, where null gives 0, and a
    /// double КолДПИ.
    /// </summary>
    public class Разделы_311Строки
    {
        private ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗалКолДПИЗалОсн _neftUchNedr;
        public Разделы_311Строки(ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗалКолДПИЗалОсн neftUchNedr)
        {
            _neftUchNedr = neftUchNedr;
        }

        [InCameralCheckName("Р311гр1")]
        public int Р311гр1 => XmlConvert.ToInt32(_neftUchNedr.КодОснов ?? "0");

        [InCameralCheckName("Р311гр2")]
        public double Р311гр2 => _neftUchNedr.КолДПИ;
    }
}
