using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Системные действия с документом, для которых пишется история.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentHistoryAction
    {
        /// <summary>
        /// Действие, которое добавляет пользователь.
        /// </summary>
        UserNote = 0,

        /// <summary>
        /// Изменение состояния.
        /// </summary>
        ChangeState = 1,

        /// <summary>
        /// Первое открытие документа.
        /// </summary>
        FirstOpen = 2,

        /// <summary>
        /// Принятие документа.
        /// </summary>
        Acceptance = 3
    }
}
