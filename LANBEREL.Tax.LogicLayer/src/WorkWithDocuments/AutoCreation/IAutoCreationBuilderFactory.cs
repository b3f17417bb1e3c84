using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Конструктор автоматического создания документа.
    /// </summary>
    public interface IAutoCreationBuilderFactory
    {
        /// <summary>
        /// Получить конструктор по коду и версии.
        /// </summary>
        /// <param name="knd">Код мекслу организационного взаимодействия.</param>
        /// <param name="version">Версия документа.</param>
        /// <param name="connection">Текущее соединение.</param>
        /// <param name="route">Маршрут.</param>
        /// <param name="forFileName">Наименование файла документа источника.</param>
        /// <param name="newDocumentName">Имя нового документа.</param>
        /// <returns>Конструктор автоматического создания документа.</returns>
        IDocAutoBuilder GetBuilderByKndAndVersion(string knd, string version,string forFileName, string newDocumentName, IConnection connection, ITaxRoute route);
    }
}
