namespace LANBEREL.Fsgs.Repository.CommonTypes
{
    /// <summary>
    /// Интерфейс фабрики окпо.
    /// </summary>
    public interface IFsgsOkpoFactory
    {
        /// <summary>
        /// Возвращает признак того, можно ли создать из строки окпо.
        /// </summary>
        /// <param name="FsgsOkpoString">Строка содержащая представление окпо.</param>
        /// <returns>Можно ли создать из строки окпо.</returns>
        bool CanParce(string FsgsOkpoString);

        /// <summary>
        /// Осуществляет создание экземпляра Fsgs Okpo на основе переданной строки.
        /// </summary>
        /// <param name="FsgsOkpoString">Строка содержащая представление окпо.</param>
        /// <returns>Fsgs Okpo Instance</returns>
        IFsgsOkpo Parce(string FsgsOkpoString);
    }
}
