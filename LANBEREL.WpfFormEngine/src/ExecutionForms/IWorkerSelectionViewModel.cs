using System;
using System.Collections.Generic;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using System.ComponentModel;
using LANBEREL.WpfFormEngine.Events;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.OrgStructureInteraction;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Интерфейс ViewModel нужен для выбора пользователей из диалога.
    /// </summary>
    public interface IWorkerSelectionViewModel : IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        /// <summary>
        /// Workers shown in the picker dialog; their IsSelected flags carry the choice.
        /// </summary>
        IEnumerable<IWorkerShortInfoAdapter> Workers { get; set; }

        bool IsMultySelectMode { get; }

        /// <summary>
        /// Loads workers for the given company INN and sets whether several may be picked.
        /// </summary>
        void ConfigureViewModel(String companyInn, bool isMultySelectMode);

        /// <summary>
        /// Метод диалога, вызывается при срабатывании кнопки ОК.
        /// </summary>
        event CloseWorkerDialogEventHandler OnCloseDialogWithOKChoice;

        /// <summary>
        /// Bulk selection flag covering all listed workers at once.
        /// </summary>
        bool IsAllSelected { get; set; }
    }
}
