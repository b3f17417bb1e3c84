using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
	/// <filename>ПФ_РАЗДЕЛ_3_v5_05_131014.xsd</filename>
	/// <remarks>
	/// <para>Тип элемента: Complex</para>
	/// <para>Состав комплексного элемента: 2 элемент(а/ов)</para>
	/// <para>[0] Регистрационный номер пачки страхователя и составленных им документов для передачи страховщику с въездной описью. Элемент;</para>
	/// <para>[1] Регистрационный номер пачки по подразделению страхователя и составленных документов для передачи страховщику с въездной описью. Элемент;</para>
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМНомерПачки {
    
		private string itemField;
    
		private ItemChoiceType itemElementNameField;
    
		private bool itemFieldSpecified;
    
		private bool itemElementNameFieldSpecified;
    
		/// <summary>
		/// Регистрационный номер пачки страхователя и составленных им документов для передачи страховщику с въездной описью
		/// </summary>
		/// <remarks>
		/// <para>Тип элемента: PositiveInteger</para>
		/// <para>Тип значения элемента: Целое положительное число от 0 до 9999999999</para>
		/// <para>Минимальная мощность (minOccurs): 0, Максимальная мощность(maxOccurs): 1</para>
		/// </remarks>
		[System.Xml.Serialization.XmlElementAttribute("Основной", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
		[System.Xml.Serialization.XmlElementAttribute("ПоПодразделению", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
		[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
		public string Item {
			get {
				return this.itemField;
			}
			set {
				this.itemField = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ItemChoiceType ItemElementName {
			get {
				return this.itemElementNameField;
			}
			set {
				this.itemElementNameField = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ItemSpecified {
			get {
				return this.itemFieldSpecified;
			}
			set {
				this.itemFieldSpecified = value;
			}
		}
    
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ItemElementNameSpecified {
			get {
				return this.itemElementNameFieldSpecified;
			}
			set {
				this.itemElementNameFieldSpecified = value;
			}
		}
	}
}
