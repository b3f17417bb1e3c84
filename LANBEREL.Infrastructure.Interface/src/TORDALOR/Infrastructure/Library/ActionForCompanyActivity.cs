using System;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace TORDALOR.Infrastructure.Library
{
    /// <summary>
    /// Универсальный вид активности для вызова действия в котором необходимо указать компанию
    /// </summary>
    public class ActionForCompanyActivity : Activity, IForCompanyActivity
    {
        /// <summary>
        /// Действие, которое будет произведено по запуску активности
        /// </summary>
        private readonly Action<ICompany, IProgressReport, NeedCancelDelegate> _action;

        /// <summary>
        /// Компания анализа
        /// </summary>
        private ICompany _company;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="action">Действие которое будет произведено по запуску активности</param>
        public ActionForCompanyActivity(Action<ICompany, IProgressReport, NeedCancelDelegate> action)
        {
            // The action is not checked for null; a null action throws in InnerRun, and that error
            // is then reported like any other.
            _action = action;
        }

        /// <summary>
        /// Задает компанию для работы активности 
        /// </summary>
        /// <param name="company"></param>
        public void ForCompany(ICompany company)
        {
            // Must be called before the run, otherwise the action receives a null company.
            _company = company;
        }


        /// <summary>
        /// Обертка дял Invoke действия (лямбды) с установкой флага IsHalted для вышестоящей активности (при наличии)
        /// и записи отказа в отчет
        /// </summary>
        /// <param name="progress">Отчет для записи в который прогрессит активность</param>
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                // The cancel delegate reads IsHalted anew on every call, so the action sees a halt
                // that is set while it is running.
                _action.Invoke(_company, progress, () => IsHalted);
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown: the error goes to the report and the activity is
                // marked halted instead.
                progress.ReportError(ex);
                IsHalted = true;
            }
        }
    }
}
