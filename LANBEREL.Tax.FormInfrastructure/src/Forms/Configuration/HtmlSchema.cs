using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LANBEREL.Tax.FormInfrastructure.Forms.Configuration
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.forms.example/Schema/tax/configuration")]
	[System.Xml.Serialization.XmlRootAttribute("HtmlSchema", Namespace="http://www.forms.example/Schema/tax/configuration", IsNullable=false)]
	public partial class HtmlSchema : SchemasBase
	{		
		private string reportingInfoField;		
		private string htmlNameField;

		public override string FormResource
		{
			get
			{
				return this.HtmlName;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ReportingInfo 
		{
			get { return reportingInfoField; }
			set { reportingInfoField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
		public string HtmlName 
		{
			get { return htmlNameField; }
			set { htmlNameField = value; }
		}
	}
}
