using System;

namespace FinancialAnalysis.LogicLayer.Entities
{
    /// <summary>
    /// Контекст мастера
    /// </summary>
    /// <typeparam name="T">Тип мастера</typeparam>
    public interface IWizardContextProvider<T>
    {
        /// <summary>
        /// Инициализация контекста
        /// </summary>
        /// <param name="context">Контекст</param>
        /// <param name="onErrorCallback">Вызывается при ощибке</param>
        void ContextInit(T context, Action<System.Exception> onErrorCallback);
    }
}
