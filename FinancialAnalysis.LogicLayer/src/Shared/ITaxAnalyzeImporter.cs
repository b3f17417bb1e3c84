using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace FinancialAnalysis.LogicLayer.Shared
{
    /// <summary>
    /// Links this module to document import activities that are registered from outside.
    /// </summary>
    public interface ITaxAnalyzeImporter
    {
        /// <summary>
        /// Takes the imported document info as a string and returns its import information.
        /// </summary>
        IDocumentImportInfo GetImportInfo(string importedDocInfo);

        /// <summary>
        /// Registers a single-document import activity that works with string keys.
        /// </summary>
        void RegCanImportActivity(ICanDocImportActivity<string> activity);

        /// <summary>
        /// Возвращает информацию по группе документов с которыми работает пользователь
        /// </summary>
        /// <param name="importedDocsInfo">Список документов с которыми работает пользователь</param>
        /// <returns>Информация по группе документов</returns>
        IDocumentsGroupImportInfo GetImportGroupInfo(IEnumerable<string> importedDocsInfo);


        /// <summary>
        /// Регистрация реализации группового процесса обновления банков
        /// </summary>
        /// <remarks>
        /// вместо аргументов конструктора, так как реализации живут в других проекта! 
        /// </remarks>
        /// <param name="activityAccessor">функция получения экземпляра ICanDocsGroupImportActivity{string}</param>
        void RegCanImportGroupActivity(Func<IProgressReport, ICanDocsGroupImportActivity<string>> activityAccessor);
    }
}
