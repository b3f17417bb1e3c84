using System;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.Interface.DocumentExport
{
    /// <summary>
    /// Набор выгрузчиков документов
    /// </summary>
    public interface IDocumentExporterSet
    {
        #region Public methods

        /// <summary>
        /// Зарегистрировать выгрузчик документов <see cref="IDocumentExporter"/>
        /// </summary>
        /// <param name="exporter">Регистрируемый выгрузчик</param>
        void RegisterExporter(IDocumentExporter exporter);

        /// <summary>
        /// Получить выгрузчик документа
        /// </summary>
        /// <param name="documentIdentifier">Выгружаемый документ</param>
        IDocumentExporter GetExporterFor(Guid documentIdentifier);

        #endregion
    }
}
