using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
	/// <summary>
	/// Реквизиты организации 
	/// </summary>
	/// <filename>РАЗДЕЛ 1_v5_05_130131.xsd</filename>
	/// <remarks>
	/// <para>Тип элемента: Complex</para>
	/// <para>Состав комплексного элемента: 9 элемент(а/ов)</para>
	/// <para>[0] Реквизиты организации - составителя описи и опечатанной страховщику упаковки с документами. Элемент;</para>
	/// <para>[1] Реквизиты юридического лица. Элемент;</para>
	/// <para>[2] Реквизиты лица, которое представляет страхователя по всем доверенностям. Элемент;</para>
	/// <para>[3] Регистрационный номер страхователя, присвоенный ему при регистрации в данном территориальном органо. Элемент;</para>
	/// <para>[4] Регистрационный номер страхователя. Элемент;</para>
	/// <para>[5] Реквизиты подразделения юридического лица. Элемент;</para>
	/// <para>[6] Реквизиты лицензии организации. Элемент;</para>
	/// <para>[7] Реквизиты исправительного учреждения. Элемент;</para>
	/// <para>[8] Реквизиты государственного акта о присоединении территории к другому субъекту Российской Федерации. Элемент;</para>
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
	public class ТипОрганизация
	{
    
		private ТипНН налоговыйНомерField;
    
		private string кодЕГРИПField;
    
		private string кодЕГРЮЛField;
    
		private string формаField;
    
		private string наименованиеОрганизацииField;
    
		private string наименованиеКраткоеField;
    
		private string регистрационныйНомерField;
    
		private ТипПодразделение подразделениеField;
    
		private string номерЛицензииField;
    
		private string датаВыдачиЛицензииField;
    
		private bool налоговыйНомерFieldSpecified;
    
		private bool кодЕГРИПFieldSpecified;
    
		private bool кодЕГРЮЛFieldSpecified;
    
		private bool формаFieldSpecified;
    
		private bool наименованиеОрганизацииFieldSpecified;
    
		private bool наименованиеКраткоеFieldSpecified;
    
		private bool регистрационныйНомерFieldSpecified;
    
		private bool подразделениеFieldSpecified;
    
		private bool номерЛицензииFieldSpecified;
    
		private bool датаВыдачиЛицензииFieldSpecified;
    
		/// <summary>
		/// Идентификатор налогоплательщика в Налоговом органе.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ТипНН НалоговыйНомер {
			get {
				return this.налоговыйНомерField;
			}
			set {
				this.налоговыйНомерField = value;
			}
		}
    
		/// <summary>
		/// Идентификационный номер налогоплательщика — индивидуального предпринимателя, присвоенный ему одновременно с присвоением основного государственного регистрационного номера
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 15 до 15</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string КодЕГРИП {
			get {
				return this.кодЕГРИПField;
			}
			set {
				this.кодЕГРИПField = value;
			}
		}
    
		/// <summary>
		/// Основной государственный регистрационный номер юридического лица
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 13 до 13</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string КодЕГРЮЛ {
			get {
				return this.кодЕГРЮЛField;
			}
			set {
				this.кодЕГРЮЛField = value;
			}
		}
    
		/// <summary>
		/// Код  представляет организационно-правовую форму юридического лица
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 112 до 112</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Форма {
			get {
				return this.формаField;
			}
			set {
				this.формаField = value;
			}
		}
    
		/// <summary>
		/// Полное наименование юридического лица в соответствии с учредительными документами
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 1 до 256</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string НаименованиеОрганизации {
			get {
				return this.наименованиеОрганизацииField;
			}
			set {
				this.наименованиеОрганизацииField = value;
			}
		}
    
		/// <summary>
		/// Сокращенное наименование, которое широко используется в хозяйственном обороте
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 1 до 256</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string НаименованиеКраткое {
			get {
				return this.наименованиеКраткоеField;
			}
			set {
				this.наименованиеКраткоеField = value;
			}
		}
    
		/// <summary>
		/// Регистрационный номер, который страхователю присваивается при регистрации в данном территориальном (региональном ) органе в случаях  регистрации страхователя не по месту жительства или по месту пребывания:  . Данный реквизит заполняется на основании данных, отраженных в Свидетельстве о регистрации обособленного подразделения юридического лица, в связи с которой регистрируется плательщик.
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 10 до 10</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string РегистрационныйНомер {
			get {
				return this.регистрационныйНомерField;
			}
			set {
				this.регистрационныйНомерField = value;
			}
		}
    
		/// <summary>
		/// Реквизиты подразделения юридического лица
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ТипПодразделение Подразделение {
			get {
				return this.подразделениеField;
			}
			set {
				this.подразделениеField = value;
			}
		}
    
		/// <summary>
		/// Номер лицензии
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 1 до 256</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string НомерЛицензии {
			get {
				return this.номерЛицензииField;
			}
			set {
				this.номерЛицензииField = value;
			}
		}
    
		/// <summary>
		/// Дата выдачи лицензии
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 10 до 10</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ДатаВыдачиЛицензии {
			get {
				return this.датаВыдачиЛицензииField;
			}
			set {
				this.датаВыдачиЛицензииField = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НалоговыйНомерSpecified {
			get {
				return this.налоговыйНомерFieldSpecified;
			}
			set {
				this.налоговыйНомерFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool КодЕГРИПSpecified {
			get {
				return this.кодЕГРИПFieldSpecified;
			}
			set {
				this.кодЕГРИПFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool КодЕГРЮЛSpecified {
			get {
				return this.кодЕГРЮЛFieldSpecified;
			}
			set {
				this.кодЕГРЮЛFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ФормаSpecified {
			get {
				return this.формаFieldSpecified;
			}
			set {
				this.формаFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НаименованиеОрганизацииSpecified {
			get {
				return this.наименованиеОрганизацииFieldSpecified;
			}
			set {
				this.наименованиеОрганизацииFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НаименованиеКраткоеSpecified {
			get {
				return this.наименованиеКраткоеFieldSpecified;
			}
			set {
				this.наименованиеКраткоеFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool РегистрационныйНомерSpecified {
			get {
				return this.регистрационныйНомерFieldSpecified;
			}
			set {
				this.регистрационныйНомерFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ПодразделениеSpecified {
			get {
				return this.подразделениеFieldSpecified;
			}
			set {
				this.подразделениеFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НомерЛицензииSpecified {
			get {
				return this.номерЛицензииFieldSpecified;
			}
			set {
				this.номерЛицензииFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ДатаВыдачиЛицензииSpecified {
			get {
				return this.датаВыдачиЛицензииFieldSpecified;
			}
			set {
				this.датаВыдачиЛицензииFieldSpecified = value;
			}
		}
	}
}
