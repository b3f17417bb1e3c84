using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility;

namespace LANBEREL.Infrastructure.Interface.DocumentImport
{
    /// <summary>
    /// Интерфейс импортёра.
    /// </summary>
    public interface IDocumentImporter<T>
    {
        #region Public methods

        /// <summary>
        /// Импортировать.
        /// </summary>
        IEnumerable<IDocumentImportInfo> Import(T importedDocInfo);

        /// <summary>
        /// Импортировать.
        /// </summary>
        IEnumerable<IDocumentImportInfo> Import(T importedDocInfo, IProgressReport progressReport, Func<string, bool> showConfirm, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc);

        /// <summary>
        /// Добавить зависимость от активности: <see cref="ICanDocImportActivity{T}"/>.
        /// </summary>
        void RegCanImportActivity(ICanDocImportActivity<T> activity);
        
        /// <summary>
        /// Импортировать группу документов
        /// </summary>
        IDocumentsGroupImportInfo ImportGroup(IProgressReport progressReport, IEnumerable<T> importedDocsInfo, Func<string, bool> showConfirm, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc);

        /// <summary>
        /// Зарегистрировать активность "Можно ли импортировать группу документов"
        /// </summary>
        void RegCanImportGroupActivity(Func<IProgressReport, ICanDocsGroupImportActivity<T>> activityAccessor);

        #endregion
    }
}
