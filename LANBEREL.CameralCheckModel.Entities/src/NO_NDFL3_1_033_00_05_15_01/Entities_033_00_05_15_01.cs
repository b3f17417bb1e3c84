using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_15_01
{
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументНДФЛ3ДохОперЦБ {
		
		private ФайлДокументНДФЛ3ДохОперЦБУчетУбыт[] учетУбытField;
		
		private ФайлДокументНДФЛ3ДохОперЦБВидОпер видОперField;
		
		private decimal дохСовОперField;
		
		private decimal расхРеалЦБField;
		
		private bool расхРеалЦБFieldSpecified;
		
		private decimal расхУмДохОперField;
		
		private bool расхУмДохОперFieldSpecified;
		
		private ФайлДокументНДФЛ3ДохОперЦБПризУчетУбыт призУчетУбытField;
		
		private decimal инвВыч2191ОперField;
		
		private bool инвВыч2191ОперFieldSpecified;
		
		private decimal инвВыч2193ОперField;
		
		private bool инвВыч2193ОперFieldSpecified;
		
		[XmlElementAttribute("УчетУбыт")]
		public ФайлДокументНДФЛ3ДохОперЦБУчетУбыт[] УчетУбыт {
			get {
				return this.учетУбытField;
			}
			set {
				this.учетУбытField = value;
			}
		}
		
		[XmlAttributeAttribute]
		public ФайлДокументНДФЛ3ДохОперЦБВидОпер ВидОпер {
			get {
				return this.видОперField;
			}
			set {
				this.видОперField = value;
			}
		}
		
		[XmlAttributeAttribute]
		public decimal ДохСовОпер {
			get {
				return this.дохСовОперField;
			}
			set {
				this.дохСовОперField = value;
			}
		}
		
		[XmlAttributeAttribute]
		public decimal РасхРеалЦБ {
			get {
				return this.расхРеалЦБField;
			}
			set {
				this.расхРеалЦБField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool РасхРеалЦБSpecified {
			get {
				return this.расхРеалЦБFieldSpecified;
			}
			set {
				this.расхРеалЦБFieldSpecified = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public decimal РасхУмДохОпер {
			get {
				return this.расхУмДохОперField;
			}
			set {
				this.расхУмДохОперField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool РасхУмДохОперSpecified {
			get {
				return this.расхУмДохОперFieldSpecified;
			}
			set {
				this.расхУмДохОперFieldSpecified = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public ФайлДокументНДФЛ3ДохОперЦБПризУчетУбыт ПризУчетУбыт {
			get {
				return this.призУчетУбытField;
			}
			set {
				this.призУчетУбытField = value;
			}
		}
		
		[XmlAttributeAttribute("ИнвВыч219.1Опер")]
		public decimal ИнвВыч2191Опер {
			get {
				return this.инвВыч2191ОперField;
			}
			set {
				this.инвВыч2191ОперField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool ИнвВыч2191ОперSpecified {
			get {
				return this.инвВыч2191ОперFieldSpecified;
			}
			set {
				this.инвВыч2191ОперFieldSpecified = value;
			}
		}
		
		[XmlAttributeAttribute("ИнвВыч219.3Опер")]
		public decimal ИнвВыч2193Опер {
			get {
				return this.инвВыч2193ОперField;
			}
			set {
				this.инвВыч2193ОперField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool ИнвВыч2193ОперSpecified {
			get {
				return this.инвВыч2193ОперFieldSpecified;
			}
			set {
				this.инвВыч2193ОперFieldSpecified = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументНДФЛ3ДохОперЦБУчетУбыт {
		
		private ФайлДокументНДФЛ3ДохОперЦБУчетУбытВидОперУбыт видОперУбытField;
		
		private decimal убытУмДохОперField;
		
		[XmlAttributeAttribute()]
		public ФайлДокументНДФЛ3ДохОперЦБУчетУбытВидОперУбыт ВидОперУбыт {
			get {
				return this.видОперУбытField;
			}
			set {
				this.видОперУбытField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public decimal УбытУмДохОпер {
			get {
				return this.убытУмДохОперField;
			}
			set {
				this.убытУмДохОперField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументНДФЛ3ДохПродОНИ {
		
		private string номКадОтчуждОНИField;
		
		private decimal кадСтоимГодРегField;
		
		private decimal дохПродЦенаДогField;
		
		private decimal кадСтоимКоэфField;
		
		private decimal дохПродНалОблField;
		
		[XmlAttributeAttribute()]
		public string НомКадОтчуждОНИ {
			get {
				return this.номКадОтчуждОНИField;
			}
			set {
				this.номКадОтчуждОНИField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public decimal КадСтоимГодРег {
			get {
				return this.кадСтоимГодРегField;
			}
			set {
				this.кадСтоимГодРегField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public decimal ДохПродЦенаДог {
			get {
				return this.дохПродЦенаДогField;
			}
			set {
				this.дохПродЦенаДогField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public decimal КадСтоимКоэф {
			get {
				return this.кадСтоимКоэфField;
			}
			set {
				this.кадСтоимКоэфField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public decimal ДохПродНалОбл {
			get {
				return this.дохПродНалОблField;
			}
			set {
				this.дохПродНалОблField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументНДФЛ3РасчАвансПлат {
		
		private СвСумРасчПр3 сумПолДохField;
		
		private СвСумРасчПр3 сумПрофВычField;
		
		private СвСумРасчПр3 сумСтандВычField;
		
		private СвСумРасчПр3 налБазаИсчField;
		
		private СвСумРасчПр3 сумИсчАвансField;
		
		public СвСумРасчПр3 СумПолДох {
			get {
				return this.сумПолДохField;
			}
			set {
				this.сумПолДохField = value;
			}
		}
		
		public СвСумРасчПр3 СумПрофВыч {
			get {
				return this.сумПрофВычField;
			}
			set {
				this.сумПрофВычField = value;
			}
		}
		
		public СвСумРасчПр3 СумСтандВыч {
			get {
				return this.сумСтандВычField;
			}
			set {
				this.сумСтандВычField = value;
			}
		}
		
		public СвСумРасчПр3 НалБазаИсч {
			get {
				return this.налБазаИсчField;
			}
			set {
				this.налБазаИсчField = value;
			}
		}
		
		public СвСумРасчПр3 СумИсчАванс {
			get {
				return this.сумИсчАвансField;
			}
			set {
				this.сумИсчАвансField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзнос {
		
		private ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВыч[] расчПСВВычField;
		
		private ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчДопСВВыч расчДопСВВычField;
		
		private decimal общВзносВычField;
		
		[XmlElementAttribute("РасчПСВВыч")]
		public ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВыч[] РасчПСВВыч {
			get {
				return this.расчПСВВычField;
			}
			set {
				this.расчПСВВычField = value;
			}
		}
		
		public ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчДопСВВыч РасчДопСВВыч {
			get {
				return this.расчДопСВВычField;
			}
			set {
				this.расчДопСВВычField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public decimal ОбщВзносВыч {
			get {
				return this.общВзносВычField;
			}
			set {
				this.общВзносВычField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВыч {
		
		private ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПО сведДогНПОField;
		
		private decimal сумВзносУплField;
		
		public ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПО СведДогНПО {
			get {
				return this.сведДогНПОField;
			}
			set {
				this.сведДогНПОField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public decimal СумВзносУпл {
			get {
				return this.сумВзносУплField;
			}
			set {
				this.сумВзносУплField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true)]
	public class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПО {
		
		private ИстЮЛ сведИстField;
		
		private ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПОВидДоговор видДоговорField;
		
		private string датаДогНПОField;
		
		private string номДогНПОField;
		
		public ИстЮЛ СведИст {
			get {
				return this.сведИстField;
			}
			set {
				this.сведИстField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПОВидДоговор ВидДоговор {
			get {
				return this.видДоговорField;
			}
			set {
				this.видДоговорField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string ДатаДогНПО {
			get {
				return this.датаДогНПОField;
			}
			set {
				this.датаДогНПОField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string НомДогНПО {
			get {
				return this.номДогНПОField;
			}
			set {
				this.номДогНПОField = value;
			}
		}
	}
}
