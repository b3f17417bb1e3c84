using System.Collections.Generic;

using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.LogicLayer.Enums;
using LANBEREL.Repository.Entities;


namespace LANBEREL.Fsrar.LogicLayer.ReportingStatistic
{
    /// <summary>
    /// Интерфейс для объектов, реализующих расчет значений счетчиков.
    /// </summary>
    public interface ICountersCalculator
    {
        /// <summary>
        /// Получение значения по счетчику.
        /// </summary>
        /// <param name="counter">Тип счетчика.</param>
        /// <returns>Значение счетчика.</returns>
        long GetCounterValue(CounterType counter);

        /// <summary>
        /// Запуск расчета счетчиков для переданной коллекции подключений.
        /// </summary>
        /// <param name="connections"> Коллекция подключений. </param>
        void CalculateForConnections(IEnumerable<IConnection> connections);

        /// <summary>
        /// Запуск расчета счетчиков для всех документов.
        /// </summary>
        void CalculateAll();
    }
}
