/*
 * Maps XML elements onto plain objects for XmlSerializer. It defines a container with optional
 * СвОбъектРасх and РасчИмущВыч children, the two record types behind those children, and a
 * separate ФайлДокументНДФЛ3ПодлУплВозв record. Every value is held as the raw attribute string,
 * so nothing is parsed, validated or range-checked here; any conversion is left to the callers.
 * There are no constructors, so nested objects and attributes stay null unless the matching
 * element or attribute is in the input, and null ones are left out when written.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using LANBEREL.Utility;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// Both children are null on a new instance, so readers must check each one before navigating
    /// into it.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНов
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНовСвОбъектРасх свОбъектРасхField;

        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНовРасчИмущВыч расчИмущВычField;

        /// <summary>
        /// The explicit element name matches the property name, so renaming the C# property leaves
        /// the XML name unchanged. The same holds for every XmlElement and XmlAttribute name in
        /// these classes.
        /// </summary>
        [XmlElement("СвОбъектРасх")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНовСвОбъектРасх СвОбъектРасх
        {
            get
            {
                return this.свОбъектРасхField;
            }
            set
            {
                this.свОбъектРасхField = value;
            }
        }

        /// <summary>
        /// Null when the input has no РасчИмущВыч. Its fifteen values are all strings, so a caller
        /// combining them must parse each one and decide how to treat null.
        /// </summary>
        [XmlElement("РасчИмущВыч")]
        public ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНовРасчИмущВыч РасчИмущВыч
        {
            get
            {
                return this.расчИмущВычField;
            }
            set
            {
                this.расчИмущВычField = value;
            }
        }
    }

    /// <summary>
    /// Record under СвОбъектРасх, made of one nested АдрОбъект element plus eleven text attributes.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНовСвОбъектРасх
    {
        private АдрРФТип адрОбъектField;

        private string кодНаимОбField;

        private string видСобствОбField;

        private string признакНПField;

        private string датаАктField;

        private string датаРегЖилField;

        private string датаРегЗемField;

        private string датаЗаявВычField;

        private string долСобствField;

        private string годНачИспВычField;

        private string сумРасхФактField;

        private string сумФактУплПроцField;

        /// <summary>
        /// The only child element of this record. It is null when the input has no АдрОбъект, so
        /// its fields must be reached through a null check.
        /// </summary>
        [XmlElement("АдрОбъект")]
        public АдрРФТип АдрОбъект
        {
            get
            {
                return this.адрОбъектField;
            }
            set
            {
                this.адрОбъектField = value;
            }
        }

        /// <summary>
        /// Held as a string with no DataType, so XmlSerializer copies the text unchanged in both
        /// directions. The same applies to every attribute in this file.
        /// </summary>
        [XmlAttribute("КодНаимОб")]
        public string КодНаимОб
        {
            get
            {
                return this.кодНаимОбField;
            }
            set
            {
                this.кодНаимОбField = value;
            }
        }

        [XmlAttribute("ВидСобствОб")]
        public string ВидСобствОб
        {
            get
            {
                return this.видСобствОбField;
            }
            set
            {
                this.видСобствОбField = value;
            }
        }

        [XmlAttribute("ПризнакНП")]
        public string ПризнакНП
        {
            get
            {
                return this.признакНПField;
            }
            set
            {
                this.признакНПField = value;
            }
        }

        [XmlAttribute("ДатаАкт")]
        public string ДатаАкт
        {
            get
            {
                return this.датаАктField;
            }
            set
            {
                this.датаАктField = value;
            }
        }

        [XmlAttribute("ДатаРегЖил")]
        public string ДатаРегЖил
        {
            get
            {
                return this.датаРегЖилField;
            }
            set
            {
                this.датаРегЖилField = value;
            }
        }

        [XmlAttribute("ДатаРегЗем")]
        public string ДатаРегЗем
        {
            get
            {
                return this.датаРегЗемField;
            }
            set
            {
                this.датаРегЗемField = value;
            }
        }

        [XmlAttribute("ДатаЗаявВыч")]
        public string ДатаЗаявВыч
        {
            get
            {
                return this.датаЗаявВычField;
            }
            set
            {
                this.датаЗаявВычField = value;
            }
        }

        [XmlAttribute("ДолСобств")]
        public string ДолСобств
        {
            get
            {
                return this.долСобствField;
            }
            set
            {
                this.долСобствField = value;
            }
        }

        [XmlAttribute("ГодНачИспВыч")]
        public string ГодНачИспВыч
        {
            get
            {
                return this.годНачИспВычField;
            }
            set
            {
                this.годНачИспВычField = value;
            }
        }

        /// <summary>
        /// Any arithmetic on this value requires the caller to parse it first. Because the
        /// attribute has no DataType, XmlSerializer accepts any text here, including non-numeric
        /// text, without error.
        /// </summary>
        [XmlAttribute("СумРасхФакт")]
        public string СумРасхФакт
        {
            get
            {
                return this.сумРасхФактField;
            }
            set
            {
                this.сумРасхФактField = value;
            }
        }

        [XmlAttribute("СумФактУплПроц")]
        public string СумФактУплПроц
        {
            get
            {
                return this.сумФактУплПроцField;
            }
            set
            {
                this.сумФактУплПроцField = value;
            }
        }
    }

    /// <summary>
    /// Fifteen text attributes and no child elements. A missing attribute reads back as null, and a
    /// null one is omitted from the written XML.
    /// </summary>
    public class ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНовРасчИмущВыч
    {
        private string вычНовЗачПредField;

        private string вычНовЗачПредНДField;

        private string вычНовЗачПредУпField;

        private string вычПроцЗачПредField;

        private string вычПроцЗачПредНДField;

        private string вычПроцЗачПредУпField;

        private string остВычПршПредField;

        private string процПршПредField;

        private string вычНАУведField;

        private string процНАУведField;

        private string налБаз13БезВычField;

        private string расхНовВычНДField;

        private string процВычНДField;

        private string остВычПрхСледField;

        private string процПрхСледField;

        /// <summary>
        /// No relation between these attributes is enforced: each setter stores its value on its
        /// own, so any consistency between related values must be checked by the caller.
        /// </summary>
        [XmlAttribute("ВычНовЗачПред")]
        public string ВычНовЗачПред
        {
            get
            {
                return this.вычНовЗачПредField;
            }
            set
            {
                this.вычНовЗачПредField = value;
            }
        }

        [XmlAttribute("ВычНовЗачПредНД")]
        public string ВычНовЗачПредНД
        {
            get
            {
                return this.вычНовЗачПредНДField;
            }
            set
            {
                this.вычНовЗачПредНДField = value;
            }
        }

        [XmlAttribute("ВычНовЗачПредУп")]
        public string ВычНовЗачПредУп
        {
            get
            {
                return this.вычНовЗачПредУпField;
            }
            set
            {
                this.вычНовЗачПредУпField = value;
            }
        }

        [XmlAttribute("ВычПроцЗачПред")]
        public string ВычПроцЗачПред
        {
            get
            {
                return this.вычПроцЗачПредField;
            }
            set
            {
                this.вычПроцЗачПредField = value;
            }
        }

        [XmlAttribute("ВычПроцЗачПредНД")]
        public string ВычПроцЗачПредНД
        {
            get
            {
                return this.вычПроцЗачПредНДField;
            }
            set
            {
                this.вычПроцЗачПредНДField = value;
            }
        }

        [XmlAttribute("ВычПроцЗачПредУп")]
        public string ВычПроцЗачПредУп
        {
            get
            {
                return this.вычПроцЗачПредУпField;
            }
            set
            {
                this.вычПроцЗачПредУпField = value;
            }
        }

        [XmlAttribute("ОстВычПршПред")]
        public string ОстВычПршПред
        {
            get
            {
                return this.остВычПршПредField;
            }
            set
            {
                this.остВычПршПредField = value;
            }
        }

        [XmlAttribute("ПроцПршПред")]
        public string ПроцПршПред
        {
            get
            {
                return this.процПршПредField;
            }
            set
            {
                this.процПршПредField = value;
            }
        }

        [XmlAttribute("ВычНАУвед")]
        public string ВычНАУвед
        {
            get
            {
                return this.вычНАУведField;
            }
            set
            {
                this.вычНАУведField = value;
            }
        }

        [XmlAttribute("ПроцНАУвед")]
        public string ПроцНАУвед
        {
            get
            {
                return this.процНАУведField;
            }
            set
            {
                this.процНАУведField = value;
            }
        }

        [XmlAttribute("НалБаз13БезВыч")]
        public string НалБаз13БезВыч
        {
            get
            {
                return this.налБаз13БезВычField;
            }
            set
            {
                this.налБаз13БезВычField = value;
            }
        }

        [XmlAttribute("РасхНовВычНД")]
        public string РасхНовВычНД
        {
            get
            {
                return this.расхНовВычНДField;
            }
            set
            {
                this.расхНовВычНДField = value;
            }
        }

        [XmlAttribute("ПроцВычНД")]
        public string ПроцВычНД
        {
            get
            {
                return this.процВычНДField;
            }
            set
            {
                this.процВычНДField = value;
            }
        }

        [XmlAttribute("ОстВычПрхСлед")]
        public string ОстВычПрхСлед
        {
            get
            {
                return this.остВычПрхСледField;
            }
            set
            {
                this.остВычПрхСледField = value;
            }
        }

        [XmlAttribute("ПроцПрхСлед")]
        public string ПроцПрхСлед
        {
            get
            {
                return this.процПрхСледField;
            }
            set
            {
                this.процПрхСледField = value;
            }
        }
    }

    /// <summary>
    /// Standalone record with five text attributes; the container class
    /// ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНов has no property of this type. Nothing here
    /// sets or checks ПрУплВозв, so which of ПодлУпл and ПодлВозв is filled depends entirely on the
    /// input.
    /// </summary>
    public class ФайлДокументНДФЛ3ПодлУплВозв
    {
        private string прУплВозвField;

        private string кБКField;

        private string оКАТОField;

        private string подлУплField;

        private string подлВозвField;

        [XmlAttribute("ПрУплВозв")]
        public string ПрУплВозв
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

        [XmlAttribute("КБК")]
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

        [XmlAttribute("ОКАТО")]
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

        /// <summary>
        /// ПодлУпл and ПодлВозв are independent strings: both, one or neither may be present, and
        /// each missing one stays null.
        /// </summary>
        [XmlAttribute("ПодлУпл")]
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

        [XmlAttribute("ПодлВозв")]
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
}
