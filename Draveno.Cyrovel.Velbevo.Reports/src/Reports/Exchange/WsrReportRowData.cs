using System;
using System.Collections.Generic;

namespace Draveno.Cyrovel.Velbevo.Reports.Reports.Exchange
{

    /// <summary>
    /// Данные из WsrSectionRow. Данные этой сущности используются при получении данных на клиенте,
    /// так как в этом случае ненужен доступ к ЗЧ.
    /// </summary>
    [Serializable]
    public class WsrReportRowData
    {
        public WsrReportRowData()
        {
            Specifics = new Dictionary<int, SpecificCellData>();
            Cols = new Dictionary<string, string>();
        }

        /// <summary>
        /// Specific columns are numbered from 1 up to SpecificsCount and keyed by that index.
        /// </summary>
        public WsrReportRowData(WsrSectionRow row) : this()
        {
            Code = row.Code;

            for (int i = 1; i <= row.SpecificsCount; i++)
            {
                WsrSectionCol specificcol = row.GetSpecificColumn(i);

                Specifics.Add(i, new SpecificCellData(specificcol.SpecificValue, specificcol.Value));
            }

            // Columns with null values are left out. Add throws on a duplicate column code.
            foreach (WsrSectionCol col in row.Cols)
            {
                if (col.Value != null)
                {
                    Cols.Add(col.Code, col.Value);
                }                
            }
        }

        /// <summary>
        /// Код строки в форме
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// Спец. колонка у строки
        /// Key - Код спец. колонки
        /// Value - Данные спец. колонки
        /// </summary>
        public Dictionary<int, SpecificCellData> Specifics { get; set; }

        /// <summary>
        /// Колонки в строке
        /// Key - Код колонки
        /// Value - Данные колонки
        /// </summary>
        public Dictionary<string, string> Cols { get; set; } 
    }
}
