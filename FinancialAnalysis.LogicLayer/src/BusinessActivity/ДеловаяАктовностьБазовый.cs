using System;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.BusinessActivity
{
    // Агрегатор данных. Заточен для работы с ОтчетСтрока которая использует 100% данных 2102
    internal abstract class ДеловаяАктовностьБазовый : БухгалтерскийОтчет5_05, ИДеловаяАктовность
    {
        /// <summary>
        /// Reads the given annual report file. The Д-values are set only through the protected
        /// setters in derived classes.
        /// </summary>
        public ДеловаяАктовностьБазовый(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        // [ДТ ОК]ВЫРУЧКА ОТ РЕАЛИЗАЦИИ
        public double Д1
        {
            get;
            protected set;
        }

        // [ДТ ОК]Среднесписочная численность работников
        public int Д2
        {
            get;
            protected set;
        }

        // [ДТ ОК]Использование территорий
        public double? Д3
        {
            get;
            protected set;
        }

        // [ДТ ОК]Качество информации об использовании территории
        public int? Д4
        {
            get;
            protected set;
        }

        // [ДТ ОК]Экспорт товаров (работ, услуг)" Д6 
        public double Д6
        {
            get;
            protected set;
        }

        // [ДТ ОК]Затраты на приобретение электроэнергии
        public double? Д7
        {
            get;
            protected set;
        }

        // [ДТ ОК]Затраты на приобретение воды
        public double? Д8
        {
            get;
            protected set;
        }

        // [ДТ ОК]Затраты на приобретение сырья и материалов, полуфабрикатов
        public double? Д9
        {
            get;
            protected set;
        }

        // [ДТ ОК]Для иностранных организаций – период ведения деятельности в отчетном году
        public int? Д12
        {
            get;
            protected set;
        }

        // [ДТ ОК]РАСЧЕТ НАЛОГА И ИСТОЧНИКИ ЕГО ФОРМИРОВАНИЯ
        // с последующей подстройкой под специфику показателя 
        public double? Д19
        {
            get;
            protected set;
        }

        // [ДТ ОК]Значения из группы "Сведения о доходах сотрудников с выплат по авторским договорам" 
        // которые суммируются 
        public int? Д22
        {
            get;
            protected set;
        }

        // [ДТ ОК]Величина расходов на НИОКР
        public double? Д25
        {
            get;
            protected set;
        }

        // [ДТ ОК]СВЕДЕНИЯ О СРОКЕ СУЩЕСТВОВАНИЯ НА РЫНКЕ
        public int? Д26
        {
            get;
            protected set;
        }

        // [ДТ ОК]Доходы от реализации
        public double Д27
        {
            get;
            protected set;
        }

        // [ДТ ОК]СУММА АГРЕГИРОВАННЫХ РАСХОДОВ
        public double? Д28
        {
            get;
            protected set;
        }

        // [ДТ ОК]Основные средства
        public double Строка1100
        {
            get { return строка1100; }
        }

        // [ДТ ОК]Доходные вложения в материальные ценности
        public double Строка1150
        {
            get { return строка1150; }
        }

        //Капитал и резервы 
        public double Строка1300
        {
            get { return строка1300; }
        }

        // ДТ Строка 1210 ЗАПАСЫ     
        public double Строка1210
        {
            get { return строка1210; }
        }

        // ДТ Строка 1220 НАЛОГ НА ДОБАВЛЕННУЮ СТОИМОСТЬ ПО ПРИОБРЕТЕННЫМ ЦЕННОСТЯМ
        public double Строка1220
        {
            get { return строка1220; }
        }

        // ДТ Строка 1230 ДЕБИТОРСКАЯ ЗАДОЛЖЕННОСТЬ
        public double Строка1230
        {
            get { return строка1230; }
        }

        // ДТ Строка 1250 ДОЛГОСРОЧНЫЕ ФИНАН. ВЛОЖЕНИЯ
        public double Строка1250
        {
            get { return строка1250; }
        }

        public double Строка1520
        {
            get { return строка1520; }
        }




        // Добавляет отчет за предыдущий год, обрабатываемый тот же калькулятором, что содержит текущий год.
        // Принцип действия - если в отчет за текущий год нового отчета нет данных, то берется информация из
        // отчета за пред. год. Если данные есть, то они заменяются значением нового, если его параметр мастер.
        public virtual void ДобавитьОтчетЗаПредыдущийГод(ИДеловаяАктовность заПредыдущийГод)
        {
            // The base version always throws. ДАПредшествующийПредыдущемуГод keeps it, because it
            // is the oldest year handled and nothing earlier can be attached to it.
            throw new NotSupportedException("Нельзя добавить данные раньше предпредыдущего года");
        }

        /// <summary>
        /// Overridden with an empty body, so this class adds no calculation step of its own.
        /// </summary>
        protected override void Расчет()
        {
        }
    }


    // Файл 2101 за 2 года до отчетного
    internal class ДАПредшествующийПредыдущемуГод : ДеловаяАктовностьБазовый
    {
        public ДАПредшествующийПредыдущемуГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        /// <summary>
        /// Column 6 of each row holds the figure for two years before the reporting year, matching
        /// Год below. Unlike the two classes further down, this one derives from the base directly
        /// and overrides only the main-row overload.
        /// </summary>
        override protected double Значение(ОтчетСтрока строка)
        {
            return строка.Графа6;
        }

        public override int Год
        {
            get
            {
                // The year is shifted back two years, so a report whose base Год is N stands for N
                // − 2 here.
                return base.Год - 2;
            }
        }

    }

    // Файл 2101 за отчетный год
    internal class ДАТекущийГод : ДеловаяАктовность
    {
        public ДАТекущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        override protected double Значение(ОтчетСтрока строка)
        {
            // Column 4 holds the reporting-year figure, and Год is left as the base gives it.
            return строка.Графа4;
        }

        override protected double Значение(ОтчетДополнительнаяСтрока строка)
        {
            // Additional rows use the same column as main rows, so both overloads must change
            // together.
            return строка.Графа4;
        }

    }

    // Файл 2101 за предыдущий год
    internal class ДАПредыдущийГод : ДеловаяАктовность
    {
        public ДАПредыдущийГод(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        override protected double Значение(ОтчетСтрока строка)
        {
            // Column 5 holds the previous-year figure. It must stay consistent with the Год − 1
            // shift below.
            return строка.Графа5;
        }

        override protected double Значение(ОтчетДополнительнаяСтрока строка)
        {
            return строка.Графа5;
        }

        public override int Год
        {
            get
            {
                // Previous year: a report with base Год N yields N − 1.
                return base.Год - 1;
            }
        }

    }
}
