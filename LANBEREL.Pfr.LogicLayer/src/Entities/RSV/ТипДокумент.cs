using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
	/// <summary>
	/// Реквизиты документа, удостоверяющего личность плательщика страховых взносов
	/// </summary>
	/// <filename>РАЗДЕЛ 1_v5_05_130131.xsd</filename>
	/// <remarks>
	/// <para>Тип элемента: Complex</para>
	/// <para>Состав комплексного элемента: 5 элемент(а/ов)</para>
	/// <para>[0] Реквизиты документа, удостоверяющего личность плательщика страховых взносов - физического лица. Элемент;</para>
	/// <para>[1] Реквизиты документа, удостоверяющего личность плательщика страховых взносов - иностранного гражданина. Элемент;</para>
	/// <para>[2] Реквизиты документа, удостоверяющего личность плательщика страховых взносов - иностранного гражданина. Элемент;</para>
	/// <para>[3] Реквизиты документа, удостоверяющего личность плательщика страховых взносов - лица без гражданства. Элемент;</para>
	/// <para>[4] Реквизиты документа, удостоверяющего личность плательщика страховых взносов - иностранного гражданина. Элемент;</para>
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = false)]
	[System.Xml.Serialization.XmlRootAttribute("Документ", IsNullable = false)]
	public class ТипДокумент
	{
		private string наименованиеУдостоверяющегоField;

		private string серияРимскиеЦифрыField;

		private string серияРусскиеБуквыField;

		private string номерУдостоверяющегоField;

		private bool номерУдостоверяющегоFieldSpecified;

		private string датаВыдачиField;

		private string кемВыданField;

		private bool наименованиеУдостоверяющегоFieldSpecified;

		private bool серияРимскиеЦифрыFieldSpecified;

		private bool серияРусскиеБуквыFieldSpecified;

		private bool датаВыдачиFieldSpecified;

		private bool кемВыданFieldSpecified;

		/// <summary>
		/// Наименование и номер документа, удостоверяющего личность плательщика страховых взносов, 
		/// указываются в соответствии с документами, выдаваемыми уполномоченными органами(организациями).
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: NormalizedString</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 1 до 256</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string НаименованиеУдостоверяющего
		{
			get
			{
				return this.наименованиеУдостоверяющегоField;
			}
			set
			{
				this.наименованиеУдостоверяющегоField = value;
			}
		}

		/// <summary>
		/// Серия в буквенно-цифровом формате, номер документа удостоверяющего личность плательщика страховых взносов.
		/// Если в номере документа содержаться только буквы, то данный реквизит в раздел № 1 
		/// выходного электронного документа не заполняется и перенесится в реквизит 
		/// «Серия» второй строки таблицы 1 insert в ячейку № 13. 
		/// То есть данный реквизит заполняется только в том случае, когда номер удостоверения содержит римские цифры или только цифры.
		/// Пример
		/// Серия в буквенно-цифровом формате 1 345/АБ, номер № 123, ставится знак «/» и указывается № 123.
		/// Серия в буквенно-цифровом формате 1 345/ВГЕ 001010101, ставится знак «/» и указывается № 001010101. 
		/// В остальных случаях, когда: в номере документа содержаться только буквы без знака «/», цифры или только наименование документа данный реквизит можно опустить.
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: # REF!</para>
		/// <para>Ссылка на объект типа: # REF!</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string СерияРимскиеЦифры
		{
			get
			{
				return this.серияРимскиеЦифрыField;
			}
			set
			{
				this.серияРимскиеЦифрыField = value;
			}
		}

		/// <summary>
		/// Язык серии в буквенно-цифровом формате, номер документа удостоверяющего личность плательщика страховых взносов. 
		/// Если в номере удостоверения содержатся римские цифры и буквы, то данным реквизитом обязательно пользуйтесь
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 1 до 256</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string СерияРусскиеБуквы
		{
			get
			{
				return this.серияРусскиеБуквыField;
			}
			set
			{
				this.серияРусскиеБуквыField = value;
			}
		}

		/// <summary>
		/// Номер документа, удостоверяющего личность плательщика страховых взносов
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string НомерУдостоверяющего
		{
			get
			{
				return this.номерУдостоверяющегоField;
			}
			set
			{
				this.номерУдостоверяющегоField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НомерУдостоверяющегоSpecified
		{
			get
			{
				return this.номерУдостоверяющегоFieldSpecified;
			}
			set
			{
				this.номерУдостоверяющегоFieldSpecified = value;
			}
		}

		/// <summary>
		/// Дата выдачи документа, удостоверяющего личность плательщика страховых взносов
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ДатаВыдачи
		{
			get
			{
				return this.датаВыдачиField;
			}
			set
			{
				this.датаВыдачиField = value;
			}
		}

		/// <summary>
		/// Кем выдан документ, удостоверяющий личность плательщика страховых взносов
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string КемВыдан
		{
			get
			{
				return this.кемВыданField;
			}
			set
			{
				this.кемВыданField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НаименованиеУдостоверяющегоSpecified
		{
			get
			{
				return this.наименованиеУдостоверяющегоFieldSpecified;
			}
			set
			{
				this.наименованиеУдостоверяющегоFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool СерияРимскиеЦифрыSpecified
		{
			get
			{
				return this.серияРимскиеЦифрыFieldSpecified;
			}
			set
			{
				this.серияРимскиеЦифрыFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool СерияРусскиеБуквыSpecified
		{
			get
			{
				return this.серияРусскиеБуквыFieldSpecified;
			}
			set
			{
				this.серияРусскиеБуквыFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ДатаВыдачиSpecified
		{
			get
			{
				return this.датаВыдачиFieldSpecified;
			}
			set
			{
				this.датаВыдачиFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool КемВыданSpecified
		{
			get
			{
				return this.кемВыданFieldSpecified;
			}
			set
			{
				this.кемВыданFieldSpecified = value;
			}
		}
	}
}
