/*
 * Plain data classes that mirror the nested elements of one XML document and are shaped for
 * System.Xml.Serialization.XmlSerializer to read and write. Each class is only private fields
 * behind get/set properties, with no validation or logic, so every value is stored and returned
 * exactly as given. The larger holders ФайлДокументСвНПНПФЛ3, ФайлДокументПодписант and
 * ФайлДокументНДФЛ3 reach the smaller types through properties, and ФИОТип, АдрРФТип and
 * УдЛичнФЛТип are reused by more than one holder. Several constructors pre-create nested objects
 * and lists so callers can fill a new instance without null checks. Attributes steer the mapping:
 * XmlIgnore hides the bool Specified switches, XmlElement flattens a list into repeated elements,
 * and XmlAttribute writes a value as an attribute of its parent.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_09_01
{
    using System.Xml.Serialization;

    /// <summary>
    /// Holds seven members: two nested objects created up front, one untyped Item, two nested
    /// objects left null, and two strings. Because the constructor fills only ФИОФЛ and СвАдрРФ,
    /// the ДокПредст, Статус and Item members stay null until assigned, and XmlSerializer leaves a
    /// null member out of the output. The two pre-created members are written whenever they are
    /// non-null, even if every field inside them is still null, which produces empty elements.
    /// </summary>
    public class ФайлДокументСвНПНПФЛ3 {

        private ФИОТип фИОФЛField;

        private ФайлДокументСвНПНПФЛ3СвАдрРФ свАдрРФField;

        /// <summary>
        /// Typed as object, so the compiler accepts any value here; code reading it must test the
        /// runtime type before casting.
        /// </summary>
        private object itemField;

        private ФайлДокументСвНПНПФЛ3ДокПредст докПредстField;

        private ФайлДокументСвНПНПФЛ3Статус статусField;

        /// <summary>
        /// Raw text with no length or format check; an empty string is kept and written as an empty
        /// element, while null drops the element entirely.
        /// </summary>
        private string адрИноField;

        private string тлфField;

        /// <summary>
        /// XmlSerializer builds objects through this parameterless constructor, so even after
        /// reading input that lacks these elements the two properties hold empty objects rather
        /// than null. Callers can also write ФИОФЛ.Фамилия or СвАдрРФ.АдрРФ.Индекс straight away,
        /// because the СвАдрРФ constructor in turn creates АдрРФ.
        /// </summary>
        public ФайлДокументСвНПНПФЛ3()
        {
            // The two assignments are independent, so their order has no effect on the result.
            this.свАдрРФField = new ФайлДокументСвНПНПФЛ3СвАдрРФ();
            this.фИОФЛField = new ФИОТип();
        }

        /// <summary>
        /// The setter swaps the whole ФИОТип instance and accepts null, which removes the non-null
        /// state the constructor set up and makes later chained access such as ФИОФЛ.Имя throw.
        /// </summary>
        public ФИОТип ФИОФЛ
        {
            get
            {
                return this.фИОФЛField;
            }
            set
            {
                this.фИОФЛField = value;
            }
        }

        public ФайлДокументСвНПНПФЛ3СвАдрРФ СвАдрРФ
        {
            get
            {
                return this.свАдрРФField;
            }
            set
            {
                this.свАдрРФField = value;
            }
        }

        /// <summary>
        /// Pass-through of the untyped slot; nothing restricts what is stored, so the runtime type
        /// placed here is what the serializer meets when writing.
        /// </summary>
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <summary>
        /// No constructor default: null until assigned, and while null it is omitted from the
        /// output.
        /// </summary>
        public ФайлДокументСвНПНПФЛ3ДокПредст ДокПредст
        {
            get
            {
                return this.докПредстField;
            }
            set
            {
                this.докПредстField = value;
            }
        }

        /// <summary>
        /// Like ДокПредст, starts null and is left out of the document until a caller sets it.
        /// </summary>
        public ФайлДокументСвНПНПФЛ3Статус Статус
        {
            get
            {
                return this.статусField;
            }
            set
            {
                this.статусField = value;
            }
        }

        public string АдрИно
        {
            get
            {
                return this.адрИноField;
            }
            set
            {
                this.адрИноField = value;
            }
        }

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
    /// Three strings for one name, used as the type of both ФайлДокументСвНПНПФЛ3.ФИОФЛ and
    /// ФайлДокументПодписант.ФИО, so a change to this class changes both places in the document. It
    /// has no constructor and requires no part; each part is written only when non-null.
    /// </summary>
    public class ФИОТип {

        private string фамилияField;

        private string имяField;

        private string отчествоField;

        public string Фамилия
        {
            get
            {
                return this.фамилияField;
            }
            set
            {
                this.фамилияField = value;
            }
        }

        public string Имя
        {
            get
            {
                return this.имяField;
            }
            set
            {
                this.имяField = value;
            }
        }

        /// <summary>
        /// Null is allowed and simply drops this element, so a name without this part serializes
        /// with only Фамилия and Имя.
        /// </summary>
        public string Отчество
        {
            get
            {
                return this.отчествоField;
            }
            set
            {
                this.отчествоField = value;
            }
        }
    }

    /// <summary>
    /// Six decimal amounts, each paired with a bool Specified flag. XmlSerializer treats a bool
    /// property named after another member plus Specified as the switch for that member: the amount
    /// is written only while its flag is true, and on reading the flag is set to true when the
    /// element is present. Since decimal defaults to 0, the flag is the only way to tell a sent 0
    /// from a missing element.
    /// </summary>
    public class СвСумИ {

        private decimal дохСовокупField;

        /// <summary>
        /// Backs ДохСовокупSpecified and starts false, so a new СвСумИ writes none of its six
        /// amounts until flags are set.
        /// </summary>
        private bool дохСовокупFieldSpecified;

        private decimal расхДолУпрТовField;

        private bool расхДолУпрТовFieldSpecified;

        private decimal расхВознУпрТопField;

        private bool расхВознУпрТопFieldSpecified;

        private decimal убытПрУменField;

        private bool убытПрУменFieldSpecified;

        private decimal доходОблField;

        private bool доходОблFieldSpecified;

        private decimal убытПерБудущField;

        private bool убытПерБудущFieldSpecified;

        /// <summary>
        /// Setting the amount does not set its flag: after ДохСовокуп = 1500.5m alone nothing is
        /// written, and only once ДохСовокупSpecified is also true does the element appear, holding
        /// 1500.5.
        /// </summary>
        public decimal ДохСовокуп
        {
            get
            {
                return this.дохСовокупField;
            }
            set
            {
                this.дохСовокупField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML itself, while the serializer still consults it
        /// through the naming convention.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДохСовокупSpecified
        {
            get
            {
                return this.дохСовокупFieldSpecified;
            }
            set
            {
                this.дохСовокупFieldSpecified = value;
            }
        }

        /// <summary>
        /// Same pairing as ДохСовокуп: read РасхДолУпрТовSpecified together with the value, since 0
        /// with the flag false means the element was absent from the input.
        /// </summary>
        public decimal РасхДолУпрТов
        {
            get
            {
                return this.расхДолУпрТовField;
            }
            set
            {
                this.расхДолУпрТовField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхДолУпрТовSpecified
        {
            get
            {
                return this.расхДолУпрТовFieldSpecified;
            }
            set
            {
                this.расхДолУпрТовFieldSpecified = value;
            }
        }

        /// <summary>
        /// Optional in the same way; assigning a value and forgetting РасхВознУпрТопSpecified
        /// silently leaves the amount out of the written document.
        /// </summary>
        public decimal РасхВознУпрТоп
        {
            get
            {
                return this.расхВознУпрТопField;
            }
            set
            {
                this.расхВознУпрТопField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхВознУпрТопSpecified
        {
            get
            {
                return this.расхВознУпрТопFieldSpecified;
            }
            set
            {
                this.расхВознУпрТопFieldSpecified = value;
            }
        }

        /// <summary>
        /// Follows the same flag rule; a negative or zero decimal is stored without any range
        /// check.
        /// </summary>
        public decimal УбытПрУмен
        {
            get
            {
                return this.убытПрУменField;
            }
            set
            {
                this.убытПрУменField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УбытПрУменSpecified
        {
            get
            {
                return this.убытПрУменFieldSpecified;
            }
            set
            {
                this.убытПрУменFieldSpecified = value;
            }
        }

        /// <summary>
        /// Written only when ДоходОблSpecified is true; the class does not relate this amount to
        /// ДохСовокуп or any other member.
        /// </summary>
        public decimal ДоходОбл
        {
            get
            {
                return this.доходОблField;
            }
            set
            {
                this.доходОблField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоходОблSpecified
        {
            get
            {
                return this.доходОблFieldSpecified;
            }
            set
            {
                this.доходОблFieldSpecified = value;
            }
        }

        /// <summary>
        /// Last optional amount of the group, switched by УбытПерБудущSpecified just like the
        /// others.
        /// </summary>
        public decimal УбытПерБудущ
        {
            get
            {
                return this.убытПерБудущField;
            }
            set
            {
                this.убытПерБудущField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УбытПерБудущSpecified
        {
            get
            {
                return this.убытПерБудущFieldSpecified;
            }
            set
            {
                this.убытПерБудущFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Two optional decimal amounts using the same value-plus-Specified pattern as СвСумИ. A
    /// non-null instance with both flags false is still written, but as an element with no
    /// children.
    /// </summary>
    public class СвСумЗ {

        private decimal суммаЦБField;

        private bool суммаЦБFieldSpecified;

        private decimal суммаФИССField;

        private bool суммаФИССFieldSpecified;

        /// <summary>
        /// Example: СуммаЦБ = 0 with СуммаЦБSpecified = true writes an element holding 0, whereas
        /// the same value with the flag false writes nothing.
        /// </summary>
        public decimal СуммаЦБ
        {
            get
            {
                return this.суммаЦБField;
            }
            set
            {
                this.суммаЦБField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаЦБSpecified
        {
            get
            {
                return this.суммаЦБFieldSpecified;
            }
            set
            {
                this.суммаЦБFieldSpecified = value;
            }
        }

        public decimal СуммаФИСС
        {
            get
            {
                return this.суммаФИССField;
            }
            set
            {
                this.суммаФИССField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаФИССSpecified
        {
            get
            {
                return this.суммаФИССFieldSpecified;
            }
            set
            {
                this.суммаФИССFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Unlike СвСумИ and СвСумЗ, these two amounts have no Specified flags, so both are always
    /// written; an unset amount goes out as 0, and a missing element reads back as 0, so absence
    /// and zero cannot be told apart.
    /// </summary>
    public class СвСумЖ {

        private decimal сумАвторВознField;

        private decimal сумРасхВычField;

        public decimal СумАвторВозн
        {
            get
            {
                return this.сумАвторВознField;
            }
            set
            {
                this.сумАвторВознField = value;
            }
        }

        public decimal СумРасхВыч
        {
            get
            {
                return this.сумРасхВычField;
            }
            set
            {
                this.сумРасхВычField = value;
            }
        }
    }

    /// <summary>
    /// Two decimal amounts, always written like those in СвСумЖ. It shares the ДохВсехИст name with
    /// СвСумД2, but the two are unrelated types, so values move between them only by copying member
    /// by member.
    /// </summary>
    public class СвСумД22 {

        private decimal дохВсехИстField;

        private decimal расхДокField;

        public decimal ДохВсехИст
        {
            get
            {
                return this.дохВсехИстField;
            }
            set
            {
                this.дохВсехИстField = value;
            }
        }

        public decimal РасхДок
        {
            get
            {
                return this.расхДокField;
            }
            set
            {
                this.расхДокField = value;
            }
        }
    }

    /// <summary>
    /// Differs from СвСумД22 only in its second member, НалВычет in place of РасхДок; both amounts
    /// are always written and default to 0.
    /// </summary>
    public class СвСумД2 {

        private decimal дохВсехИстField;

        private decimal налВычетField;

        public decimal ДохВсехИст
        {
            get
            {
                return this.дохВсехИстField;
            }
            set
            {
                this.дохВсехИстField = value;
            }
        }

        public decimal НалВычет
        {
            get
            {
                return this.налВычетField;
            }
            set
            {
                this.налВычетField = value;
            }
        }
    }

    /// <summary>
    /// Two strings; ИННФЛ is text, so leading zeros survive and no length or digit check is made
    /// here.
    /// </summary>
    public class ИстФЛИн {

        private string фИОИнField;

        private string иННФЛField;

        public string ФИОИн
        {
            get
            {
                return this.фИОИнField;
            }
            set
            {
                this.фИОИнField = value;
            }
        }

        public string ИННФЛ
        {
            get
            {
                return this.иННФЛField;
            }
            set
            {
                this.иННФЛField = value;
            }
        }
    }

    /// <summary>
    /// Three strings with no validation; each is written only when non-null, so an object with all
    /// three null produces an empty element.
    /// </summary>
    public class ИстЮЛ {

        private string наимField;

        private string иННЮЛField;

        private string кППField;

        public string Наим
        {
            get
            {
                return this.наимField;
            }
            set
            {
                this.наимField = value;
            }
        }

        public string ИННЮЛ
        {
            get
            {
                return this.иННЮЛField;
            }
            set
            {
                this.иННЮЛField = value;
            }
        }

        public string КПП
        {
            get
            {
                return this.кППField;
            }
            set
            {
                this.кППField = value;
            }
        }
    }

    /// <summary>
    /// Four strings shared by СведФЛ1 and СведФЛ2 through their УдЛичн property. ДатаДок is a
    /// string rather than a DateTime, so whatever text is set is written verbatim and reading never
    /// fails on a date format.
    /// </summary>
    public class УдЛичнФЛТип {

        private string кодВидДокField;

        private string серНомДокField;

        private string датаДокField;

        private string выдДокField;

        public string КодВидДок
        {
            get
            {
                return this.кодВидДокField;
            }
            set
            {
                this.кодВидДокField = value;
            }
        }

        public string СерНомДок
        {
            get
            {
                return this.серНомДокField;
            }
            set
            {
                this.серНомДокField = value;
            }
        }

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

        public string ВыдДок
        {
            get
            {
                return this.выдДокField;
            }
            set
            {
                this.выдДокField = value;
            }
        }
    }

    /// <summary>
    /// Nine optional strings with no constructor and no checks; a partly filled object writes only
    /// its non-null parts, and the class does not require any of them.
    /// </summary>
    public class АдрРФТип {

        private string индексField;

        private string кодРегионField;

        private string районField;

        private string городField;

        private string населПунктField;

        private string улицаField;

        private string домField;

        private string корпусField;

        private string квартField;

        /// <summary>
        /// Kept as text, so a value with leading zeros keeps them and no length rule is applied
        /// here.
        /// </summary>
        public string Индекс
        {
            get
            {
                return this.индексField;
            }
            set
            {
                this.индексField = value;
            }
        }

        public string КодРегион
        {
            get
            {
                return this.кодРегионField;
            }
            set
            {
                this.кодРегионField = value;
            }
        }

        public string Район
        {
            get
            {
                return this.районField;
            }
            set
            {
                this.районField = value;
            }
        }

        public string Город
        {
            get
            {
                return this.городField;
            }
            set
            {
                this.городField = value;
            }
        }

        public string НаселПункт
        {
            get
            {
                return this.населПунктField;
            }
            set
            {
                this.населПунктField = value;
            }
        }

        public string Улица
        {
            get
            {
                return this.улицаField;
            }
            set
            {
                this.улицаField = value;
            }
        }

        public string Дом
        {
            get
            {
                return this.домField;
            }
            set
            {
                this.домField = value;
            }
        }

        public string Корпус
        {
            get
            {
                return this.корпусField;
            }
            set
            {
                this.корпусField = value;
            }
        }

        public string Кварт
        {
            get
            {
                return this.квартField;
            }
            set
            {
                this.квартField = value;
            }
        }
    }

    /// <summary>
    /// Wraps one АдрРФТип together with an optional ПрАдр. ПрАдр is not created here and stays
    /// null, and therefore omitted, until assigned.
    /// </summary>
    public class ФайлДокументСвНПНПФЛ3СвАдрРФ {

        private АдрРФТип адрРФField;

        private ФайлДокументСвНПНПФЛ3СвАдрРФПрАдр прАдрField;

        /// <summary>
        /// Creating АдрРФ here is what makes the chain ФайлДокументСвНПНПФЛ3.СвАдрРФ.АдрРФ non-null
        /// on a freshly built outer object.
        /// </summary>
        public ФайлДокументСвНПНПФЛ3СвАдрРФ()
        {
            this.адрРФField = new АдрРФТип();
        }

        public АдрРФТип АдрРФ
        {
            get
            {
                return this.адрРФField;
            }
            set
            {
                this.адрРФField = value;
            }
        }

        public ФайлДокументСвНПНПФЛ3СвАдрРФПрАдр ПрАдр
        {
            get
            {
                return this.прАдрField;
            }
            set
            {
                this.прАдрField = value;
            }
        }
    }

    /// <summary>
    /// Same shape as СведФЛ2 plus an ИННФЛ string. As separate types neither converts to the other,
    /// so code that accepts both must handle each one explicitly.
    /// </summary>
    public class ФайлДокументСвНПНПФЛ3СведФЛ1 {

        private УдЛичнФЛТип удЛичнField;

        private string иННФЛField;

        private string датаРождField;

        private string местоРождField;

        private string оКСМField;

        /// <summary>
        /// Pre-creates УдЛичн so its four strings can be set at once; the remaining four strings of
        /// this class start null.
        /// </summary>
        public ФайлДокументСвНПНПФЛ3СведФЛ1()
        {
            this.удЛичнField = new УдЛичнФЛТип();
        }

        public УдЛичнФЛТип УдЛичн
        {
            get
            {
                return this.удЛичнField;
            }
            set
            {
                this.удЛичнField = value;
            }
        }

        public string ИННФЛ
        {
            get
            {
                return this.иННФЛField;
            }
            set
            {
                this.иННФЛField = value;
            }
        }

        public string ДатаРожд
        {
            get
            {
                return this.датаРождField;
            }
            set
            {
                this.датаРождField = value;
            }
        }

        public string МестоРожд
        {
            get
            {
                return this.местоРождField;
            }
            set
            {
                this.местоРождField = value;
            }
        }

        public string ОКСМ
        {
            get
            {
                return this.оКСМField;
            }
            set
            {
                this.оКСМField = value;
            }
        }
    }

    /// <summary>
    /// СведФЛ1 without ИННФЛ; УдЛичн is pre-created while ДатаРожд, МестоРожд and ОКСМ start null
    /// and are omitted until set.
    /// </summary>
    public class ФайлДокументСвНПНПФЛ3СведФЛ2 {

        private УдЛичнФЛТип удЛичнField;

        private string датаРождField;

        private string местоРождField;

        private string оКСМField;

        public ФайлДокументСвНПНПФЛ3СведФЛ2()
        {
            this.удЛичнField = new УдЛичнФЛТип();
        }

        public УдЛичнФЛТип УдЛичн
        {
            get
            {
                return this.удЛичнField;
            }
            set
            {
                this.удЛичнField = value;
            }
        }

        public string ДатаРожд
        {
            get
            {
                return this.датаРождField;
            }
            set
            {
                this.датаРождField = value;
            }
        }

        public string МестоРожд
        {
            get
            {
                return this.местоРождField;
            }
            set
            {
                this.местоРождField = value;
            }
        }

        public string ОКСМ
        {
            get
            {
                return this.оКСМField;
            }
            set
            {
                this.оКСМField = value;
            }
        }
    }

    /// <summary>
    /// Groups a ФИОТип, a СвПред and a ПрПодп. The constructor creates ФИО and СвПред, so both are
    /// written even when empty, whereas ПрПодп stays null and is left out until assigned.
    /// </summary>
    public class ФайлДокументПодписант {

        private ФИОТип фИОField;

        private ФайлДокументПодписантСвПред свПредField;

        private ФайлДокументПодписантПрПодп прПодпField;

        /// <summary>
        /// Replacing ФИО or СвПред later with null through the setters drops them from the output
        /// and makes chained access throw.
        /// </summary>
        public ФайлДокументПодписант()
        {
            this.свПредField = new ФайлДокументПодписантСвПред();
            this.фИОField = new ФИОТип();
        }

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

        public ФайлДокументПодписантПрПодп ПрПодп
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
    /// Single string. Because ФайлДокументПодписант always creates an instance, an unset НаимДок
    /// still yields an empty СвПред element rather than no element.
    /// </summary>
    public class ФайлДокументПодписантСвПред {

        private string наимДокField;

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
    }

    /// <summary>
    /// Largest holder: thirteen members, five lists and eight single nested objects. The
    /// constructor creates every one, so no getter returns null on a new instance unless a setter
    /// later stores null; items are added through each list's own Add.
    /// </summary>
    public class ФайлДокументНДФЛ3 {

        private System.Collections.Generic.List<ФайлДокументНДФЛ3СумНалПу> сумНалПуField;

        private System.Collections.Generic.List<ФайлДокументНДФЛ3НалБаза> налБазаField;

        private System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходИстРФ> доходИстРФField;

        private System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходИстИно> доходИстИноField;

        private ФайлДокументНДФЛ3ДоходПредпр доходПредпрField;

        private ФайлДокументНДФЛ3ДоходОсвПрев доходОсвПревField;

        private ФайлДокументНДФЛ3ИмущНалВычНов имущНалВычНовField;

        private ФайлДокументНДФЛ3ИмущНалВычПр имущНалВычПрField;

        private ФайлДокументНДФЛ3ВычСтандСоц вычСтандСоцField;

        private ФайлДокументНДФЛ3ВычСоцИнв219 вычСоцИнв219Field;

        private System.Collections.Generic.List<ФайлДокументНДФЛ3ПрофНалВыч> профНалВычField;

        private ФайлДокументНДФЛ3ДохОперЦБ дохОперЦБField;

        private ФайлДокументНДФЛ3ДохИвестТов дохИвестТовField;

        /// <summary>
        /// The assignments create independent objects, so their order has no effect. Pre-creating
        /// the eight single objects means each is written as an element even when none of its
        /// members was set.
        /// </summary>
        public ФайлДокументНДФЛ3()
        {
            this.дохИвестТовField = new ФайлДокументНДФЛ3ДохИвестТов();
            this.дохОперЦБField = new ФайлДокументНДФЛ3ДохОперЦБ();
            this.профНалВычField = new System.Collections.Generic.List<ФайлДокументНДФЛ3ПрофНалВыч>();
            this.вычСоцИнв219Field = new ФайлДокументНДФЛ3ВычСоцИнв219();
            this.вычСтандСоцField = new ФайлДокументНДФЛ3ВычСтандСоц();
            this.имущНалВычПрField = new ФайлДокументНДФЛ3ИмущНалВычПр();
            this.имущНалВычНовField = new ФайлДокументНДФЛ3ИмущНалВычНов();
            this.доходОсвПревField = new ФайлДокументНДФЛ3ДоходОсвПрев();
            this.доходПредпрField = new ФайлДокументНДФЛ3ДоходПредпр();
            this.доходИстИноField = new System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходИстИно>();
            this.доходИстРФField = new System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходИстРФ>();
            this.налБазаField = new System.Collections.Generic.List<ФайлДокументНДФЛ3НалБаза>();
            this.сумНалПуField = new System.Collections.Generic.List<ФайлДокументНДФЛ3СумНалПу>();
        }

        /// <summary>
        /// XmlElement on the list makes each item its own СумНалПу element placed directly in the
        /// parent with no wrapping element, so two items give two sibling elements and an empty
        /// list writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СумНалПу")]
        public System.Collections.Generic.List<ФайлДокументНДФЛ3СумНалПу> СумНалПу
        {
            get
            {
                return this.сумНалПуField;
            }
            set
            {
                this.сумНалПуField = value;
            }
        }

        /// <summary>
        /// Flattened like СумНалПу: every НалБаза item becomes a sibling element, and the empty
        /// default list adds nothing to the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("НалБаза")]
        public System.Collections.Generic.List<ФайлДокументНДФЛ3НалБаза> НалБаза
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

        /// <summary>
        /// No XmlElement here, so XmlSerializer uses its default list mapping: one ДоходИстРФ
        /// wrapper element holding the items, which is written even when the list is empty.
        /// </summary>
        public System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходИстРФ> ДоходИстРФ
        {
            get
            {
                return this.доходИстРФField;
            }
            set
            {
                this.доходИстРФField = value;
            }
        }

        /// <summary>
        /// Wrapped like ДоходИстРФ, not flattened like СумНалПу and НалБаза.
        /// </summary>
        public System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходИстИно> ДоходИстИно
        {
            get
            {
                return this.доходИстИноField;
            }
            set
            {
                this.доходИстИноField = value;
            }
        }

        public ФайлДокументНДФЛ3ДоходПредпр ДоходПредпр
        {
            get
            {
                return this.доходПредпрField;
            }
            set
            {
                this.доходПредпрField = value;
            }
        }

        public ФайлДокументНДФЛ3ДоходОсвПрев ДоходОсвПрев
        {
            get
            {
                return this.доходОсвПревField;
            }
            set
            {
                this.доходОсвПревField = value;
            }
        }

        public ФайлДокументНДФЛ3ИмущНалВычНов ИмущНалВычНов
        {
            get
            {
                return this.имущНалВычНовField;
            }
            set
            {
                this.имущНалВычНовField = value;
            }
        }

        public ФайлДокументНДФЛ3ИмущНалВычПр ИмущНалВычПр
        {
            get
            {
                return this.имущНалВычПрField;
            }
            set
            {
                this.имущНалВычПрField = value;
            }
        }

        public ФайлДокументНДФЛ3ВычСтандСоц ВычСтандСоц
        {
            get
            {
                return this.вычСтандСоцField;
            }
            set
            {
                this.вычСтандСоцField = value;
            }
        }

        public ФайлДокументНДФЛ3ВычСоцИнв219 ВычСоцИнв219
        {
            get
            {
                return this.вычСоцИнв219Field;
            }
            set
            {
                this.вычСоцИнв219Field = value;
            }
        }

        /// <summary>
        /// Also wrapped; since the list starts empty, the output carries an empty wrapper element
        /// until an item is added.
        /// </summary>
        public System.Collections.Generic.List<ФайлДокументНДФЛ3ПрофНалВыч> ПрофНалВыч
        {
            get
            {
                return this.профНалВычField;
            }
            set
            {
                this.профНалВычField = value;
            }
        }

        public ФайлДокументНДФЛ3ДохОперЦБ ДохОперЦБ
        {
            get
            {
                return this.дохОперЦБField;
            }
            set
            {
                this.дохОперЦБField = value;
            }
        }

        public ФайлДокументНДФЛ3ДохИвестТов ДохИвестТов
        {
            get
            {
                return this.дохИвестТовField;
            }
            set
            {
                this.дохИвестТовField = value;
            }
        }
    }

    /// <summary>
    /// Mixes element and attribute mapping: ПрУплВозв, КБК and ОКТМО become child elements, while
    /// ПодлУпл and ПодлВозв are written as attributes of the СумНалПу element. There is no
    /// constructor, so ПрУплВозв stays null until set.
    /// </summary>
    public class ФайлДокументНДФЛ3СумНалПу {

        private ФайлДокументНДФЛ3СумНалПуПрУплВозв прУплВозвField;

        private string кБКField;

        private string оКТМОField;

        private string подлУплField;

        private string подлВозвField;

        public ФайлДокументНДФЛ3СумНалПуПрУплВозв ПрУплВозв
        {
            get
            {
                return this.прУплВозвField;
            }
            set
            {
                this.прУплВозвField = value;
            }
        }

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
        /// Attribute value is plain text; a null string omits the attribute instead of writing an
        /// empty one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ПодлУпл")]
        public string ПодлУпл
        {
            get
            {
                return this.подлУплField;
            }
            set
            {
                this.подлУплField = value;
            }
        }

        /// <summary>
        /// Same attribute mapping as ПодлУпл; any amount here is text, so no decimal parsing or
        /// rounding applies.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ПодлВозв")]
        public string ПодлВозв
        {
            get
            {
                return this.подлВозвField;
            }
            set
            {
                this.подлВозвField = value;
            }
        }
    }

    /// <summary>
    /// One entry of the flattened НалБаза list. Ставка is not initialized and is omitted until set.
    /// </summary>
    public class ФайлДокументНДФЛ3НалБаза {

        private ФайлДокументНДФЛ3НалБазаРасчНалБаза расчНалБазаField;

        private ФайлДокументНДФЛ3НалБазаРасчНалПУ расчНалПУField;

        private string ставкаField;

        /// <summary>
        /// Both nested objects are created, so every list item writes РасчНалБаза and РасчНалПУ
        /// even if left unfilled.
        /// </summary>
        public ФайлДокументНДФЛ3НалБаза()
        {
            this.расчНалПУField = new ФайлДокументНДФЛ3НалБазаРасчНалПУ();
            this.расчНалБазаField = new ФайлДокументНДФЛ3НалБазаРасчНалБаза();
        }

        public ФайлДокументНДФЛ3НалБазаРасчНалБаза РасчНалБаза
        {
            get
            {
                return this.расчНалБазаField;
            }
            set
            {
                this.расчНалБазаField = value;
            }
        }

        public ФайлДокументНДФЛ3НалБазаРасчНалПУ РасчНалПУ
        {
            get
            {
                return this.расчНалПУField;
            }
            set
            {
                this.расчНалПУField = value;
            }
        }

        public string Ставка
        {
            get
            {
                return this.ставкаField;
            }
            set
            {
                this.ставкаField = value;
            }
        }
    }

    /// <summary>
    /// Six decimal amounts with no Specified flags, so all six are always written and default to 0.
    /// The class only stores them: nothing here derives НалБаза from the other five or keeps them
    /// consistent, so a caller that changes one amount must update any related ones itself.
    /// </summary>
    public class ФайлДокументНДФЛ3НалБазаРасчНалБаза {

        private decimal доходОбщField;

        private decimal доходОбщНеНалField;

        private decimal доходОбщНалField;

        private decimal сумНалВычField;

        private decimal сумРасхУмField;

        private decimal налБазаField;

        public decimal ДоходОбщ
        {
            get
            {
                return this.доходОбщField;
            }
            set
            {
                this.доходОбщField = value;
            }
        }

        public decimal ДоходОбщНеНал
        {
            get
            {
                return this.доходОбщНеНалField;
            }
            set
            {
                this.доходОбщНеНалField = value;
            }
        }

        public decimal ДоходОбщНал
        {
            get
            {
                return this.доходОбщНалField;
            }
            set
            {
                this.доходОбщНалField = value;
            }
        }

        public decimal СумНалВыч
        {
            get
            {
                return this.сумНалВычField;
            }
            set
            {
                this.сумНалВычField = value;
            }
        }

        public decimal СумРасхУм
        {
            get
            {
                return this.сумРасхУмField;
            }
            set
            {
                this.сумРасхУмField = value;
            }
        }

        /// <summary>
        /// Stored as given, not computed; setting ДоходОбщНал to 1000 and СумНалВыч to 200 leaves
        /// this at 0 unless assigned.
        /// </summary>
        public decimal НалБаза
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
    }

    /// <summary>
    /// Eight values kept as strings, not decimals: numbers pass through as text with no parsing, so
    /// the strings 100.00 and 100 stay different and any arithmetic needs an explicit conversion.
    /// Only Исчисл is mapped to an attribute; the other seven become child elements.
    /// </summary>
    public class ФайлДокументНДФЛ3НалБазаРасчНалПУ {

        private string исчислField;

        private string удержОбщField;

        private string удержОбщМВField;

        private string уплАвФактField;

        private string общУплЗач2271Field;

        private string уплИнПодлЗачField;

        private string подлУплField;

        private string подлВозвField;

        /// <summary>
        /// XmlAttribute puts Исчисл on the РасчНалПУ element itself; a null value drops the
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Исчисл")]
        public string Исчисл
        {
            get
            {
                return this.исчислField;
            }
            set
            {
                this.исчислField = value;
            }
        }

        public string УдержОбщ
        {
            get
            {
                return this.удержОбщField;
            }
            set
            {
                this.удержОбщField = value;
            }
        }

        public string УдержОбщМВ
        {
            get
            {
                return this.удержОбщМВField;
            }
            set
            {
                this.удержОбщМВField = value;
            }
        }

        public string УплАвФакт
        {
            get
            {
                return this.уплАвФактField;
            }
            set
            {
                this.уплАвФактField = value;
            }
        }

        public string ОбщУплЗач2271
        {
            get
            {
                return this.общУплЗач2271Field;
            }
            set
            {
                this.общУплЗач2271Field = value;
            }
        }

        public string УплИнПодлЗач
        {
            get
            {
                return this.уплИнПодлЗачField;
            }
            set
            {
                this.уплИнПодлЗачField = value;
            }
        }

        /// <summary>
        /// Unlike the same-named member of СумНалПу, this one has no XmlAttribute and is written as
        /// a child element.
        /// </summary>
        public string ПодлУпл
        {
            get
            {
                return this.подлУплField;
            }
            set
            {
                this.подлУплField = value;
            }
        }

        /// <summary>
        /// Child element as well, in contrast to СумНалПу.ПодлВозв, which is an attribute.
        /// </summary>
        public string ПодлВозв
        {
            get
            {
                return this.подлВозвField;
            }
            set
            {
                this.подлВозвField = value;
            }
        }
    }

    /// <summary>
    /// One item of the wrapped ДоходИстРФ list. Доход and ДоходОбл are decimals that are always
    /// written, 0 when unset, while Ставка, ОКТМО, НалИсчисл and НалУдерж are strings. There is no
    /// constructor, so Item and ВидДоход stay null, and are omitted, until assigned.
    /// </summary>
    public class ФайлДокументНДФЛ3ДоходИстРФ {

        private object itemField;

        private string ставкаField;

        private ФайлДокументНДФЛ3ДоходИстРФВидДоход видДоходField;

        private string оКТМОField;

        private decimal доходField;

        private decimal доходОблField;

        private string налИсчислField;

        private string налУдержField;

        /// <summary>
        /// Untyped slot like ФайлДокументСвНПНПФЛ3.Item; callers must check the runtime type before
        /// casting.
        /// </summary>
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        public string Ставка
        {
            get
            {
                return this.ставкаField;
            }
            set
            {
                this.ставкаField = value;
            }
        }

        public ФайлДокументНДФЛ3ДоходИстРФВидДоход ВидДоход
        {
            get
            {
                return this.видДоходField;
            }
            set
            {
                this.видДоходField = value;
            }
        }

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

        public decimal Доход
        {
            get
            {
                return this.доходField;
            }
            set
            {
                this.доходField = value;
            }
        }

        /// <summary>
        /// Independent of Доход: the class does not compute one from the other, so both must be set
        /// explicitly.
        /// </summary>
        public decimal ДоходОбл
        {
            get
            {
                return this.доходОблField;
            }
            set
            {
                this.доходОблField = value;
            }
        }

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

        public string НалУдерж
        {
            get
            {
                return this.налУдержField;
            }
            set
            {
                this.налУдержField = value;
            }
        }
    }

    /// <summary>
    /// Holds a list of РасчДохНалИно entries, created empty by the constructor, plus totals. The
    /// totals are stored independently: ДоходИноРубОбщ is not summed from the entries, so two
    /// entries with ДоходИноРуб 100 and 50 leave it at 0 unless the caller sets 150.
    /// </summary>
    public class ФайлДокументНДФЛ3ДоходИстИно {

        private System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно> расчДохНалИноField;

        private string ставкаField;

        private decimal доходИноРубОбщField;

        private decimal налУплИноРубОбщField;

        private string налИсчислРФОбщField;

        private string налЗачРФОбщField;

        public ФайлДокументНДФЛ3ДоходИстИно()
        {
            this.расчДохНалИноField = new System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно>();
        }

        /// <summary>
        /// Wrapped list with no XmlElement, so it appears under its own РасчДохНалИно element and
        /// starts empty.
        /// </summary>
        public System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно> РасчДохНалИно
        {
            get
            {
                return this.расчДохНалИноField;
            }
            set
            {
                this.расчДохНалИноField = value;
            }
        }

        public string Ставка
        {
            get
            {
                return this.ставкаField;
            }
            set
            {
                this.ставкаField = value;
            }
        }

        public decimal ДоходИноРубОбщ
        {
            get
            {
                return this.доходИноРубОбщField;
            }
            set
            {
                this.доходИноРубОбщField = value;
            }
        }

        public decimal НалУплИноРубОбщ
        {
            get
            {
                return this.налУплИноРубОбщField;
            }
            set
            {
                this.налУплИноРубОбщField = value;
            }
        }

        /// <summary>
        /// Text, unlike the decimal totals beside it, so no numeric parsing or rounding happens for
        /// this value.
        /// </summary>
        public string НалИсчислРФОбщ
        {
            get
            {
                return this.налИсчислРФОбщField;
            }
            set
            {
                this.налИсчислРФОбщField = value;
            }
        }

        public string НалЗачРФОбщ
        {
            get
            {
                return this.налЗачРФОбщField;
            }
            set
            {
                this.налЗачРФОбщField = value;
            }
        }
    }

    /// <summary>
    /// Per-entry values: strings for codes and dates, decimals for rates and amounts. КурсВалютНал,
    /// НалУплИноВал and НалУплИноРуб carry Specified flags and are optional, while КурсВалютДох,
    /// ДоходИноВал and ДоходИноРуб have none and are always written. Nothing derives ДоходИноРуб
    /// from ДоходИноВал and КурсВалютДох: 100 at a rate of 90 leaves ДоходИноРуб at whatever was
    /// set, 0 by default.
    /// </summary>
    public class ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно {

        private string оКСМField;

        private string наимИстДохField;

        private string кодВалютField;

        /// <summary>
        /// Date kept as text, so no format is enforced and reading cannot fail on it.
        /// </summary>
        private string датаДохField;

        private decimal курсВалютДохField;

        private decimal доходИноВалField;

        private decimal доходИноРубField;

        private string датаУплНалField;

        private decimal курсВалютНалField;

        private bool курсВалютНалFieldSpecified;

        private decimal налУплИноВалField;

        private bool налУплИноВалFieldSpecified;

        private decimal налУплИноРубField;

        private bool налУплИноРубFieldSpecified;

        private string налЗачРФОбщField;

        private string налогЗачРФОбщField;

        public string ОКСМ
        {
            get
            {
                return this.оКСМField;
            }
            set
            {
                this.оКСМField = value;
            }
        }

        public string НаимИстДох
        {
            get
            {
                return this.наимИстДохField;
            }
            set
            {
                this.наимИстДохField = value;
            }
        }

        public string КодВалют
        {
            get
            {
                return this.кодВалютField;
            }
            set
            {
                this.кодВалютField = value;
            }
        }

        public string ДатаДох
        {
            get
            {
                return this.датаДохField;
            }
            set
            {
                this.датаДохField = value;
            }
        }

        public decimal КурсВалютДох
        {
            get
            {
                return this.курсВалютДохField;
            }
            set
            {
                this.курсВалютДохField = value;
            }
        }

        public decimal ДоходИноВал
        {
            get
            {
                return this.доходИноВалField;
            }
            set
            {
                this.доходИноВалField = value;
            }
        }

        public decimal ДоходИноРуб
        {
            get
            {
                return this.доходИноРубField;
            }
            set
            {
                this.доходИноРубField = value;
            }
        }

        public string ДатаУплНал
        {
            get
            {
                return this.датаУплНалField;
            }
            set
            {
                this.датаУплНалField = value;
            }
        }

        /// <summary>
        /// Written only when КурсВалютНалSpecified is true; on reading, a present element sets the
        /// flag, so check the flag before trusting a 0.
        /// </summary>
        public decimal КурсВалютНал
        {
            get
            {
                return this.курсВалютНалField;
            }
            set
            {
                this.курсВалютНалField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КурсВалютНалSpecified
        {
            get
            {
                return this.курсВалютНалFieldSpecified;
            }
            set
            {
                this.курсВалютНалFieldSpecified = value;
            }
        }

        /// <summary>
        /// Optional through НалУплИноВалSpecified; not linked to НалУплИноРуб, which has its own
        /// flag and value.
        /// </summary>
        public decimal НалУплИноВал
        {
            get
            {
                return this.налУплИноВалField;
            }
            set
            {
                this.налУплИноВалField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НалУплИноВалSpecified
        {
            get
            {
                return this.налУплИноВалFieldSpecified;
            }
            set
            {
                this.налУплИноВалFieldSpecified = value;
            }
        }

        public decimal НалУплИноРуб
        {
            get
            {
                return this.налУплИноРубField;
            }
            set
            {
                this.налУплИноРубField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НалУплИноРубSpecified
        {
            get
            {
                return this.налУплИноРубFieldSpecified;
            }
            set
            {
                this.налУплИноРубFieldSpecified = value;
            }
        }

        /// <summary>
        /// НалЗачРФОбщ and НалогЗачРФОбщ are two separate properties mapped to two differently
        /// named elements; input using one name fills only that property and leaves the other null.
        /// </summary>
        public string НалЗачРФОбщ
        {
            get
            {
                return this.налЗачРФОбщField;
            }
            set
            {
                this.налЗачРФОбщField = value;
            }
        }

        public string НалогЗачРФОбщ
        {
            get
            {
                return this.налогЗачРФОбщField;
            }
            set
            {
                this.налогЗачРФОбщField = value;
            }
        }
    }

    /// <summary>
    /// Holds a wrapped РасчВидДеят list, two nested objects and four totals. ДоходИт and ВычПрофИт
    /// are decimals that are always written, while НачислАвИт and УплФактАвИт are strings passed
    /// through as text.
    /// </summary>
    public class ФайлДокументНДФЛ3ДоходПредпр {

        private System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят> расчВидДеятField;

        private ФайлДокументНДФЛ3ДоходПредпрСведКФХ сведКФХField;

        private ФайлДокументНДФЛ3ДоходПредпрНБКор1053 нБКор1053Field;

        private decimal доходИтField;

        private decimal вычПрофИтField;

        private string начислАвИтField;

        private string уплФактАвИтField;

        /// <summary>
        /// Creates the list and both nested objects, so these are never null on a new instance and
        /// are written even when empty.
        /// </summary>
        public ФайлДокументНДФЛ3ДоходПредпр()
        {
            this.нБКор1053Field = new ФайлДокументНДФЛ3ДоходПредпрНБКор1053();
            this.сведКФХField = new ФайлДокументНДФЛ3ДоходПредпрСведКФХ();
            this.расчВидДеятField = new System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят>();
        }

        /// <summary>
        /// Wrapped list with no XmlElement; entries are added through the list's own Add.
        /// </summary>
        public System.Collections.Generic.List<ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят> РасчВидДеят
        {
            get
            {
                return this.расчВидДеятField;
            }
            set
            {
                this.расчВидДеятField = value;
            }
        }

        public ФайлДокументНДФЛ3ДоходПредпрСведКФХ СведКФХ
        {
            get
            {
                return this.сведКФХField;
            }
            set
            {
                this.сведКФХField = value;
            }
        }

        public ФайлДокументНДФЛ3ДоходПредпрНБКор1053 НБКор1053
        {
            get
            {
                return this.нБКор1053Field;
            }
            set
            {
                this.нБКор1053Field = value;
            }
        }

        /// <summary>
        /// Stored total only; adding items to РасчВидДеят does not change it, so it must be set
        /// explicitly.
        /// </summary>
        public decimal ДоходИт
        {
            get
            {
                return this.доходИтField;
            }
            set
            {
                this.доходИтField = value;
            }
        }

        public decimal ВычПрофИт
        {
            get
            {
                return this.вычПрофИтField;
            }
            set
            {
                this.вычПрофИтField = value;
            }
        }

        public string НачислАвИт
        {
            get
            {
                return this.начислАвИтField;
            }
            set
            {
                this.начислАвИтField = value;
            }
        }

        public string УплФактАвИт
        {
            get
            {
                return this.уплФактАвИтField;
            }
            set
            {
                this.уплФактАвИтField = value;
            }
        }
    }
}
