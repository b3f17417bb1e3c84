namespace LANBEREL.PrintDocuments.PDFService
{
    /// <summary>
    /// One document entry of the print settings.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://quavomex/menu-xml")]
    public partial class DocumentInfo
    {
    }
}
