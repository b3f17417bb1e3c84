using LANBEREL.Utility.Collections;

namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Параметры запуска синхронизации документов
    /// </summary>
    public interface IDocumentsSyncEnvironment : IParamsCatalog<string>
    {
    }
}
