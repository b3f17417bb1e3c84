using LANBEREL.CameralCheckModel.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// Схема данных расчета сумм налога на доходы Лист Г.1
    /// Доходы, от которых не удерживается налог согласно статье 217 Налогового кодекса РФ
    /// </summary>
    public class ЛистГ1
    {
        /// <summary>
        /// Source for all top-level lines and for the section 2 list; assigned once in the
        /// constructor and read afresh by every getter.
        /// </summary>
        private readonly ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПрев _osv;

        public ЛистГ1(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПрев osv)
        {
            _osv = osv;
        }

        [InCameralCheckName("пп_1-1-1")]
        public double Строка010
        {
            get
            {
                return XmlConvert.ToDouble(_osv.МатПомРожд.With(m => m.ДоходВсИст) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-1-2")]
        public double Строка020
        {
            get
            {
                // Second half of the pair begun by Строка010, reading the same МатПомРожд
                // sub-element.
                return XmlConvert.ToDouble(_osv.МатПомРожд.With(m => m.ДоходНеНал) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-2-1")]
        public double Строка030
        {
            get
            {
                // Pair 1-2 switches to the МатПомРаб sub-element; the field choice per key suffix
                // is the same as in pair 1-1.
                return XmlConvert.ToDouble(_osv.МатПомРаб.With(m => m.ДоходВсИст) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-2-2")]
        public double Строка040
        {
            get
            {
                return XmlConvert.ToDouble(_osv.МатПомРаб.With(m => m.ДоходНеНал) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-3-1")]
        public double Строка050
        {
            get
            {
                return XmlConvert.ToDouble(_osv.МатПомИнв.With(m => m.ДоходВсИст) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-3-2")]
        public double Строка060
        {
            get
            {
                return XmlConvert.ToDouble(_osv.МатПомИнв.With(m => m.ДоходНеНал) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-4-1")]
        public double Строка070
        {
            get
            {
                // Pairs 1-4 through 1-7 repeat the pattern over ПодарНП, ПризНП, ВозмМед and
                // ПомПодар in that order, so key, sub-element and field must be changed together.
                return XmlConvert.ToDouble(_osv.ПодарНП.With(m => m.ДоходВсИст) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-4-2")]
        public double Строка080
        {
            get
            {
                return XmlConvert.ToDouble(_osv.ПодарНП.With(m => m.ДоходНеНал) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-5-1")]
        public double Строка090
        {
            get
            {
                return XmlConvert.ToDouble(_osv.ПризНП.With(m => m.ДоходВсИст) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-5-2")]
        public double Строка100
        {
            get
            {
                return XmlConvert.ToDouble(_osv.ПризНП.With(m => m.ДоходНеНал) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-6-1")]
        public double Строка110
        {
            get
            {
                return XmlConvert.ToDouble(_osv.ВозмМед.With(m => m.ДоходВсИст) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-6-2")]
        public double Строка120
        {
            get
            {
                return XmlConvert.ToDouble(_osv.ВозмМед.With(m => m.ДоходНеНал) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-7-1")]
        public double Строка130
        {
            get
            {
                return XmlConvert.ToDouble(_osv.ПомПодар.With(m => m.ДоходВсИст) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-7-2")]
        public double Строка140
        {
            get
            {
                return XmlConvert.ToDouble(_osv.ПомПодар.With(m => m.ДоходНеНал) ?? "0");
            }
        }


        [InCameralCheckName("пп_1-8")]
        public double Строка150
        {
            get
            {
                // Read straight from the wrapped object with no nested sub-element, so only the ??
                // fallback covers absence.
                return XmlConvert.ToDouble(_osv.ДохНеНалОплСХ ?? "0");
            }
        }

        [InCameralCheckName("пп_1-9")]
        public double Строка160
        {
            get
            {
                // Total taken as stored, not summed from the lines above, so it can differ from
                // their sum if the source data disagrees.
                return XmlConvert.ToDouble(_osv.ДохНеНалОбщ ?? "0");
            }
        }

        /// <summary>
        /// Получение списка разделов 2
        /// </summary>
        [InCameralCheckName("Разделы2")]
        public List<ЛистГ1Раздел2> Разделы2
        {
            // Builds a new list with new wrappers on each call, one ЛистГ1Раздел2 per ДохОплСХ
            // entry in source order. An empty source gives an empty list.
            get
            {
                //Если было более одного раздела 2 - делаем разные строки
                return _osv.ДохОплСХ.Select(d => new ЛистГ1Раздел2(d)).ToList();
            }
        }
    }

    /// <summary>
    /// Схема данных расчета сумм налога на доходы Лист Г.1
    /// Доходы, от которых не удерживается налог согласно статье 217 Налогового кодекса РФ
    /// Раздел 2
    /// </summary>
    public class ЛистГ1Раздел2
    {
        /// <summary>
        /// One section 2 item; its monthly rows and Строка240 are read from here.
        /// </summary>
        private readonly ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревДохОплСХ _oplSh;

        public ЛистГ1Раздел2(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревДохОплСХ oplSh)
        {
            _oplSh = oplSh;
        }

        [InCameralCheckName("Строка240")]
        public double Строка240
        {
            get
            {
                // Item-level total read as stored, not computed from the monthly rows.
                return XmlConvert.ToDouble(_oplSh.ДоходНеНал ?? "0");
            }
        }

        /// <summary>
        /// Получение списка строк
        /// </summary>
        [InCameralCheckName("Строки")]
        public List<ЛистГ1Раздел2Строка> Строки
        {
            get
            {
                // One wrapper per СумДохМес entry, in source order, rebuilt on each call like
                // Разделы2.
                return _oplSh.СумДохМес.Select(s => new ЛистГ1Раздел2Строка(s)).ToList();
            }
        }
    }

    /// <summary>
    /// Схема данных расчета сумм налога на доходы Лист Г.1
    /// Доходы, от которых не удерживается налог согласно статье 217 Налогового кодекса РФ
    /// Раздел 2
    /// Строка
    /// </summary>
    public class ЛистГ1Раздел2Строка
    {
        private readonly ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревДохОплСХСумДохМес _dohMes;

        public ЛистГ1Раздел2Строка(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычДоходОсвПревДохОплСХСумДохМес dohMes)
        {
            _dohMes = dohMes;
        }

        [InCameralCheckName("Месяц")]
        public string Месяц
        {
            get
            {
                // The only text line here: a missing month gives an empty string, not a parsed
                // zero.
                return _dohMes.Месяц ?? string.Empty;
            }
        }

        [InCameralCheckName("Строка190")]
        public double Строка190
        {
            get
            {
                return XmlConvert.ToDouble(_dohMes.ОплТрудОбщ ?? "0");
            }
        }

        [InCameralCheckName("Строка200")]
        public double Строка200
        {
            get
            {
                return XmlConvert.ToDouble(_dohMes.ОплТрудНатур ?? "0");
            }
        }

        [InCameralCheckName("Строка210")]
        public double Строка210
        {
            get
            {
                return XmlConvert.ToDouble(_dohMes.ДохНеНалПред ?? "0");
            }
        }

        [InCameralCheckName("Строка220")]
        public double Строка220
        {
            get
            {
                return XmlConvert.ToDouble(_dohMes.ДоходНеНалМ ?? "0");
            }
        }

        [InCameralCheckName("Строка230")]
        public double Строка230
        {
            get
            {
                return XmlConvert.ToDouble(_dohMes.ДохНеНалПослед ?? "0");
            }
        }
    }
}
