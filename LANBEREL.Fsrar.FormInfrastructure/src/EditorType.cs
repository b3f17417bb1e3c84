using System;
using System.Diagnostics;
using System.Xml.Serialization;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;


// 
// Этот исходный код был создан с помощью xsd, версия=4.0.30319.33440.
// 


namespace LANBEREL.Fsrar.FormInfrastructure {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/calvinia/configuration")]
    public class EditorType {

        private string nameCreatorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NameCreator {
            get {
                return this.nameCreatorField;
            }
            set {
                this.nameCreatorField = value;
            }
        }
    }
}
