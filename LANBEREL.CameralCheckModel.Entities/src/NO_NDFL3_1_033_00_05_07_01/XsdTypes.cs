// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// Top section of the declaration: one ИтогУплВозв child and a ПодлУплВозв list. Every value
    /// below is a string or a nested object, so no amount is parsed or summed while reading.
    /// </summary>
    public class ФайлДокументНДФЛ3
    {
        public ФайлДокументНДФЛ3ИтогУплВозв ИтогУплВозв { get; set; }

        /// <summary>
        /// ПодлУплВозв elements repeat directly under НДФЛ3 with no wrapper, and each becomes one
        /// array entry in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ПодлУплВозв")]
        public ФайлДокументНДФЛ3ПодлУплВозв[] ПодлУплВозв { get; set; }
    }

    /// <summary>
    /// Five totals blocks and the detail block СведДохВыч, each an optional child element named
    /// after its property and null when absent. The НалБаза classes share no base type and differ
    /// in their attributes, so code reading them deals with each class separately.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозв
    {
        public ФайлДокументНДФЛ3ИтогУплВозвНалБаза13 НалБаза13 { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвНалБаза30 НалБаза30 { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвНалБаза35 НалБаза35 { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвНалБаза9 НалБаза9 { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвНалБаза15 НалБаза15 { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВыч СведДохВыч { get; set; }
    }

    /// <summary>
    /// The widest totals block, with twelve text attributes. It alone has РасхВычОбщ, УплФактАв and
    /// УплФиксирАв. ПодлВозв and ПодлУпл appear in every НалБаза class.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвНалБаза13
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщНеНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхВычОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Исчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УдержОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УплФактАв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УплФиксирАв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УплИно { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлВозв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлУпл { get; set; }
    }

    /// <summary>
    /// Six attributes only: ДоходОбщ, НалБаза, Исчисл, УдержОбщ, ПодлВозв and ПодлУпл, with no
    /// income split and no expense value.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвНалБаза15
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Исчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УдержОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлВозв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлУпл { get; set; }
    }

    /// <summary>
    /// Like НалБаза13, but it has РасхОбщ where НалБаза13 has РасхВычОбщ, and it lacks the
    /// УплФактАв, УплФиксирАв and УплИно attributes.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвНалБаза30
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщНеНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Исчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УдержОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлВозв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлУпл { get; set; }
    }

    /// <summary>
    /// Has УдержОбщЛиш, which no other НалБаза class carries, and ДоходОбщНеНал without
    /// ДоходОбщНал.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвНалБаза35
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщНеНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Исчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УдержОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УдержОбщЛиш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УплИно { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлВозв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлУпл { get; set; }
    }

    /// <summary>
    /// Adds only УплИно to the six attributes that every НалБаза class has.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвНалБаза9
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалБаза { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Исчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УдержОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УплИно { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлВозв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПодлУпл { get; set; }
    }

    /// <summary>
    /// Detail section. Three groups are arrays mapped with XmlElement, so ДоходИстРФ, ДоходИстИно
    /// and ВычПрофВозн elements repeat directly under СведДохВыч with no wrapper. The other ten are
    /// single optional children, null when absent.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВыч
    {
        [System.Xml.Serialization.XmlElementAttribute("ДоходИстРФ")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстРФ[] ДоходИстРФ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ДоходИстИно")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстИно[] ДоходИстИно { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпр ДоходПредпр { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПрев ДоходОсвПрев { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИгрПриз ДоходИгрПриз { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходМатВыг ДоходМатВыг { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВычПрофВозн")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВозн[] ВычПрофВозн { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущ ВычПродИмущ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСтанд ВычСтанд { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСоциал ВычСоциал { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПС ВычДогНПО_ДПС { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБ ДохОперЦБ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНов ВычИмущНов { get; set; }
    }

    /// <summary>
    /// Two optional child blocks and one total attribute, СумВычОбщ. The total is read as written,
    /// not computed from РасчВычДогНПО or РасчВычДогДПС.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПС
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогНПО РасчВычДогНПО { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогДПС РасчВычДогДПС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумВычОбщ { get; set; }
    }

    /// <summary>
    /// РасчСумСВВыч rows repeat directly inside this block. СумСВВычОбщ is stored next to them as
    /// its own text attribute, separate from any sum of the rows.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогДПС
    {
        [System.Xml.Serialization.XmlElementAttribute("РасчСумСВВыч")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогДПСРасчСумСВВыч[] РасчСумСВВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумСВВычОбщ { get; set; }
    }

    /// <summary>
    /// One contract row with six text attributes. ДатаДогДПС stays a string, so the date is kept
    /// exactly as written and its format is not checked while reading.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогДПСРасчСумСВВыч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрДогНПО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДогДПС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДогДПС { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумСВОбщПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумСВВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумВычСВПерНА { get; set; }
    }

    /// <summary>
    /// Mirrors РасчВычДогДПС with ПВ in place of СВ: repeated РасчСумПВВыч rows plus the
    /// СумПВВычОбщ total attribute.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогНПО
    {
        [System.Xml.Serialization.XmlElementAttribute("РасчСумПВВыч")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогНПОРасчСумПВВыч[] РасчСумПВВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПВВычОбщ { get; set; }
    }

    /// <summary>
    /// Same six-attribute layout as the РасчСумСВВыч row, with НПО in the date and number names;
    /// all values stay text.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогНПОРасчСумПВВыч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрДогНПО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДогНПО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДогНПО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПВОбщПер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПВВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумВычПВПерНА { get; set; }
    }

    /// <summary>
    /// Three optional sub-blocks and ВычетОбщ. The sub-blocks have different shapes, so each is
    /// handled by its own class.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущ
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущ ВычЖилИмущ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИноеИмущ ВычИноеИмущ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИзтИмущ ВычИзтИмущ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычетОбщ { get; set; }
    }

    /// <summary>
    /// Four single children and two totals attributes. СумИмущ, СумДолИмущ and СумИмущОбщ have
    /// identical two-attribute shapes in separate classes, while СумИмущДок carries РасхДок in
    /// place of НалВычет.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущ
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущСумИмущ СумИмущ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущСумДолИмущ СумДолИмущ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущСумИмущОбщ СумИмущОбщ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущСумИмущДок СумИмущДок { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохИстИтог { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычИмущИтог { get; set; }
    }

    /// <summary>
    /// ДохВсехИст and НалВычет as text, the same shape as СумИмущ and СумИмущОбщ but a class of its
    /// own.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущСумДолИмущ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВсехИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычет { get; set; }
    }

    /// <summary>
    /// Same two attributes as the other СумИмущ classes; a change to one does not reach the others.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущСумИмущ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВсехИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычет { get; set; }
    }

    /// <summary>
    /// РасхДок here takes the place of the НалВычет found in its sibling classes.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущСумИмущДок
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВсехИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхДок { get; set; }
    }

    /// <summary>
    /// Identical in shape to СумИмущ; both attributes are null when absent.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычЖилИмущСумИмущОбщ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВсехИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычет { get; set; }
    }

    /// <summary>
    /// Holds only the optional СумИзтИмущ child, with no totals attributes at this level.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИзтИмущ
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИзтИмущСумИзтИмущ СумИзтИмущ { get; set; }
    }

    /// <summary>
    /// Two text attributes, shaped like СумИмущ but declared separately.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИзтИмущСумИзтИмущ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВсехИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычет { get; set; }
    }

    /// <summary>
    /// Same pattern as ВычЖилИмущ on a smaller scale: one НалВычет child, one РасхДок child and two
    /// totals attributes. Its total is named ВычИнИмущИтог rather than ВычИмущИтог.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИноеИмущ
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИноеИмущСумИнИмущ СумИнИмущ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИноеИмущСумИнИмущДок СумИнИмущДок { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохИстИтог { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычИнИмущИтог { get; set; }
    }

    /// <summary>
    /// ДохВсехИст and НалВычет, both kept as text.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИноеИмущСумИнИмущ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВсехИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалВычет { get; set; }
    }

    /// <summary>
    /// ДохВсехИст with РасхДок, matching СумИмущДок in shape.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПродИмущВычИноеИмущСумИнИмущДок
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохВсехИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхДок { get; set; }
    }

    /// <summary>
    /// Element type of the ВычПрофВозн array, so one declaration can hold several of these entries.
    /// Each entry has up to five expense blocks, each with its own class, plus РасходОбщИт.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВозн
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхФактДогГПХ РасхФактДогГПХ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхФактАвтВозн РасхФактАвтВозн { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхНормАвтВозн РасхНормАвтВозн { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхФактУстКап РасхФактУстКап { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхФактДолСтр РасхФактДолСтр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасходОбщИт { get; set; }
    }

    /// <summary>
    /// An income attribute plus СумРасхВыч. СумРасхВыч recurs in all five expense classes, paired
    /// each time with a differently named income attribute.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхНормАвтВозн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумАвторВозн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумРасхВыч { get; set; }
    }

    /// <summary>
    /// Same two attribute names as РасхНормАвтВозн, but declared in a separate class.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхФактАвтВозн
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумАвторВозн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумРасхВыч { get; set; }
    }

    /// <summary>
    /// СумДохДогГПХ is paired with СумРасхВыч.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхФактДогГПХ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумДохДогГПХ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумРасхВыч { get; set; }
    }

    /// <summary>
    /// СумДохДолСтр is paired with СумРасхВыч.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхФактДолСтр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумДохДолСтр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумРасхВыч { get; set; }
    }

    /// <summary>
    /// СумДохУстКап is paired with СумРасхВыч; it is the last of the five expense shapes.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВознРасхФактУстКап
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумДохУстКап { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумРасхВыч { get; set; }
    }

    /// <summary>
    /// Two calculation blocks and an ИтогВычСоциал total. Both blocks carry their own ИтогВычСоциал
    /// attribute as well, so three values of that name exist at two levels and are read
    /// independently.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСоциал
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСоциалРасчВычСоцБез2192 РасчВычСоцБез2192 { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСоциалРасчВычСоц2192 РасчВычСоц2192 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогВычСоциал { get; set; }
    }

    /// <summary>
    /// Six amount attributes plus the block's own ИтогВычСоциал, all kept as text.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСоциалРасчВычСоц2192
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОбуч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумЛечен { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумЛичСтрах { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПенсСтрахДр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНгПенсСтрахДр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумДопСтрахФЗ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогВычСоциал { get; set; }
    }

    /// <summary>
    /// Three amounts plus its own total. It shares the names СумОбуч and СумЛечен with
    /// РасчВычСоц2192, but the classes are separate.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСоциалРасчВычСоцБез2192
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумБлагЦел { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумОбуч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумЛечен { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогВычСоциал { get; set; }
    }

    /// <summary>
    /// Optional ДохМес and РасчВычСтанд children, plus the ИтогВычСтанд total attribute.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСтанд
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСтандДохМес ДохМес { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСтандРасчВычСтанд РасчВычСтанд { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогВычСтанд { get; set; }
    }

    /// <summary>
    /// Twelve attributes, ИтогЯнв through ИтогЯнвДек, plus КолМес40000 and КолМес280000. All are
    /// text, so any comparison between months needs parsing first.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСтандДохМес
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвФевр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвМарт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвАпр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвМай { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвИюн { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвИюл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвАвг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвСент { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвОкт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвНояб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИтогЯнвДек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолМес40000 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолМес280000 { get; set; }
    }

    /// <summary>
    /// Seven independent text attributes. A missing one is null and does not affect the others.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСтандРасчВычСтанд
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычСтанд21811 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычСтанд21812 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычСтанд21813 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычСтандРеб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычСтРебОпек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычСтРебИнв { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычСтРебИнвОпек { get; set; }
    }

    /// <summary>
    /// Eleven optional children, each with its own class. The income blocks share ДохСовОпер,
    /// РасхСовОпер and НалДохРезОпер, while the loss and total blocks have different attributes.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБ
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохОперЦБОрг ДохОперЦБОрг { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохОперЦБОргНеОрг ДохОперЦБОргНеОрг { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохОперЦБНеОрг ДохОперЦБНеОрг { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохФИССОргЦБ ДохФИССОргЦБ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохФИССОргНеЦБ ДохФИССОргНеЦБ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохФИССНеОрг ДохФИССНеОрг { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохРЕПО ДохРЕПО { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохЗаймЦБ ДохЗаймЦБ { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБУбытПредПер УбытПредПер { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБУбытПрхПер УбытПрхПер { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБИтогСовОпер ИтогСовОпер { get; set; }
    }

    /// <summary>
    /// Just the three common attributes: ДохСовОпер, РасхСовОпер and НалДохРезОпер.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохЗаймЦБ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДохРезОпер { get; set; }
    }

    /// <summary>
    /// The same three attributes as ДохЗаймЦБ, in a separate class.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохОперЦБНеОрг
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДохРезОпер { get; set; }
    }

    /// <summary>
    /// The largest income block. Besides the three common attributes it has four loss attributes:
    /// УбытРезСовОпер, УбытУчРасчДох, УбытСовОперВыч and УбытОперЦБВыч.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохОперЦБОрг
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытРезСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытУчРасчДох { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытСовОперВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытОперЦБВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДохРезОпер { get; set; }
    }

    /// <summary>
    /// The three common attributes plus УбытУчРасчДох.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохОперЦБОргНеОрг
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытУчРасчДох { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДохРезОпер { get; set; }
    }

    /// <summary>
    /// The three common attributes only.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохРЕПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДохРезОпер { get; set; }
    }

    /// <summary>
    /// The three common attributes only, with no loss values.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохФИССНеОрг
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДохРезОпер { get; set; }
    }

    /// <summary>
    /// The three common attributes plus УбытРезСовОпер, УбытУчРасчДох and УбытПрмВыч.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохФИССОргНеЦБ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытРезСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытУчРасчДох { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытПрмВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДохРезОпер { get; set; }
    }

    /// <summary>
    /// Like ДохФИССОргНеЦБ, but УбытУчРасчДох is split into УбытУчРасчДохФИ and УбытУчРасчДохЦБ.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБДохФИССОргЦБ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытРезСовОпер { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытУчРасчДохФИ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытУчРасчДохЦБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытПрмВыч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалДохРезОпер { get; set; }
    }

    /// <summary>
    /// Totals block with three text attributes, stored as written rather than computed from the
    /// blocks above.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБИтогСовОпер
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОбщПолучДох { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОбщНалогДох { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхПрмВыч { get; set; }
    }

    /// <summary>
    /// УбытОперЦБ and УбытФинИнсСС. УбытПрхПер has the same shape in a separate class, so a change
    /// must be made in both.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБУбытПредПер
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытОперЦБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытФинИнсСС { get; set; }
    }

    /// <summary>
    /// Same two attributes as УбытПредПер.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДохОперЦБУбытПрхПер
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытОперЦБ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УбытФинИнсСС { get; set; }
    }

    /// <summary>
    /// The ДоходНеНалОбщ total, with repeated СвДоход rows directly inside.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИгрПриз
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНалОбщ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("СвДоход")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИгрПризСвДоход[] СвДоход { get; set; }
    }

    /// <summary>
    /// One row with Доход and ДоходНеНал as text.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИгрПризСвДоход
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Доход { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }
    }

    /// <summary>
    /// Element type of the ДоходИстИно array. Each entry has its own Ставка, four totals, and
    /// repeated РасчДохНалИно rows.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстИно
    {
        [System.Xml.Serialization.XmlElementAttribute("РасчДохНалИно")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстИноРасчДохНалИно[] РасчДохНалИно { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ставка { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходИноРубОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалУплИноРубОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчислРФОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалЗачРФОбщ { get; set; }
    }

    /// <summary>
    /// One row with twelve text attributes. Dates and exchange rates stay strings, so their
    /// separators and formats are kept as written and are not checked while reading.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстИноРасчДохНалИно
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКСМ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодВалют { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДох { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КурсВалютДох { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходИноВал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходИноРуб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаУплНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КурсВалютНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалУплИноВал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалУплИноРуб { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалЗачРФОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалогЗачРФОбщ { get; set; }
    }

    /// <summary>
    /// Element type of the ДоходИстРФ array. It holds Ставка, four totals, НалУплФАП and repeated
    /// РасчДохНал rows.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстРФ
    {
        [System.Xml.Serialization.XmlElementAttribute("РасчДохНал")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстРФРасчДохНал[] РасчДохНал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ставка { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОблОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчислИт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалУдержИт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалУплФАП { get; set; }
    }

    /// <summary>
    /// One source row. ОКАТО stays text, so leading zeros survive.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИстРФРасчДохНал
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКАТО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Доход { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходОбл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалИсчисл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалУдерж { get; set; }
    }

    /// <summary>
    /// The НалогУдЛОбщ total plus repeated РасчНалогУдЛ rows.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходМатВыг
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалогУдЛОбщ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("РасчНалогУдЛ")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходМатВыгРасчНалогУдЛ[] РасчНалогУдЛ { get; set; }
    }

    /// <summary>
    /// ОКАТО, Доход and НалогУдЛ, all kept as text.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходМатВыгРасчНалогУдЛ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКАТО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Доход { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалогУдЛ { get; set; }
    }

    /// <summary>
    /// Seven single children that all have the same two-attribute shape in separate classes, two
    /// totals attributes, and repeated ДохОплСХ rows.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПрев
    {
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревМатПомРожд МатПомРожд { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревМатПомРаб МатПомРаб { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревМатПомИнв МатПомИнв { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревПодарНП ПодарНП { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревПризНП ПризНП { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревВозмМед ВозмМед { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревПомПодар ПомПодар { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохНеНалОплСХ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохНеНалОбщ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ДохОплСХ")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревДохОплСХ[] ДохОплСХ { get; set; }
    }

    /// <summary>
    /// ДоходВсИст and ДоходНеНал; the six sibling classes below repeat this shape.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревВозмМед
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходВсИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }
    }

    /// <summary>
    /// ДоходНеНал, with СумДохМес rows repeated directly inside.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревДохОплСХ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("СумДохМес")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревДохОплСХСумДохМес[] СумДохМес { get; set; }
    }

    /// <summary>
    /// One month row. Месяц is text, so nothing here limits it to a range or stops two rows from
    /// naming the same month.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревДохОплСХСумДохМес
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Месяц { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОплТрудОбщ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОплТрудНатур { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохНеНалПред { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНалМ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДохНеНалПослед { get; set; }
    }

    /// <summary>
    /// Same shape as ВозмМед.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревМатПомИнв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходВсИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }
    }

    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревМатПомРаб
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходВсИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }
    }

    /// <summary>
    /// Same shape as ВозмМед.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревМатПомРожд
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходВсИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }
    }

    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревПодарНП
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходВсИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }
    }

    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревПомПодар
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходВсИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }
    }

    /// <summary>
    /// Last of the seven ДоходВсИст and ДоходНеНал classes.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревПризНП
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходВсИст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }
    }

    /// <summary>
    /// РасчВидДеят rows, four totals and an optional СведКФХ child, which is null when absent.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпр
    {
        [System.Xml.Serialization.XmlElementAttribute("РасчВидДеят")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпрРасчВидДеят[] РасчВидДеят { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходИт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВычПрофИт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НачислАванИт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string УплАванИт { get; set; }

        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпрСведКФХ СведКФХ { get; set; }
    }

    /// <summary>
    /// One activity row: КодВД and ОКВЭД as text codes, then Доход and seven expense attributes.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпрРасчВидДеят
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодВД { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВЭД { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Доход { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхФакт { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхФМат { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхФАмНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхФОплТруд { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхФТрДог { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхФПроч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РасхПредНорм { get; set; }
    }

    /// <summary>
    /// ГодРегКФХ and ДоходНеНал, both kept as text.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходПредпрСведКФХ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ГодРегКФХ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоходНеНал { get; set; }
    }

    /// <summary>
    /// Empty, so an element read into it keeps no data and only shows that the element was present.
    /// It shares its name with a class in the NO_IMUR_1_085_00_05_04_02 namespace; the namespaces
    /// keep the two apart.
    /// </summary>
    public class ФайлДокументПодписант
    {
    }
}
