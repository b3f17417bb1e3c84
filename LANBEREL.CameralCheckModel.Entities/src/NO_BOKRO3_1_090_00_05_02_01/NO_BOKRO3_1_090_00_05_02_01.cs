/*
 * Maps an XML report file with root element Файл onto sheet and cell objects that carry
 * InCameralCheckName labels. The root class holds the XML content: the Документ element plus the
 * ИдФайл, ВерсПрог and ВерсФорм attributes. Its Лист_1 to Лист_4 properties hand parts of
 * Документ.ДвижДенКО to the With extension, and the lambdas passed to it wrap them in sheet
 * classes. Лист1 turns the text amounts of the ДенСрОпер section into Int32 values on every read,
 * and a missing amount counts as zero. Nothing is cached, so each read reflects the XML objects as
 * they are at that moment.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BOKRO3_1_090_00_05_02_01
{
    using System.Xml.Serialization;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Root object bound to the Файл element and labelled Отчет for the check. It passes itself as
    /// the type argument to AbstractDeclarationProxy.
    /// </summary>
    [System.SerializableAttribute()]
    [CameralCheckModel.Attributes.InCameralCheckName("Отчет")]
    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    public class NO_BOKRO3_1_090_00_05_02_01 : AbstractDeclarationProxy<NO_BOKRO3_1_090_00_05_02_01>
    {
        
        /// <summary>
        /// Backing field for Документ; the constructor fills it with a new ФайлДокумент.
        /// </summary>
        private ФайлДокумент документField;
        
        /// <summary>
        /// Raw text of the ИдФайл attribute; no format check is made on it here.
        /// </summary>
        private string идФайлField;
        
        private string версПрогField;
        
        /// <summary>
        /// Typed as ФайлВерсФорм rather than string, so the attribute text is mapped to that type
        /// when the file is read.
        /// </summary>
        private ФайлВерсФорм версФормField;

        /// <summary>
        /// Reads the ДенСрОпер section of Документ.ДвижДенКО and passes it to With, whose lambda
        /// builds a new Лист1 around it each time it runs. Документ and ДвижДенКО are dereferenced
        /// before With is called, so if either is null this getter throws NullReferenceException.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Лист_1")]
        public Лист1 Лист_1
        {
            get
            {
                return
                    Документ.ДвижДенКО.ДенСрОпер.With(
                        s => new Лист1(s)
                    );
            }
        }
        
        /// <summary>
        /// Same pattern as Лист_1, but it uses the ДенСрИнв section and builds a Лист2 from it.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Лист_2")]
        public Лист2 Лист_2
        {
            get
            {
                return
                    Документ.ДвижДенКО.ДенСрИнв.With(
                        s => new Лист2(s)
                    );
            }
        }

        /// <summary>
        /// Same pattern again, but it uses the ДенСрФин section and builds a Лист3 from it.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Лист_3")]
        public Лист3 Лист_3
        {
            get
            {
                return
                    Документ.ДвижДенКО.ДенСрФин.With(
                        s => new Лист3(s)
                    );
            }
        }

        /// <summary>
        /// Unlike the other three sheets, this one hands the whole ДвижДенКО object to With rather
        /// than one of its sections. Only Документ has to be non-null before the call.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Лист_4")]
        public Лист4 Лист_4
        {
            get
            {
                return
                    Документ.ДвижДенКО.With(
                        s => new Лист4(s)
                    );
            }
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
        /// Written and read as an attribute of Файл, not as a child element.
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

        public NO_BOKRO3_1_090_00_05_02_01()
        {
            // Creating Документ up front lets the sheet properties reach Документ.ДвижДенКО on a
            // freshly built object. A caller that later assigns null to Документ makes every sheet
            // property throw.
            this.документField = new ФайлДокумент();
        }
    }

    /// <summary>
    /// Read-only view of one ДенСрОпер section. Each property parses one text amount with
    /// XmlConvert.ToInt32. Гр3 properties read the …Вс or СумОтч value and the Гр4 properties read
    /// the matching …ВсПр or СумОтчПр value, except row 1_3. A null amount is replaced by "0"
    /// before parsing. Text that is not an integer throws FormatException, and a number outside the
    /// Int32 range throws OverflowException.
    /// </summary>
    public class Лист1
    {
        /// <summary>
        /// Stored exactly as given to the constructor. Every getter reads through it at call time,
        /// so later edits to the section show up in later reads.
        /// </summary>
        private ФайлДокументДвижДенКОДенСрОпер _list1;

        /// <summary>
        /// Example: ДСОДоИзмВс "1500" gives 1500, and null becomes "0" and gives 0. "2500000000" is
        /// above Int32.MaxValue and throws OverflowException.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1")]
        public int Гр3Ст1_1
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДСОДоИзмВс ?? "0");
            }
        }

        /// <summary>
        /// Reads the ДСОДоИзмВсПр counterpart of Гр3Ст1_1 and applies the same zero default.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1")]
        public int Гр4Ст1_1
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДСОДоИзмВсПр ?? "0");
            }
        }

        /// <summary>
        /// The ?? covers only the final СумОтч string. ДСОДоИзм and ПроцПолуч must both be
        /// non-null, or this getter throws NullReferenceException instead of returning 0.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_1")]
        public int Гр3Ст1_1_1
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ПроцПолуч.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_1")]
        public int Гр4Ст1_1_1
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ПроцПолуч.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_2")]
        public int Гр3Ст1_1_2
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ПроцУпл.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_2")]
        public int Гр4Ст1_1_2
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ПроцУпл.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_3")]
        public int Гр3Ст1_1_3
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.КомисПолуч.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_3")]
        public int Гр4Ст1_1_3
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.КомисПолуч.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_4")]
        public int Гр3Ст1_1_4
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.КомисУпл.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_4")]
        public int Гр4Ст1_1_4
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.КомисУпл.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_5")]
        public int Гр3Ст1_1_5
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДохФАПрод.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_5")]
        public int Гр4Ст1_1_5
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДохФАПрод.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_6")]
        public int Гр3Ст1_1_6
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДохЦБПогаш.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_6")]
        public int Гр4Ст1_1_6
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДохЦБПогаш.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_7")]
        public int Гр3Ст1_1_7
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДохОпВалют.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_7")]
        public int Гр4Ст1_1_7
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДохОпВалют.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_8")]
        public int Гр3Ст1_1_8
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДохОпПроч.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_8")]
        public int Гр4Ст1_1_8
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.ДохОпПроч.СумОтчПр ?? "0");
            }
        }

        /// <summary>
        /// Rows 1_1_1 to 1_1_10 all follow this path: ДСОДоИзм, then one named child, then its
        /// СумОтч or СумОтчПр.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_9")]
        public int Гр3Ст1_1_9
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.РасхОпер.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_9")]
        public int Гр4Ст1_1_9
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.РасхОпер.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_1_10")]
        public int Гр3Ст1_1_10
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.РасхНалПриб.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_1_10")]
        public int Гр4Ст1_1_10
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОДоИзм.РасхНалПриб.СумОтчПр ?? "0");
            }
        }

        /// <summary>
        /// Starts the ДСОРост block; row 1_2 reads ДСОРостВс directly from ДСОРост, mirroring row
        /// 1_1.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2")]
        public int Гр3Ст1_2
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.ДСОРостВс ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2")]
        public int Гр4Ст1_2
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.ДСОРостВсПр ?? "0");
            }
        }

        /// <summary>
        /// Rows 1_2_1 onward read СумОтч and СумОтчПр of the children of ДСОРост. ДСОРост and each
        /// child must be non-null, just as in the ДСОДоИзм rows.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_1")]
        public int Гр3Ст1_2_1
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостРезСчет.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_1")]
        public int Гр4Ст1_2_1
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостРезСчет.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_2")]
        public int Гр3Ст1_2_2
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостВложЦБ.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_2")]
        public int Гр4Ст1_2_2
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостВложЦБ.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_3")]
        public int Гр3Ст1_2_3
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостСсудДолг.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_3")]
        public int Гр4Ст1_2_3
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостСсудДолг.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_4")]
        public int Гр3Ст1_2_4
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостАктивПр.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_4")]
        public int Гр4Ст1_2_4
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостАктивПр.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_5")]
        public int Гр3Ст1_2_5
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостСредБанкР.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_5")]
        public int Гр4Ст1_2_5
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостСредБанкР.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_6")]
        public int Гр3Ст1_2_6
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостСредКОДр.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_6")]
        public int Гр4Ст1_2_6
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостСредКОДр.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_7")]
        public int Гр3Ст1_2_7
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостСредНКО.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_7")]
        public int Гр4Ст1_2_7
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостСредНКО.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_8")]
        public int Гр3Ст1_2_8
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостФинОбяз.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_8")]
        public int Гр4Ст1_2_8
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостФинОбяз.СумОтчПр ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_9")]
        public int Гр3Ст1_2_9
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостДолгОбяз.СумОтч ?? "0");
            }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_9")]
        public int Гр4Ст1_2_9
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостДолгОбяз.СумОтчПр ?? "0");
            }
        }

        /// <summary>
        /// Reads РостОбязПроч, the row after Гр3Ст1_2_9. Its attribute gives the name Гр3Ст1_2_10,
        /// while the property itself is named Гр3Ст1_2_20.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_2_10")]
        public int Гр3Ст1_2_20
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостОбязПроч.СумОтч ?? "0");
            }
        }
        /// <summary>
        /// Paired with the property above: the attribute says Гр4Ст1_2_10 and the property is named
        /// Гр4Ст1_2_20. It reads СумОтчПр.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_2_10")]
        public int Гр4Ст1_2_20
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДСОРост.РостОбязПроч.СумОтчПр ?? "0");
            }
        }

        /// <summary>
        /// Row 1_3 reads a value held directly on _list1, so a null _list1 is the only dereference
        /// that can throw here.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр3Ст1_3")]
        public int Гр3Ст1_3
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДенСрОперИтОтч ?? "0");
            }
        }

        /// <summary>
        /// The counterpart uses the suffix Пред, not Пр, so it reads ДенСрОперИтПред.
        /// </summary>
        [CameralCheckModel.Attributes.InCameralCheckName("Гр4Ст1_3")]
        public int Гр4Ст1_3
        {
            get
            {
                return System.Xml.XmlConvert.ToInt32(_list1.ДенСрОперИтПред ?? "0");
            }
        }

        /// <summary>
        /// Performs no null check; a null argument is stored as is and every getter then throws
        /// when called.
        /// </summary>
        public Лист1(ФайлДокументДвижДенКОДенСрОпер list1)
        {
            _list1 = list1;
        }
    }
}
