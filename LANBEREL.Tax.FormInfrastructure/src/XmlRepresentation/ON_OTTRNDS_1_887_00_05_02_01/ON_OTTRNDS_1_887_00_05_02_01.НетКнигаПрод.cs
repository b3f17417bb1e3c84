namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01 {
    using System.Xml.Serialization;

    public partial class ФайлДокументСведТребСведКС {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКС { get; set; }
    }

    public partial class ФайлДокументСведТребНетКнигаПрод {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НеподтвЗаписи")]
        public ФайлДокументСведТребНетКнигаПродНеподтвЗаписи[] НеподтвЗаписи { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРасх")]
        public ФайлДокументСведТребНетКнигаПродСведРасх[] СведРасх { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребНетКнигаПродНеподтвЗаписи {

        /// <remarks/>
        public СвУчСдТип СвКонтрагент { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребНетКнигаПродСведРасх {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Пояснен")]
        public ФайлДокументСведТребНетКнигаПродСведРасхПояснен Пояснен { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Расхожд")]
        public ФайлДокументСведТребНетКнигаПродСведРасхРасхожд Расхожд { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребНетКнигаПродСведРасхПояснен {

        /// <remarks/>
        public НеКнПрСтрТип НеКнПрСтр { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребНетКнигаПродСведРасхРасхожд {

        /// <remarks/>
        public НеКнПрСтрТип НеКнПрСтр { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребНетКнигаПродСведРасхРасхождТипИнф ТипИнф { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребНетКнигаПродСведРасхРасхождТипИнф {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
}
