namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипАдресОбщийРоссийскийАдрес {
        
        private ТипАдресОбщийРоссийскийАдресСостояниеАдреса состояниеАдресаField;

        private bool состояниеАдресаFieldSpecified;

        private ТипГеография регионField;

        private ТипГеография районField;

        private ТипГеография городField;

        private ТипГеография населенныйПунктField;

        private ТипГеография улицаField;

        private ТипНумерация домField;

        private ТипНумерация корпусField;

        private ТипНумерация квартираField;

        private bool регионFieldSpecified;

        private bool районFieldSpecified;

        private bool городFieldSpecified;

        private bool населенныйПунктFieldSpecified;

        private bool улицаFieldSpecified;

        private bool домFieldSpecified;

        private bool корпусFieldSpecified;

        private bool квартираFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипАдресОбщийРоссийскийАдресСостояниеАдреса СостояниеАдреса {
            get {
                return this.состояниеАдресаField;
            }
            set {
                this.состояниеАдресаField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СостояниеАдресаSpecified {
            get {
                return this.состояниеАдресаFieldSpecified;
            }
            set {
                this.состояниеАдресаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипГеография Регион {
            get {
                return this.регионField;
            }
            set {
                this.регионField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипГеография Район {
            get {
                return this.районField;
            }
            set {
                this.районField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипГеография Город {
            get {
                return this.городField;
            }
            set {
                this.городField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипГеография НаселенныйПункт {
            get {
                return this.населенныйПунктField;
            }
            set {
                this.населенныйПунктField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипГеография Улица {
            get {
                return this.улицаField;
            }
            set {
                this.улицаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНумерация Дом {
            get {
                return this.домField;
            }
            set {
                this.домField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНумерация Корпус {
            get {
                return this.корпусField;
            }
            set {
                this.корпусField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНумерация Квартира {
            get {
                return this.квартираField;
            }
            set {
                this.квартираField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РегионSpecified {
            get {
                return this.регионFieldSpecified;
            }
            set {
                this.регионFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РайонSpecified {
            get {
                return this.районFieldSpecified;
            }
            set {
                this.районFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГородSpecified {
            get {
                return this.городFieldSpecified;
            }
            set {
                this.городFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаселенныйПунктSpecified {
            get {
                return this.населенныйПунктFieldSpecified;
            }
            set {
                this.населенныйПунктFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УлицаSpecified {
            get {
                return this.улицаFieldSpecified;
            }
            set {
                this.улицаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДомSpecified {
            get {
                return this.домFieldSpecified;
            }
            set {
                this.домFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КорпусSpecified {
            get {
                return this.корпусFieldSpecified;
            }
            set {
                this.корпусFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КвартираSpecified {
            get {
                return this.квартираFieldSpecified;
            }
            set {
                this.квартираFieldSpecified = value;
            }
        }
    }
}
