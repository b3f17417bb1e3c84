using System;
using System.ComponentModel;
using System.Windows;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Repository.UI;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Адаптер вида деятельности
    /// </summary>
    internal interface IFsrarActivityAreaAdapter : INotifyPropertyChanged, IViewModelErrorsInfo, IDataErrorInfo, IWeakEventListener
    {
        /// <summary>
        /// Адаптируемый объект
        /// </summary>
        IActivityArea AdaptedItem { get; }

        /// <summary>
        /// Наименование
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// КПП
        /// </summary>
        string Kpp { get; set; }

        /// <summary>
        /// Адрес вида деятельности
        /// </summary>
        IAddressBoxViewModel Address { get; }

        /// <summary>
        /// Подключение к Заявителю, к которому относится вид деятельности
        /// </summary>
        Guid RelatedConnectionIdentifier { get; }
    }
}
