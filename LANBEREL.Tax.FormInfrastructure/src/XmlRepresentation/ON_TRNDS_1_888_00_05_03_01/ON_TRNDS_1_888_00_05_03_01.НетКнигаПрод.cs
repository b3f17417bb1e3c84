namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_03_01 {
    using System.Xml.Serialization;

    public partial class ФайлДокументПрилТребНДССведКС {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведКСОдин")]
        public ФайлДокументПрилТребНДССведКССведКСОдин[] СведКСОдин { get; set; }
    }

    public partial class ФайлДокументПрилТребНДСНетКнигаПрод {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НеподтвЗаписи")]
        public ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписи[] НеподтвЗаписи { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписи {

        /// <remarks/>
        public ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагент СвКонтрагент { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведСчФ")]
        public ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСведСчФ[] СведСчФ { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагент {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведИП_Каг", typeof(ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведИП_Каг))]
        [System.Xml.Serialization.XmlElementAttribute("СведЮЛ_Каг", typeof(ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг))]
        public object Item { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведИП_Каг {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСведСчФ {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод { get; set; }
    }
}
