using LANBEREL.CameralCheckModel.Attributes;
using System.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// Схема данных расчета сумм налога на доходы Лист Д
    /// Профессиональные налоговые вычеты:
    /// фактически произведенные налогоплательщиком расходы, понесенные в процессе выполнения работ
    /// </summary>
    public class ЛистД
    {
        /// <summary>
        /// Holds the deduction data; assigned once and never replaced.
        /// </summary>
        private readonly ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВозн _prof;

        public ЛистД(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычПрофВозн prof)
        {
            _prof = prof;
        }

        [InCameralCheckName("пп_1-1")]
        public double Строка010
        {
            get
            {
                return XmlConvert.ToDouble(_prof.РасхФактДогГПХ.With(d => d.СумДохДогГПХ) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-2")]
        public double Строка020
        {
            get
            {
                return XmlConvert.ToDouble(_prof.РасхФактДогГПХ.With(d => d.СумРасхВыч) ?? "0");
            }
        }

        [InCameralCheckName("пп_2-1")]
        public double Строка030
        {
            get
            {
                // Groups 2 and 3 both read СумАвторВозн, but from different elements:
                // РасхФактАвтВозн here and РасхНормАвтВозн for Строка050.
                return XmlConvert.ToDouble(_prof.РасхФактАвтВозн.With(d => d.СумАвторВозн) ?? "0");
            }
        }

        [InCameralCheckName("пп_2-2")]
        public double Строка040
        {
            get
            {
                return XmlConvert.ToDouble(_prof.РасхФактАвтВозн.With(d => d.СумРасхВыч) ?? "0");
            }
        }

        [InCameralCheckName("пп_3-1")]
        public double Строка050
        {
            get
            {
                return XmlConvert.ToDouble(_prof.РасхНормАвтВозн.With(d => d.СумАвторВозн) ?? "0");
            }
        }

        [InCameralCheckName("пп_3-2")]
        public double Строка060
        {
            get
            {
                return XmlConvert.ToDouble(_prof.РасхНормАвтВозн.With(d => d.СумРасхВыч) ?? "0");
            }
        }

        [InCameralCheckName("пп_4-1")]
        public double Строка070
        {
            get
            {
                // The income field name differs per group (СумДохДогГПХ, СумАвторВозн,
                // СумДохУстКап, СумДохДолСтр), while the deduction side is always СумРасхВыч.
                return XmlConvert.ToDouble(_prof.РасхФактУстКап.With(d => d.СумДохУстКап) ?? "0");
            }
        }

        [InCameralCheckName("пп_4-2")]
        public double Строка080
        {
            get
            {
                return XmlConvert.ToDouble(_prof.РасхФактУстКап.With(d => d.СумРасхВыч) ?? "0");
            }
        }

        [InCameralCheckName("пп_5-1")]
        public double Строка090
        {
            get
            {
                return XmlConvert.ToDouble(_prof.РасхФактДолСтр.With(d => d.СумДохДолСтр) ?? "0");
            }
        }

        [InCameralCheckName("пп_5-2")]
        public double Строка100
        {
            get
            {
                return XmlConvert.ToDouble(_prof.РасхФактДолСтр.With(d => d.СумРасхВыч) ?? "0");
            }
        }


        [InCameralCheckName("пп_6-1")]
        public double Строка110
        {
            get
            {
                // Taken as stored rather than summed from the -2 lines, so it may differ from
                // their total if the source data disagrees.
                return XmlConvert.ToDouble(_prof.РасходОбщИт ?? "0");
            }
        }
    }
}
