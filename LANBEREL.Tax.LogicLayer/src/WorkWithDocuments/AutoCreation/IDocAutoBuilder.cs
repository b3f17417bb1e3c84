using LANBEREL.Tax.LogicLayer.Enums;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Конструктор автоматического создания документа.
    /// </summary>
    public interface IDocAutoBuilder
    {
        /// <summary>
        /// Иницилизировать.
        /// </summary>
        /// <returns>
        /// Инборчик документа.
        /// </returns>
        IInitializedDocBuilder Initialize();

        /// <summary>
        /// Иницилизировать.
        /// </summary>
        /// <param name="InventoryType">Тип описи.</param>
        /// <returns>
        /// Построитель.
        /// </returns>
        IInitializedDocBuilder Initialize(InventoryType InventoryType);
    }
}
