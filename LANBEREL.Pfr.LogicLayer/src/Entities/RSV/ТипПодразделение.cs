using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
	/// <summary>
	/// Реквизиты подразделения юридического лица
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = false)]
	[System.Xml.Serialization.XmlRootAttribute("Подразделение", IsNullable = false)]
	public class ТипПодразделение
	{
		private string наименованиеПодразделенияField;

		private string номерПодразделенияField;

		private bool наименованиеПодразделенияFieldSpecified;

		private bool номерПодразделенияFieldSpecified;

		/// <summary>
		/// Наименование обособленного подразделения
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string НаименованиеПодразделения
		{
			get
			{
				return this.наименованиеПодразделенияField;
			}
			set
			{
				this.наименованиеПодразделенияField = value;
			}
		}

		/// <summary>
		/// Номер обособленного подразделения
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string НомерПодразделения
		{
			get
			{
				return this.номерПодразделенияField;
			}
			set
			{
				this.номерПодразделенияField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НаименованиеПодразделенияSpecified
		{
			get
			{
				return this.наименованиеПодразделенияFieldSpecified;
			}
			set
			{
				this.наименованиеПодразделенияFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НомерПодразделенияSpecified
		{
			get
			{
				return this.номерПодразделенияFieldSpecified;
			}
			set
			{
				this.номерПодразделенияFieldSpecified = value;
			}
		}
	}
}
