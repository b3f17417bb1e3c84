namespace FinancialAnalysis.LogicLayer.BusinessActivity
{
    /// <summary>
    /// Показатели деловой активности
    /// </summary>
    public interface ИДеловаяАктовность
    {
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// Оборачиваемость активов
        /// </summary>
        double Д1 { get; }

        /// <summary>
        /// Период погашения дебиторской задолженности
        /// </summary>
        int Д2 { get; }

        /// <summary>
        /// Оборачиваемость запасов
        /// </summary>
        double? Д3 { get; }

        /// <summary>
        /// Период оборота запасов
        /// </summary>
        int? Д4 { get; }

        /// <summary>
        /// Оборачиваемость дебиторской задолженности
        /// </summary>
        double Д6 { get; }
        
        /// <summary>
        /// Оборачиваемость кредиторской задолженности
        /// </summary>
        double? Д7 { get; }

        /// <summary>
        /// Соотношение дебиторской и кредиторской задолженности
        /// </summary>
        double? Д8 { get; }

        /// <summary>
        /// Средний срок использования кредиторской задолженности (в днях)
        /// </summary>
        double? Д9 { get; }

        /// <summary>
        /// Период погашения кредиторской задолженности
        /// </summary>
        int? Д12 { get; }

        /// <summary>
        /// Фондоотдача
        /// </summary>
        double? Д19 { get; }

        /// <summary>
        /// Период оборота база
        /// </summary>
        int? Д22 { get; }

        /// <summary>
        /// Ктн
        /// </summary>
        double? Д25 { get; }

        /// <summary>
        /// Ктлн
        /// </summary>
        int? Д26 { get; }

        /// <summary>
        /// Ктлн
        /// </summary>
        double Д27 { get; }

        /// <summary>
        /// Длительность операционного цикла (в днях)
        /// </summary>
        double? Д28 { get; }

        /// <summary>
        /// Добавляет отчет за предыдущий год
        /// </summary>
        /// <param name="заПредыдущийГод">Предыдущий год</param>
        void ДобавитьОтчетЗаПредыдущийГод(ИДеловаяАктовность заПредыдущийГод);


        /// <summary>
        /// Строка код 1100
        /// </summary>
        double Строка1100 { get; }
        
        /// <summary>
        /// Строка код 1150
        /// </summary>
        double Строка1150 { get; }

        /// <summary>
        /// Строка код 1300
        /// </summary>
        double Строка1300 { get; }


        /// <summary>
        /// Строка код 1210
        /// </summary>
        double Строка1210 { get; }

        /// <summary>
        /// Строка код 1220
        /// </summary>
        double Строка1220 { get; }

        /// <summary>
        /// Строка код 1230
        /// </summary>
        double Строка1230 { get; }

        /// <summary>
        /// Строка код 1250
        /// </summary>
        double Строка1250 { get; }

        /// <summary>
        /// Строка код 1520
        /// </summary>
        double Строка1520 { get; }
    }
}
