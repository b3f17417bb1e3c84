using System.Collections.Generic;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;
using Microsoft.Practices.Prism.Logging;
using System.Windows;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Generic choice dialog. Caption and Text are shown, and Actions become the buttons the user
    /// can pick from.
    /// </summary>
    public interface IChooseViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        /// <summary>
        /// Возарвщает доступные действия из текущего представления
        /// </summary>
        IEnumerable<ChooseViewAdapter> Actions { get; }

        /// <summary>
        /// Заголовок выбора
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Текст выбора
        /// </summary>
        string Text { get; }
    }
}
