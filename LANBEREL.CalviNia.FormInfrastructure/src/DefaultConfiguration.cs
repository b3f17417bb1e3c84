/*
 * Maps the DefaultConfiguration root element, whose NameCreator attribute holds the fallback
 * name-creator type name; CalviNiaFormInfoRepository.InitReader deserializes it once and keeps
 * that value for schemas whose editor names none.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;


namespace LANBEREL.CalviNia.FormInfrastructure {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/calvinia/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("DefaultConfiguration", Namespace="http://www.quavomex.ru/Schema/calvinia/configuration", IsNullable=false)]
    public class DefaultConfiguration {

        /// <summary>
        /// Stays null when the attribute is absent from the element.
        /// </summary>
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
