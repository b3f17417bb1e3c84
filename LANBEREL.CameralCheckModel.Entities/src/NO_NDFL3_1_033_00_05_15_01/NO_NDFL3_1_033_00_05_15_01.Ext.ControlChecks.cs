// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_15_01
{
    using System.Xml.Serialization;

    public partial class СвСумРасчПр3
    {
        /// <summary>
        /// Each period value stays text and is null when its attribute is absent.
        /// </summary>
        [XmlAttribute]
        public string ЗаКв { get; set; }

        [XmlAttribute]
        public string ЗаПг { get; set; }

        [XmlAttribute]
        public string За9м { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчИнвВыч
    {
        /// <summary>
        /// These classes are partial, so the empty declarations of the same names in XsdTypes.cs
        /// merge with these members. The compiler joins them into one class, which XmlSerializer
        /// sees whole.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИнвВычПредВосст { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумИнвВыч219 { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоц2192
    {
        /// <summary>
        /// Each amount is a decimal attribute that reads as 0m when left out. A total such as
        /// ОбщСумРасх can therefore be added up or compared against its parts without null checks.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщСНВОтчПерНА { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумОбуч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумЛичСтрах { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумПенсСтрах { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумОценКвалиф { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщСумРасх { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщВычСоциал { get; set; }

        [XmlAttribute]
        public decimal СумМедУсл { get; set; }

        [XmlAttribute]
        public decimal СумЛекПреп { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоцБез2192
    {
        /// <summary>
        /// The same decimal rule holds here: a missing attribute gives 0m.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумБлагЦел { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтогВычСоциал { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумОбуч { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумЛечен { get; set; }
    }

    public partial class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчДопСВВыч
    {
        /// <summary>
        /// This is the only member of the partial class. Its text must be an invariant decimal,
        /// such as "12000.00", or deserialization fails.
        /// </summary>
        [XmlAttribute]
        public decimal СумВзносУпл { get; set; }
    }

}
