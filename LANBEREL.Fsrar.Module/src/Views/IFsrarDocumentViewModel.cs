using System;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// INotifyCanCloseChanged lets the host know when closing is allowed, and ConfirmCloseDialog is
    /// the request used to ask the user before the view closes. The region lifetime decides whether
    /// the view stays cached after navigating away.
    /// </summary>
    internal interface IFsrarDocumentViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Отображаемая форма
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        /// Действия для отображения диалога
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Наименование документа
        /// </summary>
        string DocumentName { get; }

        /// <summary>
        /// Дата создания документа
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Действия для отображения диалога подтверждения закрытия
        /// </summary>
        UserDialogRequest ConfirmCloseDialog { get; }

        /// <summary>
        /// Информационный диалог
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Ошибка - диалог
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Вывод структуры?
        /// </summary>
        bool IsShowingStructure { get; }
    }
}
