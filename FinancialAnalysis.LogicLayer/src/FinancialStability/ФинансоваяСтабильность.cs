using System;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.FinancialStability
{
    /// <summary>
    /// Коэффициенты финансовой стабильности за год по балансу. Графу баланса выбирают наследники.
    /// </summary>
    abstract class ФинансоваяСтабильность : Shared.БухгалтерскийОтчет5_05, ИФинансоваяСтабильность
    {
        public ФинансоваяСтабильность(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        /// <summary>
        /// Коэффициент абсолютной ликвидности
        /// </summary>
        public double К1 { get; private set; }

        /// <summary>
        /// Коэффициент критической оценки (быстрой ликвидности)
        /// </summary>
        public double К2 { get; private set; }

        /// <summary>
        /// Коэффициент текущей ликвидности
        /// </summary>
        public double К3 { get; private set; }

        /// <summary>
        /// Коэффициент финансовой независимости (автономии)
        /// </summary>
        public double К4 { get; private set; }

        /// <summary>
        /// Коэффициент обеспеченности собственными оборотными средствами
        /// </summary>
        public double К5 { get; private set; }

        /// <summary>
        /// Коэффициент финансовой независимости в части формирования запасов
        /// </summary>
        public double К6 { get; private set; }

        /// <summary>
        /// Коэффициент маневренности собственного капитала
        /// </summary>
        public double Км { get; private set; }

        /// <summary>
        /// Коэффициент восстановления платежеспособности; не число, пока не добавлен отчет за
        /// предыдущий год
        /// </summary>
        public double Квп { get; private set; }

        /// <summary>
        /// Коэффициент обеспеченности собственными оборотными средствами
        /// </summary>
        public double Ксос { get; private set; }

        /// <summary>
        /// Коэффициент текущей ликвидности
        /// </summary>
        public double Ктл { get; private set; }

        /// <summary>
        /// Собственный капитал в обороте
        /// </summary>
        public double СКО { get; private set; }

        public void ДобавитьОтчетЗаПредыдущийГод(ИФинансоваяСтабильность заПредыдущийГод)
        {
            // Период восстановления платежеспособности - 6 месяцев из 12 месяцев отчетного периода.
            Квп = (Ктл + 6.0 / 12.0 * (Ктл - заПредыдущийГод.Ктл)) / 2;
        }

        protected override void Расчет()
        {
            СКО = строка1300 - строка1100;
            К1 = (строка1240 + строка1250) / строка1500;
            К2 = (строка1230 + строка1240 + строка1250 + строка1260) / строка1500;
            К3 = строка1200 / строка1500;
            К4 = строка1300 / строка1700;
            К5 = СКО / строка1200;
            К6 = СКО / (строка1210 + строка1220);
            Км = СКО / строка1300;
            Ктл = К3;
            Ксос = К5;
            Квп = double.NaN;
        }
    }

    class ФСТекущийГод : ФинансоваяСтабильность
    {
        public ФСТекущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа4;
        }
    }

    class ФСПредыдущийГод : ФинансоваяСтабильность
    {
        public ФСПредыдущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа5;
        }

        public override int Год { get { return base.Год - 1; } }
    }

    class ФСПредшествующийПредыдущемуГод : ФинансоваяСтабильность
    {
        public ФСПредшествующийПредыдущемуГод(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа6;
        }

        public override int Год { get { return base.Год - 2; } }
    }
}
