/*
 * Company mail settings view model whose only own member is a read-write flag. Changes are
 * reported through INotifyPropertyChanged.
 */
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface
{
    public interface ICompanyMailSettingsViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        ///     Возможность обмена внутренней почтой
        /// </summary>
        bool CanExchangeMail { get; set; }
    }
}
