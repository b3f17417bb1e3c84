/*
 * Defines the object model for a declaration file as plain mutable classes shaped for
 * System.Xml.Serialization: a root ФайлДокумент holds СвНП (which leads to НПФЛ3), a Подписант and
 * the НДФЛ3 body, while the smaller classes below group names, identity document details,
 * addresses and sum attributes. Every scalar, including dates and amounts, is kept as a string
 * exactly as written in the XML, leaving numeric and date conversion to readers such as the ЛистИ
 * getters. Properties marked XmlAttribute map to attributes whose names repeat the property names;
 * unmarked public properties map to child elements named after the property. Only the root
 * constructor creates a nested object; every other reference starts as null.
 */
using LANBEREL.Utility.Extensions;
using LANBEREL.CameralCheckModel.Attributes;
using System.Xml.Serialization;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// Root of the document tree. Its НДФЛ3 part is created in the constructor, but СвНП and
    /// Подписант stay null until a deserializer or caller assigns them, so code walking down from
    /// the root must null-check those two.
    /// </summary>
    public class ФайлДокумент
    {
        private ФайлДокументСвНП свНПField;

        private ФайлДокументПодписант подписантField;

        private ФайлДокументНДФЛ3 нДФЛ3Field;

        private string кНДField;

        private string датаДокField;

        private string периодField;

        private string отчетГодField;

        private string кодНОField;

        private string номКоррField;

        /// <summary>
        /// Creating НДФЛ3 up front gives a freshly constructed document a body to fill in; a
        /// deserializer or caller can still replace it, including with null, through the setter.
        /// </summary>
        public ФайлДокумент()
        {
            this.нДФЛ3Field = new ФайлДокументНДФЛ3();
        }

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

        /// <summary>
        /// The setter swaps the whole object, so code holding the earlier НДФЛ3 instance keeps
        /// pointing at the old one.
        /// </summary>
        public ФайлДокументНДФЛ3 НДФЛ3
        {
            get
            {
                return this.нДФЛ3Field;
            }
            set
            {
                this.нДФЛ3Field = value;
            }
        }

        /// <summary>
        /// Has no XmlAttribute, so XmlSerializer writes it as a child element named КНД rather than
        /// an attribute; renaming this property renames that element, while renaming ДатаДок below
        /// would not change its attribute name.
        /// </summary>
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


        /// <summary>
        /// Kept as text: no date format is checked here, so any string round-trips unchanged.
        /// </summary>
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

        /// <summary>
        /// Like КНД, this maps to an element named after the property because it carries no
        /// XmlAttribute.
        /// </summary>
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

        /// <summary>
        /// Stored as text; an absent attribute leaves it null and an empty one gives an empty
        /// string, so a consumer must handle both before parsing a number.
        /// </summary>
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
    }

    /// <summary>
    /// Wrapper with a single child whose НПФЛ3 starts null, so a path such as
    /// СвНП.НПФЛ3.ФИОФЛ.Фамилия needs a null check at each step.
    /// </summary>
    public class ФайлДокументСвНП
    {
        private ФайлДокументСвНПНПФЛ3 нПФЛ3Field;
        public ФайлДокументСвНПНПФЛ3 НПФЛ3
        {
            get
            {
                return this.нПФЛ3Field;
            }
            set
            {
                this.нПФЛ3Field = value;
            }
        }
    }

    /// <summary>
    /// Its reference-typed children ФИОФЛ, СвАдрРФ and Item are null unless set, and its string
    /// properties map to child elements because none carries XmlAttribute.
    /// </summary>
    public class ФайлДокументСвНПНПФЛ3
    {

        private ФИОТип фИОФЛField;

        private ФайлДокументСвНПНПФЛ3СвАдрРФ свАдрРФField;

        /// <summary>
        /// Typed as object, so nothing here limits what it holds; readers must test the runtime
        /// type before casting, and XmlSerializer can only write it for types it has been told
        /// about.
        /// </summary>
        private object itemField;

        private string оКАТОField;

        private string тлфField;

        private string докПредстField;

        private string статусField;

        private string адрИноField;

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
        /// Text rather than a number, so codes with leading zeros keep them; no length or format
        /// check is made.
        /// </summary>
        public string ОКАТО
        {
            get
            {
                return this.оКАТОField;
            }
            set
            {
                this.оКАТОField = value;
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

        public string ДокПредст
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


        public string Статус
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
    }

    /// <summary>
    /// Three name parts, each an XML attribute; an absent part stays null rather than becoming
    /// empty.
    /// </summary>
    public class ФИОТип
    {

        private string фамилияField;

        private string имяField;

        private string отчествоField;

        [System.Xml.Serialization.XmlAttributeAttribute("Фамилия")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("Имя")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("Отчество")]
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
    /// СвСумЗ3 through СвСумГ1 each group two or three sum attributes as strings; none of them
    /// validates or converts, so "1000.00" and "abc" are stored alike.
    /// </summary>
    public class СвСумЗ3
    {

        private string убытОперЦБField;

        private string убытФинИнсССField;

        [System.Xml.Serialization.XmlAttributeAttribute("УбытОперЦБ")]
        public string УбытОперЦБ
        {
            get
            {
                return this.убытОперЦБField;
            }
            set
            {
                this.убытОперЦБField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("УбытФинИнсСС")]
        public string УбытФинИнсСС
        {
            get
            {
                return this.убытФинИнсССField;
            }
            set
            {
                this.убытФинИнсССField = value;
            }
        }
    }

    public class СвСумЗ1
    {

        private string дохСовОперField;

        private string расхСовОперField;

        private string налДохРезОперField;

        [System.Xml.Serialization.XmlAttributeAttribute("ДохСовОпер")]
        public string ДохСовОпер
        {
            get
            {
                return this.дохСовОперField;
            }
            set
            {
                this.дохСовОперField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("РасхСовОпер")]
        public string РасхСовОпер
        {
            get
            {
                return this.расхСовОперField;
            }
            set
            {
                this.расхСовОперField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("НалДохРезОпер")]
        public string НалДохРезОпер
        {
            get
            {
                return this.налДохРезОперField;
            }
            set
            {
                this.налДохРезОперField = value;
            }
        }
    }

    /// <summary>
    /// СвСум2Е and СвСумЕ both carry a ДохВсехИст attribute, but they are unrelated types, so a
    /// value set on one is not seen through the other.
    /// </summary>
    public class СвСум2Е
    {

        private string дохВсехИстField;

        private string расхДокField;

        [System.Xml.Serialization.XmlAttributeAttribute("ДохВсехИст")]
        public string ДохВсехИст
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

        [System.Xml.Serialization.XmlAttributeAttribute("РасхДок")]
        public string РасхДок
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

    public class СвСумЕ
    {

        private string дохВсехИстField;

        private string налВычетField;

        [System.Xml.Serialization.XmlAttributeAttribute("ДохВсехИст")]
        public string ДохВсехИст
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

        [System.Xml.Serialization.XmlAttributeAttribute("НалВычет")]
        public string НалВычет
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

    public class СвСумД
    {

        private string сумАвторВознField;

        private string сумРасхВычField;

        [System.Xml.Serialization.XmlAttributeAttribute("СумАвторВозн")]
        public string СумАвторВозн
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

        [System.Xml.Serialization.XmlAttributeAttribute("СумРасхВыч")]
        public string СумРасхВыч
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

    public class СвСумГ1
    {

        private string доходВсИстField;

        private string доходНеНалField;

        [System.Xml.Serialization.XmlAttributeAttribute("ДоходВсИст")]
        public string ДоходВсИст
        {
            get
            {
                return this.доходВсИстField;
            }
            set
            {
                this.доходВсИстField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ДоходНеНал")]
        public string ДоходНеНал
        {
            get
            {
                return this.доходНеНалField;
            }
            set
            {
                this.доходНеНалField = value;
            }
        }
    }

    /// <summary>
    /// Two-attribute record, ФИОИн and ИННФЛ, kept as plain strings with no format or length check
    /// on ИННФЛ.
    /// </summary>
    public class ИстФЛИн
    {

        private string фИОИнField;

        private string иННФЛField;

        [System.Xml.Serialization.XmlAttributeAttribute("ФИОИн")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("ИННФЛ")]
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
    /// Three-attribute record; ИННЮЛ and КПП stay strings, so leading zeros survive a round trip
    /// where a numeric type would drop them.
    /// </summary>
    public class ИстЮЛ
    {

        private string наимField;

        private string иННЮЛField;

        private string кППField;

        [System.Xml.Serialization.XmlAttributeAttribute("Наим")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("ИННЮЛ")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("КПП")]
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
    /// Four attributes; ДатаДок here is independent of ФайлДокумент.ДатаДок even though both map to
    /// an attribute of the same name, each on its own element.
    /// </summary>
    public class УдЛичнФЛТип
    {

        private string кодВидДокField;

        private string серНомДокField;

        private string датаДокField;

        private string выдДокField;

        [System.Xml.Serialization.XmlAttributeAttribute("КодВидДок")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("СерНомДок")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("ВыдДок")]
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
    /// Nine address parts, all strings mapped to attributes and none required by this class; Индекс
    /// and КодРегион stay text, so values with leading zeros are kept as written.
    /// </summary>
    public class АдрРФТип
    {

        private string индексField;

        private string кодРегионField;

        private string районField;

        private string городField;

        private string населПунктField;

        private string улицаField;

        private string домField;

        private string корпусField;

        private string квартField;

        [System.Xml.Serialization.XmlAttributeAttribute("Индекс")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("КодРегион")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("Район")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("Город")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("НаселПункт")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("Улица")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("Дом")]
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

        [System.Xml.Serialization.XmlAttributeAttribute("Корпус")]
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

        /// <summary>
        /// Like every other part, the getter returns the stored reference as is, with no trimming
        /// or normalization.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Кварт")]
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
    /// Pairs a nested АдрРФ element with a ПрАдр attribute on the same element.
    /// </summary>
    public class ФайлДокументСвНПНПФЛ3СвАдрРФ
    {

        private АдрРФТип адрРФField;

        private string прАдрField;

        /// <summary>
        /// XmlElement keeps the address as a child element whose attributes come from АдрРФТип; it
        /// is null unless set, so reading СвАдрРФ.АдрРФ.Индекс needs a check at both levels.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("АдрРФ")]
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

        /// <summary>
        /// Sits on the СвАдрРФ element itself, not on the nested АдрРФ element, so it can be
        /// present even when АдрРФ is null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ПрАдр")]
        public string ПрАдр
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


}
