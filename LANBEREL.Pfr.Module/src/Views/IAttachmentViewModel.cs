/*
 * Contract for a view model that shows one attachment. It exposes the attachment's form as a WPF
 * UIElement and its signature state, and it reports property changes, commands and whether it can
 * close.
 */
using System.ComponentModel;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Windows;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IAttachmentViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// ЭФО вложения
        /// Свойство переопределяется
        /// </summary>
        UIElement VisualReportForm { get; }

        bool IsSignBusy { get; }
        string Signatur { get; }
        string SignaturFileName { get; }
        /// <summary>
        /// The signer is typed by the SignerRole enum from the Pfr repository enums.
        /// </summary>
        SignerRole Signer { get; }
        /// <summary>
        /// Валидность подписи SignValid{get;}
        /// </summary>
        bool SignValid { get; }
    }
}
