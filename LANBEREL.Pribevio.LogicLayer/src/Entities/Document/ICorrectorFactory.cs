namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    using LANBEREL.Pribevio.Repository.Enums;

    /// <summary>
    /// Фабрика для развертывания корректоров
    /// </summary>
    public interface ICorrectorFactory
    {
        /// <summary>
        /// Получение корректора по типу и версии документа
        /// </summary>
        /// <param name="documentType">Тип документа</param>
        /// <param name="documentVersion">Версия документа</param>
        /// <returns>Возвращает корректор для текущих типов документа</returns>
        IDocumentCorrector GetCorrector(DocumentType documentType, string documentVersion);
    }
}
