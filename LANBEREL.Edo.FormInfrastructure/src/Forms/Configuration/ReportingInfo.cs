using LANBEREL.Edo.FormInfrastructure.Entities;

// Данный исходный код был создан при помощи xsd, Версия=4.0.30319.33440.

namespace LANBEREL.Edo.FormInfrastructure.Forms.Configuration
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.quavomex.ru/Schema/edo/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("ReportingInfo", Namespace = "http://www.quavomex.ru/Schema/edo/configuration", IsNullable = false)]
    public class ReportingInfo : IEdoReportingInfo
    {
        private string kNDField;
        
        private string labelField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KND
        {
            get
            {
                return this.kNDField;
            }
            set
            {
                this.kNDField = value;
            }
        }
        
        public string Label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }

        #region Implementation of IEdoReportingInfo

        string IEdoReportingInfo.Identifier
        {
            get { return this.KND; }
        }

        string IEdoReportingInfo.Label
        {
            get { return this.Label; }
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", KND, Label);
        }
        #endregion
    }
}
