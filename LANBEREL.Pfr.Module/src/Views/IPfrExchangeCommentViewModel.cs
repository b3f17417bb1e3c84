using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Comment dialog; IsNewMode is true when creating a comment rather than viewing one.
    /// </summary>
    public interface IPfrExchangeCommentViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INotifyCanCloseChanged
    { 
        /// <summary>
        /// Это новый режим (для создания комментария)
        /// </summary>
        bool IsNewMode { get; }
        /// <summary>
        /// Текст комментария
        /// </summary>
        string CommentText { get; set; }
    }
}
