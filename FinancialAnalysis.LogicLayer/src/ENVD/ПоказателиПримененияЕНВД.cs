using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    /// <summary>
    /// Информация о показателях возможности применения организацией ЕНВД
    /// </summary>
    class ПоказателиПримененияЕНВД:ИПоказателиПримененияЕНВД
    {
        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        /// <param name="компания">Компания</param>
        /// <param name="год">Год</param>
        public ПоказателиПримененияЕНВД(ICompany компания, int год)
        {
            // Company and year are fixed at construction. The remaining indicators are plain
            // settable properties that the caller fills in afterwards.
            Компания = компания;
            Год = год;
        }

        /// <summary>
        /// Компания
        /// </summary>
        public ICompany Компания { get; private set; }

        /// <summary>
        /// Год
        /// </summary>
        public int Год { get; private set; }

        /// <summary>
        /// Код вида деятельности
        /// </summary>
        public byte ВидДеятельностиКод { get; set; }

        /// <summary>
        /// Средняя численность работников
        /// </summary>
        public int СредЧислРаботников { get; set; }
        /// <summary>
        /// Крупнейший налогоплательщик
        /// </summary>
        public bool? КрупнейшийНалогоплательщик { get; set; }
        /// <summary>
        /// Доля участия других организаций
        /// </summary>
        public bool? ДоляУчастияДругихОрганизаций25 { get; set; }

        /// <summary>
        /// Предоставляет аренду АЗС
        /// </summary>
        public bool ПредоставляетАрендуАЗС { get; set; }

        /// <summary>
        /// Совместная деятельность
        /// </summary>
        public bool СовместнаяДеятельность { get; set; }
    }
}
