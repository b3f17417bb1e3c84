using System;
using System.Xml.Serialization;

namespace LANBEREL.Tax.FormInfrastructure.Forms.Configuration
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.forms.example/Schema/tax/configuration")]
	[System.Xml.Serialization.XmlRootAttribute("DefaultConfiguration", Namespace="http://www.forms.example/Schema/tax/configuration", IsNullable=false)]
	public partial class DefaultConfiguration
	{		
		private string nameCreatorField;		
		private LANBEREL.TalmetraCheck.CheckStrategyType checkStrategyField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string NameCreator 
		{
			get { return nameCreatorField; }
			set { nameCreatorField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public LANBEREL.TalmetraCheck.CheckStrategyType CheckStrategy 
		{
			get { return checkStrategyField; }
			set { checkStrategyField = value; }
		}
	}
}
