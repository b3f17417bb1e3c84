using LANBEREL.Edo.FormInfrastructure.Enums;

// Данный исходный код был создан при помощи xsd, Версия=4.0.30319.33440.

namespace LANBEREL.Edo.FormInfrastructure.Forms.Configuration
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.quavomex.ru/Schema/edo/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("DefaultConfiguration", Namespace = "http://www.quavomex.ru/Schema/edo/configuration", IsNullable = false)]
    public class DefaultConfiguration
    {
        private string nameCreatorField;

        private CheckStrategyType checkStrategyField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NameCreator
        {
            get
            {
                return this.nameCreatorField;
            }
            set
            {
                this.nameCreatorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CheckStrategyType CheckStrategy
        {
            get
            {
                return this.checkStrategyField;
            }
            set
            {
                this.checkStrategyField = value;
            }
        }
    }
}
