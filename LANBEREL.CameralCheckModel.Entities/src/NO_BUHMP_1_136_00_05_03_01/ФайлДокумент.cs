namespace LANBEREL.CameralCheckModel.Entities.NO_BUHMP_1_136_00_05_03_01
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокумент
    {
        /// <remarks/>
        public ФайлДокументСвНП СвНП { get; set; }

        /// <remarks/>
        public ФайлДокументПодписант Подписант { get; set; }

        /// <remarks/>
        public ФайлДокументБаланс Баланс { get; set; }

        /// <remarks/>
        public ФайлДокументПрибУб ПрибУб { get; set; }

        /// <remarks/>
        public ФайлДокументОтчетИзмКап ОтчетИзмКап { get; set; }

        /// <remarks/>
        public ФайлДокументДвижениеДен ДвижениеДен { get; set; }

        /// <remarks/>
        public ФайлДокументЦелИсп ЦелИсп { get; set; }

        /// <remarks/>
        public ФайлДокументПояснЗап ПояснЗап { get; set; }

        /// <remarks/>
        public ФайлДокументАудитЗакл АудитЗакл { get; set; }

        /// <remarks/>
        public ФайлДокументЗаявСХПр ЗаявСХПр { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public ФайлДокументОКЕИ ОКЕИ { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public ФайлДокументКНД КНД { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ДатаДок { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public ФайлДокументПериод Период { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "gYear")]
        public string ОтчетГод { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string НомКорр { get; set; }
    }
    }
