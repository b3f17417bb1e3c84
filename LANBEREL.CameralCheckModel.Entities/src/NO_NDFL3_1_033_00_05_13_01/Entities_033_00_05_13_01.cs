using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01
{
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	[XmlRootAttribute("Файл")]
	public class NO_NDFL3_1_033_00_05_13_01 : AbstractDeclarationProxy<NO_NDFL3_1_033_00_05_13_01>
	{
		private ФайлДокумент документField;

		private string идФайлField;

		private string версПрогField;

		private ФайлВерсФорм версФормField;

		public ФайлДокумент Документ
		{
			get
			{
				return this.документField;
			}
			set
			{
				this.документField = value;
			}
		}

		[XmlAttributeAttribute]
		public string ИдФайл
		{
			get
			{
				return this.идФайлField;
			}
			set
			{
				this.идФайлField = value;
			}
		}

		[XmlAttributeAttribute]
		public string ВерсПрог
		{
			get
			{
				return this.версПрогField;
			}
			set
			{
				this.версПрогField = value;
			}
		}

		[XmlAttributeAttribute]
		public ФайлВерсФорм ВерсФорм
		{
			get
			{
				return this.версФормField;
			}
			set
			{
				this.версФормField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокумент {
		
		private ФайлДокументСвНП свНПField;
		
		private ФайлДокументПодписант подписантField;
		
		private ФайлДокументНДФЛ3 нДФЛ3Field;
		
		private ФайлДокументКНД кНДField;
		
		private string датаДокField;
		
		private ФайлДокументПериод периодField;
		
		private string отчетГодField;
		
		private string кодНОField;
		
		private string номКоррField;
		
		public ФайлДокументСвНП СвНП {
			get {
				return this.свНПField;
			}
			set {
				this.свНПField = value;
			}
		}
		
		public ФайлДокументПодписант Подписант {
			get {
				return this.подписантField;
			}
			set {
				this.подписантField = value;
			}
		}
		
		public ФайлДокументНДФЛ3 НДФЛ3 {
			get {
				return this.нДФЛ3Field;
			}
			set {
				this.нДФЛ3Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ФайлДокументКНД КНД {
			get {
				return this.кНДField;
			}
			set {
				this.кНДField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ДатаДок {
			get {
				return this.датаДокField;
			}
			set {
				this.датаДокField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ФайлДокументПериод Период {
			get {
				return this.периодField;
			}
			set {
				this.периодField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
		public string ОтчетГод {
			get {
				return this.отчетГодField;
			}
			set {
				this.отчетГодField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string КодНО {
			get {
				return this.кодНОField;
			}
			set {
				this.кодНОField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string НомКорр {
			get {
				return this.номКоррField;
			}
			set {
				this.номКоррField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументСвНПНПФЛ3 {
		
		private ФИОТип фИОФЛField;
		
		private object itemField;
		
		private ФайлДокументСвНПНПФЛ3ДокПредст докПредстField;
		
		private ФайлДокументСвНПНПФЛ3Статус статусField;
		
		private string тлфField;
		
		public ФИОТип ФИОФЛ {
			get {
				return this.фИОФЛField;
			}
			set {
				this.фИОФЛField = value;
			}
		}
		
		[XmlElementAttribute("СведФЛ1", typeof(ФайлДокументСвНПНПФЛ3СведФЛ1))]
		[XmlElementAttribute("СведФЛ2", typeof(ФайлДокументСвНПНПФЛ3СведФЛ2))]
		public object Item {
			get {
				return this.itemField;
			}
			set {
				this.itemField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public ФайлДокументСвНПНПФЛ3ДокПредст ДокПредст {
			get {
				return this.докПредстField;
			}
			set {
				this.докПредстField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public ФайлДокументСвНПНПФЛ3Статус Статус {
			get {
				return this.статусField;
			}
			set {
				this.статусField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string Тлф {
			get {
				return this.тлфField;
			}
			set {
				this.тлфField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class ФИОТип {
		
		private string фамилияField;
		
		private string имяField;
		
		private string отчествоField;
		
		[XmlAttributeAttribute()]
		public string Фамилия {
			get {
				return this.фамилияField;
			}
			set {
				this.фамилияField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string Имя {
			get {
				return this.имяField;
			}
			set {
				this.имяField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string Отчество {
			get {
				return this.отчествоField;
			}
			set {
				this.отчествоField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class СвСумПр6 {
		
		private decimal вычДохПродИмущField;
		
		private bool вычДохПродИмущFieldSpecified;
		
		private decimal расхПриобрИмущField;
		
		private bool расхПриобрИмущFieldSpecified;
		
		[XmlAttributeAttribute()]
		public decimal ВычДохПродИмущ {
			get {
				return this.вычДохПродИмущField;
			}
			set {
				this.вычДохПродИмущField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool ВычДохПродИмущSpecified {
			get {
				return this.вычДохПродИмущFieldSpecified;
			}
			set {
				this.вычДохПродИмущFieldSpecified = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public decimal РасхПриобрИмущ {
			get {
				return this.расхПриобрИмущField;
			}
			set {
				this.расхПриобрИмущField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool РасхПриобрИмущSpecified {
			get {
				return this.расхПриобрИмущFieldSpecified;
			}
			set {
				this.расхПриобрИмущFieldSpecified = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class ИстФЛИн {
		
		private string фИОИнField;
		
		private string иННФЛField;
		
		[XmlAttributeAttribute()]
		public string ФИОИн {
			get {
				return this.фИОИнField;
			}
			set {
				this.фИОИнField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ИННФЛ {
			get {
				return this.иННФЛField;
			}
			set {
				this.иННФЛField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class ИстЮЛ {
		
		private string наимField;
		
		private string иННЮЛField;
		
		private string кППField;
		
		[XmlAttributeAttribute()]
		public string Наим {
			get {
				return this.наимField;
			}
			set {
				this.наимField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ИННЮЛ {
			get {
				return this.иННЮЛField;
			}
			set {
				this.иННЮЛField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string КПП {
			get {
				return this.кППField;
			}
			set {
				this.кППField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class УдЛичнФЛТип {
		
		private string кодВидДокField;
		
		private string серНомДокField;
		
		private string выдДокField;
		
		private string датаДокField;
		
		[XmlAttributeAttribute()]
		public string КодВидДок {
			get {
				return this.кодВидДокField;
			}
			set {
				this.кодВидДокField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string СерНомДок {
			get {
				return this.серНомДокField;
			}
			set {
				this.серНомДокField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ВыдДок {
			get {
				return this.выдДокField;
			}
			set {
				this.выдДокField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ДатаДок {
			get {
				return this.датаДокField;
			}
			set {
				this.датаДокField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументСвНПНПФЛ3СведФЛ1 {
		
		private УдЛичнФЛТип удЛичнField;
		
		private string иННФЛField;
		
		private string датаРождField;
		
		private string местоРождField;
		
		private string оКСМField;
		
		public УдЛичнФЛТип УдЛичн {
			get {
				return this.удЛичнField;
			}
			set {
				this.удЛичнField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ИННФЛ {
			get {
				return this.иННФЛField;
			}
			set {
				this.иННФЛField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ДатаРожд {
			get {
				return this.датаРождField;
			}
			set {
				this.датаРождField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string МестоРожд {
			get {
				return this.местоРождField;
			}
			set {
				this.местоРождField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ОКСМ {
			get {
				return this.оКСМField;
			}
			set {
				this.оКСМField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументСвНПНПФЛ3СведФЛ2 {
		
		private УдЛичнФЛТип удЛичнField;
		
		private string датаРождField;
		
		private string местоРождField;
		
		private string оКСМField;
		
		public УдЛичнФЛТип УдЛичн {
			get {
				return this.удЛичнField;
			}
			set {
				this.удЛичнField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ДатаРожд {
			get {
				return this.датаРождField;
			}
			set {
				this.датаРождField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string МестоРожд {
			get {
				return this.местоРождField;
			}
			set {
				this.местоРождField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ОКСМ {
			get {
				return this.оКСМField;
			}
			set {
				this.оКСМField = value;
			}
		}
	}
}
