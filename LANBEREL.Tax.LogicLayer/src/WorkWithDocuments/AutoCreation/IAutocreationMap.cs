using System.IO;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Карта автоматического создания документа.
    /// </summary>
    public interface IAutocreationMap
    {
        /// <summary>
        /// Получить алгоритм преобразования из исходного формата для целевого.
        /// </summary>
        /// <param name="kndTo">КНД целевой.</param>
        /// <param name="versionTo">Версия целевой.</param>
        /// <param name="kndFrom">КНД исходный.</param>
        /// <param name="versionFrom">Версия исходный.</param>
        /// <param name="env">Среда.</param>
        /// <returns>Алгоритм преобразования документа.</returns>
        ITransform<Stream> GetTransform(string kndTo, string versionTo, string kndFrom, string versionFrom, IAutoCreationEnvironment env);
    }
}
