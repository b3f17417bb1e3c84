using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for the exchange rules agreement dialog. IsJoin is read-only and reports the
    /// joining result, separately from the Accept checkbox.
    /// </summary>
    public interface IJoinReglamentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Получает или задает признак согласия с условиями соглашения
        /// </summary>
        bool Accept { get; set; }

        /// <summary>
        /// Получает или задает текст соглашения с регламентом.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Получает признак присоединения к регламенту.
        /// </summary>
        bool IsJoin { get; }
    }
}
