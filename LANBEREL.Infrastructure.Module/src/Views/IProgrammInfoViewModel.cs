using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет интерфейс модели-представления, связанной с окном 'О программе'
    /// </summary>
    public interface IProgrammInfoViewModel : IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Возвращает имя программы
        /// </summary>
        string ProgrammName { get; }

        /// <summary>
        /// Возвращает версию программы
        /// </summary>
        string ProgrammVersion { get; }

        /// <summary>
        /// Возвращает название компании - производителя программы
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// Возвращает электронную почту компании - производителя программы
        /// </summary>
        string CompanyEmail { get; }

        /// <summary>
        /// Возвращает телефон  компании - производителя программы
        /// </summary>
        string CompanyPhone { get; }

        /// <summary>
        /// Возвращает сайт компании - производителя программы
        /// </summary>
        string CompanySite { get; }

        /// <summary>
        /// Возвращает copyright
        /// </summary>
        string Copyright { get; }

        /// <summary>
        /// Возвращает является ли данная сборка 'Representative Edition'
        /// </summary>
        bool IsCERepMode { get; }
    }
}
