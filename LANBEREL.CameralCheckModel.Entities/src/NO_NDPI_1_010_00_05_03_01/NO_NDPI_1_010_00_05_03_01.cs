namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_03_01
{
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.Utility.Extensions;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    
    
    /// <summary>
    /// Wraps one ФайлДокументНДПИИсчУплНалУгДанДПИУг node and presents its ДанДПИУгУч items as
    /// Строка4_1 rows in source order.
    /// </summary>
    public class Подраздел_4_1
    {
        
        /// <summary>
        /// Stored by reference and never replaced, so edits made to the node after construction
        /// show up in later reads of Строки4_1.
        /// </summary>
        private ФайлДокументНДПИИсчУплНалУгДанДПИУг _danDPIUg;
        
        /// <summary>
        /// No null check here; a null argument only fails later, with a NullReferenceException,
        /// when Строки4_1 is read.
        /// </summary>
        public Подраздел_4_1(ФайлДокументНДПИИсчУплНалУгДанДПИУг danDPIUg)
        {
            _danDPIUg = danDPIUg;
        }
        [InCameralCheckName("Строки4_1")]
        public List<Строка4_1> Строки4_1
        {
            get
            {
                // Every read projects each item into a new Строка4_1 and materializes the result
                // with ToList, so each call returns a fresh list of fresh wrappers. Adding to or
                // removing from the returned list leaves the source untouched, and two reads never
                // return the same instance. An empty source yields an empty list, while a null
                // ДанДПИУгУч makes Select throw ArgumentNullException.
                return _danDPIUg.ДанДПИУгУч.Select(s => new Строка4_1(s)).ToList();
            }
        }
    }
    
    /// <summary>
    /// Row view over one ДанДПИУгУч item: two text values passed through and two nested values
    /// wrapped on demand.
    /// </summary>
    public class Строка4_1
    {
        
        /// <summary>
        /// Reference to the source item; nothing is copied out, so every property reads the item's
        /// current state.
        /// </summary>
        private ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУч _danDPIUgUch;
        
        public Строка4_1(ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУч danDPIUgUch)
        {
            _danDPIUgUch = danDPIUgUch;
        }
        [InCameralCheckName("ОКТМО")]
        public string ОКТМО
        {
            get
            {
                // The ?? turns an absent ОКТМО into an empty string, so callers comparing or
                // concatenating it never get null.
                return _danDPIUgUch.ОКТМО ?? string.Empty;
            }
        }
        [InCameralCheckName("КодДПИ")]
        public string КодДПИ
        {
            get
            {
                // Same null-to-empty rule as ОКТМО; the code is passed through unvalidated and
                // untrimmed.
                return _danDPIUgUch.КодДПИ ?? string.Empty;
            }
        }
        [InCameralCheckName("КолДПИ0")]
        public КолДПИ0 КолДПИ0
        {
            get
            {
                // The wrapper is built through the With extension from LANBEREL.Utility.Extensions.
                // What comes back when КолДПИ_0 is absent depends on that extension.
                return _danDPIUgUch.КолДПИ_0.With(s => new КолДПИ0(s));
            }
        }
        [InCameralCheckName("КолДПИОбщ")]
        public КолДПИОбщ КолДПИОбщ
        {
            get
            {
                // Same wrapping as КолДПИ0 but over КолДПИОбщ; whatever With returns for an absent
                // value applies here too, so callers should be ready for it before dereferencing.
                return _danDPIUgUch.КолДПИОбщ.With(s => new КолДПИОбщ(s));
            }
        }
    }
    
    /// <summary>
    /// Wrapper over a КолДПИ_0 node with the same shape as КолДПИОбщ below; only the source type
    /// differs.
    /// </summary>
    public class КолДПИ0
    {
        
        private ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУчКолДПИ_0 _dpi0;
        
        public КолДПИ0(ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУчКолДПИ_0 dpi0)
        {
            _dpi0 = dpi0;
        }
        /// <summary>
        /// Returns КодОснов, matching its InCameralCheckName tag; a lookup by the tag finds it as
        /// КодОснов, not by the property name КолДПИ.
        /// </summary>
        [InCameralCheckName("КодОснов")]
        public string КолДПИ
        {
            get
            {
                return _dpi0.КодОснов ?? string.Empty;
            }
        }
        /// <summary>
        /// Returns the parsed КолДПИ attribute, matching its tag rather than the property name.
        /// </summary>
        [InCameralCheckName("КолДПИ")]
        public double ПрРасхДобПер
        {
            get
            {
                return XmlConvert.ToDouble(_dpi0.КолДПИ ?? "0");
            }
        }
    }
    
    /// <summary>
    /// Mirror of КолДПИ0 over the КолДПИОбщ node, with the same tag-to-value mapping for both
    /// properties.
    /// </summary>
    public class КолДПИОбщ
    {
        
        private ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУчКолДПИОбщ _dpiOb;
        
        public КолДПИОбщ(ФайлДокументНДПИИсчУплНалУгДанДПИУгДанДПИУгУчКолДПИОбщ dpiOb)
        {
            _dpiOb = dpiOb;
        }
        [InCameralCheckName("КодОснов")]
        public string КолДПИ
        {
            get
            {
                // Null КодОснов becomes an empty string, as in КолДПИ0.
                return _dpiOb.КодОснов ?? string.Empty;
            }
        }
        [InCameralCheckName("КолДПИ")]
        public double ПрРасхДобПер
        {
            get
            {
                // Same parse rules as КолДПИ0.ПрРасхДобПер: null reads as 0.0 and malformed text
                // throws FormatException.
                return XmlConvert.ToDouble(_dpiOb.КолДПИ ?? "0");
            }
        }
    }
    
    /// <summary>
    /// Exposes a ФайлДокументНДПИИсчУплНалУгРасчНалУпл node as Строка010 through Строка110. Integer
    /// lines turn a failed parse into 0, while the double lines (030, 040, 050, 070) throw on
    /// malformed text. So a bad value either quietly zeroes a line or makes the read fail,
    /// depending on which line holds it.
    /// </summary>
    public class Подраздел_4_2
    {
        
        /// <summary>
        /// Single source node for every line; nothing is parsed or validated until a property is
        /// read.
        /// </summary>
        private ФайлДокументНДПИИсчУплНалУгРасчНалУпл _raschNalUpl;
        
        public Подраздел_4_2(ФайлДокументНДПИИсчУплНалУгРасчНалУпл raschNalUpl)
        {
            _raschNalUpl = raschNalUpl;
        }
        [InCameralCheckName("Строка010")]
        public int Строка010
        {
            get
            {
                // int.TryParse uses the current culture and the integer number style, and writes 0
                // to a on any failure. So null, "1500.00" and "3000000000" (above int.MaxValue)
                // all give 0, while "1500" gives 1500 and " -20 " gives -20. A real 0 cannot be
                // told apart from a failed parse.
                int a = 0; int.TryParse(_raschNalUpl.ОстНачПер, out a); return a;
            }
        }
        [InCameralCheckName("Строка020")]
        public int Строка020
        {
            get
            {
                // Reads through РасхОТПер with no null check, so that nested node must exist for
                // this line and for Строка030 to Строка050. Only the leaf value gets the 0
                // fallback.
                int a = 0; int.TryParse(_raschNalUpl.РасхОТПер.РасхОТПерВс, out a); return a;
            }
        }
        [InCameralCheckName("Строка030")]
        public double Строка030
        {
            get
            {
                // Null becomes "0", but unlike the TryParse lines a malformed value throws
                // FormatException out of the getter.
                return XmlConvert.ToDouble(_raschNalUpl.РасхОТПер.МатРасх ?? "0");
            }
        }
        [InCameralCheckName("Строка040")]
        public double Строка040
        {
            get
            {
                return XmlConvert.ToDouble(_raschNalUpl.РасхОТПер.РасхАмИмущ ?? "0");
            }
        }
        [InCameralCheckName("Строка050")]
        public double Строка050
        {
            get
            {
                // Same double rule as Строка030 and Строка040, again reached through РасхОТПер.
                return XmlConvert.ToDouble(_raschNalUpl.РасхОТПер.РасхРекон ?? "0");
            }
        }
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                // Integer line: a fractional value such as "250.5" is not rounded but reads as 0.
                int a = 0; int.TryParse(_raschNalUpl.РасхОТВыч, out a); return a;
            }
        }
        [InCameralCheckName("Строка070")]
        public double Строка070
        {
            get
            {
                // КоэфКт is the one top-level line parsed as double, so fractional values like
                // "0.75" keep their fraction as long as '.' is the separator.
                return XmlConvert.ToDouble(_raschNalUpl.КоэфКт ?? "0");
            }
        }
        [InCameralCheckName("Строка080")]
        public int Строка080
        {
            get
            {
                // Integer line with the same silent-zero fallback as Строка010.
                int a = 0; int.TryParse(_raschNalUpl.ИсчислУчУг, out a); return a;
            }
        }
        
        [InCameralCheckName("Строка090")]
        public int Строка090
        {
            get
            {
                // Reads НалВычПред from the whole-node level, separate from the per-row НалВычПред
                // in Строка_4_3.
                int a = 0; int.TryParse(_raschNalUpl.НалВычПред, out a); return a;
            }
        }
        
        [InCameralCheckName("Строка100")]
        public int Строка100
        {
            get
            {
                int a = 0; int.TryParse(_raschNalUpl.ИсчислПерУпл, out a); return a;
            }
        }
        [InCameralCheckName("Строка110")]
        public int Строка110
        {
            get
            {
                // Same TryParse fallback: out-of-range or fractional text reads as 0 instead of
                // raising an error.
                int a = 0; int.TryParse(_raschNalUpl.ОстКонПер, out a); return a;
            }
        }
    }
    
    /// <summary>
    /// Wraps a ФайлДокументНДПИИсчУплНалУгРасчНалВыч node and yields one Строка_4_3 per
    /// РасчНалВычУч item.
    /// </summary>
    public class Подраздел_4_3
    {
        
        private ФайлДокументНДПИИсчУплНалУгРасчНалВыч _vich;
        
        public Подраздел_4_3(ФайлДокументНДПИИсчУплНалУгРасчНалВыч vich)
        {
            _vich = vich;
        }
        [InCameralCheckName("Строки_4_3")]
        public List<Строка_4_3> Строки_4_3
        {
            get
            {
                // Behaves like Строки4_1: each read builds a new list of new wrappers in source
                // order. An empty source yields an empty list, and a null РасчНалВычУч makes
                // Select throw ArgumentNullException.
                return _vich.РасчНалВычУч.Select(s => new Строка_4_3(s)).ToList();
            }
        }
    }
    
    /// <summary>
    /// Row view over one РасчНалВычУч item. НачПравНалВыч and КонПравНалВыч pass through as text,
    /// and the four amounts parse to int with 0 on failure.
    /// </summary>
    public class Строка_4_3
    {
        
        private ФайлДокументНДПИИсчУплНалУгРасчНалВычРасчНалВычУч _vichYch;
        
        public Строка_4_3(ФайлДокументНДПИИсчУплНалУгРасчНалВычРасчНалВычУч vichYch)
        {
            _vichYch = vichYch;
        }
        [InCameralCheckName("НачПравНалВыч")]
        public string НачПравНалВыч
        {
            get
            {
                // Returned as raw text with no parsing or format check; null becomes an empty
                // string.
                return _vichYch.НачПравНалВыч ?? string.Empty;
            }
        }
        [InCameralCheckName("НалВычНач")]
        public int НалВычНач
        {
            get
            {
                int a = 0;
                // TryParse overwrites the initial 0 on every call, so a failed parse, including
                // null, leaves a at 0. "-200" parses to -200 because the integer style accepts a
                // leading sign.
                int.TryParse(_vichYch.НалВычНач, out a);
                return a;
            }
        }
        [InCameralCheckName("НалВычПред")]
        public int НалВычПред
        {
            get
            {
                int a = 0;
                // Same fallback as НалВычНач; "1 000" fails, since thousands separators are not
                // part of the integer style, and reads as 0.
                int.TryParse(_vichYch.НалВычПред, out a);
                return a;
            }
        }
        [InCameralCheckName("НалВычТек")]
        public int НалВычТек
        {
            get
            {
                int a = 0;
                int.TryParse(_vichYch.НалВычТек, out a);
                return a;
            }
        }
        [InCameralCheckName("ОстНалВычКон")]
        public int ОстНалВычКон
        {
            get
            {
                int a = 0;
                // Same fallback; a negative remainder in the source passes through unchanged.
                int.TryParse(_vichYch.ОстНалВычКон, out a);
                return a;
            }
        }
        [InCameralCheckName("КонПравНалВыч")]
        public string КонПравНалВыч
        {
            get
            {
                // Null-to-empty rule, mirroring НачПравНалВыч.
                return _vichYch.КонПравНалВыч ?? string.Empty;
            }
        }
    }
}
namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_03_01
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// Root of the XmlSerializer mapping: three child elements and seven string attributes. All of
    /// them stay raw text, so ДатаДок, Период and ОтчетГод are never parsed as dates or numbers
    /// here.
    /// </summary>
    public class ФайлДокумент
    {
        
        private ФайлДокументСвНП свНПField;
        
        private ФайлДокументПодписант подписантField;
        
        private ФайлДокументНДПИ нДПИField;
        
        private string кНДField;
        
        private string датаДокField;
        
        private string периодField;
        
        private string отчетГодField;
        
        private string кодНОField;
        
        private string номКоррField;
        
        private string поМестуField;
        
        /// <summary>
        /// Pre-creates all three children. XmlSerializer calls this constructor before reading, so
        /// input lacking СвНП, Подписант or НДПИ leaves an empty object in that property rather
        /// than null. Serializing such an instance writes those children back as empty elements.
        /// </summary>
        public ФайлДокумент()
        {
            this.нДПИField = new ФайлДокументНДПИ();
            this.подписантField = new ФайлДокументПодписант();
            this.свНПField = new ФайлДокументСвНП();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвНП")]
        public ФайлДокументСвНП СвНП
        {
            get
            {
                return this.свНПField;
            }
            set
            {
                this.свНПField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Подписант")]
        public ФайлДокументПодписант Подписант
        {
            get
            {
                return this.подписантField;
            }
            set
            {
                this.подписантField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("НДПИ")]
        public ФайлДокументНДПИ НДПИ
        {
            get
            {
                return this.нДПИField;
            }
            set
            {
                this.нДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("КНД")]
        public string КНД
        {
            get
            {
                return this.кНДField;
            }
            set
            {
                this.кНДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ДатаДок")]
        public string ДатаДок
        {
            get
            {
                return this.датаДокField;
            }
            set
            {
                this.датаДокField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Период")]
        public string Период
        {
            get
            {
                return this.периодField;
            }
            set
            {
                this.периодField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ОтчетГод")]
        public string ОтчетГод
        {
            get
            {
                return this.отчетГодField;
            }
            set
            {
                this.отчетГодField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("КодНО")]
        public string КодНО
        {
            get
            {
                return this.кодНОField;
            }
            set
            {
                this.кодНОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("НомКорр")]
        public string НомКорр
        {
            get
            {
                return this.номКоррField;
            }
            set
            {
                this.номКоррField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ПоМесту")]
        public string ПоМесту
        {
            get
            {
                return this.поМестуField;
            }
            set
            {
                this.поМестуField = value;
            }
        }
    }
    
    /// <summary>
    /// Has no constructor, unlike most classes here, so Item starts as null.
    /// </summary>
    public class ФайлДокументСвНП
    {
        
        private object itemField;
        
        private string оКВЭДField;
        
        private string тлфField;

        /// <summary>
        /// Typed as object and carries no XmlElement mapping. ФайлДокументСвНПНПЮЛ and
        /// ФайлДокументСвНПНПФЛ are declared alongside, but nothing in this class binds them to
        /// Item, so code reading it has to test or cast its runtime type.
        /// </summary>
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        /// <summary>
        /// Raw string; no format is enforced by this mapping.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ОКВЭД")]
        public string ОКВЭД {
            get {
                return this.оКВЭДField;
            }
            set {
                this.оКВЭДField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Тлф")]
        public string Тлф
        {
            get
            {
                return this.тлфField;
            }
            set
            {
                this.тлфField = value;
            }
        }
    }
    
    /// <summary>
    /// Three string attributes plus one child element, СвРеоргЮЛ.
    /// </summary>
    public class ФайлДокументСвНПНПЮЛ
    {
        
        private ФайлДокументСвНПНПЮЛСвРеоргЮЛ свРеоргЮЛField;
        
        private string наимОргField;
        
        private string иННЮЛField;
        
        private string кППField;
        
        /// <summary>
        /// Pre-creating СвРеоргЮЛ means it is never null after construction. A serialized instance
        /// therefore always carries an СвРеоргЮЛ element, empty when nothing was set, even if the
        /// input had none.
        /// </summary>
        public ФайлДокументСвНПНПЮЛ()
        {
            this.свРеоргЮЛField = new ФайлДокументСвНПНПЮЛСвРеоргЮЛ();
        }

        [System.Xml.Serialization.XmlElementAttribute("СвРеоргЮЛ")]
        public ФайлДокументСвНПНПЮЛСвРеоргЮЛ СвРеоргЮЛ {
            get {
                return this.свРеоргЮЛField;
            }
            set {
                this.свРеоргЮЛField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("НаимОрг")]
        public string НаимОрг {
            get {
                return this.наимОргField;
            }
            set {
                this.наимОргField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ИННЮЛ")]
        public string ИННЮЛ {
            get {
                return this.иННЮЛField;
            }
            set {
                this.иННЮЛField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("КПП")]
        public string КПП {
            get {
                return this.кППField;
            }
            set {
                this.кППField = value;
            }
        }
    }
    
    /// <summary>
    /// ИННЮЛ and КПП repeat attribute names of the enclosing ФайлДокументСвНПНПЮЛ, but they live on
    /// this child element, so they are separate values from the parent's.
    /// </summary>
    public class ФайлДокументСвНПНПЮЛСвРеоргЮЛ
    {
        
        private string формРеоргField;
        private string иННЮЛField;
        private string кППField;
        [System.Xml.Serialization.XmlAttributeAttribute("ФормРеорг")]
        public string ФормРеорг {
            get {
                return this.формРеоргField;
            }
            set {
                this.формРеоргField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute("ИННЮЛ")]
        public string ИННЮЛ {
            get {
                return this.иННЮЛField;
            }
            set {
                this.иННЮЛField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute("КПП")]
        public string КПП {
            get {
                return this.кППField;
            }
            set {
                this.кППField = value;
            }
        }
    }

    /// <summary>
    /// One child element, ФИО, and one string attribute, ИННФЛ.
    /// </summary>
    public class ФайлДокументСвНПНПФЛ
    {

        private ФИОТип фИОField;

        private string иННФЛField;

        /// <summary>
        /// ФИО is created up front, so it can be dereferenced on a fresh or deserialized instance
        /// unless a caller later assigns null.
        /// </summary>
        public ФайлДокументСвНПНПФЛ()
        {
            this.фИОField = new ФИОТип();
        }

        [System.Xml.Serialization.XmlElementAttribute("ФИО")]
        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ИННФЛ")]
        public string ИННФЛ {
            get {
                return this.иННФЛField;
            }
            set {
                this.иННФЛField = value;
            }
        }
    }
    /// <summary>
    /// Shared by ФайлДокументСвНПНПФЛ and ФайлДокументПодписант; all three parts are plain strings,
    /// and none of them is required by this mapping.
    /// </summary>
    public class ФИОТип
    {
        
        private string фамилияField;
        
        private string имяField;
        
        private string отчествоField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("Фамилия")]
        public string Фамилия {
            get {
                return this.фамилияField;
            }
            set {
                this.фамилияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Имя")]
        public string Имя {
            get {
                return this.имяField;
            }
            set {
                this.имяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Отчество")]
        public string Отчество {
            get {
                return this.отчествоField;
            }
            set {
                this.отчествоField = value;
            }
        }
    }
    
    public class ФайлДокументПодписант
    {
        
        private ФИОТип фИОField;
        
        private ФайлДокументПодписантСвПред свПредField;
        
        private string прПодпField;
        
        /// <summary>
        /// Both children are pre-created, so ФИО and СвПред are non-null unless a caller assigns
        /// null, and both are written out even when empty.
        /// </summary>
        public ФайлДокументПодписант()
        {
            this.свПредField = new ФайлДокументПодписантСвПред();
            this.фИОField = new ФИОТип();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ФИО")]
        public ФИОТип ФИО
        {
            get
            {
                return this.фИОField;
            }
            set
            {
                this.фИОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвПред")]
        public ФайлДокументПодписантСвПред СвПред
        {
            get
            {
                return this.свПредField;
            }
            set
            {
                this.свПредField = value;
            }
        }
        
        /// <summary>
        /// Raw string; no allowed values are checked here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ПрПодп")]
        public string ПрПодп
        {
            get
            {
                return this.прПодпField;
            }
            set
            {
                this.прПодпField = value;
            }
        }
    }
    
    /// <summary>
    /// Two string attributes with no constructor or child elements.
    /// </summary>
    public class ФайлДокументПодписантСвПред
    {
        
        private string наимДокField;
        
        private string наимОргField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("НаимДок")]
        public string НаимДок
        {
            get
            {
                return this.наимДокField;
            }
            set
            {
                this.наимДокField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("НаимОрг")]
        public string НаимОрг
        {
            get
            {
                return this.наимОргField;
            }
            set
            {
                this.наимОргField = value;
            }
        }
    }
    
    /// <summary>
    /// Body of the document: two repeated element lists and two single child elements.
    /// </summary>
    public class ФайлДокументНДПИ
    {
        
        private ФайлДокументНДПИСумНалПУ сумНалПУField;
        
        private List<ФайлДокументНДПИИсчУплНал> исчУплНалField;
        
        private ФайлДокументНДПИСтоимЕдДПИ стоимЕдДПИField;
        
        private List<ФайлДокументНДПИИсчУплНалУг> исчУплНалУгField;
        
        /// <summary>
        /// СтоимЕдДПИ is the one child not created here, so it stays null when the input has no
        /// СтоимЕдДПИ element. Both lists and СумНалПУ start out empty rather than null.
        /// </summary>
        public ФайлДокументНДПИ()
        {
            this.сумНалПУField = new ФайлДокументНДПИСумНалПУ();
            this.исчУплНалField = new List<ФайлДокументНДПИИсчУплНал>();
            this.исчУплНалУгField = new List<ФайлДокументНДПИИсчУплНалУг>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СтоимЕдДПИ")]
        public ФайлДокументНДПИСтоимЕдДПИ СтоимЕдДПИ
        {
            get
            {
                return this.стоимЕдДПИField;
            }
            set
            {
                this.стоимЕдДПИField = value;
            }
        }
        
        /// <summary>
        /// XmlElement on a List maps each repeated ИсчУплНал element directly under НДПИ to one
        /// item, with no wrapping container element. ИсчУплНалУг below follows the same rule.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ИсчУплНал")]
        public List<ФайлДокументНДПИИсчУплНал> ИсчУплНал
        {
            get
            {
                return this.исчУплНалField;
            }
            set
            {
                this.исчУплНалField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СумНалПУ")]
        public ФайлДокументНДПИСумНалПУ СумНалПУ
        {
            get
            {
                return this.сумНалПУField;
            }
            set
            {
                this.сумНалПУField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ИсчУплНалУг")]
        public List<ФайлДокументНДПИИсчУплНалУг> ИсчУплНалУг
        {
            get
            {
                return this.исчУплНалУгField;
            }
            set
            {
                this.исчУплНалУгField = value;
            }
        }
    }
    
    /// <summary>
    /// Holds the repeated СумПУ elements; the list starts empty.
    /// </summary>
    public class ФайлДокументНДПИСумНалПУ
    {
        
        private List<ФайлДокументНДПИСумНалПУСумПУ> сумПуField;
        
        public ФайлДокументНДПИСумНалПУ()
        {
            this.сумПуField = new List<ФайлДокументНДПИСумНалПУСумПУ>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СумПУ")]
        public List<ФайлДокументНДПИСумНалПУСумПУ> СумПУ
        {
            get
            {
                return this.сумПуField;
            }
            set
            {
                this.сумПуField = value;
            }
        }
    }
    
    /// <summary>
    /// Three string attributes. НалПУ stays as text here, so any numeric use has to parse it.
    /// </summary>
    public class ФайлДокументНДПИСумНалПУСумПУ
    {
        
        private string кБКField;
        
        private string оКТМОField;
        
        private string налПУField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("КБК")]
        public string КБК
        {
            get
            {
                return this.кБКField;
            }
            set
            {
                this.кБКField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ОКТМО")]
        public string ОКТМО
        {
            get
            {
                return this.оКТМОField;
            }
            set
            {
                this.оКТМОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("НалПУ")]
        public string НалПУ
        {
            get
            {
                return this.налПУField;
            }
            set
            {
                this.налПУField = value;
            }
        }
    }
    
    /// <summary>
    /// Ten string attributes plus a pre-created ДанДПИ child. The string attribute СтоимЕдДПИ on
    /// this element is distinct from the ФайлДокументНДПИ.СтоимЕдДПИ element of type
    /// ФайлДокументНДПИСтоимЕдДПИ, though both names appear in one document.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНал
    {
        
        private ФайлДокументНДПИИсчУплНалДанДПИ данДПИField;
        
        private string кодДПИField;
        
        private string кБКField;
        
        private string оКЕИField;
        
        private string стоимЕдДПИField;
        
        private string доляДрМетДПИField;
        
        private string колРеалДПИField;
        
        private string вырРеалДПИField;
        
        private string налБазаField;
        
        private string налВычField;
        
        private string налИсчислField;
        
        public ФайлДокументНДПИИсчУплНал()
        {
            this.данДПИField = new ФайлДокументНДПИИсчУплНалДанДПИ();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДанДПИ")]
        public ФайлДокументНДПИИсчУплНалДанДПИ ДанДПИ
        {
            get
            {
                return this.данДПИField;
            }
            set
            {
                this.данДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("КодДПИ")]
        public string КодДПИ
        {
            get
            {
                return this.кодДПИField;
            }
            set
            {
                this.кодДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("КБК")]
        public string КБК
        {
            get
            {
                return this.кБКField;
            }
            set
            {
                this.кБКField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ОКЕИ")]
        public string ОКЕИ
        {
            get
            {
                return this.оКЕИField;
            }
            set
            {
                this.оКЕИField = value;
            }
        }
        
        /// <summary>
        /// Raw text; not linked to or checked against the СтоимЕдДПИ element on ФайлДокументНДПИ.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("СтоимЕдДПИ")]
        public string СтоимЕдДПИ
        {
            get
            {
                return this.стоимЕдДПИField;
            }
            set
            {
                this.стоимЕдДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ДоляДрМетДПИ")]
        public string ДоляДрМетДПИ
        {
            get
            {
                return this.доляДрМетДПИField;
            }
            set
            {
                this.доляДрМетДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("КолРеалДПИ")]
        public string КолРеалДПИ
        {
            get
            {
                return this.колРеалДПИField;
            }
            set
            {
                this.колРеалДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ВырРеалДПИ")]
        public string ВырРеалДПИ
        {
            get
            {
                return this.вырРеалДПИField;
            }
            set
            {
                this.вырРеалДПИField = value;
            }
        }
        
        /// <summary>
        /// Like the other amounts on this element, kept as text and never parsed by this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("НалБаза")]
        public string НалБаза
        {
            get
            {
                return this.налБазаField;
            }
            set
            {
                this.налБазаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("НалВыч")]
        public string НалВыч
        {
            get
            {
                return this.налВычField;
            }
            set
            {
                this.налВычField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("НалИсчисл")]
        public string НалИсчисл
        {
            get
            {
                return this.налИсчислField;
            }
            set
            {
                this.налИсчислField = value;
            }
        }
    }
    
    /// <summary>
    /// Holds the repeated ДанДПИУч elements; the list starts empty.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалДанДПИ
    {
        
        private List<ФайлДокументНДПИИсчУплНалДанДПИДанДПИУч> данДПИУчField;
        
        public ФайлДокументНДПИИсчУплНалДанДПИ()
        {
            this.данДПИУчField = new List<ФайлДокументНДПИИсчУплНалДанДПИДанДПИУч>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДанДПИУч")]
        public List<ФайлДокументНДПИИсчУплНалДанДПИДанДПИУч> ДанДПИУч
        {
            get
            {
                return this.данДПИУчField;
            }
            set
            {
                this.данДПИУчField = value;
            }
        }
    }
    
    /// <summary>
    /// Two repeated child elements (КолДПИОсн and Коэф) and four string attributes.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалДанДПИДанДПИУч
    {
        
        private List<ФайлДокументНДПИИсчУплНалДанДПИДанДПИУчКолДПИОсн> колДПИОснField;
        
        private List<string> коэфField;
        
        private string оКТМОField;
        
        private string серЛицНедрField;
        
        private string номЛицНедрField;

        private string видЛицНедрField;

        /// <summary>
        /// Both lists start empty, so reading them never needs a null check unless a caller assigns
        /// null.
        /// </summary>
        public ФайлДокументНДПИИсчУплНалДанДПИДанДПИУч()
        {
            this.колДПИОснField = new List<ФайлДокументНДПИИсчУплНалДанДПИДанДПИУчКолДПИОсн>();
            this.коэфField = new List<string>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("КолДПИОсн")]
        public List<ФайлДокументНДПИИсчУплНалДанДПИДанДПИУчКолДПИОсн> КолДПИОсн
        {
            get
            {
                return this.колДПИОснField;
            }
            set
            {
                this.колДПИОснField = value;
            }
        }
        
        /// <summary>
        /// The text of each Коэф element becomes one string item, in document order; the values
        /// stay unparsed.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Коэф")]
        public List<string> Коэф {
            get {
                return this.коэфField;
            }
            set {
                this.коэфField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ОКТМО")]
        public string ОКТМО
        {
            get
            {
                return this.оКТМОField;
            }
            set
            {
                this.оКТМОField = value;
            }
        }
        
        /// <summary>
        /// The XML name here is exactly "СерЛицНедр", and it differs from the property's
        /// spelling. Input must use the attribute spelling to be read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("СерЛицНедр")]
        public string СерЛицНерд
        {
            get
            {
                return this.серЛицНедрField;
            }
            set
            {
                this.серЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("НомЛицНедр")]
        public string НомЛицНедр
        {
            get
            {
                return this.номЛицНедрField;
            }
            set
            {
                this.номЛицНедрField = value;
            }
        }
        
        /// <summary>
        /// As with СерЛицНерд, this attribute is read and written under the name ВидЛицНедр, not
        /// the property's spelling.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ВидЛицНедр")]
        public string ВидЛицНерд
        {
            get
            {
                return this.видЛицНедрField;
            }
            set
            {
                this.видЛицНедрField = value;
            }
        }
    }
    
    /// <summary>
    /// Two string attributes, КодОснов and КолДПИ. They carry the same names as the values the
    /// КолДПИ0 and КолДПИОбщ wrappers read, but those wrappers take other node types.
    /// </summary>
    public class ФайлДокументНДПИИсчУплНалДанДПИДанДПИУчКолДПИОсн
    {
        
        private string кодОсновField;
        
        private string колДПИField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("КодОснов")]
        public string КодОснов
        {
            get
            {
                return this.кодОсновField;
            }
            set
            {
                this.кодОсновField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("КолДПИ")]
        public string КолДПИ
        {
            get
            {
                return this.колДПИField;
            }
            set
            {
                this.колДПИField = value;
            }
        }
    }
    
    /// <summary>
    /// Two single child elements, СумРасхДПИОбщ and СумРасхДПИОтд.
    /// </summary>
    public class ФайлДокументНДПИСтоимЕдДПИ
    {
        
        private ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОбщ сумРасхДПИОбщField;
        
        private ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтд сумРасхДПИОтдField;
        
        /// <summary>
        /// Both children are pre-created, so once this node exists they are non-null. The node
        /// itself is not created by ФайлДокументНДПИ, though.
        /// </summary>
        public ФайлДокументНДПИСтоимЕдДПИ()
        {
            this.сумРасхДПИОбщField = new ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОбщ();
            this.сумРасхДПИОтдField = new ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтд();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СумРасхДПИОбщ")]
        public ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОбщ СумРасхДПИОбщ
        {
            get
            {
                return this.сумРасхДПИОбщField;
            }
            set
            {
                this.сумРасхДПИОбщField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СумРасхДПИОтд")]
        public ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтд СумРасхДПИОтд
        {
            get
            {
                return this.сумРасхДПИОтдField;
            }
            set
            {
                this.сумРасхДПИОтдField = value;
            }
        }
    }
}
