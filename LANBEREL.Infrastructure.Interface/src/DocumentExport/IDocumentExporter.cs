using System;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.Interface.DocumentExport
{
    /// <summary>
    /// Объект, способный выгрузить документ в виде файла
    /// </summary>
    public interface IDocumentExporter
    {
        #region Public methods

        /// <summary>
        /// Можно ли выгрузить заданный документ
        /// </summary>
        /// <param name="documentIdentifier">Идентификатор выгружаемого документа</param>
        bool CanExport(Guid documentIdentifier);

        /// <summary>
        /// Выгрузить документ
        /// </summary>
        /// <param name="documentIdentifier">Идентификатор выгружаемого документа</param>
        OperationStatus Export(Guid documentIdentifier);

        /// <summary>
        /// Выгрузить документ в указанный каталог
        /// </summary>
        /// <param name="documentIdentifier">Идентификатор выгружаемого документа</param>
        /// <param name="targetDir">Целевой каталог выгрузки</param>
        OperationStatus Export(Guid documentIdentifier, string targetDir);

        #endregion
    }
}
