// Данный исходный код был создан при помощи xsd, Версия=4.0.30319.33440.

namespace LANBEREL.Edo.FormInfrastructure.Forms.Configuration
{
    /// <summary>
    /// Common attributes element of a form description; it carries no values the program reads.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.quavomex.ru/Schema/edo/configuration")]
    public class CommonAttribute
    {
    }
}
