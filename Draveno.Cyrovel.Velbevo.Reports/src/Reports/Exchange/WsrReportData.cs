using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Draveno.Cyrovel.Velbevo.Reports.Reports.Exchange
{
    /// <summary>
    /// Данные из WsrReport. Данные этой сущности используются при получении данных на клиенте,
    /// так как в этом случае ненужен доступ к ЗЧ.
    /// </summary>
    [Serializable]
    public class WsrReportData
    {
        public WsrReportData()
        {
            Title = new Dictionary<string, string>();
            Sections = new Dictionary<int, List<WsrReportRowData>>();
        }

        public WsrReportData(WsrReport report) : this()
        {
            // Throws when the report's period number is invalid, before anything is copied.
            report.ValidatePeriodNumberOrThrow(report.PeriodNumber);

            this.Code = report.Code;
            this.Shifr = report.Shifr;
            this.Version = report.Version;
            this.Year = report.Year;
            this.PeriodNumber = report.PeriodNumber;

            foreach (var titleitem in report.TitleItems)
            {
                // Add throws on a duplicate title name or a null name.
                Title.Add(titleitem.Name, titleitem.Value);
            }

            foreach (var section in report.Sections)
            {
                var sectionRowList = new List<WsrReportRowData>();
                // Add throws when two sections share a code.
                Sections.Add(section.Code, sectionRowList);
                // Flattens the nested row collections of a section into one list, keeping their
                // order.
                sectionRowList.AddRange(section.Rows.SelectMany(secRows => secRows, (secRows, wsrSectionRow) => new WsrReportRowData(wsrSectionRow)));
            }
        }

        /// <summary>
        /// Код формы отчета
        /// </summary>
        public long Code { get; set; }
        /// <summary>
        /// Альтернативное обозначение формы
        /// </summary>
        public string Shifr { get; set; }
        /// <summary>
        /// Версия формы отчета
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// Отчетный год
        /// </summary>
        public int Year { get; set; }
        /// <summary>
        /// Отчетый период
        /// </summary>
        public int PeriodNumber { get; set; }

        /// <summary>
        /// Титульная часть отчета
        /// Key - поле title
        /// Value - поле value у title
        /// </summary>
        public Dictionary<string, string> Title { get; set; }

        /// <summary>
        /// Таблицы
        /// Key - Код таблицы
        /// Value - Строки таблицы
        /// </summary>
        public Dictionary<int, List<WsrReportRowData>> Sections { get; set; }


        /// <summary>
        /// Создание имени файла для данного отчета
        /// </summary>
        /// <param name="okud">Определитель формы представления отчетности.</param>
        /// <param name="idf">Идентификатор формы представления в ЕХД.</param>
        /// <param name="periodType">Идентификатор периодичности представления отчетности.</param>
        /// <param name="okpo">ОКПО</param>
        /// <param name="additionalValues">Словарь дополнительных значений для имени файла. Ключ - имя поля из титула, значение - само значение</param>
        /// <returns></returns>
        public string CreateFileName(int okud, int idf, int periodType, string okpo, Dictionary<string,string> additionalValues)
        {
            var result = new StringBuilder();
            result.AppendFormat("{0:0000000}",okud);
            result.AppendFormat("_{0:000}", idf);
            result.AppendFormat("_{0:000}", periodType);
            result.AppendFormat("_{0}", Reports.Okpo.Normalize(okpo));
            // The period block is the period type and the number as two digits each. For example,
            // type 12 and period 3 give "1203".
            result.AppendFormat("_{0}_{1:00}{2:00}", Year, periodType, PeriodNumber);

            // Extra values follow the order of the title entries, not the order of the dictionary.
            // Only keys present in both are written. A null value adds only "_".
            if (additionalValues != null && additionalValues.Count > 0)
            {
                foreach (KeyValuePair<string, string> titleElement in Title)
                {
                    if (additionalValues.ContainsKey(titleElement.Key))
                    {
                        string regNumber;
                        additionalValues.TryGetValue(titleElement.Key, out regNumber);
                        result.Append("_" + regNumber);
                    }
                }
            }
            return result.ToString();
        }

    }
}
