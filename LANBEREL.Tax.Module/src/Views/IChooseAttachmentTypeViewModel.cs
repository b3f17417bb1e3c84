/*
 * Closable view model for picking an attachment type. Callers hand it the document with a
 * continuation Action and an Action<string> through SetShowModalAction. CanChooseDocScan reports
 * whether the scan choice is offered.
 */
using System;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Tax.Module.Views
{
    public interface IChooseAttachmentTypeViewModel
      :
      IViewModel,
      INotifyPropertyChanged,
      INotifyCanCloseChanged,
      IWithCommandsViewModel
    {
        void SetContinuationAndDocument(IDocument document, Action continuation);
        void SetShowModalAction(Action<string> showAction);
        bool CanChooseDocScan {get;}
    }
}
