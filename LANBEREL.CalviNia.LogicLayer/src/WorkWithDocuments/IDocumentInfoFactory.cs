/*
 * Builds document info objects for documents, optionally with a custom open action, and makes open
 * actions for reporting information that take a string callback.
 */
using System;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.CalviNia.DAL.Entities;

namespace LANBEREL.CalviNia.LogicLayer.WorkWithDocuments
{
    public interface IDocumentInfoFactory
    {
        IDocumentInfo GetInfoAbout(IDocument document);

        IDocumentInfo GetInfoAbout(IDocument document, OpenDocumentDelegate openDocumentAction);

        Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView = false);
    }

    /// <summary>
    /// Signature for opening a document in a given view mode over a connection.
    /// </summary>
    public delegate void OpenDocumentDelegate(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction, bool isView = false);
}
