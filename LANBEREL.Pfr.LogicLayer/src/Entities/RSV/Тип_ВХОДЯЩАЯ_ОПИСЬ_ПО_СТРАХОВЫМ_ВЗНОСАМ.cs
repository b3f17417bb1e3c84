using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
	/// <summary>
	/// Входящая опись по страховым взносам
	/// </summary>
	/// <filename>ПФ_РАЗДЕЛ_3_v5_05_131014.xsd</filename>
	/// <remarks>
	/// <para>Тип элемента: Complex</para>
	/// <para>Состав комплексного элемента: 6 элемент(а/ов)</para>
	/// <para>[0] Входящий регистрационный номер пачки. Элемент;</para>
	/// <para>[1] Тип входящей описи. Элемент;</para>
	/// <para>[2] Реквизиты организации - составителя описи и опечатанной страховщику упаковки с документами. Элемент;</para>
	/// <para>[3] Приходный номер. Элемент;</para>
	/// <para>[4] Состав документов по страховым взносам согласно описи. Элемент;</para>
	/// <para>[5] Дата составления описи страхователем. Элемент;</para>
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
	public class Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМ
	{
    
		private string номерВпачкеField;
    
		private Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМТипВходящейОписи типВходящейОписиField;
    
		private ТипОрганизация составительПачкиField;
    
		private Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМНомерПачки номерПачкиField;
    
		private Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументов составДокументовField;
    
		private string датаСоставленияField;
    
		private bool номерВпачкеFieldSpecified;
    
		private bool типВходящейОписиFieldSpecified;
    
		private bool составительПачкиFieldSpecified;
    
		private bool номерПачкиFieldSpecified;
    
		private bool составДокументовFieldSpecified;
    
		private bool датаСоставленияFieldSpecified;
    
		/// <summary>
		/// Входящий регистрационный номер страховщика, проставляемый на упаковке (пачке) страхователя, 
		/// содержащей документы, и означающий приём и регистрацию страхователя 
		/// в качестве плательщика страховых взносов или принятие документов в процессе 
		/// стадии камерального контроля его расчетов.
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: PositiveInteger</para>
		/// <para>Тип значения элемента: Целое положительное число от 0 до 9999999999</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		public string НомерВпачке {
			get {
				return this.номерВпачкеField;
			}
			set {
				this.номерВпачкеField = value;
			}
		}
    
		/// <summary>
		/// Основная потребность в заполнении входящей описи формируется в отношении плательщиков, 
		/// которым в территориальном органе, в котором они состоят на учете, в связи с 
		/// их обязанностью ведения раздельного учета выделены подразделения. 
		/// Возможные значения:
		/// 01 - вход. опись по подразделению (заполняются номер и наименование подразделения);
		/// 02 - вход. опись по головному подразделению. 
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: String</para>
		/// <para>Тип значения элемента: String в диапазоне длин от 2 до 2</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМТипВходящейОписи ТипВходящейОписи {
			get {
				return this.типВходящейОписиField;
			}
			set {
				this.типВходящейОписиField = value;
			}
		}
    
		/// <summary>
		/// Реквизиты организации - составителя описи и опечатанной страховщику упаковки 
		/// с документами. Данный реквизит заполняется в том случае, если опись документов по страховым взносам 
		/// (либо опись подразделения страхователя) составляется не непосредственно страхователем, а привлеченным им организациям, 
		/// и именно организация отправляет страховщику эту упаковку с документами.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public ТипОрганизация СоставительПачки {
			get {
				return this.составительПачкиField;
			}
			set {
				this.составительПачкиField = value;
			}
		}
    
		/// <summary>
		/// При заполнении реквизита «Номер пачки» следует пользоваться классификатором «Типы пачки документов» (KND= 1151138). Если страхователь имеет филиалы, то сначала представляются все подразделения и только после этого головной офис. Заполнение реквизитов указанных в пункте 8.5 Порядка обязательно.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМНомерПачки НомерПачки {
			get {
				return this.номерПачкиField;
			}
			set {
				this.номерПачкиField = value;
			}
		}
    
		/// <summary>
		/// Состав документов по страховым взносам страхователя согласно входящей описи, предусмотрен общей нумерацией  строк 
		/// во входящей описи в зависимости от перечня, наименований и порядка представления всех предусмотренных Порядком документов.
		///  При формировании описи страховщиком Реквизиты о составе документов проставляются страховщиком.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументов СоставДокументов {
			get {
				return this.составДокументовField;
			}
			set {
				this.составДокументовField = value;
			}
		}
    
		/// <summary>
		/// Дата составления описи страхователем. При формировании описи страховщиком дата составления описи страховщиком устанавливается в соответствии с датой рабочего дня (смены), в который опись формируется
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ДатаСоставления {
			get {
				return this.датаСоставленияField;
			}
			set {
				this.датаСоставленияField = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НомерВпачкеSpecified {
			get {
				return this.номерВпачкеFieldSpecified;
			}
			set {
				this.номерВпачкеFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ТипВходящейОписиSpecified {
			get {
				return this.типВходящейОписиFieldSpecified;
			}
			set {
				this.типВходящейОписиFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool СоставительПачкиSpecified {
			get {
				return this.составительПачкиFieldSpecified;
			}
			set {
				this.составительПачкиFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool НомерПачкиSpecified {
			get {
				return this.номерПачкиFieldSpecified;
			}
			set {
				this.номерПачкиFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool СоставДокументовSpecified {
			get {
				return this.составДокументовFieldSpecified;
			}
			set {
				this.составДокументовFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ДатаСоставленияSpecified {
			get {
				return this.датаСоставленияFieldSpecified;
			}
			set {
				this.датаСоставленияFieldSpecified = value;
			}
		}
	}
}
