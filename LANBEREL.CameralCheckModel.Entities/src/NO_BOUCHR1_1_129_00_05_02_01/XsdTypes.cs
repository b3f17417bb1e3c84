// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR1_1_129_00_05_02_01
{
    /// <summary>
    /// A balance row with two columns: both dates use СумБалК1Тип, which has only ДеятОказУсл and
    /// Итого, so a row of this type has no ДеятЦелСр or СрВремРасп figure to read.
    /// </summary>
    public class БалансК1Тип
    {
        /// <summary>
        /// Null when the file has no НачГод element under this row: XmlSerializer leaves a
        /// reference property at its default when the element is absent, so a reader must test for
        /// null before reading ДеятОказУсл or Итого.
        /// </summary>
        public СумБалК1Тип НачГод { get; set; }

        public СумБалК1Тип КонПер { get; set; }
    }

    /// <summary>
    /// The common balance row, used for most lines on both sides. It holds one СумБалТип for НачГод
    /// and one for КонПер, so a check that reads the wrong property reports one date's figures as
    /// the other's.
    /// </summary>
    public class БалансТип
    {
        public СумБалТип НачГод { get; set; }

        public СумБалТип КонПер { get; set; }
    }

    /// <summary>
    /// Keeps one СумБалК2Тип by reference with no null check and exposes nothing, so wrapping adds
    /// no figure a check could read.
    /// </summary>
    public class СБалK2Тип
    {
        private readonly СумБалК2Тип _data;

        public СБалK2Тип(СумБалК2Тип data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Wraps a СправкаТип in the same way, with no null check and no readable members.
    /// </summary>
    public class Справка1Тип
    {
        private readonly СправкаТип _data;

        public Справка1Тип(СправкаТип data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Wraps a СправкаНТип in the same way, with nothing readable beyond the held reference.
    /// </summary>
    public class СправкаН1Тип
    {
        private readonly СправкаНТип _data;

        public СправкаН1Тип(СправкаНТип data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Declares no members, so a parsed instance carries no amounts. A reader can only tell whether
    /// the property holding it is null, which means the element was absent, or set.
    /// </summary>
    public class СправкаНТип
    {
    }

    /// <summary>
    /// Also declares no members. Every reference line of the СпрИмущОбЗС sections typed with it is
    /// therefore empty of amounts, whatever the file contains.
    /// </summary>
    public class СправкаТип
    {
    }

    /// <summary>
    /// Amounts of a two-column row. Each property binds to the XML attribute of its own name,
    /// because XmlAttributeAttribute is given no name, so renaming a property changes which
    /// attribute is read.
    /// </summary>
    public class СумБалК1Тип
    {
        /// <summary>
        /// Stored as the raw attribute text, not a number. An absent attribute leaves null, and
        /// turning the text into an amount, including empty text, is up to whoever reads it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДеятОказУсл { get; set; }

        /// <summary>
        /// Stored as written and never derived from ДеятОказУсл. A file with ДеятОказУсл "100" and
        /// Итого "90" keeps both strings unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Итого { get; set; }
    }

    /// <summary>
    /// No members, so the НачГод and КонПер amounts of РасчВремСр are not kept on the object.
    /// </summary>
    public class СумБалК2Тип
    {
    }

    /// <summary>
    /// The four-column amount set. &lt;НачГод ДеятЦелСр="10" ДеятОказУсл="20" СрВремРасп="5"
    /// Итого="35"/&gt; yields the strings "10", "20", "5" and "35", and nothing here checks that 10
    /// + 20 + 5 gives 35.
    /// </summary>
    public class СумБалТип
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДеятЦелСр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДеятОказУсл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СрВремРасп { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Итого { get; set; }
    }

    /// <summary>
    /// Wraps a СумСпрТип by reference, with no null check and no members of its own.
    /// </summary>
    public class СумСпр1Тип
    {
        private readonly СумСпрТип _data;

        public СумСпр1Тип(СумСпрТип data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// No members, so the НагрПриз amounts that use this type carry no values.
    /// </summary>
    public class СумСпрТип
    {
    }

    /// <summary>
    /// Asset side of the balance: the НефинАктив and ФинАктив sections plus the Баланс row. None of
    /// the three is computed from the others. With no XmlElement attribute, each property binds to
    /// the child element of the same name, so renaming one leaves it unfilled.
    /// </summary>
    public class ФайлДокументБалансАктив
    {
        public ФайлДокументБалансАктивНефинАктив НефинАктив { get; set; }

        public ФайлДокументБалансАктивФинАктив ФинАктив { get; set; }

        public БалансТип Баланс { get; set; }
    }

    public class ФайлДокументБалансАктивНефинАктив
    {
        public ФайлДокументБалансАктивНефинАктивБалансОС БалансОС { get; set; }

        public ФайлДокументБалансАктивНефинАктивНеМатАктБС НеМатАктБС { get; set; }

        public ФайлДокументБалансАктивНефинАктивАмортОС АмортОС { get; set; }

        public ФайлДокументБалансАктивНефинАктивОстатОС ОстатОС { get; set; }

        public ФайлДокументБалансАктивНефинАктивАмортНмА АмортНмА { get; set; }

        public ФайлДокументБалансАктивНефинАктивНеМатАктОС НеМатАктОС { get; set; }

        /// <summary>
        /// НеПроизвАкт, ИзгГотовПрод and Итого are single rows typed БалансТип directly. The other
        /// members are sections that hold a Всего row next to breakdown rows.
        /// </summary>
        public БалансТип НеПроизвАкт { get; set; }

        public ФайлДокументБалансАктивНефинАктивМатЗапас МатЗапас { get; set; }

        public ФайлДокументБалансАктивНефинАктивВложНеФинАкт ВложНеФинАкт { get; set; }

        public ФайлДокументБалансАктивНефинАктивНеФинАктП НеФинАктП { get; set; }

        public БалансТип ИзгГотовПрод { get; set; }

        /// <summary>
        /// The section total is taken from the file as a row of its own and is never summed from
        /// the rows above.
        /// </summary>
        public БалансТип Итого { get; set; }
    }

    /// <summary>
    /// Like the other sections, this holds a Всего row next to its breakdown rows. Each row is
    /// parsed on its own, and no code here keeps Всего equal to the sum of the others.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивАмортНмА
    {
        public БалансТип Всего { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Same five-member shape as БалансОС and ОстатОС, but a separate class, so a member added to
    /// one is not added to the others.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивАмортОС
    {
        public БалансТип Всего { get; set; }

        public БалансТип НедИмущУчр { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    public class ФайлДокументБалансАктивНефинАктивБалансОС
    {
        public БалансТип Всего { get; set; }

        public БалансТип НедИмущУчр { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Here the first breakdown row is named НеДИмущУчр, while БалансОС uses НедИмущУчр. Each
    /// property binds to its own element name, so code that copies between sections must use the
    /// names as they stand.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивВложНеФинАкт
    {
        public БалансТип Всего { get; set; }

        public БалансТип НеДИмущУчр { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Holds only Всего and ОЦДИмущУчр, with no ИнДИмущУчр or ПрЛизинг row.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивМатЗапас
    {
        public БалансТип Всего { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }
    }

    public class ФайлДокументБалансАктивНефинАктивНеМатАктБС
    {
        public БалансТип Всего { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// The second row here is ОЦИмущУчр, not ОЦДИмущУчр as in the sibling sections, and it binds to
    /// an element of that exact name.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивНеМатАктОС
    {
        public БалансТип Всего { get; set; }

        public БалансТип ОЦИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Every breakdown member name ends in П, and each binds to an element with that suffix, not to
    /// the names used in the other sections.
    /// </summary>
    public class ФайлДокументБалансАктивНефинАктивНеФинАктП
    {
        public БалансТип Всего { get; set; }

        public БалансТип НеДИмущУчрП { get; set; }

        public БалансТип ОЦДИмущУчрП { get; set; }

        public БалансТип ИнДИмущУчрП { get; set; }

        public БалансТип ПрЛизингП { get; set; }
    }

    public class ФайлДокументБалансАктивНефинАктивОстатОС
    {
        public БалансТип Всего { get; set; }

        public БалансТип НедИмущУчр { get; set; }

        public БалансТип ОЦДИмущУчр { get; set; }

        public БалансТип ИнДИмущУчр { get; set; }

        public БалансТип ПрЛизинг { get; set; }
    }

    /// <summary>
    /// Financial assets mix single rows with sections. Итого is a stored row declared before
    /// ФинВлож, not a value derived from the members around it.
    /// </summary>
    public class ФайлДокументБалансАктивФинАктив
    {
        public БалансТип РасчДоход { get; set; }

        public БалансТип РасчВыдАванс { get; set; }

        public ФайлДокументБалансАктивФинАктивРасчКредит РасчКредит { get; set; }

        public БалансТип РасчПОтчЛиц { get; set; }

        public БалансТип РасчУщербИмущ { get; set; }

        public ФайлДокументБалансАктивФинАктивПрочРасчДеб ПрочРасчДеб { get; set; }

        public ФайлДокументБалансАктивФинАктивДенСрУчр ДенСрУчр { get; set; }

        public ФайлДокументБалансАктивФинАктивВложФинАкт ВложФинАкт { get; set; }

        public БалансТип Итого { get; set; }

        public ФайлДокументБалансАктивФинАктивФинВлож ФинВлож { get; set; }
    }

    /// <summary>
    /// Has the same four members as ФинВлож but is a distinct class, so the two cannot be passed in
    /// place of each other.
    /// </summary>
    public class ФайлДокументБалансАктивФинАктивВложФинАкт
    {
        public БалансТип Всего { get; set; }

        public БалансТип ЦенБумКрАкц { get; set; }

        public БалансТип АкцИнКапит { get; set; }

        public БалансТип ИнФинАктив { get; set; }
    }

    /// <summary>
    /// A Всего row plus nine breakdown rows, each parsed on its own. Absent rows stay null.
    /// </summary>
    public class ФайлДокументБалансАктивФинАктивДенСрУчр
    {
        public БалансТип Всего { get; set; }

        public БалансТип ЛицСчОргКазн { get; set; }

        public БалансТип ОргКазнПут { get; set; }

        public БалансТип СчетКО { get; set; }

        public БалансТип КОПут { get; set; }

        public БалансТип АккрСчетКО { get; set; }

        public БалансТип ИнВалСчКО { get; set; }

        public БалансТип Касса { get; set; }

        public БалансТип ДенДокум { get; set; }

        public БалансТип РазмДепКО { get; set; }
    }

    /// <summary>
    /// The last three rows are typed БалансК1Тип, so for them only ДеятОказУсл and Итого exist. Any
    /// column read beyond these two must be limited to the first four rows.
    /// </summary>
    public class ФайлДокументБалансАктивФинАктивПрочРасчДеб
    {
        public БалансТип Всего { get; set; }

        public БалансТип РасчНДС { get; set; }

        public БалансТип РасчФОДен { get; set; }

        public БалансТип РасчПрДеб { get; set; }

        public БалансК1Тип РасчУчред { get; set; }

        public БалансК1Тип УмБалСтОЦИ { get; set; }

        public БалансК1Тип ЧистСтОЦИ { get; set; }
    }

    public class ФайлДокументБалансАктивФинАктивРасчКредит
    {
        public БалансТип Всего { get; set; }

        public БалансТип ПредстКредит { get; set; }

        public БалансТип ЦелИнКредит { get; set; }
    }

    public class ФайлДокументБалансАктивФинАктивФинВлож
    {
        public БалансТип Всего { get; set; }

        public БалансТип ЦенБумКрАкц { get; set; }

        public БалансТип АкцИнКапит { get; set; }

        public БалансТип ИнФинАктив { get; set; }
    }

    /// <summary>
    /// Liability side: Обязат, ФинРезул and the Баланс row, each bound by property name and null
    /// when absent.
    /// </summary>
    public class ФайлДокументБалансПассив
    {
        public ФайлДокументБалансПассивОбязат Обязат { get; set; }

        public ФайлДокументБалансПассивФинРезул ФинРезул { get; set; }

        public БалансТип Баланс { get; set; }
    }

    /// <summary>
    /// РасчПрОбяз is a bare БалансТип with no Всего level, so readers go straight to
    /// РасчПрОбяз.НачГод. Its siblings need an extra Всего or child step.
    /// </summary>
    public class ФайлДокументБалансПассивОбязат
    {
        public ФайлДокументБалансПассивОбязатРасчКДолгОбяз РасчКДолгОбяз { get; set; }

        public БалансТип РасчПрОбяз { get; set; }

        public ФайлДокументБалансПассивОбязатРасчПлатБюдж РасчПлатБюдж { get; set; }

        public ФайлДокументБалансПассивОбязатПрРасчКредит ПрРасчКредит { get; set; }

        public БалансТип Итого { get; set; }
    }

    public class ФайлДокументБалансПассивОбязатПрРасчКредит
    {
        public БалансТип Всего { get; set; }

        /// <summary>
        /// Uses its own pair class built on СумБалК2Тип, which has no members, so this row yields
        /// no amounts to read.
        /// </summary>
        public ФайлДокументБалансПассивОбязатПрРасчКредитРасчВремСр РасчВремСр { get; set; }

        public БалансТип РасчДепонент { get; set; }

        public БалансТип РасчУдержОТ { get; set; }

        public БалансТип РасчВнВедоств { get; set; }

        public БалансТип РасчПрочКред { get; set; }
    }

    public class ФайлДокументБалансПассивОбязатПрРасчКредитРасчВремСр
    {
        public СумБалК2Тип НачГод { get; set; }

        public СумБалК2Тип КонПер { get; set; }
    }

    /// <summary>
    /// A Всего row plus three breakdown rows. Reading through any of them when its element is
    /// absent throws a NullReferenceException.
    /// </summary>
    public class ФайлДокументБалансПассивОбязатРасчКДолгОбяз
    {
        public БалансТип Всего { get; set; }

        public БалансТип ДолгОбязРуб { get; set; }

        public БалансТип ДолгОбязИнКр { get; set; }

        public БалансТип ДолгОбязВал { get; set; }
    }

    /// <summary>
    /// A Всего row plus six breakdown rows. Their sum is not checked against Всего here.
    /// </summary>
    public class ФайлДокументБалансПассивОбязатРасчПлатБюдж
    {
        public БалансТип Всего { get; set; }

        public БалансТип РасчНДФЛ { get; set; }

        public БалансТип РасчВзнОСС { get; set; }

        public БалансТип РасчПриб { get; set; }

        public БалансТип РасчНДС { get; set; }

        public БалансТип РасчИнПлат { get; set; }

        public БалансТип РасчВзнМПС { get; set; }
    }

    /// <summary>
    /// Holds only ФинРезХозСуб, so reading any financial-result figure takes two null-prone steps.
    /// </summary>
    public class ФайлДокументБалансПассивФинРезул
    {
        public ФайлДокументБалансПассивФинРезулФинРезХозСуб ФинРезХозСуб { get; set; }
    }

    public class ФайлДокументБалансПассивФинРезулФинРезХозСуб
    {
        public БалансТип Всего { get; set; }

        public БалансТип ФинРезПрОПер { get; set; }

        /// <summary>
        /// Typed БалансК1Тип, so unlike the other rows of this section it has just the ДеятОказУсл
        /// and Итого columns.
        /// </summary>
        public БалансК1Тип ФинРезНАмОЦИ { get; set; }

        public БалансТип ДохБудПер { get; set; }

        public БалансТип РасхБудПер { get; set; }
    }

    /// <summary>
    /// Reference section. Its members are either sections built from СправкаТип or bare СправкаНТип
    /// rows. Since both types declare no members, these objects only show which elements were
    /// present.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗС
    {
        public ФайлДокументБалансСпрИмущОбЗСИмущПолПольз ИмущПолПольз { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСМатЦенХран МатЦенХран { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСБланкСтрОтч БланкСтрОтч { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСДолгНД ДолгНД { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСМатЦенОплЦС МатЦенОплЦС { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСМатЦенЦСнаб МатЦенЦСнаб { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСПериодИзд ПериодИзд { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСИмущДовУпр ИмущДовУпр { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСИмущВозмПольз ИмущВозмПольз { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСИмущБВозмПольз ИмущБВозмПольз { get; set; }

        /// <summary>
        /// A bare СправкаНТип line with no Всего wrapper section, unlike most members here.
        /// </summary>
        public СправкаНТип РасчДокНеОпл { get; set; }

        public СправкаНТип ПерепПенсНеЗак { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСПостДССчетУчр ПостДССчетУчр { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСВыбДССчетУчр ВыбДССчетУчр { get; set; }

        public СправкаНТип ДолгНеМатЦен { get; set; }

        /// <summary>
        /// НагрПриз children are date pairs of СумСпрТип, not СправкаТип lines, so they are read
        /// through НачГод or КонПер.
        /// </summary>
        public ФайлДокументБалансСпрИмущОбЗСНагрПриз НагрПриз { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСДолгНеКред ДолгНеКред { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСОснСр3000Экспл ОснСр3000Экспл { get; set; }

        public СправкаНТип ПутевНеОпл { get; set; }

        public СправкаНТип ЗапЧастТС { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСИспОбяз ИспОбяз { get; set; }

        public ФайлДокументБалансСпрИмущОбЗССпецНИРДог СпецНИРДог { get; set; }

        public СправкаНТип ЭксперУстр { get; set; }
    }

    /// <summary>
    /// Holds a single Всего line. Several sections below share this one-member shape as distinct
    /// classes.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСБланкСтрОтч
    {
        public СправкаТип Всего { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСВыбДССчетУчр
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип Расходы { get; set; }

        public СправкаТип ИстФинДефСр { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСДолгНД
    {
        public СправкаТип Всего { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСДолгНеКред
    {
        public СправкаТип Всего { get; set; }
    }

    /// <summary>
    /// Has the same eight members as ИмущВозмПольз and ИмущДовУпр, but in separate classes, so a
    /// change must be made in each.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСИмущБВозмПольз
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип НедвижИмущОС { get; set; }

        public СправкаТип ОсЦенДИмущОС { get; set; }

        public СправкаТип НематАктив { get; set; }

        public СправкаТип ОсЦенДИмущНА { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ОсЦенДИмущМЗ { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСИмущВозмПольз
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип НедвижИмущОС { get; set; }

        public СправкаТип ОсЦенДИмущОС { get; set; }

        public СправкаТип НематАктив { get; set; }

        public СправкаТип ОсЦенДИмущНА { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ОсЦенДИмущМЗ { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСИмущДовУпр
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип НедвижИмущОС { get; set; }

        public СправкаТип ОсЦенДИмущОС { get; set; }

        public СправкаТип НематАктив { get; set; }

        public СправкаТип ОсЦенДИмущНА { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ОсЦенДИмущМЗ { get; set; }
    }

    /// <summary>
    /// A Всего line plus Недвиж, НедвижНепр and Движ lines. Each is null when its element is
    /// absent.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСИмущПолПольз
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип Недвиж { get; set; }

        public СправкаТип НедвижНепр { get; set; }

        public СправкаТип Движ { get; set; }
    }

    /// <summary>
    /// A Всего line plus five lines, one per kind of security. No code here ties Всего to their
    /// sum.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСИспОбяз
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип Задаток { get; set; }

        public СправкаТип Залог { get; set; }

        public СправкаТип БанкГарант { get; set; }

        public СправкаТип Поручит { get; set; }

        public СправкаТип ИнОбеспеч { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСМатЦенОплЦС
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип ЦенДвИмущОС { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ЦенДвИмущМЗ { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСМатЦенХран
    {
        public СправкаТип Всего { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСМатЦенЦСнаб
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип ОснСредств { get; set; }

        public СправкаТип ОсЦенДИмущОС { get; set; }

        public СправкаТип МатЗапас { get; set; }

        public СправкаТип ОсЦенДИмущМЗ { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСНагрПриз
    {
        public ФайлДокументБалансСпрИмущОбЗСНагрПризВсего Всего { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСНагрПризУсловОцен УсловОцен { get; set; }

        public ФайлДокументБалансСпрИмущОбЗСНагрПризСтоимПриобр СтоимПриобр { get; set; }
    }

    /// <summary>
    /// A date pair for the НагрПриз total. Both halves are empty СумСпрТип objects when present.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСНагрПризВсего
    {
        public СумСпрТип НачГод { get; set; }

        public СумСпрТип КонПер { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСНагрПризСтоимПриобр
    {
        public СумСпрТип НачГод { get; set; }

        public СумСпрТип КонПер { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСНагрПризУсловОцен
    {
        public СумСпрТип НачГод { get; set; }

        public СумСпрТип КонПер { get; set; }
    }

    /// <summary>
    /// A Всего line plus ОсЦенДИмущ and ИнДИмущ, without the ОС or НА suffixes used in other
    /// sections.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСОснСр3000Экспл
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип ОсЦенДИмущ { get; set; }

        public СправкаТип ИнДИмущ { get; set; }
    }

    public class ФайлДокументБалансСпрИмущОбЗСПериодИзд
    {
        public СправкаТип Всего { get; set; }
    }

    /// <summary>
    /// Has a Доходы line that ВыбДССчетУчр lacks. The other three members match that section by
    /// name.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗСПостДССчетУчр
    {
        public СправкаТип Всего { get; set; }

        public СправкаТип Доходы { get; set; }

        public СправкаТип Расходы { get; set; }

        public СправкаТип ИстФинДефСр { get; set; }
    }

    /// <summary>
    /// Holds a single Всего line, following the same one-member pattern as БланкСтрОтч and ДолгНД.
    /// </summary>
    public class ФайлДокументБалансСпрИмущОбЗССпецНИРДог
    {
        public СправкаТип Всего { get; set; }
    }
}
