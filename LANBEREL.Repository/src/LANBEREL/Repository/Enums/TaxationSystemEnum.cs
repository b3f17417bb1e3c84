using LANBEREL.Utility.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Система налогообложения
  /// </summary>
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://lorvitec.ru/Calendar.xsd")]
  public enum TaxationSystemEnum
  {
    /// <remarks/>
    [XmlEnum("Нет")]
    None = 1,

    /// <remarks/>
    [XmlEnum("Общая система налогообложения НК РФ гл.25 (ОСН)")]
    Overall = 1 << 1,

    /// <remarks/>
    [XmlEnum("Упрощенная система налогообложения НК РФ гл.26.2 (УСН)")]
    Simplified = 1 << 2,

    /// <remarks/>
    [XmlEnum("Единый налог на вмененный доход НК РФ гл.26.3 (ЕНВД)")]
    Unified = 1 << 3,

    /// <remarks/>
    [XmlEnum("Единый сельскохозяйтсвенный налог НК РФ 26.1 (ЕСХН)")]
    UnifiedAgro = 1 << 4,
    Simple = 1 << 5
  }

  /// <summary>
  /// Тип плательщика
  /// </summary>
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [SerializableAttribute()]
  [XmlTypeAttribute(Namespace = "http://lorvitec.ru/Calendar.xsd")]
  public enum TaxpayerTypeEnum
  {
    /// <remarks/>
    [XmlEnum("Нет")]
    [StringValue("Нет")]
    None = 1,

    /// <remarks/>
    [XmlEnum("Организация")]
    [StringValue("Организация")]
    Organization = 1 << 1,

    /// <remarks/>
    [XmlEnum("Индивидуальный предприниматель без наёмных работников")]
    [StringValue("Индивидуальный предприниматель без наёмных работников")]
    IndividualWithoutWorkers = 1 << 2,

    /// <remarks/>
    [XmlEnum("Индивидуальный предприниматель с наёмными работниками")]
    [StringValue("Индивидуальный предприниматель с наёмными работниками")]
    IndividualWithWorkers = 1 << 3,
    Branch = 1 << 4,
    MO = 1 << 5,
    GosOrg = 1 << 6,
    LiquidationOnActivity = 1 << 7,
    NoChoiceIndividual = 1 << 8,

    /// <summary>
    /// Иностранная организация, работающая по коду иностранной организации (КИО).
    /// </summary>
    Kio = 1 << 9
  }
}
