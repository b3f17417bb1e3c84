#pragma warning disable 1591

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа {
        
        private ТипСведенияДляПримененияПониженногоТарифа раздел3_1_СведенияДляПримененияПониженногоТарифа_ФЛ_ИнвалидуField;
        
        private ТипДляОбщественныхОрганизацийИнвалидов раздел3_2_ДляОбщественныхОрганизацийИнвалидовField;
        
        private ТипДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField;
        
        private ТипРаздел3_4_ДляОрганизацийИТ раздел3_4_ДляОрганизацийИТField;
        
        private ТипРаздел3_5_ДляОрганизацийСМИ раздел3_5_ДляОрганизацийСМИField;
        
        private ТипРасчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСН раздел3_6_ДляОрганизацийПрименяющихУСНField;
        
        private ТипРаздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСН раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСНField;
        
        private ТипРаздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслуги раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслугиField;

        private bool раздел3_1_СведенияДляПримененияПониженногоТарифа_ФЛ_ИнвалидуFieldSpecified;

        private bool раздел3_2_ДляОбщественныхОрганизацийИнвалидовFieldSpecified;

        private bool раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified;

        private bool раздел3_4_ДляОрганизацийИТFieldSpecified;

        private bool раздел3_5_ДляОрганизацийСМИFieldSpecified;

        private bool раздел3_6_ДляОрганизацийПрименяющихУСНFieldSpecified;

        private bool раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified;

        private bool раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслугиFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияДляПримененияПониженногоТарифа Раздел3_1_СведенияДляПримененияПониженногоТарифа_ФЛ_Инвалиду {
            get {
                return this.раздел3_1_СведенияДляПримененияПониженногоТарифа_ФЛ_ИнвалидуField;
            }
            set {
                this.раздел3_1_СведенияДляПримененияПониженногоТарифа_ФЛ_ИнвалидуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДляОбщественныхОрганизацийИнвалидов Раздел3_2_ДляОбщественныхОрганизацийИнвалидов {
            get {
                return this.раздел3_2_ДляОбщественныхОрганизацийИнвалидовField;
            }
            set {
                this.раздел3_2_ДляОбщественныхОрганизацийИнвалидовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов Раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов {
            get {
                return this.раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField;
            }
            set {
                this.раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3_4_ДляОрганизацийИТ Раздел3_4_ДляОрганизацийИТ {
            get {
                return this.раздел3_4_ДляОрганизацийИТField;
            }
            set {
                this.раздел3_4_ДляОрганизацийИТField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3_5_ДляОрганизацийСМИ Раздел3_5_ДляОрганизацийСМИ {
            get {
                return this.раздел3_5_ДляОрганизацийСМИField;
            }
            set {
                this.раздел3_5_ДляОрганизацийСМИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСН Раздел3_6_ДляОрганизацийПрименяющихУСН {
            get {
                return this.раздел3_6_ДляОрганизацийПрименяющихУСНField;
            }
            set {
                this.раздел3_6_ДляОрганизацийПрименяющихУСНField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСН Раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСН {
            get {
                return this.раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСНField;
            }
            set {
                this.раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСНField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслуги Раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслуги {
            get {
                return this.раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслугиField;
            }
            set {
                this.раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслугиField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_1_СведенияДляПримененияПониженногоТарифа_ФЛ_ИнвалидуSpecified {
            get {
                return this.раздел3_1_СведенияДляПримененияПониженногоТарифа_ФЛ_ИнвалидуFieldSpecified;
            }
            set {
                this.раздел3_1_СведенияДляПримененияПониженногоТарифа_ФЛ_ИнвалидуFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_2_ДляОбщественныхОрганизацийИнвалидовSpecified {
            get {
                return this.раздел3_2_ДляОбщественныхОрганизацийИнвалидовFieldSpecified;
            }
            set {
                this.раздел3_2_ДляОбщественныхОрганизацийИнвалидовFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовSpecified {
            get {
                return this.раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified;
            }
            set {
                this.раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_4_ДляОрганизацийИТSpecified {
            get {
                return this.раздел3_4_ДляОрганизацийИТFieldSpecified;
            }
            set {
                this.раздел3_4_ДляОрганизацийИТFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_5_ДляОрганизацийСМИSpecified {
            get {
                return this.раздел3_5_ДляОрганизацийСМИFieldSpecified;
            }
            set {
                this.раздел3_5_ДляОрганизацийСМИFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_6_ДляОрганизацийПрименяющихУСНSpecified {
            get {
                return this.раздел3_6_ДляОрганизацийПрименяющихУСНFieldSpecified;
            }
            set {
                this.раздел3_6_ДляОрганизацийПрименяющихУСНFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСНSpecified {
            get {
                return this.раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified;
            }
            set {
                this.раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслугиSpecified {
            get {
                return this.раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслугиFieldSpecified;
            }
            set {
                this.раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслугиFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел3_4_ДляОрганизацийИТ {
        
        private ТипСуммаДоходовПоИтогамПериодов суммаДоходовПоНКвсегоField;
        
        private ТипСуммаДоходовПоИтогамПериодов суммаДоходовИТизНихField;
        
        private ТипДоляДоходовПоИтогамПериодов доляДоходовИТField;
        
        private ТипЧисленностьРаботниковПоИтогамПериодов численностьРаботниковИТField;
        
        private ТипСведенияОвыпискеИзРеестраИТорганизаций сведенияОвыпискеИзРеестраИТорганизацийField;

        private bool суммаДоходовПоНКвсегоFieldSpecified;

        private bool суммаДоходовИТизНихFieldSpecified;

        private bool доляДоходовИТFieldSpecified;

        private bool численностьРаботниковИТFieldSpecified;

        private bool сведенияОвыпискеИзРеестраИТорганизацийFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов СуммаДоходовПоНКвсего {
            get {
                return this.суммаДоходовПоНКвсегоField;
            }
            set {
                this.суммаДоходовПоНКвсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов СуммаДоходовИТизНих {
            get {
                return this.суммаДоходовИТизНихField;
            }
            set {
                this.суммаДоходовИТизНихField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходовПоИтогамПериодов ДоляДоходовИТ {
            get {
                return this.доляДоходовИТField;
            }
            set {
                this.доляДоходовИТField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипЧисленностьРаботниковПоИтогамПериодов ЧисленностьРаботниковИТ {
            get {
                return this.численностьРаботниковИТField;
            }
            set {
                this.численностьРаботниковИТField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОвыпискеИзРеестраИТорганизаций СведенияОвыпискеИзРеестраИТорганизаций {
            get {
                return this.сведенияОвыпискеИзРеестраИТорганизацийField;
            }
            set {
                this.сведенияОвыпискеИзРеестраИТорганизацийField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовПоНКвсегоSpecified {
            get {
                return this.суммаДоходовПоНКвсегоFieldSpecified;
            }
            set {
                this.суммаДоходовПоНКвсегоFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовИТизНихSpecified {
            get {
                return this.суммаДоходовИТизНихFieldSpecified;
            }
            set {
                this.суммаДоходовИТизНихFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходовИТSpecified {
            get {
                return this.доляДоходовИТFieldSpecified;
            }
            set {
                this.доляДоходовИТFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЧисленностьРаботниковИТSpecified {
            get {
                return this.численностьРаботниковИТFieldSpecified;
            }
            set {
                this.численностьРаботниковИТFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОвыпискеИзРеестраИТорганизацийSpecified {
            get {
                return this.сведенияОвыпискеИзРеестраИТорганизацийFieldSpecified;
            }
            set {
                this.сведенияОвыпискеИзРеестраИТорганизацийFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСуммаДоходовПоИтогамПериодов {
        
        private string кодСтрокиField;
        
        private decimal суммаДоходаПоПредшествующемуField;
        
        private decimal суммаДоходаПоТекущемуField;

        private bool кодСтрокиFieldSpecified;

        private bool суммаДоходаПоПредшествующемуFieldSpecified;

        private bool суммаДоходаПоТекущемуFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоходаПоПредшествующему {
            get {
                return this.суммаДоходаПоПредшествующемуField;
            }
            set {
                this.суммаДоходаПоПредшествующемуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоходаПоТекущему {
            get {
                return this.суммаДоходаПоТекущемуField;
            }
            set {
                this.суммаДоходаПоТекущемуField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоПредшествующемуSpecified {
            get {
                return this.суммаДоходаПоПредшествующемуFieldSpecified;
            }
            set {
                this.суммаДоходаПоПредшествующемуFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоТекущемуSpecified {
            get {
                return this.суммаДоходаПоТекущемуFieldSpecified;
            }
            set {
                this.суммаДоходаПоТекущемуFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипДоляДоходовПоИтогамПериодов {
        
        private string кодСтрокиField;
        
        private decimal доляДоходаПоПредшествующемуField;
        
        private decimal доляДоходаПоТекущемуField;

        private bool кодСтрокиFieldSpecified;

        private bool доляДоходаПоПредшествующемуFieldSpecified;

        private bool доляДоходаПоТекущемуFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляДоходаПоПредшествующему {
            get {
                return this.доляДоходаПоПредшествующемуField;
            }
            set {
                this.доляДоходаПоПредшествующемуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляДоходаПоТекущему {
            get {
                return this.доляДоходаПоТекущемуField;
            }
            set {
                this.доляДоходаПоТекущемуField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходаПоПредшествующемуSpecified {
            get {
                return this.доляДоходаПоПредшествующемуFieldSpecified;
            }
            set {
                this.доляДоходаПоПредшествующемуFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходаПоТекущемуSpecified {
            get {
                return this.доляДоходаПоТекущемуFieldSpecified;
            }
            set {
                this.доляДоходаПоТекущемуFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипЧисленностьРаботниковПоИтогамПериодов {
        
        private string кодСтрокиField;
        
        private ulong количествоЗЛпоПредшествующемуField;
        
        private ulong количествоЗЛпоТекущемуField;

        private bool кодСтрокиFieldSpecified;

        private bool количествоЗЛпоПредшествующемуFieldSpecified;

        private bool количествоЗЛпоТекущемуFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛпоПредшествующему {
            get {
                return this.количествоЗЛпоПредшествующемуField;
            }
            set {
                this.количествоЗЛпоПредшествующемуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛпоТекущему {
            get {
                return this.количествоЗЛпоТекущемуField;
            }
            set {
                this.количествоЗЛпоТекущемуField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛпоПредшествующемуSpecified {
            get {
                return this.количествоЗЛпоПредшествующемуFieldSpecified;
            }
            set {
                this.количествоЗЛпоПредшествующемуFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛпоТекущемуSpecified {
            get {
                return this.количествоЗЛпоТекущемуFieldSpecified;
            }
            set {
                this.количествоЗЛпоТекущемуFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел3_5_ДляОрганизацийСМИ {
        
        private ТипСведенияПоВидуДеятельности[] сведенияПоВидуДеятельностиField;
        
        private decimal итогоПоВсемВидамДеятельностиField;
        
        private ТипСведенияОвыпискеИзРеестраИТорганизаций сведенияИзРеестраСМИField;

        private bool сведенияПоВидуДеятельностиFieldSpecified;

        private bool итогоПоВсемВидамДеятельностиFieldSpecified;

        private bool сведенияИзРеестраСМИFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("СведенияПоВидуДеятельности", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияПоВидуДеятельности[] СведенияПоВидуДеятельности {
            get {
                return this.сведенияПоВидуДеятельностиField;
            }
            set {
                this.сведенияПоВидуДеятельностиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ИтогоПоВсемВидамДеятельности {
            get {
                return this.итогоПоВсемВидамДеятельностиField;
            }
            set {
                this.итогоПоВсемВидамДеятельностиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОвыпискеИзРеестраИТорганизаций СведенияИзРеестраСМИ {
            get {
                return this.сведенияИзРеестраСМИField;
            }
            set {
                this.сведенияИзРеестраСМИField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияПоВидуДеятельностиSpecified {
            get {
                return this.сведенияПоВидуДеятельностиFieldSpecified;
            }
            set {
                this.сведенияПоВидуДеятельностиFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоПоВсемВидамДеятельностиSpecified {
            get {
                return this.итогоПоВсемВидамДеятельностиFieldSpecified;
            }
            set {
                this.итогоПоВсемВидамДеятельностиFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияИзРеестраСМИSpecified {
            get {
                return this.сведенияИзРеестраСМИFieldSpecified;
            }
            set {
                this.сведенияИзРеестраСМИFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияПоВидуДеятельности {
        
        private decimal номерППField;
        
        private string наименованиеВидаЭДField;
        
        private string кодПоОКВЭДField;
        
        private decimal доходыПоВидуЭДField;
        
        private decimal доляДоходаField;

        private bool номерППFieldSpecified;

        private bool наименованиеВидаЭДFieldSpecified;

        private bool кодПоОКВЭДFieldSpecified;

        private bool доходыПоВидуЭДFieldSpecified;

        private bool доляДоходаFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal НомерПП {
            get {
                return this.номерППField;
            }
            set {
                this.номерППField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НаименованиеВидаЭД {
            get {
                return this.наименованиеВидаЭДField;
            }
            set {
                this.наименованиеВидаЭДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодПоОКВЭД {
            get {
                return this.кодПоОКВЭДField;
            }
            set {
                this.кодПоОКВЭДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоходыПоВидуЭД {
            get {
                return this.доходыПоВидуЭДField;
            }
            set {
                this.доходыПоВидуЭДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляДохода {
            get {
                return this.доляДоходаField;
            }
            set {
                this.доляДоходаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified {
            get {
                return this.номерППFieldSpecified;
            }
            set {
                this.номерППFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаименованиеВидаЭДSpecified {
            get {
                return this.наименованиеВидаЭДFieldSpecified;
            }
            set {
                this.наименованиеВидаЭДFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодПоОКВЭДSpecified {
            get {
                return this.кодПоОКВЭДFieldSpecified;
            }
            set {
                this.кодПоОКВЭДFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоходыПоВидуЭДSpecified {
            get {
                return this.доходыПоВидуЭДFieldSpecified;
            }
            set {
                this.доходыПоВидуЭДFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходаSpecified {
            get {
                return this.доляДоходаFieldSpecified;
            }
            set {
                this.доляДоходаFieldSpecified = value;
            }
        }
    }
}
