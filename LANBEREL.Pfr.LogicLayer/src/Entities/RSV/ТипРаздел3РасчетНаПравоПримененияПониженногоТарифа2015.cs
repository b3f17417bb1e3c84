namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015 {
        
        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015Раздел3_3_ДляОрганизацийИТ раздел3_3_ДляОрганизацийИТField;
        
        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015Раздел3_5_ДляОрганизацийПрименяющихУСН раздел3_5_ДляОрганизацийПрименяющихУСНField;
        
        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015Раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСН раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНField;
        
        private bool раздел3_3_ДляОрганизацийИТFieldSpecified;
        
        private bool раздел3_5_ДляОрганизацийПрименяющихУСНFieldSpecified;
        
        private bool раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015Раздел3_3_ДляОрганизацийИТ Раздел3_3_ДляОрганизацийИТ {
            get {
                return this.раздел3_3_ДляОрганизацийИТField;
            }
            set {
                this.раздел3_3_ДляОрганизацийИТField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015Раздел3_5_ДляОрганизацийПрименяющихУСН Раздел3_5_ДляОрганизацийПрименяющихУСН {
            get {
                return this.раздел3_5_ДляОрганизацийПрименяющихУСНField;
            }
            set {
                this.раздел3_5_ДляОрганизацийПрименяющихУСНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015Раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСН Раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСН {
            get {
                return this.раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНField;
            }
            set {
                this.раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_3_ДляОрганизацийИТSpecified {
            get {
                return this.раздел3_3_ДляОрганизацийИТFieldSpecified;
            }
            set {
                this.раздел3_3_ДляОрганизацийИТFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_5_ДляОрганизацийПрименяющихУСНSpecified {
            get {
                return this.раздел3_5_ДляОрганизацийПрименяющихУСНFieldSpecified;
            }
            set {
                this.раздел3_5_ДляОрганизацийПрименяющихУСНFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНSpecified {
            get {
                return this.раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified;
            }
            set {
                this.раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified = value;
            }
        }
    }
}
