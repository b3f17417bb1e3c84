using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.Repository.Xml.Documents
{
    /// <summary>
    /// Представляет описание структуры XML-документа
    /// "Представление отчетности о сумме выплат и иных вознаграждений, начисленных в пользу физических лиц,
    /// и о суммах начисленных страховых взносов страхователем страхового взноса в систему ПФР"
    /// </summary>
    [XmlRoot(ElementName = "ФайлПФР")]
    public class SZV64WithADV65 : XmlMapperTyped<SZV64WithADV65>
    {
        /// <summary>
        /// Настройки, используемые при сериализации XML-данных.
        /// </summary>
        protected override System.Xml.XmlWriterSettings SerializationSettings
        {
            // Output is Windows-1251 with three-space indents and the platform newline. The 1251
            // encoding must match the encoding the file is declared in, or Cyrillic element names
            // and values will not survive the round trip.
            get
            {
                // A new settings object is built on every read, so changing the returned instance
                // does not affect later serializations.
                return new System.Xml.XmlWriterSettings
                {
                    Encoding = System.Text.Encoding.GetEncoding(1251),
                    Indent = true,
                    IndentChars = "   ",
                    NewLineHandling = System.Xml.NewLineHandling.Replace,
                    NewLineChars = Environment.NewLine
                };
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса SZV64.
        /// </summary>
        public SZV64WithADV65()
        {
            // Header and body are created up front so a fresh document serializes with both
            // elements present. Null here would drop ЗаголовокФайла or ПачкаВходящихДокументов.
            DocumentHeader = new PFRDocumentHeader();
            DocumentBody = new SZV64IncomingPack();
        }

        /// <summary>
        /// Имя файла
        /// </summary>
        [XmlElement(ElementName = "ИмяФайла")]
        public string FileName { get; set; }

        /// <summary>
        /// Заголовок файла
        /// </summary>
        [XmlElement(ElementName = "ЗаголовокФайла")]
        public PFRDocumentHeader DocumentHeader { get; set; }

        /// <summary>
        /// Пачка входящих документов
        /// </summary>
        [XmlElement(ElementName = "ПачкаВходящихДокументов")]
        public SZV64IncomingPack DocumentBody { get; set; }
    }

    /// <summary>
    /// Пачка входящих документов
    /// </summary>
    public class SZV64IncomingPack : IncomingPackage
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса SZV64IncomingPack.
        /// </summary>
        public SZV64IncomingPack()
        {
            // The inventory comes first and the statements follow it, because the serializer
            // writes elements in member declaration order. Reordering the properties changes the
            // XML layout.
            ADV_6_5 = new ADV65();
            // An empty list writes no statement elements at all. Each list item becomes its own
            // repeated element with no wrapper element.
            SZV_6_4 = new List<SZV64>();
        }

        /// <summary>
        /// Входящая опись
        /// </summary>
        [XmlElement("ВХОДЯЩАЯ_ОПИСЬ_ПО_СУММАМ_ВЫПЛАТ_И_ПО_СТРАХОВЫМ_ВЗНОСАМ")]
        public ADV65 ADV_6_5 { get; set; }

        /// <summary>
        /// Описи СЗВ-6-4
        /// </summary>
        [XmlElement("СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_О_СТРАХОВЫХ_ВЗНОСАХ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ")]
        public List<SZV64> SZV_6_4 { get; set; }
    }

    #region Древовидное отображение структуры XML для АДВ6-5
    /// <summary>
    /// Описание документа АДВ-6-5.
    /// Входящая опись по суммам выплат и по страховым взносам 
    /// (в формате 6.5.0.0)
    /// </summary>
    public class ADV65
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса ADV65.
        /// </summary>
        public ADV65()
        {
            // Only these members are pre-created. ReportingPeriod and CorrectionPeriod stay null,
            // so they are omitted unless a caller assigns them.
            PackCompositor = new PackCompositor();
            PackNumber = new PackNumber();
            DocumentsList = new DocumentsList();
            // SumToInsurance and SumToCumulative are two instances of the same type. They are
            // distinguished in the XML only by their element names.
            PaymentsAndFeesForZL = new PaymentsAndFeesForZL();
            SumToInsurance = new ContributionsForPensionPart();
            SumToCumulative = new ContributionsForPensionPart();
        }
        /// <summary>
        /// Номер в пачке
        /// </summary>
        [XmlElement("НомерВпачке")]
        public string InPackNumber { get; set; }

        /// <summary>
        /// Тип входящей описи
        /// </summary>
        [XmlElement("ТипВходящейОписи")]
        public string InventoryType { get; set; }

        /// <summary>
        /// Составитель пачки
        /// </summary>
        [XmlElement("СоставительПачки")]
        public PackCompositor PackCompositor { get; set; }

        /// <summary>
        /// Номер пачки
        /// </summary>
        [XmlElement("НомерПачки")]
        public PackNumber PackNumber { get; set; }

        /// <summary>
        /// Состав документов
        /// </summary>
        [XmlElement("СоставДокументов")]
        public DocumentsList DocumentsList { get; set; }

        /// <summary>
        /// Дата составления
        /// </summary>
        [XmlElement("ДатаСоставления")]
        public string CreationDate { get; set; }

        /// <summary>
        /// Тип сведений
        /// </summary>
        [XmlElement("ТипСведений")]
        public string InformationType { get; set; }

        /// <summary>
        /// Код категории
        /// </summary>
        [XmlElement("КодКатегории")]
        public string CategoryCode { get; set; }

        /// <summary>
        /// Отчетный период
        /// </summary>
        [XmlElement("ОтчетныйПериод")]
        public ReportingPeriod ReportingPeriod { get; set; }

        /// <summary>
        /// Корректируемый отчетный период
        /// </summary>
        [XmlElement("КорректируемыйОтчетныйПериод")]
        public ReportingPeriod CorrectionPeriod { get; set; }

        /// <summary>
        /// Суммы выплат и вознаграждений в пользу ЗЛ
        /// </summary>
        [XmlElement("СуммаВыплатИвознагражденийВпользуЗЛ")]
        public PaymentsAndFeesForZL PaymentsAndFeesForZL { get; set; }

        /// <summary>
        /// Суммы взносов на страховую часть
        /// </summary>
        [XmlElement("СуммаВзносовНаСтраховую")]
        public ContributionsForPensionPart SumToInsurance { get; set; }

        /// <summary>
        /// Суммы взносов на накопительную часть
        /// </summary>
        [XmlElement("СуммаВзносовНаНакопительную")]
        public ContributionsForPensionPart SumToCumulative { get; set; }
    }

    /// <summary>
    /// Составитель пачки
    /// </summary>
    public class PackCompositor
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса PackCompositor.
        /// </summary>
        public PackCompositor()
        {
            // The tax number is pre-created so its element is always written. The string members
            // are omitted while they are null.
            TaxNumber = new TaxNumber();
        }

        /// <summary>
        /// Налоговый номер
        /// </summary>
        [XmlElement("НалоговыйНомер")]
        public TaxNumber TaxNumber { get; set; }

        /// <summary>
        /// Краток наименование
        /// </summary>
        [XmlElement("НаименованиеКраткое")]
        public string BriefOrgName { get; set; }

        /// <summary>
        /// Регистрационный номер
        /// </summary>
        [XmlElement("РегистрационныйНомер")]
        public string RegNumber { get; set; }
    }
    #endregion
    #region Древовидное отображение структуры XML для СЗВ6-4.
    /// <summary>
    /// Описание документа СВЗ-6-4.
    /// Сведения о сумме выплат, страховых взносах и страховом стаже ЗЛ 
    /// (в формате 6.4.0.0)
    /// </summary>
    public class SZV64
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса SZV64.
        /// </summary>
        public SZV64()
        {
            // The payment breakdowns (total and per month, main and additional tariff) and
            // CorrectionPeriod are not created here. They are serialized only when a caller
            // assigns them, which lets a statement omit unused months.
            TaxNumber = new TaxNumber();
            ReportingPeriod = new ReportingPeriod();
            FIO = new FIO();
            SumToInsurance = new ContributionsForPensionPart();
            SumToCumulative = new ContributionsForPensionPart();
            // Each period is written as a repeated СтажевыйПериод element with no wrapper. An
            // empty list emits none.
            StazhevyPeriods = new List<StazhevyPeriod>();
        }

        /// <summary>
        /// Номер в пачке
        /// </summary>
        [XmlElement("НомерВпачке")]
        public string InPackNumber { get; set; }

        /// <summary>
        /// Тип сведений
        /// </summary>
        [XmlElement("ТипСведений")]
        public string TypeOfInformation { get; set; }

        /// <summary>
        /// Регистрационный номер страхователя
        /// </summary>
        [XmlElement("РегистрационныйНомер")]
        public string RegNumber { get; set; }

        /// <summary>
        /// Краткое имя организации
        /// </summary>
        [XmlElement("НаименованиеКраткое")]
        public string BriefOrgName { get; set; }

        /// <summary>
        /// Налоговый номер страхователя
        /// </summary>
        [XmlElement("НалоговыйНомер")]
        public TaxNumber TaxNumber { get; set; }

        /// <summary>
        /// Код категории ЗЛ
        /// </summary>
        [XmlElement("КодКатегории")]
        public string CategoryCode { get; set; }

        /// <summary>
        /// Отчетный период
        /// </summary>
        [XmlElement("ОтчетныйПериод")]
        public ReportingPeriod ReportingPeriod { get; set; }

        /// <summary>
        /// Коррекция
        /// </summary>
        [XmlElement("КорректируемыйОтчетныйПериод")]
        public ReportingPeriod CorrectionPeriod { get; set; }

        /// <summary>
        /// Страховой номер ЗЛ
        /// </summary>
        [XmlElement("СтраховойНомер")]
        public string InsuranceNumber { get; set; }

        /// <summary>
        /// Фамилия, имя, отчество ЗЛ
        /// </summary>
        [XmlElement("ФИО")]
        public FIO FIO { get; set; }

        /// <summary>
        /// Тип договора
        /// </summary>
        [XmlElement("ТипДоговора")]
        public string TypeOfContract { get; set; }

        /// <summary>
        /// Суммы выплат за осн. тариф взноса
        /// </summary>
        [XmlElement("СуммаВыплатИвознагражденийВпользуЗЛ_Всего")]
        public PaymentsAndFeesForZL PaymentsBenefitTotal { get; set; }

        /// <summary>
        /// Суммы выплат за осн. тариф взноса
        /// </summary>
        [XmlElement("СуммаВыплатИвознагражденийВпользуЗЛ_1месяц")]
        public PaymentsAndFeesForZL PaymentsBenefitOneMonth { get; set; }

        /// <summary>
        /// Суммы выплат за осн. тариф взноса
        /// </summary>
        [XmlElement("СуммаВыплатИвознагражденийВпользуЗЛ_2месяц")]
        public PaymentsAndFeesForZL PaymentsBenefitTwoMonth { get; set; }

        /// <summary>
        /// Суммы выплат за осн. тариф взноса
        /// </summary>
        [XmlElement("СуммаВыплатИвознагражденийВпользуЗЛ_3месяц")]
        public PaymentsAndFeesForZL PaymentsBenefitThreeMonth { get; set; }

        /// <summary>
        /// Суммы выплат за доп. тариф взноса
        /// </summary>
        [XmlElement("СуммаВыплатИвознагражденийПоДопТарифу_Всего")]
        public PaymentsAndFeesAdditionalTariff PaymentsBenefitAdditionalTotal { get; set; }

        /// <summary>
        /// Суммы выплат за доп. тариф взноса
        /// </summary>
        [XmlElement("СуммаВыплатИвознагражденийПоДопТарифу_1месяц")]
        public PaymentsAndFeesAdditionalTariff PaymentsBenefitAdditionalOneMonth { get; set; }

        /// <summary>
        /// Суммы выплат за доп. тариф взноса
        /// </summary>
        [XmlElement("СуммаВыплатИвознагражденийПоДопТарифу_2месяц")]
        public PaymentsAndFeesAdditionalTariff PaymentsBenefitAdditionalTwoMonth { get; set; }

        /// <summary>
        /// Суммы выплат за доп. тариф взноса
        /// </summary>
        [XmlElement("СуммаВыплатИвознагражденийПоДопТарифу_3месяц")]
        public PaymentsAndFeesAdditionalTariff PaymentsBenefitAdditionalThreeMonth { get; set; }

        /// <summary>
        /// Суммы начисленных страховых взносов на страховую часть
        /// </summary>
        [XmlElement("СуммаВзносовНаСтраховую")]
        public ContributionsForPensionPart SumToInsurance { get; set; }

        /// <summary>
        /// Суммы начисленных страховых взносов на накопительную часть
        /// </summary>
        [XmlElement("СуммаВзносовНаНакопительную")]
        public ContributionsForPensionPart SumToCumulative { get; set; }

        /// <summary>
        /// Стажевые периоды
        /// </summary>
        [XmlElement("СтажевыйПериод")]
        public List<StazhevyPeriod> StazhevyPeriods { get; set; }

        /// <summary>
        /// Дата заполнения сведения
        /// </summary>
        [XmlElement("ДатаЗаполнения")]
        public string FillDate { get; set; }

        /// <summary>
        /// Признак учёта нa свою часть
        /// </summary>
        [XmlElement("УчтеноНаСтраховую")]
        public string AccountedForInsurance { get; set; }

        /// <summary>
        /// Признак учёта нa накоп. часть
        /// </summary>
        [XmlElement("УчтеноНаНакопительную")]
        public string AccountedForCumulative { get; set; }

        /// <summary>
        /// Признак учёта нa свою часть из убытков
        /// </summary>
        [XmlElement("УчтеноНаСтраховуюИзУплаченных")]
        public string AccountedForInsuranceFromPay { get; set; }
    }

    /// <summary>
    /// Стажевые периоды
    /// </summary>
    public class StazhevyPeriod
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса StazhevyPeriod.
        /// </summary>
        public StazhevyPeriod()
        {
            // PreferentialComponentsCount is a separate string that is not derived from this list.
            // Keep the two consistent by hand, e.g. two entries should go with "2".
            PreferentialSenioritys = new List<PreferentialSeniority>();
        }

        /// <summary>
        /// Номер строки
        /// </summary>
        [XmlElement("НомерСтроки")]
        public string StringNumber { get; set; }

        /// <summary>
        /// Начало периода
        /// </summary>
        [XmlElement("ДатаНачалаПериода")]
        public string StartDate { get; set; }

        /// <summary>
        /// Конец периода
        /// </summary>
        [XmlElement("ДатаКонцаПериода")]
        public string EndDate { get; set; }

        /// <summary>
        /// Количество составляющих
        /// </summary>
        [XmlElement("КоличествоЛьготныхСоставляющих")]
        public string PreferentialComponentsCount { get; set; }

        /// <summary>
        /// Льготный стаж
        /// </summary>
        [XmlElement("ЛьготныйСтаж")]
        public List<PreferentialSeniority> PreferentialSenioritys { get; set; }
    }

    /// <summary>
    /// Льготныый стаж.
    /// </summary>
    public class PreferentialSeniority
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса PreferentialSeniority.
        /// </summary>
        public PreferentialSeniority()
        {
            // Only the container is created. Its condition members start as null and are written
            // only when set.
            AccountingFeatures = new AccountingFeatures();
        }
        /// <summary>
        /// Номер составляющей стажа
        /// </summary>
        [XmlElement("НомерСтроки")]
        public string StringNumber { get; set; }

        /// <summary>
        /// Особенности учёта
        /// </summary>
        [XmlElement("ОсобенностиУчета")]
        public AccountingFeatures AccountingFeatures { get; set; }
    }

    /// <summary>
    /// Особенности учёта.
    /// </summary>
    public class AccountingFeatures
    {
        /// <summary>
        /// Территориальные условия
        /// </summary>
        [XmlElement("ТерриториальныеУсловия")]
        public RegionalConditions RegionalConditions { get; set; }

        /// <summary>
        /// Особые условия труда
        /// </summary>
        [XmlElement("ОсобыеУсловияТруда")]
        public SpecialWorkingConditions SpecialWorkingConditions { get; set; }

        /// <summary>
        /// Исчисляемый стаж
        /// </summary>
        [XmlElement("ИсчисляемыйСтаж")]
        public CalculatedExperience CalculatedExperience { get; set; }

        /// <summary>
        /// Декретные дети
        /// </summary>
        [XmlElement("ДекретДети")]
        public string DecreeChildren { get; set; }

        /// <summary>
        /// Выслуга лет
        /// </summary>
        [XmlElement("ВыслугаЛет")]
        public Superannuation Superannuation { get; set; }
    }

    /// <summary>
    /// Территориальные условия
    /// </summary>
    public class RegionalConditions
    {
        /// <summary>
        /// Основание
        /// </summary>
        [XmlElement("ОснованиеТУ")]
        public string Base { get; set; }

        /// <summary>
        /// Коэффициент
        /// </summary>
        [XmlElement("Коэффициент")]
        public string Rate { get; set; }
    }

    /// <summary>
    /// Особые условия труда
    /// </summary>
    public class SpecialWorkingConditions
    {
        /// <summary>
        /// Основание
        /// </summary>
        [XmlElement("ОснованиеОУТ")]
        public string Base { get; set; }

        /// <summary>
        /// Позиция из Списка
        /// </summary>
        [XmlElement("ПозицияСписка")]
        public string Position { get; set; }
    }

    /// <summary>
    /// Исчисляемый стаж
    /// </summary>
    public class CalculatedExperience
    {
        /// <summary>
        /// Основание
        /// </summary>
        [XmlElement("ОснованиеИС")]
        public string Base { get; set; }

        /// <summary>
        /// Выработка в часах
        /// </summary>
        [XmlElement("ВыработкаВчасах")]
        public ElabprationInHours ElabprationInHours { get; set; }

        /// <summary>
        /// Календарная выработка
        /// </summary>
        [XmlElement("ВыработкаКалендарная")]
        public ElaborationCalendar ElaborationCalendar { get; set; }
    }

    /// <summary>
    /// Выслуга лет
    /// </summary>
    public class Superannuation
    {
        /// <summary>
        /// Основание
        /// </summary>
        [XmlElement("ОснованиеВЛ")]
        public string Base { get; set; }

        /// <summary>
        /// Выработка в часах
        /// </summary>
        [XmlElement("ВыработкаВчасах")]
        public ElabprationInHours ElabprationInHours { get; set; }

        /// <summary>
        /// Календарная выработка
        /// </summary>
        [XmlElement("ВыработкаКалендарная")]
        public ElaborationCalendar ElaborationCalendar { get; set; }

        /// <summary>
        /// Выработка в процентах от установленной
        /// </summary>
        [XmlElement("ДоляСтавки")]
        public string PercentageRate { get; set; }
    }

    /// <summary>
    /// Сумма выплат вознаграждений в пользу ЗЛ
    /// </summary>
    public class PaymentsAndFeesForZL
    {
        /// <summary>
        /// Тип строки
        /// </summary>
        [XmlElement("ТипСтроки")]
        public string StringType { get; set; }

        /// <summary>
        /// Месяц
        /// </summary>
        [XmlElement("Месяц")]
        public string Month { get; set; }

        /// <summary>
        /// Суммы выплат итого
        /// </summary>
        [XmlElement("СуммаВыплатВсего")]
        public string TotalSum { get; set; }

        /// <summary>
        /// Сумма выплат начислен страх взнос не превыш
        /// </summary>
        [XmlElement("СуммаВыплатНачисленыСтраховыеВзносыНеПревышающие")]
        public string SumNotExceeding { get; set; }

        /// <summary>
        /// Сумма выплат начислен страх взнос превыш
        /// </summary>
        [XmlElement("СуммаВыплатНачисленыСтраховыеВзносыПревышающие")]
        public string SumExceeding { get; set; }
    }

    /// <summary>
    /// Суммы выплат за доп. тариф взноса
    /// </summary>
    public class PaymentsAndFeesAdditionalTariff
    {
        /// <summary>
        /// Тип строки
        /// </summary>
        [XmlElement("ТипСтроки")]
        public string StringType { get; set; }

        /// <summary>
        /// Месяц
        /// </summary>
        [XmlElement("Месяц")]
        public string Month { get; set; }

        /// <summary>
        /// Суммы выплат за доп тариф взноса ТАБ-27-1
        /// </summary>
        [XmlElement("СуммаВыплатПоДопТарифу27-1")]
        public string SumAdditional_27_1 { get; set; }

        /// <summary>
        /// Суммы выплат за доп тариф взноса ТАБ-27-2-18
        /// </summary>
        [XmlElement("СуммаВыплатПоДопТарифу27-2-18")]
        public string SumAdditional_27_2_18 { get; set; }
    }

    #endregion
}
