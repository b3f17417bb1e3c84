using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// Схема данных расчета сумм налога на доходы Лист Г.2
    /// Сумма дохода, полученного от зачета призов в тотализаторе
    /// </summary>
    public class ЛистГ2
    {
        /// <summary>
        /// Game prize section; the total row and the per-income rows are exposed separately, so the
        /// audit can compare their sums.
        /// </summary>
        private readonly ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИгрПриз _osv;

        public ЛистГ2(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИгрПриз osv)
        {
            _osv = osv;
        }

        [InCameralCheckName("Строка060")]
        public double Строка060
        {
            get
            {
                // A missing total reads as 0, so it still takes part in any comparison with the
                // summed rows.
                return XmlConvert.ToDouble(_osv.ДоходНеНалОбщ ?? "0");
            }
        }

        /// <summary>
        /// Получение списка строк
        /// </summary>
        [InCameralCheckName("Строки")]
        public List<ЛистГ2Строка> Строки
        {
            get
            {
                // One ЛистГ2Строка per income entry, in source order; no entries gives an empty
                // list.
                return _osv.СвДоход.Select(d => new ЛистГ2Строка(d)).ToList();
            }
        }
    }

    /// <summary>
    /// Схема данных расчета сумм налога на доходы Лист Г.2
    /// Сумма дохода, полученного от зачета призов в тотализаторе
    /// Строка
    /// </summary>
    public class ЛистГ2Строка
    {
        private readonly ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИгрПризСвДоход _svDoh;

        public ЛистГ2Строка(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходИгрПризСвДоход svDoh)
        {
            _svDoh = svDoh;
        }

        [InCameralCheckName("Строка040")]
        public double Строка040
        {
            get
            {
                // Each row parses its own value, so a malformed figure throws only when that row
                // is read.
                return XmlConvert.ToDouble(_svDoh.Доход ?? "0");
            }
        }

        [InCameralCheckName("Строка050")]
        public double Строка050
        {
            get
            {
                return XmlConvert.ToDouble(_svDoh.ДоходНеНал ?? "0");
            }
        }
    }
}
