namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    using LANBEREL.Pribevio.DAL.Entities;

    /// <summary>
    /// Объявление документа, который умеет корректировать документы определенного проекта
    /// </summary>
    public interface IDocumentCorrector
    {
        /// <summary>
        /// Выполнить коррекцию документа
        /// </summary>
        /// <param name="document">Корректируемый документ</param>
        void Correct(IDocument document);
    }
}
