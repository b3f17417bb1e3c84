namespace LANBEREL.Pribevio.DAL.Enums
{
    using System;

    /// <summary>
    /// Флаги обмена
    /// </summary>
    [Flags]
    public enum DocumentExchangeFlags
    {
        /// <summary>
        /// Отсутствует
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Удалено
        /// </summary>
        Deleted = 1
    }
}
