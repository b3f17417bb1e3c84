using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Modules;

namespace LANBEREL.Infrastructure.Interface.SplashScreen
{
    /// <summary>
    /// Родитель для всех SplashScreen форм.
    /// </summary>
    public interface ISplashScreenManager: IProgressReport
    {
        /// <summary>
        /// Показать заставку.
        /// </summary>
        void ShowSplash();

        /// <summary>
        /// Закрыть заставку.
        /// </summary>
        void CloseSplash();

        /// <summary>
        /// Выполнить и ждать активное/модальное окно, если выполнение ещё не закончено.
        /// </summary>
        /// <param name="updateActivity">Выполняемое активное окно.</param>
        void WaitWhileProcessActivity(IActivity updateActivity);

        /// <summary>
        /// Выполнить и ждать активное/модальное окно, если выполнение ещё не закончено.
        /// </summary>
        /// <param name="activity">Выполняемое активное окно.</param>
        /// <param name="exceptionHandler">Перехватчик ошибок, в случае если произошло исключения.</param>
        void WaitWhileProcessActivity(IActivity activity, Action<Exception> exceptionHandler);

        /// <summary>
        /// Отображение фатальных ошибкок.
        /// </summary>
        /// <param name="ex">Исключение.</param>
        void ReportCriticalError(Exception ex);

        /// <summary>
        /// Shows load information for each module.
        /// </summary>
        void ShowModulesInfo(IEnumerable<IModuleLoadInfo> modules);
    }
}
