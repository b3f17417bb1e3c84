using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// Схема данных расчета сумм налога на доходы Лист Г.3
    /// Суммы материальной выгоды, подлежащей налогообложению по ставке 35 процентов
    /// </summary>
    public class ЛистГ3
    {
        /// <summary>
        /// Material benefit section; the labels here repeat the row names, unlike the "пп_" labels
        /// on the other sheets.
        /// </summary>
        private readonly ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходМатВыг _osv;

        public ЛистГ3(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходМатВыг osv)
        {
            _osv = osv;
        }

        [InCameralCheckName("Строка070")]
        public double Строка070
        {
            get
            {
                // The total row is read directly from the section, with a missing value reading as
                // 0.
                return XmlConvert.ToDouble(_osv.НалогУдЛОбщ ?? "0");
            }
        }

        /// <summary>
        /// Получение списка строк
        /// </summary>
        [InCameralCheckName("Строки")]
        public List<ЛистГ3Строка> Строки
        {
            get
            {
                // Built afresh on each access; an empty source yields an empty list.
                return _osv.РасчНалогУдЛ.Select(d => new ЛистГ3Строка(d)).ToList();
            }
        }
    }

    /// <summary>
    /// Схема данных расчета сумм налога на доходы Лист Г.3
    /// Суммы материальной выгоды, подлежащей налогообложению по ставке 35 процентов
    /// Строка
    /// </summary>
    public class ЛистГ3Строка
    {
        private readonly ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходМатВыгРасчНалогУдЛ _svDoh;

        public ЛистГ3Строка(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходМатВыгРасчНалогУдЛ svDoh)
        {
            _svDoh = svDoh;
        }

        [InCameralCheckName("Строка030")]
        public string Строка030
        {
            get
            {
                // This row is kept as a code string, not a number, so leading zeros survive; a
                // missing value reads as empty.
                return _svDoh.ОКАТО ?? string.Empty;
            }
        }

        [InCameralCheckName("Строка050")]
        public double Строка050
        {
            get
            {
                // Missing amounts read as 0; text that is not a number throws a FormatException.
                return XmlConvert.ToDouble(_svDoh.Доход ?? "0");
            }
        }

        [InCameralCheckName("Строка060")]
        public double Строка060
        {
            get
            {
                return XmlConvert.ToDouble(_svDoh.НалогУдЛ ?? "0");
            }
        }
    }
}
