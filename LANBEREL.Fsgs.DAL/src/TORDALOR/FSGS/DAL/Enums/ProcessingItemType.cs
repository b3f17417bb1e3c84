namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Представляет тип обрабатываемого объекта.
    /// </summary>
    public enum ProcessingItemType : byte
    {
        /// <summary>
        /// Объект, который является MIME-сообщением
        /// </summary>
        Mime = 0,

        /// <summary>
        /// Объект, который содержит пакет (архив)
        /// </summary>
        Packet = 1
    }
}
