/*
 * Serves as the base class for validators that check an accounting report declaration of type
 * NO_BUHOTCH_1_105_00_05_05_01 before it is analysed. The nested Ошибка class holds the shared
 * message texts, and each one names the declaration element that was found empty. Subclasses
 * implement Validate, which decides which elements to inspect and which messages to return.
 * GetError is a helper they can use to turn the collected message text into one report headed by
 * the declaration's reporting year.
 */
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using System;
using System.Collections.Generic;

namespace FinancialAnalysis.LogicLayer.Shared
{
    internal abstract class NO_BUHOTCH_Validator
    {
        #region Члены класса NO_BUHOTCH_Validator

        /// <summary>
        /// Holds the catalogue of messages shared by all subclasses. Each entry is a ready-to-show
        /// Russian message saying that an element was not filled in, followed by the element's path
        /// inside the declaration. Regions group the entries by report section.
        /// </summary>
        protected static class Ошибка
        {
            #region Общие

            /// <summary>
            /// Applies to the whole declaration rather than to one report form.
            /// </summary>
            public static string ОКВЭДОтсутствует               = "Не заполнен элемент ОКВЭД"; 

            #endregion

            #region Бухгалтенский Баланс

            /// <summary>
            /// Messages for the balance sheet follow the element nesting Файл.Баланс, then Актив or
            /// Пассив, then a section, then a numbered line. A validator can therefore report the
            /// shallowest element that was found missing instead of every line under it.
            /// </summary>
            public static string БалансОтсутствут               = "Не заполнен элемент Файл.Баланс";

            public static string АктивОтстутствует              = "Не заполнен элемент Файл.Баланс.Актив";
            public static string Строка1600Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.Строка1600";

            /// <summary>
            /// Non-current assets section and its lines.
            /// </summary>
            public static string ВнеоборотныеАктивыОтстутствует = "Не заполнен элемент Файл.Баланс.Актив.ВнеоборотныеАктивы";
            public static string Строка1100Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ВнеоборотныеАктивы.Строка1100";
            public static string Строка1120Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ВнеоборотныеАктивы.Строка1120";
            public static string Строка1110Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ВнеоборотныеАктивы.Строка1110";
            public static string Строка1150Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ВнеоборотныеАктивы.Строка1150";

            /// <summary>
            /// Current assets section and its lines.
            /// </summary>
            public static string ОборотныеАктивыОтстутствует    = "Не заполнен элемент Файл.Баланс.Актив.ОборотныеАктивы";
            public static string Строка1200Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ОборотныеАктивы.Строка1200";
            public static string Строка1210Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ОборотныеАктивы.Строка1210";
            public static string Строка1220Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ОборотныеАктивы.Строка1220";
            public static string Строка1230Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ОборотныеАктивы.Строка1230";
            public static string Строка1240Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ОборотныеАктивы.Строка1240";
            public static string Строка1250Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ОборотныеАктивы.Строка1250";
            public static string Строка1260Отстутствует         = "Не заполнен элемент Файл.Баланс.Актив.ОборотныеАктивы.Строка1260";

            public static string ПассивОтстутствует             = "Не заполнен элемент Файл.Баланс.Пассив";
            public static string Строка1300Отстутствует         = "Не заполнен элемент Файл.Баланс.Пассив.Строка1300";
            public static string Строка1700Отстутствует         = "Не заполнен элемент Файл.Баланс.Пассив.Строка1700";

            public static string Строка1310тстутствует          = "Файл.Баланс.Пассив.Строка1310";

            public static string ДолгосрочныеОбязательстваОтстутствует
                                                                = "Не заполнен элемент Файл.Баланс.Пассив.ДолгосрочныеОбязательства";
            public static string Строка1400Отстутствует         = "Не заполнен элемент Файл.Баланс.Пассив.ДолгосрочныеОбязательства.Строка1400";
            
            public static string КраткосрочныеОбязательстваОтстутствует
                                                                = "Не заполнен элемент Файл.Баланс.Пассив.КраткосрочныеОбязательства";
            public static string Строка1500Отстутствует         = "Не заполнен элемент Файл.Баланс.Пассив.КраткосрочныеОбязательства.Строка1500";
            public static string Строка1520Отстутствует         = "Не заполнен элемент Файл.Баланс.Пассив.КраткосрочныеОбязательства.Строка1520";
            public static string Строка1530Отстутствует         = "Не заполнен элемент Файл.Баланс.Пассив.КраткосрочныеОбязательства.Строка1530";
            public static string Строка1510Отстутствует         = "Не заполнен элемент Файл.Баланс.Пассив.КраткосрочныеОбязательства.Строка1510";
            public static string Строка1550Отстутствует         = "Не заполнен элемент Файл.Баланс.Пассив.КраткосрочныеОбязательства.Строка1550";
            public static string Строка1540Отстутствует         = "Не заполнен элемент Файл.Баланс.Пассив.КраткосрочныеОбязательства.Строка1540";

            #endregion

            #region Отчет о финансовых результатах

            /// <summary>
            /// Messages for the profit and loss report, whose elements sit under Файл.ПрибУб.
            /// </summary>
            public static string ОтчетФорма2Отсутствут          = "Не заполнен элемент Файл.ПрибУб";
            public static string Строка2100Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Строка2100";
            public static string Строка2110Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Строка2110";
            public static string Строка2200Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Строка2200";
            public static string Строка2300Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Cтрока2300";
            public static string Строка2120Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Cтрока2120";
            public static string Строка2210Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Cтрока2210";
            public static string Строка2220Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Cтрока2220";
            public static string Строка2310Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Cтрока2310";
            public static string Строка2320Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Cтрока2320";
            public static string Строка2330Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Cтрока2330";
            public static string Cтрока2340Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Cтрока2340";
            public static string Строка2350Отстутствует         = "Не заполнен элемент Файл.ПрибУб.Cтрока2350";
            public static string Строка2400Отстутствует         = "Не заполнен элемент Файл.ПрибУб.строка2400";
            public static string Строка2410Отстутствует         = "Не заполнен элемент Файл.ПрибУб.строка2410";
            public static string Строка2430Отстутствует         = "Не заполнен элемент Файл.ПрибУб.строка2430";
            public static string Строка2450Отстутствует         = "Не заполнен элемент Файл.ПрибУб.строка2450";
            public static string Строка2460Отстутствует         = "Не заполнен элемент Файл.ПрибУб.строка2460";

            #endregion
        }
        #endregion
        #region Члены класса NO_BUHOTCH_Validator

        /// <summary>
        /// Each implementation returns the messages for one declaration, and which elements it
        /// checks is its own choice.
        /// </summary>
        public abstract IEnumerable<string> Validate(NO_BUHOTCH_1_105_00_05_05_01 declaration);

        /// <summary>
        /// Builds a single message from a header, a line break and the accumulated errors text. For
        /// example, with ОтчетныйГод 2015 and errors holding two message lines, the result is the
        /// header "В декларации за 2015 год обнаружены ошибки:", a newline, then both lines. If
        /// errors is empty, only the header and the newline remain. A null declaration or a null
        /// errors builder causes a NullReferenceException.
        /// </summary>
        protected string GetError(NO_BUHOTCH_1_105_00_05_05_01 declaration, System.Text.StringBuilder errors)
        {
            // Environment.NewLine depends on the platform, for example "\r\n" on Windows, so the
            // line breaks match the host system.
            return String.Format("В декларации за {0} год обнаружены ошибки:{1}{2}"
                               , declaration.ОтчетныйГод
                               , Environment.NewLine
                               , errors.ToString());
        }
        #endregion
    }
}
