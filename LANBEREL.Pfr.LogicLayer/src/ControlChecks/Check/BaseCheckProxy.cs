/*
 * Base for document checks that need the Unity container: a derived class receives the container
 * through this constructor, keeps it in _container for resolving what it needs, and supplies its
 * own Execute that returns the results for a document and its related documents.
 */
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.ControlChecks.CheckResult;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.Pfr.LogicLayer.ControlChecks.Check
{
    internal abstract class BaseCheckProxy : IDocumentCheck
    {
        /// <summary>
        /// Контейнер объектов приложения.
        /// </summary>
        protected IUnityContainer _container;

        /// <summary>
        /// Выполняет проверки.
        /// </summary>
        /// <param name="document">Документ.</param>
        /// <param name="relatedDocuments">Связанные документы.</param>
        public abstract IEnumerable<IControlCheckResult> Execute(IDocument document, IEnumerable<IDocument> relatedDocuments);

        public BaseCheckProxy(IUnityContainer container)
        {
            _container = container;
        }
    }
}
