/*
 * Describes a template section by its code, its column and row counts and per-code column and row
 * hashes, with Json.NET attributes setting the JSON property names. GetDiffDescription compares
 * the section with a reference section and returns a message for the first difference, or an empty
 * string if it finds none. It pairs columns and rows by code through the two lookup methods.
 */
using System;
using Newtonsoft.Json;
using System.Text;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates.Exchange
{
    public class WsrtTemplateSectionHash
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("collCount")]
        public int CollCount { get; set; }

        [JsonProperty("rowCount")]
        public int RowCount { get; set; }

        [JsonProperty("columns")]
        public WsrtTemplateColumnHash[] Columns { get; set; }

        [JsonProperty("rows")]
        public WsrtTemplateRowHash[] Rows { get; set; }

        private const string CountDiffMsg = "Ошибка в блоке sections.\r\nКоличество колонок и строк в разделе не совпадает с количеством колонок и строк в соответствующем разделе.";

        /// <summary>
        /// Linear search returning the first column with an equal code, or null when there is none;
        /// GetRowByCode does the same for rows.
        /// </summary>
        public WsrtTemplateColumnHash GetColumnByCode(string code)
        {
            foreach (var col in Columns)
            {
                if (col.Code == code)
                {
                    return col;
                }
            }
            return null;
        }

        public WsrtTemplateRowHash GetRowByCode(string code)
        {
            foreach (var row in Rows)
            {
                if (row.Code == code)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first finding: column count, row count, then
        /// each column and each row by code. For example, 12 columns against a reference of 10
        /// yields the count message, then a line reporting 2 extra columns in this section.
        /// </summary>
        public string GetDiffDescription(WsrtTemplateSectionHash etalon)
        {
            var sb = new StringBuilder();
            if (this.CollCount != etalon.CollCount)
            {
                sb.AppendLine(CountDiffMsg);
                if (this.CollCount > etalon.CollCount)
                {
                    sb.AppendFormat("Количество лишних колонок в разделе {0} - {1}", Code, this.CollCount - etalon.CollCount);
                }
                else
                {
                    sb.AppendFormat("Количество недостающих колонок в разделе {0} - {1}", Code, etalon.CollCount - this.CollCount);
                }

                return sb.ToString();
            }

            if (this.RowCount != etalon.RowCount)
            {
                sb.AppendLine(CountDiffMsg);
                if (this.RowCount > etalon.RowCount)
                {
                    sb.AppendFormat("Количество лишних строк в разделе {0} - {1}", Code, this.RowCount - etalon.RowCount);
                }
                else
                {
                    sb.AppendFormat("Количество недостающих строк в разделе {0} - {1}", Code, etalon.RowCount - this.RowCount);
                }

                return sb.ToString();
            }

            // A code missing from the reference is reported as an extra column here. Otherwise the
            // nested hash type's message, if non-empty, is returned as is; rows are handled the
            // same way below.
            foreach (var col in this.Columns)
            {
                var etalonCol = etalon.GetColumnByCode(col.Code);
                if (etalonCol == null)
                {
                    sb.AppendLine(@"Ошибка в блоке sections.");
                    sb.AppendFormat("В разделе {0} присутствует лишняя колонка с кодом {1}.", Code, col.Code);
                    return sb.ToString();
                }

                var msg = col.GetDiffDescription(etalonCol);
                if (!String.IsNullOrEmpty(msg))
                {
                    return msg;
                }
            }

            foreach (var row in this.Rows)
            {
                var etalonRow = etalon.GetRowByCode(row.Code);
                if (etalonRow == null)
                {
                    sb.AppendLine(@"Ошибка в блоке sections.");
                    sb.AppendFormat("В разделе {0} присутствует лишняя строка с кодом {1}.", Code, row.Code);
                    return sb.ToString();
                }

                var msg = row.GetDiffDescription(etalonRow);
                if (!String.IsNullOrEmpty(msg))
                {
                    return msg;
                }
            }

            return string.Empty;
        }
    }
}
