using System.CodeDom.Compiler;
using System.Xml.Serialization;

// Этот исходный код был автоматически создан с помощью xsd, Version=4.0.30319.33440.

namespace LANBEREL.PRIBEVIO.FormInfrastructure.Forms
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.quavomex.ru/PRIBEVIO/FormPath")]
	[System.Xml.Serialization.XmlRootAttribute("FormPath", Namespace = "http://www.quavomex.ru/PRIBEVIO/FormPath")]
	public partial class FormPath : IFormPath
	{

		private string pathField;

		private string formNameField;

		private string _PDFPrintKey;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Path
		{
			get
			{
				return this.pathField;
			}
			set
			{
				this.pathField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FormName
		{
			get
			{
				return this.formNameField;
			}
			set
			{
				this.formNameField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string PDFPrintKey
		{
			get
			{
				return this._PDFPrintKey;
			}
			set
			{
				this._PDFPrintKey = value;
			}
		}
	}
}
