using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Module.Enums;

namespace LANBEREL.Edo.Module.Events
{
    /// <summary>
    /// Событие смены фильтра списка обменов
    /// </summary>
    public class EdoDocumentsFilterChangedEvent : CompositePresentationEvent<DocumentsFilterArgs>
    {
    }

    /// <summary>
    /// Фильтр списка обменов: запрос документов и путь навигации
    /// </summary>
    public class DocumentsFilterArgs
    {
        public DocumentsFilterArgs(EdoDocumentQueryParam? documentsQuery, string navigationPath)
        {
            DocumentsQuery = documentsQuery;
            NavigationPath = navigationPath;
        }

        public DocumentsFilterArgs(EdoDocumentQueryParam? documentsQuery, bool isByAllCompanies)
        {
            DocumentsQuery = documentsQuery;
            IsByAllCompanies = isByAllCompanies;
        }

        public EdoDocumentQueryParam? DocumentsQuery { get; private set; }

        public bool ContainsDocumentsQuery
        {
            get { return DocumentsQuery.HasValue; }
        }

        public string NavigationPath { get; private set; }

        public bool IsByAllCompanies { get; private set; }

        public bool SelectFirstDocument { get; set; }
    }

    /// <summary>
    /// Событие смены узла дерева навигации
    /// </summary>
    public class EdoTreeViewStateChanged : CompositePresentationEvent<NavigationTreeNodes>
    {
    }

    /// <summary>
    /// Событие смены фильтра списка черновиков
    /// </summary>
    public class EdoDirtyDocumentsFilterChangedEvent : CompositePresentationEvent<EdoDirtyFilterChangedArg>
    {
    }

    /// <summary>
    /// Фильтр списка черновиков: подключение и запрос документов
    /// </summary>
    public class EdoDirtyFilterChangedArg
    {
        public EdoDirtyFilterChangedArg(IConnection connection, EdoDocumentQueryParam? queryFilter)
        {
            Connection = connection;
            QueryFilter = queryFilter;
        }

        public IConnection Connection { get; private set; }

        public EdoDocumentQueryParam? QueryFilter { get; private set; }
    }

    /// <summary>
    /// Событие пересчёта счётчиков дерева для подключения
    /// </summary>
    public class RecalcTreeCounters : CompositePresentationEvent<IConnection>
    {
    }
}
