using System;
using System.IO;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public interface IConfiguredDocumentSaveStrategy
    {
        /// <summary>
        /// Сохранить документ.
        /// Выдает ошибку если модулю документа не удалось обработать документ или в случае условия срабатывания матрицы контроля
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="newDocumentContent">Новый контент документа</param>
        /// <param name="afterUpdateAction">Задача, выполняемая после сохранения документа</param>
        void SaveDocument(IDocument doc, Stream newDocumentContent, Action<IDocument> afterUpdateAction);
        /// <summary>
        /// Saves current content; needRefreshIdentifiers asks for identifiers to be rebuilt.
        /// </summary>
        void SaveDocument(IDocument document,  Action<IDocument> afterUpdateAction, bool needRefreshIdentifiers = true);
    }
}
