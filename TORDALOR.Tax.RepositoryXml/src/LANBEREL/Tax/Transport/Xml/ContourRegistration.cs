namespace LANBEREL.Tax.Transport.Xml
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class регистрация {
        
        private регистрацияАбонент абонентField;
        
        private регистрацияТип типField;
        
        private string идентификаторField;
        
        private string операторField;
        
        private string префиксСистемыField;
        
        private string датаField;
        
        private string системноеИмяField;
        
        public регистрацияАбонент абонент {
            get {
                return this.абонентField;
            }
            set {
                this.абонентField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияТип тип {
            get {
                return this.типField;
            }
            set {
                this.типField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string идентификатор {
            get {
                return this.идентификаторField;
            }
            set {
                this.идентификаторField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string оператор {
            get {
                return this.операторField;
            }
            set {
                this.операторField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string префиксСистемы {
            get {
                return this.префиксСистемыField;
            }
            set {
                this.префиксСистемыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string дата {
            get {
                return this.датаField;
            }
            set {
                this.датаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string системноеИмя {
            get {
                return this.системноеИмяField;
            }
            set {
                this.системноеИмяField = value;
            }
        }

        [XmlAttribute("noNamespaceSchemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string s = "картаАвтозагрузкиАбонента.xsd";
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class регистрацияАбонент {
        
        private регистрацияАбонентКонтакт[] контактыField;
        
        private регистрацияАбонентМаршрут[] маршрутыField;
        
        private регистрацияАбонентСертификат[] сертификатыField;
        
        private регистрацияАбонентДействие действиеField;
        
        private bool действиеFieldSpecified;
        
        private регистрацияАбонентТип типField;
        
        private регистрацияАбонентКатегория категорияField;
        
        private string идентификаторАбонентаField;
        
        private string наименованиеField;
        
        private string краткоеНаименованиеField;
        
        private string иннField;
        
        private string огрнField;
        
        private string окопфField;
        
        private string фамилияField;
        
        private string имяField;
        
        private string отчествоField;
        
        private string огрнипField;
        
        private string адресField;
        
        private string облачнаяКриптографияField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("контакт", IsNullable=false)]
        public регистрацияАбонентКонтакт[] контакты {
            get {
                return this.контактыField;
            }
            set {
                this.контактыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("маршрут", IsNullable=false)]
        public регистрацияАбонентМаршрут[] маршруты {
            get {
                return this.маршрутыField;
            }
            set {
                this.маршрутыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("сертификат", IsNullable=false)]
        public регистрацияАбонентСертификат[] сертификаты {
            get {
                return this.сертификатыField;
            }
            set {
                this.сертификатыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентДействие действие {
            get {
                return this.действиеField;
            }
            set {
                this.действиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool действиеSpecified {
            get {
                return this.действиеFieldSpecified;
            }
            set {
                this.действиеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентТип тип {
            get {
                return this.типField;
            }
            set {
                this.типField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентКатегория категория {
            get {
                return this.категорияField;
            }
            set {
                this.категорияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string идентификаторАбонента {
            get {
                return this.идентификаторАбонентаField;
            }
            set {
                this.идентификаторАбонентаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string наименование {
            get {
                return this.наименованиеField;
            }
            set {
                this.наименованиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string краткоеНаименование {
            get {
                return this.краткоеНаименованиеField;
            }
            set {
                this.краткоеНаименованиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string инн {
            get {
                return this.иннField;
            }
            set {
                this.иннField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string огрн {
            get {
                return this.огрнField;
            }
            set {
                this.огрнField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string окопф {
            get {
                return this.окопфField;
            }
            set {
                this.окопфField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string фамилия {
            get {
                return this.фамилияField;
            }
            set {
                this.фамилияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string имя {
            get {
                return this.имяField;
            }
            set {
                this.имяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string отчество {
            get {
                return this.отчествоField;
            }
            set {
                this.отчествоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string огрнип {
            get {
                return this.огрнипField;
            }
            set {
                this.огрнипField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string адрес {
            get {
                return this.адресField;
            }
            set {
                this.адресField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string облачнаяКриптография {
            get {
                return this.облачнаяКриптографияField;
            }
            set {
                this.облачнаяКриптографияField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class регистрацияАбонентКонтакт {
        
        private string фиоField;
        
        private string должностьField;
        
        private string телефонField;
        
        private string факсField;
        
        private string электроннаяПочтаField;
        
        private string почтовыйАдресField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string фио {
            get {
                return this.фиоField;
            }
            set {
                this.фиоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string должность {
            get {
                return this.должностьField;
            }
            set {
                this.должностьField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string телефон {
            get {
                return this.телефонField;
            }
            set {
                this.телефонField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string факс {
            get {
                return this.факсField;
            }
            set {
                this.факсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string электроннаяПочта {
            get {
                return this.электроннаяПочтаField;
            }
            set {
                this.электроннаяПочтаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string почтовыйАдрес {
            get {
                return this.почтовыйАдресField;
            }
            set {
                this.почтовыйАдресField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class регистрацияАбонентМаршрут {
        
        private регистрацияАбонентМаршрутИнспекция[] инспекцияField;
        
        private регистрацияАбонентМаршрутДействие действиеField;
        
        private bool действиеFieldSpecified;
        
        private string соэдField;
        
        private string спецосField;
        
        private string электроннаяПочтаField;
        
        private string парольField;
        
        [System.Xml.Serialization.XmlElementAttribute("инспекция")]
        public регистрацияАбонентМаршрутИнспекция[] инспекция {
            get {
                return this.инспекцияField;
            }
            set {
                this.инспекцияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентМаршрутДействие действие {
            get {
                return this.действиеField;
            }
            set {
                this.действиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool действиеSpecified {
            get {
                return this.действиеFieldSpecified;
            }
            set {
                this.действиеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string соэд {
            get {
                return this.соэдField;
            }
            set {
                this.соэдField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string спецос {
            get {
                return this.спецосField;
            }
            set {
                this.спецосField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string электроннаяПочта {
            get {
                return this.электроннаяПочтаField;
            }
            set {
                this.электроннаяПочтаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string пароль {
            get {
                return this.парольField;
            }
            set {
                this.парольField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class регистрацияАбонентМаршрутИнспекция {
        
        private регистрацияАбонентМаршрутИнспекцияКпп[] кппField;
        
        private регистрацияАбонентМаршрутИнспекцияДействие действиеField;
        
        private bool действиеFieldSpecified;
        
        private string кноField;
        
        [System.Xml.Serialization.XmlElementAttribute("кпп")]
        public регистрацияАбонентМаршрутИнспекцияКпп[] кпп {
            get {
                return this.кппField;
            }
            set {
                this.кппField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентМаршрутИнспекцияДействие действие {
            get {
                return this.действиеField;
            }
            set {
                this.действиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool действиеSpecified {
            get {
                return this.действиеFieldSpecified;
            }
            set {
                this.действиеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string кно {
            get {
                return this.кноField;
            }
            set {
                this.кноField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class регистрацияАбонентМаршрутИнспекцияКпп {
        
        private регистрацияАбонентМаршрутИнспекцияКппДействие действиеField;
        
        private bool действиеFieldSpecified;
        
        private string кппField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентМаршрутИнспекцияКппДействие действие {
            get {
                return this.действиеField;
            }
            set {
                this.действиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool действиеSpecified {
            get {
                return this.действиеFieldSpecified;
            }
            set {
                this.действиеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string кпп {
            get {
                return this.кппField;
            }
            set {
                this.кппField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class регистрацияАбонентСертификат {
        
        private string отпечатокField;
        
        private string скпField;
        
        private регистрацияАбонентСертификатШифровальщик шифровальщикField;
        
        private регистрацияАбонентСертификатПодписант подписантField;
        
        private регистрацияАбонентСертификатКвалификацияПодписи квалификацияПодписиField;
        
        private регистрацияАбонентСертификатИон ионField;
        
        private bool ионFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string отпечаток {
            get {
                return this.отпечатокField;
            }
            set {
                this.отпечатокField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string скп {
            get {
                return this.скпField;
            }
            set {
                this.скпField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентСертификатШифровальщик шифровальщик {
            get {
                return this.шифровальщикField;
            }
            set {
                this.шифровальщикField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентСертификатПодписант подписант {
            get {
                return this.подписантField;
            }
            set {
                this.подписантField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентСертификатКвалификацияПодписи квалификацияПодписи {
            get {
                return this.квалификацияПодписиField;
            }
            set {
                this.квалификацияПодписиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public регистрацияАбонентСертификатИон ион {
            get {
                return this.ионField;
            }
            set {
                this.ионField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ионSpecified {
            get {
                return this.ионFieldSpecified;
            }
            set {
                this.ионFieldSpecified = value;
            }
        }
    }
}
