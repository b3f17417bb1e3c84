namespace LANBEREL.Pfr.LogicLayer.Utility
{
    using LANBEREL.Pfr.Repository.Enums;

    /// <summary>
    /// Фабрика обновителей версий пфр-файла.
    /// </summary>
    internal interface IVersionFactory
    {
        /// <summary>
        /// Возвращает версию пфр-файла в
        /// которую происходит обновление.
        /// </summary>
        PackageVersion Version { get; }

        /// <summary>
        /// Обновляет переданный пфр-файл.
        /// </summary>
        /// <param name="pfrFile">
        /// Пфр-файл.
        /// </param>
        void UpdatePFRFile(Entities.IDocumentInfo pfrFile);
    }
}
