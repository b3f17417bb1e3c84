using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
	/// <summary>
	/// Идентификатор налогоплательщика в Налоговом органе.
	/// </summary>
	/// <filename>ФНС\ФАИ_типы_1.2_130215.xsd</filename>
	/// <remarks>
	/// <para>Тип элемента: Complex</para>
	/// <para>Состав комплексного элемента: 2 элемент(а/ов)</para>
	/// <para>[0] Сведения о налоговом номере юридического лица. Элемент;</para>
	/// <para>[1] Сведения о налоговом номере физического лица. Элемент;</para>
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = false)]
	[System.Xml.Serialization.XmlRootAttribute("НалоговыйНомер", IsNullable = false)]
	public class ТипНН
	{
		private string иННField;

		private string кППField;

		private bool иННFieldSpecified;

		private bool кППFieldSpecified;

		/// <summary>
		/// Идентификационный номер налогоплательщика (юридического лица, 
		/// физического лица-индивидуального предпринимателя, 
		/// физического лица, не являющегося индивидуальным предпринимателем).
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 10 до 12</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ИНН
		{
			get
			{
				return this.иННField;
			}
			set
			{
				this.иННField = value;
			}
		}

		/// <summary>
		/// Код причины постановки на учет. В связи с тем, что ИНН индивидуальных предпринимателей, нотариусов, 
		/// занимающихся частной практикой, и физических лиц, не являющихся индивидуальными предпринимателями, не имеет кода причины постановки на учет, 
		/// в случае указания в качестве реквизита «ИНН» значения 12-разрядного кода, 
		/// реквизит «КПП» может не указываться.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string КПП
		{
			get
			{
				return this.кППField;
			}
			set
			{
				this.кППField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ИННSpecified
		{
			get
			{
				return this.иННFieldSpecified;
			}
			set
			{
				this.иННFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool КППSpecified
		{
			get
			{
				return this.кППFieldSpecified;
			}
			set
			{
				this.кППFieldSpecified = value;
			}
		}
	}
}
