namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    using LANBEREL.Utility.Transforms;

    /// <summary>
    /// Фабрика документов перехода
    /// </summary>
    public interface IDocumentTransformFactory
    {
        /// <summary>
        /// Метод обновляет идентификатор.
        /// </summary>
        IDocumentTransformFactory UpdateIdentifire(string identifire);

        /// <summary>
        /// Метод создает документ.
        /// </summary>
        ITransform<byte[]> GetResult();

        /// <summary>
        /// Метод обновляет пакетный номер.
        /// </summary>
        IDocumentTransformFactory UpdatePackNumber(int packNumber);
    }
}
