using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LANBEREL.Tax.FormInfrastructure.Forms.Entities
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.forms.example/TAX/FormPath")]
	[System.Xml.Serialization.XmlRootAttribute("FormPath", Namespace="http://www.forms.example/TAX/FormPath", IsNullable=false)]
	public partial class FormPath : IFormPath
	{		
		private string pathField;
		private string formNameField;
        private string _PDFPrintKey;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Path 
		{
			get { return pathField; }
			set { pathField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FormName 
		{
			get { return formNameField; }
			set { formNameField = value; }
		}
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PDFPrintKey
        {
            get { return _PDFPrintKey; }
            set { _PDFPrintKey = value; }
        }


	}
}
