using System;
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.Delegate
{
    /// <summary>
    /// Подготовка данных для ответа на требование
    /// </summary>
    /// <param name="data">Данные ответа</param>
    /// <param name="sourceDocument">Источник</param>
    /// <param name="demandDocument">Ответ</param>
    public delegate void ConfigAnswerForInventoryDelegate(IDataAnswerForInventory data, IDocument sourceDocument, IDocument demandDocument);

    /// <summary>
    /// Открыть документ заданного типа
    /// </summary>
    /// <param name="viewMode">Просмотр или создание документа</param>
    /// <param name="document">Документ</param>
    /// <param name="data">Данные ответа</param>
    public delegate void OpenAdditionDocumentDelegate(ViewMode viewMode, IDocument document,
        IDataAnswerForInventory data = null);
}
