namespace LANBEREL.Fsgs.Repository.CommonTypes
{
    /// <summary>
    /// Интерфейс фабрики тогс.
    /// </summary>
    public interface IFsgsTogsFactory
    {
        /// <summary>
        /// Возвращает признак того, можно ли создать из строки тогс.
        /// </summary>
        /// <param name="FsgsTogsString">Строка содержащая представление тогс.</param>
        /// <returns>Можно ли создать из строки тогс.</returns>
        bool CanParce(string FsgsTogsString);

        /// <summary>
        /// Осуществляет создание экземпляра Fsgs Togs на основе переданной строки.
        /// </summary>
        /// <param name="FsgsTogsString">Строка содержащая представление тогс.</param>
        /// <returns>Fsgs Togs Instance</returns>
        IFsgsTogs Parce(string FsgsTogsString);
    }
}
