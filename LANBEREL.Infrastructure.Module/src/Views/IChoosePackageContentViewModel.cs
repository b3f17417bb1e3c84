using System;
using System.ComponentModel;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель для выбора объектов для выгрузки в ПФР.
    /// </summary>
    public interface IChoosePackageContentViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// The callback receives the content type chosen in the dialog when the user confirms.
        /// </summary>
        void Initialize(Action<ExchangeContentTypeEnum> okAction);

        /// <summary>
        /// Выбранный тип содержимого.
        /// </summary>
        ExchangeContentTypeEnum ChoosenMode { get; set; }
    }
}
