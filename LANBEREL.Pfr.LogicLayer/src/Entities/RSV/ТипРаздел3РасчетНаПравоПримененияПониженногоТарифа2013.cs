namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2013
    {
        private ТипСведенияДляПримененияПониженногоТарифа2013 раздел3_1_СведенияДляПримененияПониженногоТарифаField;
        
        private ТипДляОбщественныхОрганизацийИнвалидов раздел3_2_ДляОбщественныхОрганизацийИнвалидовField;
        
        private ТипДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField;
        
        private ТипРаздел3_4_ДляОрганизацийИТ раздел3_4_ДляОрганизацийИТField;
        
        private ТипРаздел3_5_ДляОрганизацийСМИ раздел3_5_ДляОрганизацийСМИField;
        
        private ТипРасчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСН раздел3_6_ДляОрганизацийПрименяющихУСНField;
        
        private ТипРаздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСН раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСНField;
        
        private ТипРаздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслуги раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслугиField;
        
        private bool раздел3_1_СведенияДляПримененияПониженногоТарифаFieldSpecified;
        
        private bool раздел3_2_ДляОбщественныхОрганизацийИнвалидовFieldSpecified;
        
        private bool раздел3_3_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified;
        
        private bool раздел3_4_ДляОрганизацийИТFieldSpecified;
        
        private bool раздел3_5_ДляОрганизацийСМИFieldSpecified;
        
        private bool раздел3_6_ДляОрганизацийПрименяющихУСНFieldSpecified;
        
        private bool раздел3_7_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified;
        
        private bool раздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслугиFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияДляПримененияПониженногоТарифа2013 Раздел3_1_СведенияДляПримененияПониженногоТарифа {
            get {
                return this.раздел3_1_СведенияДляПримененияПониженногоТарифаField;
            }
            set {
                this.раздел3_1_СведенияДляПримененияПониженногоТарифаField = value;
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
        public bool Раздел3_1_СведенияДляПримененияПониженногоТарифаSpecified {
            get {
                return this.раздел3_1_СведенияДляПримененияПониженногоТарифаFieldSpecified;
            }
            set {
                this.раздел3_1_СведенияДляПримененияПониженногоТарифаFieldSpecified = value;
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
}
