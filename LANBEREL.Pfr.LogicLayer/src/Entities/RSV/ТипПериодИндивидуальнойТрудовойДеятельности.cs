namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипПериодИндивидуальнойТрудовойДеятельности {
        
        private ulong номерППField;
        
        private string датаНачалаПериодаField;
        
        private string датаКонцаПериодаField;
        
        private bool номерППFieldSpecified;
        
        private bool датаНачалаПериодаFieldSpecified;
        
        private bool датаКонцаПериодаFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong НомерПП {
            get {
                return this.номерППField;
            }
            set {
                this.номерППField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаНачалаПериода {
            get {
                return this.датаНачалаПериодаField;
            }
            set {
                this.датаНачалаПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаКонцаПериода {
            get {
                return this.датаКонцаПериодаField;
            }
            set {
                this.датаКонцаПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified {
            get {
                return this.номерППFieldSpecified;
            }
            set {
                this.номерППFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаНачалаПериодаSpecified {
            get {
                return this.датаНачалаПериодаFieldSpecified;
            }
            set {
                this.датаНачалаПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаКонцаПериодаSpecified {
            get {
                return this.датаКонцаПериодаFieldSpecified;
            }
            set {
                this.датаКонцаПериодаFieldSpecified = value;
            }
        }
    }
}
