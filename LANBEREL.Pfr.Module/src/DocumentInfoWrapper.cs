/*
 * Pairs a document's info with a deferred open action. The action takes a function that yields the
 * target region, so callers can show the document later without knowing how it is opened.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.LogicLayer.Entities;

namespace LANBEREL.Pfr.Module {
    /// <summary>
    /// Обертка для IDocumentInfo
    /// </summary>
    public class DocumentInfoWrapper : IDocumentInfoWrapper {

        /// <summary>
        /// Конструктор обертки
        /// </summary>
        /// <param name="documentInfo">Информация о документе</param>
        /// <param name="open">Действие, открывающее файл в подходящем вью</param>
        public DocumentInfoWrapper(IDocumentInfo documentInfo, Action<Func<IRegion>> open)
        {
            DocumentInfo = documentInfo;
            OpenAction = open;
        }

        /// <summary>
        /// Информация о документе
        /// </summary>
        public IDocumentInfo DocumentInfo {
            get;
            set;
        }

        /// <summary>
        /// Действие, открывающее файл в подходящем вью
        /// </summary>
        public Action<Func<IRegion>> OpenAction {
            // OpenAction is fixed at construction, while DocumentInfo can still be replaced from
            // outside.
            get;
            private set;
        }
    }
}
