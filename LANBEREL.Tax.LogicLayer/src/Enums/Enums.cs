using System;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.LogicLayer.Enums
{
    /// <summary>
    /// Ключи параметров сохранения документов в файл
    /// </summary>
    public enum DocumentSaveParams
    {
        /// <summary>
        /// Генератор названия файла 
        /// (нап: Parameters.Get&lt;Func&lt;IDocument, string&gt;&gt;(Enums.DocumentSaveParams.NameGenerator))
        /// </summary>
        NameGenerator,
        /// <summary>
        /// Сохранять ли вложения документа
        /// (нап: Parameters.Get&lt;HashSet&lt;Guid&gt;&gt;(Enums.DocumentSaveParams.IncludedDocuments)
        /// </summary>
        IncludedDocuments,
        /// <summary>
        /// Информация о форме, отображающей документ LANBEREL.Tax.DAL.Entities.IDocument
        /// (нап: Parameters.Get&lt;IFormInfo&gt; (Enums.DocumentSaveParams.DocumentFormInfo)
        /// </summary>
        DocumentFormInfo
    }

    /// <summary>
    /// Способы прикрепления подписи к вложению с использованием отсоединенной подписи
    /// </summary>
    public enum InventoryAttachmentSignMode
    {
        /// <summary>
        /// Выбрать файл, который уже подписан
        /// </summary>
        Choice = 1,

        /// <summary>
        /// Сформировать подпись
        /// </summary>
        Generate = 2,

        /// <summary>
        /// Импортировать подпись
        /// </summary>
        Import = 3
    }
}
