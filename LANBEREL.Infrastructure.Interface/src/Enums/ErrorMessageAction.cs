namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Действия для сообщения.
    /// </summary>
    public enum ErrorMessageAction
    {
        /// <summary>
        /// Скрыть.
        /// </summary>
        Hide,

        /// <summary>
        /// Удалить.
        /// </summary>
        Remove,

        /// <summary>
        /// Открыть MIME.
        /// </summary>
        OpenMime,

        /// <summary>
        /// Открыть ZIP.
        /// </summary>
        OpenZip,

        /// <summary>
        /// Сохранить MIME.
        /// </summary>
        SaveMime,

        /// <summary>
        /// Сохранить ZIP.
        /// </summary>
        SaveZip
    }
}
