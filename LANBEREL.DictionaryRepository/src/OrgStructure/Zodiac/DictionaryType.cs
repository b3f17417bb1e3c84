namespace LANBEREL.DictionaryRepository.OrgStructure.Zodiac {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/ZodiakDictionary")]
    [System.Xml.Serialization.XmlRootAttribute("Dictionary", Namespace="http://www.quavomex.ru/Schema/ZodiakDictionary", IsNullable=false)]
    public class DictionaryType {
        
        private string labelField;
        
        private System.Collections.Generic.List<EntryType> itemsField;
        
        public DictionaryType() {
            this.itemsField = new System.Collections.Generic.List<EntryType>();
        }
        
        /// <remarks/>
        public string Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Entry", typeof(EntryType))]
        public System.Collections.Generic.List<EntryType> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
