using System;

namespace Draveno.Cyrovel.Velbevo.Reports.Reports.Exchange
{
    /// <summary>
    /// Данные из WsrReportRow.SpecificColumn. Данные этой сущности используются при получении данных на клиенте,
    /// так как в этом случае ненужен доступ к ЗЧ.
    /// </summary>
    [Serializable]
    public class SpecificCellData
    {
        public SpecificCellData()
        {
        }

        public SpecificCellData(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Value { get; set; }

        public string Name { get; set; }
    }
}
