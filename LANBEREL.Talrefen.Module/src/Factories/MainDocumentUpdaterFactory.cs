/*
 * Chooses a document updater by the document's form code: the code ECOSBOR gets its own updater,
 * and every other code gets the base updater. Both are built with the shared unit-of-work service.
 * The document must have report info, because its form code is read without a check.
 */
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.LogicLayer.WorkWithDocuments;

namespace LANBEREL.Talrefen.Module.Factories
{
    class MainDocumentUpdaterFactory : IMainDocumentUpdaterFactory
    {
        ITalrefenUoWService _uoWService;

        public MainDocumentUpdaterFactory(ITalrefenUoWService uowService)
        {
            _uoWService = uowService;
        }

        public IDocumentUpdater GetUpdater(IDocument document)
        {
            var formInfo = document.ReportInfo.FormCode;
            switch (formInfo)
            {
                case ("ECOSBOR"):
                    return new UpdaterAttach_ECOSBOR(_uoWService);
                default:
                    return new BaseUpdaterAttach(_uoWService);
            }
        }
    }
}
