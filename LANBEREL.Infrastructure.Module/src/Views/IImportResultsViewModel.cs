using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// ViewModel для окна с инфомрацией об импортированных документах
    /// </summary>
    public interface IImportResultsViewModel : IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged, INavigationAware, IRegionMemberLifetime, IProgressReport
    {
        /// <summary>
        /// Занято
        /// </summary>
        bool IsBusy { get; }
        /// <summary>
        /// Лог импорта
        /// </summary>
        string ImportLog { get; }
        /// <summary>
        /// Данные импорта завершившегося успешно
        /// </summary>
        IEnumerable<IDocumentImportInfo> SuccessImportInfo { get; }
        /// <summary>
        /// Данные импорта завершившегося с ошибкой
        /// </summary>
        IEnumerable<IDocumentImportInfo> ErrorImportInfo { get; }
    }
}
