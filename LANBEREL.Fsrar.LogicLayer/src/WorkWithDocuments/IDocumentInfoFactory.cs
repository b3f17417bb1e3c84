using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using System;

namespace LANBEREL.Fsrar.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Делегат описывающий действие открытия документа.
    /// </summary>
    public delegate void OpenDocumentDelegate(IDocument document, LANBEREL.FormInfrastructure.ViewMode viewMode,
                                              IConnection connection, Action<string> openAction,
                                              bool isView = false);

    /// <summary>
    /// Интерфейс для фабрики документов.
    /// </summary>
    public interface IDocumentInfoFactory
    {
        /// <summary>
        /// Получет информацию о документе по сущности.
        /// </summary>
        IDocumentInfo GetInfoAbout(IDocument document);

        /// <summary>
        /// Получет информацию о документе по сущности.
        /// </summary>
        IDocumentInfo GetInfoAbout(IDocument document, OpenDocumentDelegate openDocumentAction);

        /// <summary>
        /// Получение действия открытия документа.
        /// </summary>
        Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView = false);
    }
}
