using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017_93
{
    /// <summary>
    /// Форма 4-ФСС "О начисленных страховых взносах на ОСС, об их целевом использовании и о страховых тарифах. Расчет"
    /// Действительна с 31 марта 2017
    /// </summary>
    [XmlRoot(Namespace = "http://fz122.pribevio.ru", ElementName = "F4REPORT")]
    [Serializable]
    public class PRIBEVIO4_17_93 
    {
        /// <summary>
        /// Титульный лист
        /// </summary>
        [XmlElement("TITLE")]
        public ТитульныйЛист ТитЛист { get; set; }

        /// <summary>
        /// Таблица 1 – «Расчет страховых взносов к уплате в Фонд социального страхования 
        /// Российской Федерации и страхового тарифа
        /// </summary>
        [XmlElement("F4INFO")]
        public Таблица_1 Таб_1 { get; set; }

        /// <summary>
        /// Таблица 1.1 – «Основные данные о договоре обязательного страхования от несчастных случаев 
        /// на производстве и профессиональных заболеваний»
        /// </summary>
        [XmlElement("F4DOGOV")]
        public List<Таблица_1_1> Таб_1_1 { get; set; }

        /// <summary>
        /// Справочник кодов по ОКВЭД и соответствующих им классов профессионального риска
        /// </summary>
        [XmlElement("F4DECODE")]
        public List<СКЕ> СКЕ_спис { get; set; }

        #region Титульный лист

        /// <summary>
        /// Written as the TITLE element. The element name comes from the XmlElement on ТитЛист, so
        /// the nested class name never reaches the XML. Its values become attributes of TITLE.
        /// </summary>
        public class ТитульныйЛист : BaseXmlObject
        {
            /// <summary>
            /// OKVED – основной код ОКВЭД плательщика
            /// </summary>
            [XmlAttribute("OKVED")]
            public string КодПоОКВЭД { get; set; }

            /// <summary>
            /// The XmlAttribute above binds to the property below even with the doc comment in
            /// between, because comments are not code. Keep any other member from going between
            /// them, or the attribute binds to that member instead. The same holds for every
            /// attribute in this file laid out this way.
            /// </summary>
            [XmlAttribute("T1R4C2")]

            /// <summary>
            /// Количество инвалидов, наработавших необходимый стаж
            /// </summary>
            public string ЧисленностьИнвалидов { get; set; }

            /// <summary>
            /// The count is kept as a string, so null omits T1R6C2. Any text is written without a
            /// check that it is a number.
            /// </summary>
            [XmlAttribute("T1R6C2")]

            /// <summary>
            /// Число работников на рабочих местах, на которых условия труда по результатам СОУТ 
            /// отнесены к вредным и (или) опасным условиям труда (3-4 степень) или на таких работах, 
            /// где проводилась ранее аттестация рабочих мест по условиям 
            /// труда, результаты которой подлежат признанию в установленном порядке
            /// </summary>
            public string ЧисленностьВредн { get; set; }

            /// <summary>
            /// QUART_NUM is a free string here, so any text set on it is written. No enum limits
            /// the value, and null omits the attribute.
            /// </summary>
            [XmlAttribute("QUART_NUM")]

            /// <summary>
            /// Вид периода, за который предоставляется отчет
            /// </summary>
            public string ОтчетнПериод { get; set; }
        }
        #endregion

        /// <summary>
        /// Serialized as the F4INFO element. Every scalar property becomes an attribute of it, and
        /// the payment list becomes PAYM_ORDER child elements. Decimal, enum and DateTime
        /// properties are always written, zero included. String properties are left out when null.
        /// </summary>
        public class Таблица_1 : BaseXmlObject
        {
            /// <summary>
            /// Признак деятельности бюджетного учреждения
            /// </summary>
            [XmlAttribute("IS_BUDJET")]
            public F4infoTypeIS_BUDJET Бюджет { get; set; }

            /// <summary>
            /// Информация о льготах по уплате страховых взносов на ОСС
            /// </summary>
            [XmlAttribute("IS_INV")]
            public F4infoTypeIS_INV Т1_Льготы { get; set; }

            /// <summary>
            /// 1. Расчет страховых взносов к уплате в Фонд социального страхования Российской Федерации: 
            /// 1.2. на обязательное социальное страхование от несчастных случаев на производстве и 
            /// профессиональных заболеваний с выплат, не превышающих предельные размеры базы для 
            /// начисления страховых взносов=Сумма граф 3,4,5 и 6 строки 3 Таблицы 1 (без учета льгот). 
            /// </summary>
            [XmlAttribute("NC")]
            public decimal Т1_Строка_2_гр_3 { get; set; }


            /// <summary>
            /// NC1, NC2 and NC3 hold the general, reduced and raised tariff parts of row 2. Being
            /// decimals, they are always written, so an unused tariff appears as 0.
            /// </summary>
            [XmlAttribute("NC1")]

            /// <summary>
            /// Начислено взносов по общему тарифу
            /// </summary>
            public decimal Т1_Строка_2_гр_4 { get; set; }

            [XmlAttribute("NC2")]

            /// <summary>
            /// Начислено взносов по пониженному тарифу
            /// </summary>
            public decimal Т1_Строка_2_гр_5 { get; set; }

            [XmlAttribute("NC3")]

            /// <summary>
            /// Начислено взносов по повышенному тарифу
            /// </summary>

            public decimal Т1_Строка_2_гр_6 { get; set; }

            /// <summary>
            /// Of the row 3 columns, only this total has a T1R..C2 name. Columns 4 to 6 of the row
            /// use the short C1, C2 and C3 names.
            /// </summary>
            [XmlAttribute("T1R3C2")]

            /// <summary>
            /// сумма выплат иностранцам и
            /// иные вознаграждения в пользу физических лиц, осуществляющих деятельность в сфере 
            ///  интеллектуальной собственности, всего по общему тарифу
            /// </summary>

            public decimal Т1_Строка_3_гр_3 { get; set; }

            [XmlAttribute("C1")]

            /// <summary>
            /// иные вознаграждения в пользу физических лиц, осуществляющих деятельность в сфере
            /// интеллектуальной собственности по общему тарифу
            /// </summary>

            public decimal Т1_Строка_3_гр_4 { get; set; }

            [XmlAttribute("C2")]

            /// <summary>
            /// иные вознаграждения в пользу физических лиц, осуществляющих деятельность в сфере
            /// интеллектуальной собственности по пониженному тарифу
            /// </summary>

            public decimal Т1_Строка_3_гр_5 { get; set; }

            [XmlAttribute("C3")]

            /// <summary>
            /// иные вознаграждения в пользу физических лиц, осуществляющих деятельность в сфере
            /// интеллектуальной собственности по повышенному тарифу
            /// </summary>

            public decimal Т1_Строка_3_гр_6 { get; set; }

            /// <summary>
            /// The property names count rows of the printed table, while the attribute names follow
            /// the fund's own numbering, so Строка_4 maps to T1R5C2. Match a value by its attribute
            /// name, not by its property name.
            /// </summary>
            [XmlAttribute("T1R5C2")]

            /// <summary>
            /// сумма выплат в пользу застрахованных лиц, заключивших срочные трудовые договоры с 
            /// работодателем - физическим лицом, не являющимся индивидуальным предпринимателем, 
            /// для работы по совместительству, за работу по срочным трудовым договорам, 
            /// +сумма по договорам ГПХ, по которым физическими лицами выступают работники, состоящие 
            /// в трудовых отношениях с плательщиком. всего по общему тарифу
            /// </summary>
            public decimal Т1_Строка_4_гр_3 { get; set; }

            [XmlAttribute("I1")]

            /// <summary>
            /// сумма выплат в пользу застрахованных лиц, заключивших срочные трудовые договоры с 
            /// работодателем - физическим лицом, не являющимся индивидуальным предпринимателем, 
            /// для работы по совместительству, за работу по срочным трудовым договорам, 
            ///  +сумма по договорам ГПХ, по которым физическими лицами выступают работники, состоящие 
            /// в трудовых отношениях с плательщиком по общему тарифу
            /// </summary>
            public decimal Т1_Строка_4_гр_4 { get; set; }

            [XmlAttribute("I2")]

            /// <summary>
            /// сумма выплат в пользу застрахованных лиц, заключивших срочные трудовые договоры с 
            /// работодателем - физическим лицом, не являющимся индивидуальным предпринимателем, 
            /// для работы по совместительству, за работу по срочным трудовым договорам, 
            /// +сумма по договорам ГПХ, по которым физическими лицами выступают работники, состоящие 
            /// в трудовых отношениях с плательщиком по пониженному тарифу
            /// </summary>
            public decimal Т1_Строка_4_гр_5 { get; set; }

            [XmlAttribute("I3")]

            /// <summary>
            /// сумма выплат в пользу застрахованных лиц, заключивших срочные трудовые договоры с 
            /// работодателем - физическим лицом, не являющимся индивидуальным предпринимателем, 
            /// для работы по совместительству, за работу по срочным трудовым договорам, 
            /// +сумма по договорам ГПХ, по которым физическими лицами выступают работники, состоящие 
            /// в трудовых отношениях с плательщиком по повышенному тарифу
            /// </summary>
            public decimal Т1_Строка_4_гр_6 { get; set; }

            /// <summary>
            /// RATE_MIS here holds a contribution sum, while the same attribute name on F4DECODE
            /// rows holds the base tariff. Attribute names are local to their element, so the two
            /// never clash.
            /// </summary>
            [XmlAttribute("RATE_MIS")]
            /// <summary>
            /// Страховой взнос в виде разницы между начисленными страховыми взносами за 
            /// год за месяцы в течение календарного года, предшествующих му, за который представляется 
            /// расчет, и начисленными страховыми взносами
            /// </summary>
            public decimal Т1_Строка_5 { get; set; }

            /// <summary>
            /// RATE_DEC and RATE_INC are strings, so they go out only when set. Unlike the decimal
            /// rows around them, leaving them null removes the attribute entirely.
            /// </summary>
            [XmlAttribute("RATE_DEC")]
            public string Т1_Строка_6 { get; set; }

            [XmlAttribute("RATE_INC")]
            public string Т1_Строка_7 { get; set; }

            /// <summary>
            /// INC_DATE has no DataType, so XmlSerializer writes it as xs:dateTime with a time
            /// part, not as a bare date. It is a non-nullable value with no Specified switch, so it
            /// is always written. Left unset, it goes out as 0001-01-01T00:00:00.
            /// </summary>
            [XmlAttribute("INC_DATE")]
            public DateTime Т1_Строка_8 { get; set; }

            /// <summary>
            /// XmlElement on a list writes each payment as its own PAYM_ORDER element directly
            /// inside F4INFO, with no wrapper element. A null or empty list writes none, and list
            /// order becomes document order.
            /// </summary>
            [XmlElement("PAYM_ORDER")]
            public List<Платежи> Платеж { get; set; }

            /// <summary>
            /// Attributes go out in declaration order, but attribute order carries no meaning in
            /// XML, so the properties of this class can be reordered freely. Changing an
            /// XmlAttribute name, by contrast, changes the file the fund receives.
            /// </summary>
            [XmlAttribute("T7R1C1")]

            /// <summary>
            /// Раздел "Расчет расходов страхователя на цели обязательного социального страхования от 
            ///  несчастных случаев на производстве и профессиональных заболеваний"
            ///  Сумма расходов страхователя на цели ОСС в соответствии с приказом ФСС РФ от 31.10.2016 N 535 
            /// "Об утверждении Порядка расходования средств на цели обязательного социального страхования от 
            /// несчастных случаев на производстве и профессиональных заболеваний"
            /// </summary>
            public  decimal Т_2_Строка_1 {get; set;}

            [XmlAttribute("T7R41C1")]

            /// <summary>
            /// Сумма расходов страхователя на цели ОСС в соответствии с пунктом 6.1 приказа ФСС РФ от 31.10.2016 N 535
            /// "Об утверждении Порядка расходования средств на цели обязательного социального страхования от 
            /// несчастных случаев на производстве и профессиональных заболеваний"
            /// </summary>
            public decimal Т_2_Строка_1_1 { get; set; }

            /// <summary>
            /// The Т_2 properties map to T7R..C1 attributes. The T7 row number in the attribute is
            /// what ends up in the file, not the Строка/гр pair in the property name; here column 1
            /// of row 2 is T7R3C1.
            /// </summary>
            [XmlAttribute("T7R3C1")]

             /// <summary>
            /// стр.2 гр.1. Расходы страхователя на выплату страхового обеспечения по страховым случаям, 
            /// произошедшим вследствие нарушения им прав других работников на здоровые и безопасные условия труда 
            /// </summary>
            public decimal Т_2_Строка_2_гр1 { get; set; }

            [XmlAttribute("T7R5C1")]

            /// <summary>
            /// стр.2 гр.2. Расходы на санаторно-курортное лечение работников, занятых на работах с вредными
            /// и (или) опасными производственными факторами, и (или) работах, выполняемых в особых климатических условиях
            /// </summary>
            public decimal Т_2_Строка_2_гр2 { get; set; }

            [XmlAttribute("T7R6C1")]

            /// <summary>
            /// стр.2 гр.3. Расходы на проведение специальной оценки условий труда
            /// </summary>
            public decimal Т_2_Строка_2_гр3{ get; set; }



            [XmlAttribute("T7R7C1")]

            /// <summary>
            /// стр.2 гр.4. Расходы на пополнение финансового обеспечения предупредительных мер по
            /// сокращению производственного травматизма и профессиональных заболеваний работников, 
            /// у страхователей, в отношении которых реализуется механизм оплаты страхового тарифа с 
            /// учетом специальной оценки условий труда и показателей производственного травматизма и 
            /// профессиональных заболеваний работников
            /// </summary>
            public decimal Т_2_Строка_2_гр4 { get; set; }

            /// <summary>
            /// Stored as given; nothing in this class sums it. As an example of the rule in its
            /// summary, columns 1 to 4 of row 2 at 100, 200, 300 and 0, with row 7 at 50 and row 8
            /// at 0, give row 3 = 650.
            /// </summary>
            [XmlAttribute("T7R9C1")]

            /// <summary>
            /// стр.3. Расходы страхователя на предупредительные меры по сокращению производственного 
            /// травматизма и профзаболеваний работников во внебюджетный фонд ФСС РФ - всего
            /// стр.3=Сумма граф1-4 стр.2+7+8.
            /// </summary>
            public decimal Т_2_Строка_3 { get; set; }



            [XmlAttribute("T7R13C1")]

            /// <summary>
            /// стр.4. Расходы на предупредительные меры по сокращению производственного травматизма и 
            /// профессиональных заболеваний лиц, не являющихся страхователями по ОСС
            /// стр.4 Форма 4-ФСС =Сумма граф 1-4 стр.13 + 16 + 18 + 19 + 20
            /// </summary>
            public decimal Т_2_Строка_4 { get; set; }

            [XmlAttribute("T7R11C1")]

            /// <summary>
            /// стр.5 Форма 4-ФСС. Перечислено страхователем в счет уплаты страховых взносов на 
            /// обязательное социальное страхование от несчастных случаев на производстве и 
            /// профессиональных заболеваний в ФСС РФ
            /// </summary>
            public  decimal Т_2_Строка_5 { get; set; }

            /// <summary>
            /// As an example of the rule, row 3 at 650, row 4 at 100 and row 5 at 500 give 250. A
            /// negative result is written with a leading minus, and nothing in this class checks
            /// the relation.
            /// </summary>
            [XmlAttribute("T7R16C1")]

            /// <summary>
            /// Стр.6. Разница (стр.3 + стр.4 - стр.5). Расходы страхователя на предупредительные меры по 
            /// сокращению производственного травматизма и профессиональных заболеваний работников и лиц, 
            /// не являющихся застрахованными по обязательному социальному страхованию 
            /// от несчастных случаев на производстве и профессиональных заболеваний
            /// </summary>
            public decimal Т_2_Строка_6 { get; set; }

            [XmlAttribute("T7R17C61")]

            /// <summary>
            /// стр.7 формы 4-ФСС Фактически израсходовано страхователем по договорам на проведение массовых
            /// спортивных мероприятий, физкультурно-оздоровительных мероприятий, работы по содержанию детей в
            /// спортивно-оздоровительных лагерях
            /// </summary>
            

            public  decimal Т_2_Строка_7 { get; set; }

            [XmlAttribute("T7R18C1")]

            /// <summary>
            /// Форма 4-ФСС. Фактическая сумма расходов страхователя на обеспечение предупредительных мер по 
            /// сокращению производственного травматизма и профессиональных заболеваний работников 
            /// </summary>
            public decimal Т_2_Строка_9 { get; set; }

            [XmlAttribute("T7R39C1")]

            /// <summary>
            /// стр.11. Расходы страхователя на оплату страхователем обучения по оказанию первой помощи пострадавшим на 
            /// производстве за счет расходов на предупредительные в соответствии с приказом ФСС РФ от 03.06.2019 N 486 
            /// "Об утверждении Порядка оплаты страхователем обучения по оказанию первой помощи пострадавшим на производстве 
            /// за счет расходов на предупредительные меры по сокращению производственного травматизма и производственных 
            /// заболеваний работников"
            /// </summary>
            public  decimal Т_2_Строка_11 { get; set; }

            [XmlAttribute("T7R19C1")]

            /// <summary>
            /// стр.12 Форма 4-ФСС. Превышение (экономия) расходов страхователя на  предупредительные меры по 
            /// сокращению производственного травматизма и профессиональных заболеваний работников
            /// </summary>
            public  decimal Т_2_Строка_12 { get; set; }

            [XmlAttribute("T7R40C1")]

            /// <summary>
            /// стр.14 Форма 4-ФСС. Подлежит уплате в бюджет Фонда штрафов за нецелевое использование средств 
            /// страхователем на цели предупредительных мер
            /// </summary>
            public  decimal Т_2_Строка_14 { get; set; }

            [XmlAttribute("T7R42C1")]

            /// <summary>
            /// стр.14.1 Форма 4-ФСС. Подлежит уплате в бюджет Фонда штрафов за нецелевое использование средств 
            /// страхователем на цели обязательного социального страхования
            /// </summary>
            public  decimal T_2_Строка_14_1 { get; set; }

            /// <summary>
            /// Stored, not derived here. The sum given in the summary has to be formed by the
            /// caller before serialization.
            /// </summary>
            [XmlAttribute("T7R21C1")]

            /// <summary>
            /// стр.15 Форма 4-ФСС Расходы страхователя, непосредственно направленные на обеспечение предупредительных мер 
            /// по сокращению производственного травматизма и профессиональных заболеваний.
            /// стр.15 Форма 4-ФСС  =  Сумма граф 1-4 стр.17+21+22+24(гр.1→1)+33+36+39+40+41 
            /// </summary>
            public  decimal Т_2_Строка_15_гр1 { get; set; }

            [XmlAttribute("T7R23C1")]

            /// <summary>
            /// стр.15 гр.2 Форма 4-ФСС Медицинский контроль за состоянием здоровья работников страхователя
            /// </summary>
            public  decimal Т_2_Строка_15_гр2{ get; set; }

            [XmlAttribute("T7R24C1")]

            /// <summary>
            /// стр.15 гр.3 Форма 4-ФСС Информационное обеспечение страхователя и расходы на информирование работающих
            /// об условиях и охране труда
            /// </summary>
            public  decimal Т_2_Строка_15_гр3  { get; set; }

            [XmlAttribute("T7R25C1")]

            /// <summary>
            /// стр.15 гр.4 Форма 4-ФСС Обучение безопасным методам и приемам выполнения работ и обучение по охране труда
            /// работающих у страхователя
            /// </summary>
            public  decimal Т_2_Строка_15_гр4 { get; set; }

            [XmlAttribute("T7R27C1")]

            /// <summary>
            /// стр.16 гр.1 Форма 4-ФСС Расходы на уплату страховщику дополнительного тарифа
            /// </summary>
            public  decimal Т_2_Строка_16_гр1 { get; set; }

            [XmlAttribute("T7R29C1")]

            /// <summary>
            /// стр.16 гр.2 Форма 4-ФСС Предоставление и поддержка страхователем эффективной системы защиты жизни и здоровья работников
            /// страхователя, интересов их семей за пределами территории страхователя в соответствии с Постановлением Правительства РФ
            /// от 02.03.2000 N 183
            /// </summary>
            public  decimal Т_2_Строка_16_гр2 { get; set; }

            [XmlAttribute("T7R30C1")]

            /// <summary>
            /// стр.16 гр.3 Форма 4-ФСС Обеспечение выполнения требований по обязательному страхованию гражданской ответственности
            /// страхователей - эксплуатирующих организаций опасных производственных объектов в соответствии с Федеральным законом
            /// от 27.07.2010 N 225-ФЗ «Об обязательном страховании гражданской ответственности владельца опасного производственного
            /// объекта за причинение вреда в результате аварии на опасном производственном объекте»
            /// </summary>
            public  decimal Т_2_Строка_16_гр3 { get; set; }

            [XmlAttribute("T7R31C1")]

            /// <summary>
            /// стр.16 гр.4 Форма 4-ФСС Иные расходы связанные с предупредительными мерами, не отнесенные к расходам
            /// на предупредительные меры по сокращению производственного травматизма и профессиональных
            /// заболеваний работников в рамках основных видов экономической деятельности страхователя
            /// </summary>
            public  decimal Т_2_Строка_16_гр4 { get; set; }

            [XmlAttribute("T7R38C1")]

            /// <summary>
            /// стр.17 Форма 4-ФСС Фактически направлено страхователем на финансирование расходов на санаторно-курортное лечение 
            /// работников страхователя, занятых на работах с вредными и (или) опасными производственными факторами, и 
            /// (или) работах, выполняемых в особых климатических условиях, и их дополнительное профессиональное образование
            /// </summary>
            public  decimal Т_2_Строка_17 { get; set; }

            [XmlAttribute("T7R34C1")]

            /// <summary>
            /// стр.19 Форма 4-ФСС  Работники, у которых выявлены медицинские противопоказания к работе по профессии
            /// </summary>
            public decimal Т_2_Строка_19 { get; set; }

            [XmlAttribute("T7R35C1")]

            /// <summary>
            /// стр.20 Форма 4-ФСС Работники, проходившие подготовку и получившие дополнительное профессиональное образование
            /// за счет расходов на предупредительные меры
            /// </summary>
            
            public  decimal Т_2_Строка_20 { get; set; }

            /// <summary>
            /// Column 1 of table 3 is a string and column 2 a decimal. A null column 1 drops its
            /// attribute, while column 2 is always written, as 0 when unset. Text in column 1 is
            /// passed through without any check that it is a number.
            /// </summary>
            [XmlAttribute("T6R3C1")]


            /// <summary>
            /// стр.1 гр.1. Таблицы 3. Расчетная сумма страховых выплат с 1-го до 3-го дня временной нетрудоспособности
            /// по повреждению здоровья в связи с наступлением страхового случая в текущем году всего
            /// </summary>
            public string Т_3_Строка_1_гр1 { get; set; }

            [XmlAttribute("T6R3C2")]

            /// <summary>
            /// стр.1 гр.2. Таблицы 3. Размер страхового обеспечения с 1-го до 3-го дня временной нетрудоспособности по
            /// повреждению здоровья в связи с наступлением страхового случая в текущем году всего 
             /// </summary>
            public decimal Т_3_Строка_1_гр2 { get; set; }


            [XmlAttribute("T6R13C1")]

            /// <summary>
            /// стр.2 гр.1 Таблицы 3. Расчетная сумма страхового обеспечения, назначенного за текущий год во всех отделениях 
            /// страхователя, учтенного при расчете страхового тарифа (работник не получил страховое обеспечение в текущем году)
            /// </summary>
            public string Т_3_Строка_2_гр1 { get; set; }

            [XmlAttribute("T6R13C2")]

            /// <summary>
            /// стр.2 гр.2. Таблицы 3. Размер страхового обеспечения, назначенного за текущий год во всех отделениях страхователя, 
            /// учтенного при расчете страхового тарифа
            /// </summary>
            public decimal Т_3_Строка_2_гр2 { get; set; }

            [XmlAttribute("T6R4C1")]

            /// <summary>
            /// стр.3 гр.1 Таблицы 3. Расчетная сумма фактических расходов страхователя в связи с наступлением страховых 
            /// случаев (без суммы фактических выплат страхового обеспечения)  
            /// </summary>
            public string Т_3_Строка_3_гр1 { get; set; }

            [XmlAttribute("T6R4C2")]

            /// <summary>
            /// стр.3 гр.2 Таблицы 3. Сумма фактических расходов страхователя в связи с наступлением страховых случаев (без суммы 
            /// фактических выплат страхового обеспечения) 
            /// </summary>
            public decimal Т_3_Строка_3_гр2 { get; set; }

            [XmlAttribute("T6R8C1")]

            /// <summary>
            /// стр.4 гр.1 Таблицы 3 Расчетная сумма страхового обеспечения, назначенного за текущий год во всех отделениях 
            /// страхователя по страховым случаям, произошедшим в прошедших годах в филиалах 
            /// страхователя, не учтенная при расчете страхового тарифа
            /// </summary>
            public string Т_3_Строка_4_гр1 { get; set; }

            [XmlAttribute("T6R8C2")]

            /// <summary>
            /// стр.4 гр.2 Таблицы 3 Размер страхового обеспечения, назначенного за текущий год во всех отделениях 
            /// страхователя по страховым случаям, произошедшим в прошедших годах в филиалах 
            /// страхователя, не учтенный при расчете страхового тарифа
            /// </summary>
            public decimal Т_3_Строка_4_гр2 { get; set; }

            [XmlAttribute("T6R14C1")]

            /// <summary>
            /// стр.5 гр.1 Таблицы 3. Расчетная сумма фактически назначенного по страховым случаям в подразделениях страхователя, 
            /// зарегистрированного в других субъектах РФ, возмещенная из средств ФСС РФ в текущем году 
            /// </summary>
            public string Т_3_Строка_5_гр1  { get; set; }

            [XmlAttribute("T6R14C2")]

            /// <summary>
            /// стр.5 гр.2 Таблицы 3. Размер фактически назначенного по страховым случаям в подразделениях страхователя, 
            /// зарегистрированного в других субъектах РФ, возмещенного из средств ФСС РФ в текущем году
            /// </summary>
            public decimal Т_3_Строка_5_гр2 { get; set; }

            [XmlAttribute("T6R9C1")]

            /// <summary>
            /// стр.6 гр.1 Таблицы 3. Расчетная сумма фактических расходов страхователя в связи с наступлением страхового случая  
            /// (без суммы фактических выплат страхового обеспечения) из ст.3, но произошедшим в прошедших годах в филиалах 
            /// страхователя,  не учтенным при расчете страхового тарифа плательщика в данном году
            /// </summary>
            public string Т_3_Строка_6_гр1 { get; set; }

            [XmlAttribute("T6R9C2")]

            /// <summary>
            /// стр.6 гр.2 Таблицы 3. Сумма фактических расходов страхователя в связи с наступлением страхового случая  
            /// (без суммы фактических выплат страхового обеспечения) из ст.3, но произошедшим в прошедших годах в филиалах 
            /// страхователя, не учтенным при расчете страхового тарифа плательщика в данном году
            /// </summary>
            public  decimal Т_3_Строка_6_гр2 { get; set; }

            [XmlAttribute("T6R5C1")]

            /// <summary>
            /// стр.7 гр.1 Таблицы 3. Расчетная сумма (усредненная) страхового обеспечения, не назначенного в прошлом году страхователем, 
            /// но назначенного в истекшем году по регрессным перерасчетам РУ ФСС РФ
            /// </summary>
            public  string Т_3_Строка_7_гр1 { get; set; }

            [XmlAttribute("T6R5C2")]

            /// <summary>
            /// стр.7 гр.2 Таблицы 3. Размер (усредненный) страхового обеспечения, не назначенного в прошлом году страхователем, 
            /// но учтенного в истекшем году по регрессным пересчетам РУ ФСС РФ
            /// </summary>
            public decimal Т_3_Строка_7_гр2 { get; set; }

            [XmlAttribute("T6R6C1")]

            /// <summary>
            /// стр.8 гр.1 Таблицы 3. Расчетная сумма страхового обеспечения, назначенного за текущий год по страховым случаям прошлых лет, 
            /// не учтенного в расчете страхового тарифа ни в одном отделении страхователя, и возмещенная из средств ФСС РФ
            /// </summary>
            public  string Т_3_Строка_8_гр1 { get; set; }

            [XmlAttribute("T6R6C2")]

            /// <summary>
            /// стр.8 гр.2 Таблицы 3. Размер страхового обеспечения, назначенного за текущий год по страховым случаям прошлых лет, 
            /// не учтенного в расчете страхового тарифа ни в одном отделении страхователя, и возмещенный из средств ФСС РФ
            /// </summary>
            public  decimal Т_3_Строка_8_гр2 { get; set; }

            /// <summary>
            /// Only a C2 attribute exists for this row, so it carries no string column 1 partner.
            /// </summary>
            [XmlAttribute("T6R10C2")]

            /// <summary>
            /// стр.9 Таблицы 3. Фактические расходы страхователя на оплату работы по совместительству по состоянию на 1 октября  
            /// отчетного года
            /// </summary>
            public  decimal Т_3_Строка_9 { get; set; }

            [XmlAttribute("T6R11C2")]

            /// <summary>
            /// стр.11 Таблицы 3. Фактические расходы страхователя на выплаты в счет перерахованной в бюджет Фонда суммы 
            /// экономии на предупредительных мерах за текущий расчетный период за предыдущий отчетный период за минусом 
            /// суммы страховых выплат (с учетом регрессов)
            /// </summary>
            public decimal Т_3_Строка_11 { get; set; }

            /// <summary>
            /// M1, M2, M3 and M5 are strings. Each one is written only when not null, and its text
            /// goes out exactly as set.
            /// </summary>
            [XmlAttribute("M1")]

            /// <summary>
            /// Информация об отражении в отчетности расчетного (отчетного) периода страховых взносов, выплачиваемых иностранцам
            ///  и (или) физическим лицам, в трудовых отношениях с которыми состоял страхователь, а также лицам, заключившим договоры
            /// гражданско-правового характера, по которым страхователь является страхователем в течении календарного
            /// года, предшествующего расчетному (отчетному) периоду 
            /// </summary>
            public  string Т_4_Строка_1 { get; set; }

            [XmlAttribute("M2")]

            /// <summary>
            /// Информация об отражении в отчетности расчетного (отчетного) периода страховых взносов, выплачиваемых иностранцам
            /// и (или) физическим лицам, в трудовых отношениях с которыми состоял страхователь, а также лицам, заключившим договоры
            /// гражданско-правового характера, по которым страхователь является страхователем в расчетном (отчетном) периоде
            /// </summary>
            public  string Т_4_Строка_2 { get; set; }

            [XmlAttribute("M3")]

            /// <summary>
            /// Информация об отражении в отчетности расчетного (отчетного) периода страховых взносов, выплачиваемых иностранцам
            /// и (или) лицам без гражданства, временно пребывающим и временно проживающим в Российской Федерации, не работающим по
            /// трудовым договорам и не занятым на основании гражданско-правовых договоров
            /// </summary>
            public  string Т_4_Строка_3 { get; set; }

            [XmlAttribute("M5")]

            /// <summary>
            /// Информация об отражении в отчетности расчетного (отчетного) периода страховых взносов, выплачиваемых иностранцам
            /// и (или) физическим лицам, в трудовых отношениях с которыми состоял страхователь, а также лицам, заключившим договоры
            /// гражданско-правового характера, по которым страхователь является страхователем, учтенных при формировании
            /// страхового тарифа (с целью коррекции)
            /// </summary>
            public  string Т_4_Строка_5 { get; set; }

            /// <summary>
            /// The ATT_ and MED_ columns are strings, so a null one omits its attribute instead of
            /// writing 0.
            /// </summary>
            [XmlAttribute("ATT_C1")]

            /// <summary>
            /// графа 3 Расчет страховых взносов к уплате в Фонд социального страхования Российской Федерации и страхового 
            /// тарифа, представляемый страхователями, указанными в пункте 5 приложения N 1 к Порядку
            /// </summary>
            public string Т_5_Строка_1_гр3 { get; set; }

            [XmlAttribute("ATT_C2")]

            /// <summary>
            /// графа 4 Расчет страховых взносов к уплате в Фонд социального страхования Российской Федерации и страхового 
            /// тарифа, представляемый страхователями, указанными в пункте 5 приложения N 1 к Порядку
            /// </summary>
            public string Т_5_Строка_1_гр4 { get; set; }

            [XmlAttribute("ATT_CL3")]

            /// <summary>
            /// графа 5 Расчет страховых взносов к уплате в Фонд социального страхования Российской Федерации и страхового 
            /// тарифа, представляемый страхователями, указанными в пункте 5 приложения N 1 к Порядку
            /// </summary>
            public string Т_5_Строка_1_гр5 { get; set; }

            [XmlAttribute("ATT_CL4")]

            /// <summary>
            /// графа 6 Расчет страховых взносов к уплате в Фонд социального страхования Российской Федерации и страхового 
            /// тарифа, представляемый страхователями, указанными в пункте 5 приложения N 1 к Порядку
            /// </summary>
            public string Т_5_Строка_1_гр6 { get; set; }

            [XmlAttribute("MED_C1")]

            /// <summary>
            /// графа 7 Расчет страховых взносов к уплате в Фонд социального страхования Российской Федерации и страхового 
            /// тарифа, представляемый страхователями, указанными в пункте 5 приложения N 1 к Порядку
            /// </summary>
            public string Т_5_Строка_2_гр7 { get; set; }

            [XmlAttribute("MED_C2")]

            /// <summary>
            /// графа 8 Расчет страховых взносов к уплате в Фонд социального страхования Российской Федерации и страхового 
            /// тарифа, представляемый страхователями, указанными в пункте 5 приложения N 1 к Порядку
            /// </summary>
            public string Т_5_Строка_2_гр8 { get; set; }


            /// <summary>
            /// Nested type that reaches the XML only through the Платеж list. Each payment becomes
            /// a PAYM_ORDER element carrying NUM, DT and SUM attributes.
            /// </summary>
            public class Платежи : BaseXmlObject
            {
                /// <summary>
                /// A string keeps the order number exactly as typed, leading zeros included, and
                /// null omits NUM.
                /// </summary>
                [XmlAttribute("NUM")]

                /// <summary>
                ///  № платежного поручения
                /// </summary>
                public string Номер_Платежа { get; set; }

                /// <summary>
                /// DT follows the same rule as INC_DATE. It is always written as xs:dateTime with a
                /// time part, and it reads 0001-01-01T00:00:00 when never set.
                /// </summary>
                [XmlAttribute("DT")]

                /// <summary>
                /// Дата списания
                /// </summary>
                public DateTime Дата_Платежа { get; set; }

                /// <summary>
                /// XmlSerializer writes decimals through XmlConvert, so the separator is always a
                /// dot whatever the thread culture. The scale of the value is kept: 1500.50m goes
                /// out as 1500.50, and 1500.5m goes out as 1500.5.
                /// </summary>
                [XmlAttribute("SUM")]

                /// <summary>
                /// Сумма
                /// </summary>
                public decimal Сумма_Платежа { get; set; }
            }
        }

        /// <summary>
        /// Each item of Таб_1_1 becomes one F4DOGOV element under F4REPORT, in list order. All
        /// decimal columns are always written, since there are no Specified flags to drop the zero
        /// ones.
        /// </summary>
        public class Таблица_1_1 : BaseXmlObject
        {
            [XmlAttribute("REG_NUM_P")]

            /// <summary>
            /// Графа 2 - Регистрационный номер страхователя в ФСС РФ
            /// </summary>
            public string Т1_1_Графа2 { get; set; }

            [XmlAttribute("INN_P")]

            /// <summary>
            /// Графа 3 - ИНН страхователя
            /// </summary>
            public string Т1_1_Графа3 { get; set; }

            [XmlAttribute("OKVED_P")]

            /// <summary>
            /// Графа 4 - Код по ОКВЭД 
            /// </summary>
            public string Т1_1_Графа4 { get; set; }

            /// <summary>
            /// WRK_P is kept as a string, so it is written as given when not null and omitted when
            /// null.
            /// </summary>
            [XmlAttribute("WRK_P")]

            /// <summary>
            /// Графа 5 - Среднесписочная численность работников за отчетный период
            /// </summary>
            public string Т1_1_Графа5 { get; set; }

            [XmlAttribute("FOT_P")]

            /// <summary>
            /// Графа 6 - Сумма выплат и иных вознаграждений, начисленных в пользу работников, с которых начисляются страховые взносы по договору
            /// </summary>
            public decimal Т1_1_Графа6 { get; set; }

            [XmlAttribute("FOTINV_P")]

            /// <summary>
            /// Графа 7 - Сумма выплат и иных вознаграждений, начисленных в пользу работников, указанных в графе 6, являющихся инвалидами
            /// </summary>
            public decimal Т1_1_Графа7 { get; set; }

            /// <summary>
            /// C1 to C3 and I1 to I3 reuse names that also appear on F4INFO and on F4DECODE rows.
            /// Attributes are scoped to their element, so the meanings do not mix.
            /// </summary>
            [XmlAttribute("C1")]

            /// <summary>
            /// Графа 8 - Сумма начисленных страховых взносов по общему тарифу по договору
            /// </summary>
            public decimal Т1_1_Графа8 { get; set; }

            [XmlAttribute("I1")]

            /// <summary>
            /// Графа 9 - Сумма начисленных страховых взносов по общему тарифу по работникам - инвалидам, указанным в графе 7
            /// </summary>
            public decimal Т1_1_Графа9 { get; set; }

            [XmlAttribute("C2")]

            /// <summary>
            /// Графа 10 - Сумма начисленных страховых взносов по пониженному тарифу по договору
            /// </summary>
            public decimal Т1_1_Графа10 { get; set; }

            [XmlAttribute("I2")]

            /// <summary>
            /// Графа 11 - Сумма начисленных страховых взносов по пониженному тарифу по работникам - инвалидам, указанным в графе 7
            /// </summary>
            public decimal Т1_1_Графа11 { get; set; }

            [XmlAttribute("C3")]

            /// <summary>
            /// Графа 12 - Сумма начисленных страховых взносов по повышенному тарифу по договору
            /// </summary>
            public decimal Т1_1_Графа12 { get; set; }

            [XmlAttribute("I3")]

            /// <summary>
            /// Графа 13 - Сумма начисленных страховых взносов по повышенному тарифу по работникам - инвалидам, указанным в графе 7
            /// </summary>
            public decimal Т1_1_Графа13 { get; set; }

            [XmlAttribute("RATE_MIS_P")]

            /// <summary>
            /// Графа 14 - Сумма доначисленных (начисленных) страховых взносов в виде разницы между начисленными суммами страховых взносов
            /// за календарный год за месяцы, предшествующие периоду, за который представляется расчет, и начисленными страховыми взносами.
            /// </summary>
            public decimal Т1_1_Графа14 { get; set; }

            /// <summary>
            /// Stored, not computed. As an example of the rule, graf 8 = 1000, graf 10 = 200, graf
            /// 12 = 50 and graf 14 = -30 give 1220. Columns 9, 11 and 13 are not part of the sum.
            /// </summary>
            [XmlAttribute("MIS_ALL_P")]

            /// <summary>
            /// Графа 15 - Сумма страховых взносов к уплате; графа 15 = графа 8 + графа 10 + графа 12 + графа 14
            /// </summary>
            public decimal Т1_1_Графа15{ get; set; }
        }

        /// <summary>
        /// Справочник кодов по ОКВЭД и соответствующих им классов профессионального риска
        /// </summary>
        public class СКЕ : BaseXmlObject
        {
            /// <summary>
            /// Графа 2 - код по ОКВЭД
            /// </summary>
            [XmlAttribute("OKVED")]
            public string Графа_2 { get; set; }

            /// <summary>
            /// Графа 3 - класс профессионального риска
            /// </summary>
            [XmlAttribute("ID_RISC")]
            public string Графа_3 { get; set; }

            /// <summary>
            /// Графа 4 - Основной страховой тариф (в процентах)
            /// </summary>
            [XmlAttribute("RATE_MIS")]
            public decimal Графа_4 { get; set; }

            /// <summary>
            /// Графа 5 - Страховой тариф может быть дифференцирован в соответствии с п.2 статьи 22 Закона от 
            /// 24.07.1998 №125-ФЗ "Об обязательном социальном страховании от несчастных случаев на производстве и 
            /// профессиональных заболеваний"
            /// </summary>
            [XmlAttribute("RATE_DEC")]
            public string Графа_5 { get; set; }

            /// <summary>
            /// Графа 6 - Страховой тариф может быть увеличен в соответствии с п.3 статьи 22 Закона от 
            /// 24.07.1998 №125-ФЗ "Об обязательном социальном страховании от несчастных случаев на производстве и 
            /// профессиональных заболеваний"
            /// </summary>
            [XmlAttribute("RATE_INC")]
            public string Графа_6 { get; set; }

            /// <summary>
            /// Графа 7 - Сумма выплат и иных вознаграждений, начисленных в пользу работников, с которых начисляются страховые взносы по договору
            /// </summary>
            [XmlAttribute("FOT")]
            public decimal Графа_7 { get; set; }

            /// <summary>
            /// Графа 8 - Сумма начисленных страховых взносов по общему тарифу по договору
            /// </summary>
            [XmlAttribute("C1")]
            public decimal Графа_8 { get; set; }

            /// <summary>
            /// Графа 9 - Сумма начисленных страховых взносов по пониженному тарифу по договору
            /// </summary>
            [XmlAttribute("C2")]
            public decimal Графа_9 { get; set; }

            /// <summary>
            /// Графа 10 - Сумма начисленных страховых взносов по повышенному тарифу по договору
            /// </summary>
            [XmlAttribute("C3")]
            public decimal Графа_10 { get; set; }

            /// <summary>
            /// Графа 11 - Сумма выплат и иных вознаграждений, начисленных в пользу указанных в графе 6, являющихся инвалидами
            /// </summary>
            [XmlAttribute("FOTINV")]
            public decimal Графа_11 { get; set; }

            /// <summary>
            /// Графа 12 - Сумма начисленных страховых взносов по общему тарифу по работникам - инвалидам, указанным в графе 7
            /// </summary>
            [XmlAttribute("I1")]
            public decimal Графа_12 { get; set; }

            /// <summary>
            /// Графа 13 - Сумма начисленных страховых взносов по пониженному тарифу по работникам - инвалидам, указанным в графе 7
            /// </summary>
            [XmlAttribute("I2")]
            public decimal Графа_13 { get; set; }

            /// <summary>
            /// Графа 14 - Сумма начисленных страховых взносов по повышенному тарифу по работникам - инвалидам, указанным в графе 7
            /// </summary>
            [XmlAttribute("I3")]
            public decimal Графа_14 { get; set; }

            /// <summary>
            /// Графа 15 - Сумма доначисленных (начисленных) страховых взносов в виде разницы между начисленными суммами страховых взносов за
            /// календарный год за месяцы, предшествующие периоду, за который представляется расчет, и начисленными страховыми взносами.
            /// </summary>
            [XmlAttribute("NC")]
            public decimal Графа_15 { get; set; }

            /// <summary>
            /// Графа 16 - Сумма страховых взносов к уплате; графа 16 = графа 8 + графа 9 + графа 10 + графа 15
            /// </summary>
            [XmlAttribute("RECKON")]
            public decimal Графа_16 { get; set; }
        }


    }
}
