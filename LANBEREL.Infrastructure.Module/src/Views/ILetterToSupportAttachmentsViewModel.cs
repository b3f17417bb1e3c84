using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// ViewModel для окна с аттачами в письме в техподдержку
  /// </summary>
  public interface ILetterToSupportAttachmentsViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
  {
    /// <summary>
    /// Прикрепления
    /// </summary>
    ObservableCollection<FileInfo> AttachmentsList { get; set; }
    /// <summary>
    /// Делегат сохранения 
    /// </summary>
    Action<IEnumerable<FileInfo>> AttachmentsListSaveFunction { get; set; }
    /// <summary>
    /// Диалоог ошибки
    /// </summary>
    UserDialogRequest ErrorDialog { get;  }
    /// <summary>
    /// Диалог вывода сообщения
    /// </summary>
    UserDialogRequest InfoDialog { get;  }
  }
}
