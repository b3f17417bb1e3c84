// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF4_1_051_00_05_03_01
{
    /// <summary>
    /// Holds the totals СумТек and СумПред with optional ДеятНПО and ДеятУстИн breakdowns, each
    /// breakdown holding the same pair as text.
    /// </summary>
    public class ДанПок4_356
    {
        public ДанПок4_356ДеятНПО ДеятНПО { get; set; }

        public ДанПок4_356ДеятУстИн ДеятУстИн { get; set; }

        /// <summary>
        /// Example: СумТек "35" with a ДеятНПО СумТек of "30" and a ДеятУстИн СумТек of "5" reads
        /// as three separate strings; no code here checks that 30 + 5 equals 35.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Breakdown leaf: a missing attribute gives null, an empty one gives an empty string.
    /// </summary>
    public class ДанПок4_356ДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Same shape as ДанПок4_356ДеятНПО but a distinct class, so the two cannot be swapped.
    /// </summary>
    public class ДанПок4_356ДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Like ДанПок4_356 but with only the ДеятУстИн breakdown; an element named ДеятНПО under it
    /// would be skipped on read.
    /// </summary>
    public class ДанПок4_56
    {
        public ДанПок4_56ДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf of ДанПок4_56 with its own СумТек and СумПред pair.
    /// </summary>
    public class ДанПок4_56ДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Declares no members, so each element read into it keeps no values; only the number of such
    /// elements survives, as an array length.
    /// </summary>
    public class ДанПокДоп4П
    {
    }

    /// <summary>
    /// Keeps the ДанПокДоп4П it is given in a readonly field, holding the same reference and not a
    /// copy; null is stored unchecked.
    /// </summary>
    public class Строка
    {
        private readonly ДанПокДоп4П _data;

        public Строка(ДанПокДоп4П data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Five optional single sections read by element name; each may be null after reading,
    /// independently of the others.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФ
    {
        /// <summary>
        /// ОстНач carries three breakdowns, while ОстКон further down carries only ДеятУстИн.
        /// </summary>
        public ФайлДокументДвижениеДенНПФОстНач ОстНач { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеят ДвижТекДеят { get; set; }

        public ФайлДокументДвижениеДенНПФДвижИнвДеят ДвижИнвДеят { get; set; }

        public ФайлДокументДвижениеДенНПФДвижФинДеят ДвижФинДеят { get; set; }

        public ФайлДокументДвижениеДенНПФОстКон ОстКон { get; set; }
    }

    /// <summary>
    /// Groups Приход, Расход and ЧистСр as single optional children of the ДвижИнвДеят element.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижИнвДеят
    {
        public ФайлДокументДвижениеДенНПФДвижИнвДеятПриход Приход { get; set; }

        public ФайлДокументДвижениеДенНПФДвижИнвДеятРасход Расход { get; set; }

        public ФайлДокументДвижениеДенНПФДвижИнвДеятЧистСр ЧистСр { get; set; }
    }

    /// <summary>
    /// Net row with ДеятНПО and ДеятУстИн breakdowns but, unlike the ДвижТекДеят net row, no
    /// ДеятОПС.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижИнвДеятЧистСр
    {
        public ФайлДокументДвижениеДенНПФДвижИнвДеятЧистСрДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижИнвДеятЧистСрДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf: СумТек and СумПред are read as independent text attributes, so either may be null
    /// while the other is set.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижИнвДеятЧистСрДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятУстИн part of the ДвижИнвДеят net row.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижИнвДеятЧистСрДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Has the same three parts as ДвижИнвДеят, but each part has its own classes, so the two
    /// movements cannot share code through a common type.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеят
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриход Приход { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасход Расход { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятЧистСр ЧистСр { get; set; }
    }

    /// <summary>
    /// Ten named single rows and any number of ДопНаим rows; the named rows differ in which
    /// breakdowns they carry.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриход
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрПост СрПост { get; set; }

        /// <summary>
        /// ПенсВзнос breaks down only by ДеятНПО, while the next row, ПенсВзносУД, has no totals of
        /// its own.
        /// </summary>
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсВзнос ПенсВзнос { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсВзносУД ПенсВзносУД { get; set; }

        /// <summary>
        /// ПенсНакопПФРФ and ПенсНакопНПФ break down only by ДеятОПС.
        /// </summary>
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсНакопПФРФ ПенсНакопПФРФ { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсНакопНПФ ПенсНакопНПФ { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрДоверУпр СрДоверУпр { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСовВкладУчр СовВкладУчр { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходЦелВзносВкл ЦелВзносВкл { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходБлаготвВзнос БлаготвВзнос { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПрочее Прочее { get; set; }

        /// <summary>
        /// ДопНаим rows use the memberless ДанПокДоп4П, so repeated elements give only an array
        /// length: three elements give Length 3, and the array is null when none appear.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп4П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// Row with all three breakdowns; a check comparing СумТек with ДеятНПО, ДеятОПС and ДеятУстИн
    /// must parse all four and treat null parts as absent.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходБлаготвВзнос
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходБлаготвВзносДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходБлаготвВзносДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходБлаготвВзносДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf row; its attributes stay text until a reader parses them.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходБлаготвВзносДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС; the same rules apply as for the ДеятНПО leaf.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходБлаготвВзносДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятУстИн; the same rules apply as for the other two leaves of БлаготвВзнос.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходБлаготвВзносДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Only a ДеятНПО breakdown sits under these totals; a ДеятОПС or ДеятУстИн child in the file
    /// would not be read.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсВзнос
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсВзносДеятНПО ДеятНПО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf whose СумТек and СумПред form the ДеятНПО part of ПенсВзнос.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсВзносДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Has no СумТек or СумПред of its own: its only values come through the ДеятУстИн child, so a
    /// missing child means no values at all.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсВзносУД
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсВзносУДДеятУстИн ДеятУстИн { get; set; }
    }

    /// <summary>
    /// The only place where the ПенсВзносУД amounts are read.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсВзносУДДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Totals with only a ДеятОПС breakdown, like ПенсНакопПФРФ but a distinct class.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсНакопНПФ
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсНакопНПФДеятОПС ДеятОПС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятОПС part of ПенсНакопНПФ.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсНакопНПФДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Totals with only a ДеятОПС breakdown.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсНакопПФРФ
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсНакопПФРФДеятОПС ДеятОПС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятОПС part of ПенсНакопПФРФ.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПенсНакопПФРФДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Row with all three breakdowns; the same-named Прочее row under Расход has its own classes.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПрочее
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПрочееДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПрочееДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходПрочееДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПрочееДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС of the Приход Прочее row; it is null when the attribute is missing.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПрочееДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходПрочееДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Totals with only a ДеятУстИн breakdown.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСовВкладУчр
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСовВкладУчрДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятУстИн part of СовВкладУчр.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСовВкладУчрДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Row with all three breakdowns beside its own totals.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрДоверУпр
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрДоверУпрДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрДоверУпрДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрДоверУпрДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрДоверУпрДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС of СрДоверУпр.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрДоверУпрДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрДоверУпрДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// First named Приход row; it carries all three breakdowns beside its own totals.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрПост
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрПостДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрПостДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрПостДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрПостДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрПостДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятУстИн of СрПост.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходСрПостДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Row with all three breakdowns; like every row here, its totals and parts are not reconciled
    /// on read.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходЦелВзносВкл
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходЦелВзносВклДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходЦелВзносВклДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятПриходЦелВзносВклДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходЦелВзносВклДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС of ЦелВзносВкл.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходЦелВзносВклДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятПриходЦелВзносВклДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Twelve named single rows plus ДопНаим rows, mirroring Приход but with its own classes for
    /// every row.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасход
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходСрНапр СрНапр { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплНегосПенс ВыплНегосПенс { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплНакПенс ВыплНакПенс { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплПравпрм ВыплПравпрм { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходПенсФондРФ ПенсФондРФ { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходНегосПенсФонд НегосПенсФонд { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходДоверУпр ДоверУпр { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходОплОбАктив ОплОбАктив { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходОплТруд ОплТруд { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходРасхУстДеят РасхУстДеят { get; set; }

        /// <summary>
        /// Налоги carries all three breakdowns, while ОплОбАктив, ОплТруд and РасхУстДеят carry
        /// only ДеятУстИн.
        /// </summary>
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходНалоги Налоги { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходПрочее Прочее { get; set; }

        /// <summary>
        /// Same memberless ДопНаим rows as on the Приход side, so only their count is kept.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп4П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// СумПред is declared before СумТек here, which has no effect: the serializer matches
    /// attributes by name.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплНакПенс
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплНакПенсДеятОПС ДеятОПС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятОПС part of ВыплНакПенс.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплНакПенсДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }
    }

    /// <summary>
    /// Totals with only a ДеятНПО breakdown.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплНегосПенс
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплНегосПенсДеятНПО ДеятНПО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятНПО part of ВыплНегосПенс.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплНегосПенсДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Totals with ДеятНПО and ДеятОПС breakdowns but no ДеятУстИн.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплПравпрм
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплПравпрмДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплПравпрмДеятОПС ДеятОПС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплПравпрмДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС of ВыплПравпрм.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходВыплПравпрмДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Row with all three breakdowns beside its own totals.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходДоверУпр
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходДоверУпрДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходДоверУпрДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходДоверУпрДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходДоверУпрДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходДоверУпрДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятУстИн of ДоверУпр.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходДоверУпрДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Row with all three breakdowns; each leaf below is its own class.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходНалоги
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходНалогиДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходНалогиДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходНалогиДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходНалогиДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС of Налоги.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходНалогиДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходНалогиДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Totals with only ДеятНПО and ДеятОПС breakdowns, the same pair as ВыплПравпрм.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходНегосПенсФонд
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходНегосПенсФондДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходНегосПенсФондДеятОПС ДеятОПС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходНегосПенсФондДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС of НегосПенсФонд.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходНегосПенсФондДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Totals with only a ДеятУстИн breakdown; the СумПред-first declaration order has no effect on
    /// reading.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходОплОбАктив
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходОплОбАктивДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятУстИн part of ОплОбАктив.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходОплОбАктивДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }
    }

    /// <summary>
    /// Same shape as ОплОбАктив, under a distinct class.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходОплТруд
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходОплТрудДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятУстИн part of ОплТруд.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходОплТрудДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }
    }

    /// <summary>
    /// Totals with only a ДеятОПС breakdown.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходПенсФондРФ
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходПенсФондРФДеятОПС ДеятОПС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятОПС part of ПенсФондРФ.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходПенсФондРФДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Row with all three breakdowns; it is separate from the Приход Прочее classes of the same
    /// shape.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходПрочее
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходПрочееДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходПрочееДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходПрочееДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходПрочееДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС of the Расход Прочее row.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходПрочееДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходПрочееДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Totals with only a ДеятУстИн breakdown.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходРасхУстДеят
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходРасхУстДеятДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятУстИн part of РасхУстДеят.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходРасхУстДеятДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }
    }

    /// <summary>
    /// First named Расход row, with all three breakdowns.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходСрНапр
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходСрНапрДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходСрНапрДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятРасходСрНапрДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходСрНапрДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС of СрНапр.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходСрНапрДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятРасходСрНапрДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Net row of ДвижТекДеят with all three breakdowns, unlike the ДвижИнвДеят net row.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятЧистСр
    {
        public ФайлДокументДвижениеДенНПФДвижТекДеятЧистСрДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятЧистСрДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФДвижТекДеятЧистСрДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятЧистСрДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФДвижТекДеятЧистСрДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятУстИн of the ДвижТекДеят net row.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФДвижТекДеятЧистСрДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Row with only a ДеятУстИн breakdown, while ОстНач has all three.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФОстКон
    {
        public ФайлДокументДвижениеДенНПФОстКонДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for the ДеятУстИн part of ОстКон.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФОстКонДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Row with all three breakdowns beside its own totals.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФОстНач
    {
        public ФайлДокументДвижениеДенНПФОстНачДеятНПО ДеятНПО { get; set; }

        public ФайлДокументДвижениеДенНПФОстНачДеятОПС ДеятОПС { get; set; }

        public ФайлДокументДвижениеДенНПФОстНачДеятУстИн ДеятУстИн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФОстНачДеятНПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Leaf for ДеятОПС of ОстНач.
    /// </summary>
    public class ФайлДокументДвижениеДенНПФОстНачДеятОПС
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    public class ФайлДокументДвижениеДенНПФОстНачДеятУстИн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }
}
