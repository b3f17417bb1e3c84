using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [XmlRoot(IsNullable = true)]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType]
    public class ТипПодписант
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипЛицоПодтверждающееСведения ЛицоПодтверждающееСведения { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипФИО ФИОлицаПодтверждающегоСведения { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДокумент ДокументПодтверждающийПолномочияПредставителя { get; set; }

        [XmlIgnore()]
        public bool ЛицоПодтверждающееСведенияSpecified { get; set; }

        [XmlIgnore()]
        public bool ФИОлицаПодтверждающегоСведенияSpecified { get; set; }

        [XmlIgnore()]
        public bool ДокументПодтверждающийПолномочияПредставителяSpecified { get; set; }
    }

    /// <summary>
    /// Расчет по начисленным и уплаченным страховым взносам на обязательное пенсионное страхование на финансирование
    /// накопительной пенсии и по дополнительному тарифу - 2014 и на обязательное медицинское страхование ( 2014 г.)
    /// </summary>
    [XmlRoot(IsNullable = true)]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType]
    public class ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2014
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014 ОстатокЗадолженностиНаНачалоРасчетногоПериода2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачислено2014 НачисленоСначалаРасчетногоПериода2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014 ДоначисленоСначалаРасчетногоПериода2014всего { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоначисленоСначалаРасчетногоПериодаПревышающие ДоначисленоСначалаРасчетногоПериода2014превышающие { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014 ВсегоКуплате2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипУплачено2014 УплаченоСначалаРасчетногоПериода2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014 ОстатокЗадолженностиНаКонецРасчетногоПериода2014 { get; set; }

        [XmlIgnore()]
        public bool ОстатокЗадолженностиНаНачалоРасчетногоПериода2014Specified { get; set; }

        [XmlIgnore()]
        public bool НачисленоСначалаРасчетногоПериода2014Specified { get; set; }

        [XmlIgnore()]
        public bool ДоначисленоСначалаРасчетногоПериода2014всегоSpecified { get; set; }

        [XmlIgnore()]
        public bool ДоначисленоСначалаРасчетногоПериода2014превышающиеSpecified { get; set; }

        [XmlIgnore()]
        public bool ВсегоКуплате2014Specified { get; set; }

        [XmlIgnore()]
        public bool УплаченоСначалаРасчетногоПериода2014Specified { get; set; }

        [XmlIgnore()]
        public bool ОстатокЗадолженностиНаКонецРасчетногоПериода2014Specified { get; set; }
    }

    [XmlRoot(IsNullable = true)]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType]
    public class ТипРасчетПоНачисленнымИуплаченным2014
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014КодСтроки КодСтроки { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОПС { get; set; }

        [XmlIgnore()]
        public bool СтраховыеВзносыОПСSpecified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть { get; set; }

        [XmlIgnore()]
        public bool ОПСстраховаяЧастьSpecified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСнакопительнаяЧасть { get; set; }

        [XmlIgnore()]
        public bool ОПСнакопительнаяЧастьSpecified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ВзносыПоДопТарифу1 { get; set; }

        [XmlIgnore()]
        public bool ВзносыПоДопТарифу1Specified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ВзносыПоДопТарифу2_18 { get; set; }

        [XmlIgnore()]
        public bool ВзносыПоДопТарифу2_18Specified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОМС { get; set; }

        [XmlIgnore()]
        public bool СтраховыеВзносыОМСSpecified { get; set; }

        [XmlIgnore()]
        public bool КодСтрокиSpecified { get; set; }
    }

    [XmlRoot(IsNullable = true)]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType]
    public class ТипНачислено2014
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014_1 ВсегоСначалаРасчетногоПериода2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014_1 ПоследниеТриМесяца1с2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014_1 ПоследниеТриМесяца2с2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014_1 ПоследниеТриМесяца3с2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014_1 ПоследниеТриМесяцаИтого2014 { get; set; }

        [XmlIgnore()]
        public bool ВсегоСначалаРасчетногоПериода2014Specified { get; set; }

        [XmlIgnore()]
        public bool ПоследниеТриМесяца1с2014Specified { get; set; }

        [XmlIgnore()]
        public bool ПоследниеТриМесяца2с2014Specified { get; set; }

        [XmlIgnore()]
        public bool ПоследниеТриМесяца3с2014Specified { get; set; }

        [XmlIgnore()]
        public bool ПоследниеТриМесяцаИтого2014Specified { get; set; }
    }

    [XmlRoot(IsNullable = true)]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType]
    public class ТипРасчетПоНачисленнымИуплаченным2014_1
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014_1КодСтроки КодСтроки { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОПС { get; set; }

        [XmlIgnore()]
        public bool СтраховыеВзносыОПСSpecified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ВзносыПоДопТарифу1 { get; set; }

        [XmlIgnore()]
        public bool ВзносыПоДопТарифу1Specified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ВзносыПоДопТарифу2_18 { get; set; }

        [XmlIgnore()]
        public bool ВзносыПоДопТарифу2_18Specified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОМС { get; set; }

        [XmlIgnore()]
        public bool СтраховыеВзносыОМСSpecified { get; set; }

        [XmlIgnore()]
        public bool КодСтрокиSpecified { get; set; }
    }

    [XmlRoot(IsNullable = true)]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType]
    public class ТипДоначисленоСначалаРасчетногоПериодаПревышающие
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоначисленоСначалаРасчетногоПериодаПревышающиеКодСтроки КодСтроки { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОПС { get; set; }

        [XmlIgnore()]
        public bool СтраховыеВзносыОПСSpecified { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть { get; set; }

        [XmlIgnore()]
        public bool ОПСстраховаяЧастьSpecified { get; set; }

        [XmlIgnore()]
        public bool КодСтрокиSpecified { get; set; }
    }

    [XmlRoot(IsNullable = true)]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType]
    public class ТипУплачено2014
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014 ВсегоСначалаРасчетногоПериода2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014 ПоследниеТриМесяца1с2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014 ПоследниеТриМесяца2с2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014 ПоследниеТриМесяца3с2014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2014 ПоследниеТриМесяцаИтого2014 { get; set; }

        [XmlIgnore()]
        public bool ВсегоСначалаРасчетногоПериода2014Specified { get; set; }

        [XmlIgnore()]
        public bool ПоследниеТриМесяца1с2014Specified { get; set; }

        [XmlIgnore()]
        public bool ПоследниеТриМесяца2с2014Specified { get; set; }

        [XmlIgnore()]
        public bool ПоследниеТриМесяца3с2014Specified { get; set; }

        [XmlIgnore()]
        public bool ПоследниеТриМесяцаИтого2014Specified { get; set; }
    }
}
