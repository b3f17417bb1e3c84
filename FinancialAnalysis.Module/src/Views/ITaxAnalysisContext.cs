using System;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Shared state passed between tax wizard steps. Steps subscribe to moving forward and to
    /// completion, and report errors through OnException.
    /// </summary>
    public interface ITaxAnalysisContext
    {
        /// <summary>
        /// Компания для которой ведется анализ налоговой базы.
        /// </summary>
        ICompany Company { get; }

        /// <summary>
        /// Получение информации о переходе на следующий шаг.
        /// </summary>
        /// <param name="onNext">Делегат выполнения.</param>
        void SubscribeOnNext(Action<Enums.TaxAnalysisStep> onNext);

        /// <summary>
        /// Получение информации о последнем шаге в Wizard.
        /// </summary>
        /// <param name="onComplited">Делегат выполнения.</param>
        void SubscribeOnComplited(Action onComplited);

        /// <summary>
        /// Получение информации об исключении.
        /// </summary>
        /// <param name="ex">Исключение.</param>
        void OnException(Exception ex);
    }
}
