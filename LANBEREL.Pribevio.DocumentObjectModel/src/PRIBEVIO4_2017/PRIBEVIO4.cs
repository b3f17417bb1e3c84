namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("F4REPORT", Namespace = "http://fz122.pribevio.ru")]
    public class PRIBEVIO4_17
    {
        // Титульный лист
        [XmlElement("TITLE")]
        public ТитульныйЛист ТитЛист { get; set; }

        // Таблица Т1
        [XmlElement("F4INFO")]
        public Таблица_1 Таб_1 { get; set; }

        // Таблица Т1.1
        [XmlElement("F4DOGOV")]
        public List<Таблица_1_1> Таб_1_1 { get; set; }

        // Набор данных, характеризующих позиции справочника "Справочник классов профессионального риска"
        [XmlElement("F4DECODE")]
        public List<СКЕ> СКЕ_спис { get; set; }

        public class ТитульныйЛист : BaseXmlObject
        {
            // Код по ОКВЭД страхователя
            [XmlAttribute("OKVED")]
            public string КодПоОКВЭД { get; set; }

            // Среднесписочная численность работников страхователя, имеющих право на льготу
            [XmlAttribute("T1R4C2")]
            public string ЧисленностьИнвалидов { get; set; }

            // Среднесписочная численность работников страхователя
            [XmlAttribute("T1R6C2")]
            public string ЧисленностьВредн{ get; set; }

            // Отчетный период
            [XmlAttribute("QUART_NUM")]
            public string ОтчетнПериод { get; set; }
        }

        public class Таблица_1 : BaseXmlObject
        {
            public class Платежи : BaseXmlObject
            {
                // Номер платежного поручения/квитанции (только для страхователей, производящих уплату страховых взносов через банк)
                [XmlAttribute("NUM")]
                public string Номер_Платежа { get; set; }

                // Дата платежного поручения/квитанции (только для страхователей, производящих уплату страховых взносов через банк)
                [XmlAttribute("DT")]
                public DateTime Дата_Платежа { get; set; }

                // Сумма платежного поручения/квитанции (только для страхователей, производящих уплату страховых взносов через банк)
                [XmlAttribute("SUM")]
                public decimal Сумма_Платежа { get; set; }
            }

            // Является ли страхователь бюджетным учреждением
            [XmlAttribute("IS_BUDJET")]
            public F4infoTypeIS_BUDJET Бюджет { get; set; }	

            // Является ли страхователь работодателем, производящим в середине отчетного периода (календарного года) выплаты и другие вознаграждения, указанные в п.п. 1 п. 1 ст. 20.1 Федерального закона № 165
            [XmlAttribute("IS_INV")]
            public F4infoTypeIS_INV Т1_Льготы { get; set; }

            // В информационной графе указывается количество страхователей, производящих в середине отчетного періода выплаты, указанные в данной таблице
            [XmlAttribute("NC")]
            public decimal Т1_Строка_2_гр_3 { get; set; }

            // В информационной графе указывается количество страхователей, производящих в середине отчетного періода выплаты, указанные в данной таблице
            [XmlAttribute("NC1")]
            public decimal Т1_Строка_2_гр_4 { get; set; }

            // В информационной графе указывается количество страхователей, производящих в середине отчетного періода выплаты, указанные в данной таблице
            [XmlAttribute("NC2")]
            public decimal Т1_Строка_2_гр_5 { get; set; }

            // В информационной графе указывается количество страхователей, производящих в середине отчетного періода выплаты, указанные в данной таблице
            [XmlAttribute("NC3")]
            public decimal Т1_Строка_2_гр_6 { get; set; }

            // Численность работников страхователя
            [XmlAttribute("T1R3C2")]
            public decimal Т1_Строка_3_гр_3 { get; set; }

            // Численность работников страхователя
            [XmlAttribute("C1")]
            public decimal Т1_Строка_3_гр_4 { get; set; }

            // Численность работников страхователя
            [XmlAttribute("C2")]
            public decimal Т1_Строка_3_гр_5 { get; set; }

            // Численность работников страхователя
            [XmlAttribute("C3")]
            public decimal Т1_Строка_3_гр_6 { get; set; }

            // Численность работников страхователя ,имеющих право на льготу
            [XmlAttribute("T1R5C2")]
            public decimal Т1_Строка_4_гр_3 { get; set; }

            // Численность работников страхователя ,имеющих право на льготу
            [XmlAttribute("I1")]
            public decimal Т1_Строка_4_гр_4 { get; set; }

            // Численность работников страхователя ,имеющих право на льготу
            [XmlAttribute("I2")]
            public decimal Т1_Строка_4_гр_5 { get; set; }

            // Численность работников страхователя ,имеющих право на льготу
            [XmlAttribute("I3")]
            public decimal Т1_Строка_4_гр_6 { get; set; }

            // Страховой тариф на ОМС
            [XmlAttribute("RATE_MIS")]
            public decimal Т1_Строка_5 { get; set; }

            // Снижение страхового тарифа по взносам на ОМС
            [XmlAttribute("RATE_DEC")]
            public string Т1_Строка_6 { get; set; }

            // Повышение страхового тарифа по взносам на ОМС
            [XmlAttribute("RATE_INC")]
            public string Т1_Строка_7 { get; set; }

            // Дата повышения страхового тарифа
            [XmlAttribute("INC_DATE")]
            public DateTime Т1_Строка_8 { get; set; }

            // Страховая часть трудовой пенсии само обложение тарифом на ОМС
            public decimal Т_2_Строка_1 { get; set; }

            // Выплаты физическим лицам 
            [XmlAttribute("T7R3C1")]
            public decimal Т_2_Строка_2_гр1 { get; set; }

            // *Выплаты физическим лицам  имеющим право на льготу
            [XmlAttribute("T7R5C1")]
            public decimal Т_2_Строка_2_гр2 { get; set; }

            // **Выплаты физическим лицам имеющим право на льготу
            [XmlAttribute("T7R6C1")]
            public decimal Т_2_Строка_2_гр3 { get; set; }

            // *** Выплаты физическим лицам не превышает предельную величину базы для исчисления страховых взносов
            [XmlAttribute("T7R7C1")]
            public decimal Т_2_Строка_2_гр4 { get; set; }

            // Выплаты всего нарастающим итогом
            [XmlAttribute("T7R9C1")]
            public decimal Т_2_Строка_3 { get; set; }

            // Сумма превышения выплат всего сверх установленной предельной величины
            [XmlAttribute("T7R13C1")]
            public decimal Т_2_Строка_4 { get; set; }

            // Выплаты физическим лицам  по договорам гражданско-правового характера
            [XmlAttribute("T7R11C1")]
            public decimal Т_2_Строка_5 { get; set; }

            // Сумма превышения выплат по договорам сверх предельной суммы
            [XmlAttribute("T7R16C1")]
            public decimal Т_2_Строка_6 { get; set; }

            // Превышающая предельную сумму стоимость льгот
            [XmlAttribute("T7R17C61")]
            public decimal Т_2_Строка_7 { get; set; }

            // База для исчисления взносов на ОМС 
            [XmlAttribute("T7R18C1")]
            public decimal Т_2_Строка_9 { get; set; }

            // Из нее по обязательному страхованию работников, занятых на работах с особыми условиями труда
            [XmlAttribute("T7R39C1")]
            public decimal Т_2_Строка_11 { get; set; }

            // Начислено страховых взносов на ОМС
            [XmlAttribute("T7R19C1")]
            public decimal Т_2_Строка_12 { get; set; }

            // Начислено страховых взносов на ОМС суммарно за все работы с особыми условиями труда
            [XmlAttribute("T7R40C1")]
            public decimal Т_2_Строка_14 { get; set; }

            // Начислено суммы страховых взносов
            [XmlAttribute("T7R21C1")]
            public decimal Т_2_Строка_15_гр1 { get; set; }

            // Начислено суммы страховых взносов
            [XmlAttribute("T7R23C1")]
            public decimal Т_2_Строка_15_гр2 { get; set; }

            // Начислено суммы страховых взносов
            [XmlAttribute("T7R24C1")]
            public decimal Т_2_Строка_15_гр3 { get; set; }

            // Начислено суммы страховых взносов
            [XmlAttribute("T7R25C1")]
            public decimal Т_2_Строка_15_гр4 { get; set; }

            // Уплачено страховых взносов
            [XmlAttribute("T7R27C1")]
            public decimal Т_2_Строка_16_гр1 { get; set; }

            // Уплачено страховых взносов
            [XmlAttribute("T7R29C1")]
            public decimal Т_2_Строка_16_гр2 { get; set; }

            // Уплачено страховых взносов
            [XmlAttribute("T7R30C1")]
            public decimal Т_2_Строка_16_гр3 { get; set; }

            // Уплачено страховых взносов
            [XmlAttribute("T7R31C1")]
            public decimal Т_2_Строка_16_гр4 { get; set; }

            // Уменьшение суммы страховых взносов всего
            [XmlAttribute("T7R38C1")]
            public decimal Т_2_Строка_17 { get; set; }

            // Излишне исчислено страхователем за отчетный период
            [XmlAttribute("T7R34C1")]
            public decimal Т_2_Строка_19 { get; set; }

            // Сумма страховых взносов, уплаченная в ФСС РФ не по месту регистрации страхователя
            [XmlAttribute("T7R35C1")]
            public decimal Т_2_Строка_20 { get; set; }

            // Номер  документа
            [XmlAttribute("T6R3C1")]
            public string Т_3_Строка_1_гр1 { get; set; }

            // Сумма зачтенного (возвращенного излишне уплаченного) страхового взноса
            [XmlAttribute("T6R3C2")]
            public decimal Т_3_Строка_1_гр2 { get; set; }

            // Номер  документа
            [XmlAttribute("T6R13C1")]
            public string Т_3_Строка_2_гр1 { get; set; }

            // Сумма зачтенного (возвращенного излишне уплаченного) страхового взноса
            [XmlAttribute("T6R13C2")]
            public decimal Т_3_Строка_2_гр2 { get; set; }

            // Номер  расчетного документа
            [XmlAttribute("T6R4C1")]
            public string Т_3_Строка_3_гр1 { get; set; }

            // Сумма зачтенного (возвращенного излишне уплаченного) страхового взноса
            [XmlAttribute("T6R4C2")]
            public decimal Т_3_Строка_3_гр2 { get; set; }

            // Номер  расчетного документа
            [XmlAttribute("T6R8C1")]
            public string Т_3_Строка_4_гр1 { get; set; }

            // Сумма зачтенного (возвращенного излишне уплаченного) страхового взноса
            [XmlAttribute("T6R8C2")]
            public decimal Т_3_Строка_4_гр2 { get; set; }

            // Номер  документа
            [XmlAttribute("T6R14C1")]
            public string Т_3_Строка_5_гр1 { get; set; }

            // Сумма зачтенного (возвращенного излишне уплаченного) страхового взноса
            [XmlAttribute("T6R14C2")]
            public decimal Т_3_Строка_5_гр2 { get; set; }

            // Номер  документа
            [XmlAttribute("T6R9C1")]
            public string Т_3_Строка_6_гр1 { get; set; }

            // Сумма зачтенного (возвращенного излишне уплаченного) страхового взноса
            [XmlAttribute("T6R9C2")]
            public decimal Т_3_Строка_6_гр2 { get; set; }

            // Номер  документа
            [XmlAttribute("T6R5C1")]
            public string Т_3_Строка_7_гр1 { get; set; }

            // Сумма зачтенного (возвращенного излишне уплаченного) страхового взноса
            [XmlAttribute("T6R5C2")]
            public decimal Т_3_Строка_7_гр2 { get; set; }

            // Номер  документа
            [XmlAttribute("T6R6C1")]
            public string Т_3_Строка_8_гр1 { get; set; }

            // Сумма зачтенного (возвращенного излишне уплаченного) страхового взноса
            [XmlAttribute("T6R6C2")]
            public decimal Т_3_Строка_8_гр2 { get; set; }

            // Сумма изменения взноса по сравнению c данными, указанными расчете за предыдущий отчетный период (календарный год)
            [XmlAttribute("T6R10C2")]
            public decimal Т_3_Строка_9 { get; set; }

            // Сумма страховых взносов, уплаченная позднее срока, на который предоставлена отсрочка, рассрочка, инвестиционный налоговый кредит
            [XmlAttribute("T6R11C2")]
            public decimal Т_3_Строка_11 { get; set; }

            // Учреждения ***  которые полностью  финансируются ***** другого бюджета 
            [XmlAttribute("M1")]
            public string Т_4_Строка_1 { get; set; }

            // Учреждения *** которые полностью  финансируются ****  федерального  бюджета 
            [XmlAttribute("M2")]
            public string Т_4_Строка_2 { get; set; }

            // Учреждения *** которые полностью  финансируются  ***** местного  бюджета 
            [XmlAttribute("M3")]
            public string Т_4_Строка_3 { get; set; }

            // Учреждения *** которые не финансируются или полностью  финансируются за счет   ******  внебюджетных средств
            [XmlAttribute("M5")]
            public string Т_4_Строка_5 { get; set; }

            // Аттестация условий труда
            [XmlAttribute("ATT_C1")]
            public string Т_5_Строка_1_гр3 { get; set; }

            // Аттестация условий труда
            [XmlAttribute("ATT_C2")]
            public string Т_5_Строка_1_гр4 { get; set; }

            // Аттестация условий труда
            [XmlAttribute("ATT_CL3")]
            public string Т_5_Строка_1_гр5 { get; set; }

            // Аттестация условий труда
            [XmlAttribute("ATT_CL4")]
            public string Т_5_Строка_1_гр6 { get; set; }

            // Проведение  обязательного периодического медицинского освидетельствования 
            [XmlAttribute("MED_C1")]
            public string Т_5_Строка_2_гр7 { get; set; }

            // Проведение  обязательного периодического медицинского освидетельствования 
            [XmlAttribute("MED_C2")]
            public string Т_5_Строка_2_гр8 { get; set; }

            [XmlElement("PAYM_ORDER")]
            public List<Платежи> Платеж { get; set; }
        }

        public class Таблица_1_1 : BaseXmlObject
        {
            // Регистрационный номер по ФСС РФ любого из страхователей - участников договора
            [XmlAttribute("REG_NUM_P")]
            public string Т1_1_Графа2 { get; set; }
            
            // ИНН любого из страхователей - участников договора
            [XmlAttribute("INN_P")]
            public string Т1_1_Графа3 { get; set; }

            // Код ОКВЭД любого из страхователей - участников договора согласно учредительному документу
            [XmlAttribute("OKVED_P")]
            public string Т1_1_Графа4 { get; set; }

            // Среднесписочная численность любого из страхователей - участников договора , в том числе численность работающих по трудовому договору и лиц, с которыми заключены договора гражданско-правового характера
            [XmlAttribute("WRK_P")]
            public string Т1_1_Графа5 { get; set; }

            // Фонд оплаты труда любого из страхователей - участников договора, начисленный за отчетный период в пользу работающих, в том числе выплаты и иные вознаграждения, в пользу лиц, с которыми заключены договоры гражданско-правового характера
            [XmlAttribute("FOT_P")]
            public decimal Т1_1_Графа6 { get; set; }

            // Фонд оплаты труда любого из страхователей - участников договора, начисленный за отчетный период в пользу работников, с которыми заключены трудовые договора, занятых на работах с вредными и (или) опасными условиями труда, в том числе выплаты и иные вознаграждения, в пользу лиц, с которыми заключены договоры гражданско-правового характера по указанным видам работ;
            [XmlAttribute("FOTINV_P")]
            public decimal Т1_1_Графа7 { get; set; }

            // База для начисления страховых взносов в части взносов на обязательное пенсионное страхование (с базы для начисления страховых взносов исключается сумма выплат и иных вознаграждений в пользу физических лиц, превышающая предельную величину базы для начисления страховых взносов на обязательное пенсионное страхование, установленную законодательством Российской Федерации)
            [XmlAttribute("C1")]
            public decimal Т1_1_Графа8 { get; set; }

            // База для начисления страховых взносов в части взносов на обязательное пенсионное страхование (с базы для начисления страховых взносов исключается сумма выплат и иных вознаграждений в пользу физических лиц, превышающая предельную величину базы для начисления страховых взносов на обязательное пенсионное страхование, установленную законодательством Российской Федерации , на выплаты и иные вознаграждения в пользу работников, с которыми заключены трудовые договора, занятых на работах с вредными и (или) опасными условиями труда, и лиц, с которыми заключены договоры гражданско-правового характера по указанным видам работ)
            [XmlAttribute("I1")]
            public decimal Т1_1_Графа9 { get; set; }

            // База для начисления страховых взносов в части взносов на обязательное социальное страхование (с базы для начисления страховых взносов исключается сумма выплат и иных вознаграждений в пользу физических лиц, превышающая предельную величину базы для начисления страховых взносов на обязательное социальное страхование, установленную законодательством Российской Федерации)
            [XmlAttribute("C2")]
            public decimal Т1_1_Графа10 { get; set; }

            // База для начисления страховых взносов в части взносов на обязательное социальное страхование (с базы для начисления страховых взносов исключается сумма выплат и иных вознаграждений в пользу физических лиц, превышающая предельную величину базы для начисления страховых взносов на обязательное социальное страхование, установленную законодательством Российской Федерации, на выплаты и иные вознаграждения в пользу работников, с которыми заключены трудовые договора, занятых на работах с вредными и (или) опасными условиями труда, и лиц, с которыми заключены договоры гражданско-правового характера по указанным видам работ)
            [XmlAttribute("I2")]
            public decimal Т1_1_Графа11 { get; set; }

            // База для начисления страховых взносов в части взносов на обязательное медицинское страхование (с базы для начисления страховых взносов исключается сумма выплат и иных вознаграждений в пользу физических лиц, превышающая предельную величину базы для начисления страховых взносов на обязательное медицинское страхование , установленную законодательством Российской Федерации)
            [XmlAttribute("C3")]
            public decimal Т1_1_Графа12 { get; set; }

            // База для начисления страховых взносов в части взносов на обязательное медицинское страхование (с базы для начисления страховых взносов исключается сумма выплат и иных вознаграждений в пользу физических лиц, превышающая предельную величину базы для начисления страховых взносов на обязательное медицинское страхование, установленную законодательством Российской Федерации, на выплаты и иные вознаграждения в пользу работников, с которыми заключены трудовые договора, занятых на работах с вредными и (или) опасными условиями труда, и лиц, с которыми заключены договоры гражданско-правового характера по указанным видам работ)
            [XmlAttribute("I3")]
            public decimal Т1_1_Графа13 { get; set; }

            // Страховой тариф на обязательное медицинское страхование страхователя - участника договора
            [XmlAttribute("RATE_MIS_P")]
            public decimal Т1_1_Графа14 { get; set; }

            // Расчет взносов в части взносов на обязательное медицинское страхование
            [XmlAttribute("MIS_ALL_P")]
            public decimal Т1_1_Графа15 { get; set; }
        }

        public class СКЕ : BaseXmlObject
        {
            // Код по ОКВЭД/подкласс/класс/группа/подгруппа
            [XmlAttribute("OKVED")]
            public string Графа_2 { get; set; }

            // Идентификатор записи в структуре СКЕ
            [XmlAttribute("ID_RISC")]
            public string Графа_3 { get; set; }

            // Страховой тариф
            [XmlAttribute("RATE_MIS")]
            public decimal Графа_4 { get; set; }

            // Снижение страхового тарифа
            [XmlAttribute("RATE_DEC")]
            public string Графа_5 { get; set; }

            // Повышение страхового тарифа
            [XmlAttribute("RATE_INC")]
            public string Графа_6 { get; set; }

            // Фонд оплаты труда страхователя, начисленный за отчетный (расчетный) период
            [XmlAttribute("FOT")]
            public decimal Графа_7 { get; set; }

            // База для начисления страховых взносов
            [XmlAttribute("C1")]
            public decimal Графа_8 { get; set; }

            // В части взносов в ПФР (в случае если страховой тариф выражен как отношение двух чисел - в виде дроби)
            [XmlAttribute("C2")]
            public decimal Графа_9 { get; set; }

            // База для начисления страховых взносов (граклы 6 приложения 7)
            [XmlAttribute("C3")]
            public decimal Графа_10 { get; set; }

            // ФОТ по работникам по которым уплачиваются взносы по дополнительному тарифу от ФОТначисл = (ФОТкод × ФОТработники по которым уплачиваются взносы по дополнительному тарифу)
            [XmlAttribute("FOTINV")]
            public decimal Графа_11 { get; set; }

            // База для начисления страховых взносов 
            [XmlAttribute("I1")]
            public decimal Графа_12 { get; set; }

            // В части взносов в ПФР (в случае если страховой тариф выражен как отношение двух чисел - в виде дроби)
            [XmlAttribute("I2")]
            public decimal Графа_13 { get; set; }

            // По работникам, по которым уплачиваются взносы по доп тарифу 
            [XmlAttribute("I3")]
            public decimal Графа_14 { get; set; }

            // Страховые взносы
            [XmlAttribute("NC")]
            public decimal Графа_15 { get; set; }

            // Проверочное соотношение
            [XmlAttribute("RECKON")]
            public decimal Графа_16 { get; set; }
        }
    }
}


namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017
{
    using System;
    using System.Xml.Serialization;

    [Serializable()]
    [XmlType(Namespace = "http://fz122.pribevio.ru")]
    [XmlRootAttribute("F4REPORT", Namespace = "http://fz122.pribevio.ru", IsNullable = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public class F4ReportType
    {
        private TitleType tITLEField;

        private F4infoType f4INFOField;

        private F4decodeType[] f4DECODEField;

        private F4DogovType[] f4DOGOVField;

        public TitleType TITLE
        {
            get
            {
                return this.tITLEField;
            }
            set
            {
                this.tITLEField = value;
            }
        }

        public F4infoType F4INFO
        {
            get
            {
                return this.f4INFOField;
            }
            set
            {
                this.f4INFOField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("F4DECODE")]
        public F4decodeType[] F4DECODE
        {
            get
            {
                return this.f4DECODEField;
            }
            set
            {
                this.f4DECODEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("F4DOGOV")]
        public F4DogovType[] F4DOGOV
        {
            get
            {
                return this.f4DOGOVField;
            }
            set
            {
                this.f4DOGOVField = value;
            }
        }
    }

    [Serializable()]
    [XmlType(Namespace = "http://fz122.pribevio.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public class TitleType
    {
        private string rEG_NUMField;

        private string kPS_NUMField;

        private string yEAR_NUMField;

        private TitleTypeQUART_NUM qUART_NUMField;

        private string numCorrField;

        private string numDotField;

        private TitleTypeLIKV lIKVField;

        private bool lIKVFieldSpecified;

        private string nAMEField;

        private string iNNField;

        private string kPPField;

        private string oGRNField;

        private string pHONEField;

        private string cADDRField;

        private string eMAILField;

        private string oKVEDField;

        private string t1R1C2Field;

        private string t1R4C2Field;

        private string t1R6C2Field;

        private TitleTypeUpoln upolnField;

        private bool upolnFieldSpecified;

        private string cEOField;

        private System.DateTime cRE_DATEField;

        private bool cRE_DATEFieldSpecified;

        private string upolnDocField;

        public TitleType()
        {
            this.numDotField = "0";
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REG_NUM
        {
            get
            {
                return this.rEG_NUMField;
            }
            set
            {
                this.rEG_NUMField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KPS_NUM
        {
            get
            {
                return this.kPS_NUMField;
            }
            set
            {
                this.kPS_NUMField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "gYear")]
        public string YEAR_NUM
        {
            get
            {
                return this.yEAR_NUMField;
            }
            set
            {
                this.yEAR_NUMField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TitleTypeQUART_NUM QUART_NUM
        {
            get
            {
                return this.qUART_NUMField;
            }
            set
            {
                this.qUART_NUMField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string NumCorr
        {
            get
            {
                return this.numCorrField;
            }
            set
            {
                this.numCorrField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string NumDot
        {
            get
            {
                return this.numDotField;
            }
            set
            {
                this.numDotField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TitleTypeLIKV LIKV
        {
            get
            {
                return this.lIKVField;
            }
            set
            {
                this.lIKVField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LIKVSpecified
        {
            get
            {
                return this.lIKVFieldSpecified;
            }
            set
            {
                this.lIKVFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NAME
        {
            get
            {
                return this.nAMEField;
            }
            set
            {
                this.nAMEField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string INN
        {
            get
            {
                return this.iNNField;
            }
            set
            {
                this.iNNField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string KPP
        {
            get
            {
                return this.kPPField;
            }
            set
            {
                this.kPPField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OGRN
        {
            get
            {
                return this.oGRNField;
            }
            set
            {
                this.oGRNField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PHONE
        {
            get
            {
                return this.pHONEField;
            }
            set
            {
                this.pHONEField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CADDR
        {
            get
            {
                return this.cADDRField;
            }
            set
            {
                this.cADDRField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EMAIL
        {
            get
            {
                return this.eMAILField;
            }
            set
            {
                this.eMAILField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OKVED
        {
            get
            {
                return this.oKVEDField;
            }
            set
            {
                this.oKVEDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string T1R1C2
        {
            get
            {
                return this.t1R1C2Field;
            }
            set
            {
                this.t1R1C2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string T1R4C2
        {
            get
            {
                return this.t1R4C2Field;
            }
            set
            {
                this.t1R4C2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string T1R6C2
        {
            get
            {
                return this.t1R6C2Field;
            }
            set
            {
                this.t1R6C2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TitleTypeUpoln Upoln
        {
            get
            {
                return this.upolnField;
            }
            set
            {
                this.upolnField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpolnSpecified
        {
            get
            {
                return this.upolnFieldSpecified;
            }
            set
            {
                this.upolnFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEO
        {
            get
            {
                return this.cEOField;
            }
            set
            {
                this.cEOField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime CRE_DATE
        {
            get
            {
                return this.cRE_DATEField;
            }
            set
            {
                this.cRE_DATEField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CRE_DATESpecified
        {
            get
            {
                return this.cRE_DATEFieldSpecified;
            }
            set
            {
                this.cRE_DATEFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UpolnDoc
        {
            get
            {
                return this.upolnDocField;
            }
            set
            {
                this.upolnDocField = value;
            }
        }
    }

    [Serializable()]
    [XmlType(Namespace = "http://fz122.pribevio.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public class F4DogovType
    {
        private string rEG_NUM_PField;

        private string iNN_PField;

        private string oKVED_PField;

        private string wRK_PField;

        private decimal fOT_PField;

        private bool fOT_PFieldSpecified;

        private decimal fOTINV_PField;

        private bool fOTINV_PFieldSpecified;

        private decimal c1Field;

        private bool c1FieldSpecified;

        private decimal i1Field;

        private bool i1FieldSpecified;

        private decimal c2Field;

        private bool c2FieldSpecified;

        private decimal i2Field;

        private bool i2FieldSpecified;

        private decimal c3Field;

        private bool c3FieldSpecified;

        private decimal i3Field;

        private bool i3FieldSpecified;

        private decimal rATE_MIS_PField;

        private decimal mIS_ALL_PField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REG_NUM_P
        {
            get
            {
                return this.rEG_NUM_PField;
            }
            set
            {
                this.rEG_NUM_PField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string INN_P
        {
            get
            {
                return this.iNN_PField;
            }
            set
            {
                this.iNN_PField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OKVED_P
        {
            get
            {
                return this.oKVED_PField;
            }
            set
            {
                this.oKVED_PField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string WRK_P
        {
            get
            {
                return this.wRK_PField;
            }
            set
            {
                this.wRK_PField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOT_P
        {
            get
            {
                return this.fOT_PField;
            }
            set
            {
                this.fOT_PField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOT_PSpecified
        {
            get
            {
                return this.fOT_PFieldSpecified;
            }
            set
            {
                this.fOT_PFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOTINV_P
        {
            get
            {
                return this.fOTINV_PField;
            }
            set
            {
                this.fOTINV_PField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOTINV_PSpecified
        {
            get
            {
                return this.fOTINV_PFieldSpecified;
            }
            set
            {
                this.fOTINV_PFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C1
        {
            get
            {
                return this.c1Field;
            }
            set
            {
                this.c1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C1Specified
        {
            get
            {
                return this.c1FieldSpecified;
            }
            set
            {
                this.c1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I1
        {
            get
            {
                return this.i1Field;
            }
            set
            {
                this.i1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I1Specified
        {
            get
            {
                return this.i1FieldSpecified;
            }
            set
            {
                this.i1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C2
        {
            get
            {
                return this.c2Field;
            }
            set
            {
                this.c2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C2Specified
        {
            get
            {
                return this.c2FieldSpecified;
            }
            set
            {
                this.c2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I2
        {
            get
            {
                return this.i2Field;
            }
            set
            {
                this.i2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I2Specified
        {
            get
            {
                return this.i2FieldSpecified;
            }
            set
            {
                this.i2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C3
        {
            get
            {
                return this.c3Field;
            }
            set
            {
                this.c3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C3Specified
        {
            get
            {
                return this.c3FieldSpecified;
            }
            set
            {
                this.c3FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I3
        {
            get
            {
                return this.i3Field;
            }
            set
            {
                this.i3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I3Specified
        {
            get
            {
                return this.i3FieldSpecified;
            }
            set
            {
                this.i3FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RATE_MIS_P
        {
            get
            {
                return this.rATE_MIS_PField;
            }
            set
            {
                this.rATE_MIS_PField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal MIS_ALL_P
        {
            get
            {
                return this.mIS_ALL_PField;
            }
            set
            {
                this.mIS_ALL_PField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
    public enum TitleTypeQUART_NUM {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
    public enum TitleTypeLIKV {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
    public enum TitleTypeUpoln {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
    }
}
