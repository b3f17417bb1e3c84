using FinancialAnalysis.LogicLayer.Shared.Enums;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.FinancialSoundness
{
    /// <summary>
    /// Тип финансовой устойчивости по балансу: излишек или недостаток собственных оборотных
    /// средств, собственных и долгосрочных источников и общей величины источников для покрытия
    /// запасов. Графу баланса выбирают наследники.
    /// </summary>
    abstract class ФинансоваяУстойчивость : Shared.БухгалтерскийОтчет5_05, ИФинансоваяУстойчивость
    {
        public ФинансоваяУстойчивость(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        public double Строка1300 { get { return строка1300; } }

        public double Строка1100 { get { return строка1100; } }

        public double Строка1400 { get { return строка1400; } }

        public double Строка1510 { get { return строка1510; } }

        public double Строка1210 { get { return строка1210; } }

        /// <summary>
        /// Собственные оборотные средства
        /// </summary>
        public double СОС { get; private set; }

        /// <summary>
        /// Собственные и долгосрочные заемные источники
        /// </summary>
        public double СД { get; private set; }

        /// <summary>
        /// Общая величина основных источников формирования запасов
        /// </summary>
        public double ОИ { get; private set; }

        /// <summary>
        /// Излишек (недостаток) собственных оборотных средств
        /// </summary>
        public double ФС { get; private set; }

        /// <summary>
        /// Излишек (недостаток) собственных и долгосрочных источников
        /// </summary>
        public double ФТ { get; private set; }

        /// <summary>
        /// Излишек (недостаток) общей величины основных источников
        /// </summary>
        public double ФО { get; private set; }

        public byte SФС { get; private set; }

        public byte SФТ { get; private set; }

        public byte SФО { get; private set; }

        public КлассФУ КлассФУ { get; private set; }

        protected override void Расчет()
        {
            СОС = строка1300 - строка1100;
            СД = СОС + строка1400;
            ОИ = СД + строка1510;
            ФС = СОС - строка1210;
            ФТ = СД - строка1210;
            ФО = ОИ - строка1210;
            SФС = (byte)(ФС >= 0 ? 1 : 0);
            SФТ = (byte)(ФТ >= 0 ? 1 : 0);
            SФО = (byte)(ФО >= 0 ? 1 : 0);

            // Трехкомпонентный показатель: (1,1,1) - абсолютная, (0,1,1) - нормальная устойчивость,
            // (0,0,1) - неустойчивое, (0,0,0) - кризисное состояние.
            if (SФС == 1 && SФТ == 1 && SФО == 1)
                КлассФУ = КлассФУ.I;
            else if (SФТ == 1 && SФО == 1)
                КлассФУ = КлассФУ.II;
            else if (SФО == 1)
                КлассФУ = КлассФУ.III;
            else
                КлассФУ = КлассФУ.IV;
        }
    }

    class ФУТекущийГод : ФинансоваяУстойчивость
    {
        public ФУТекущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа4;
        }
    }

    class ФУПредыдущийГод : ФинансоваяУстойчивость
    {
        public ФУПредыдущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа5;
        }

        public override int Год { get { return base.Год - 1; } }
    }

    class ФУПредшествующийПредыдущемуГод : ФинансоваяУстойчивость
    {
        public ФУПредшествующийПредыдущемуГод(NO_BUHOTCH_1_105_00_05_05_01 файл) : base(файл) { }

        protected override double Значение(ОтчетСтрока строка)
        {
            return строка.Графа6;
        }

        public override int Год { get { return base.Год - 2; } }
    }
}
