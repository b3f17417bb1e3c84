using System.ComponentModel;
using System.Collections.ObjectModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Company tree. Changing the selected company drives what the analysis views show.
    /// </summary>
    public interface ICompaniesTreeViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Получение/установление выбранной компании.
        /// </summary>
        ICompany SelectedCompany { get ; set ; }

        /// <summary>
        /// Получение набора компаний аутентифицированного пользователя.
        /// </summary>
        ObservableCollection<ICompany> Companies { get; }
    }
}
