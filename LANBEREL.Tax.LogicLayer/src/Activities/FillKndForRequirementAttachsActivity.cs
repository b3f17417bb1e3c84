/*
 * Fills in the document-kind code (Knd) on attachments whose top document is a requirement, where
 * that code is still empty. InnerRun counts the matching attachments once in a read-only scope. It
 * then walks them in pages of 500, ordered by creation date. HandlePart opens a separate
 * read-write scope for each page and commits it on its own, so a failure in a later page leaves
 * earlier pages saved.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.RepositoryXml;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Заполнить виды документов для портретов, требований
    /// </summary>
    public sealed class FillKndForRequirementAttachsActivity : Activity
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;

        public FillKndForRequirementAttachsActivity(ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            var query = new TaxDocumentQueryParam
            {
                IsAttachment = true,
                TopDocContentType = DocumentContentType.RequirementNC,
                OrderByCreationDate = OrderBy.Asc,
            };

            // Page size: 1200 matching attachments give pages starting at offsets 0, 500 and 1000.
            var count = 500;
            long qCount;
            using (_uowService.GetReadonlyScope())
            {
                qCount = _dalFacade.Repositories.DocumentRepository.QueryCount(query);
            }

            for (int i = 0; i < qCount; i += count)
            {
                query.SkipCount = i;
                query.TakeCount = count;
                HandlePart(query);
            }
        }

        private void HandlePart(TaxDocumentQueryParam query)
        {
            using (var scope = _uowService.GetReadWriteScope(false))
            {
                var files = _dalFacade.Repositories.DocumentRepository.GetAttachmentsInfo(query);
                var updQueue = new List<TaxAttachInfo>();

                foreach (var f in files)
                {
                    // Only attachments with no code yet are touched, so an existing code is never
                    // overwritten.
                    if (string.IsNullOrEmpty(f.Knd))
                    {
                        // The name-based lookup is tried first, and parsing the name as a
                        // requirement attachment file name is the fallback. A parse failure is
                        // swallowed, so one odd name leaves that attachment unchanged instead of
                        // stopping the page.
                        f.Knd = AssociateKndByFileName.GetKndByFileName(f.OriginalName);
                        if (string.IsNullOrEmpty(f.Knd))
                        {
                            try
                            {
                                f.Knd = Repository.FileNames.RequirementAttachmentFileName.Parse(f.OriginalName).Knd;
                            }
                            catch
                            {
                            }
                        }

                        if (!string.IsNullOrEmpty(f.Knd))
                        {
                            updQueue.Add(f);
                        }
                    }
                }

                // The scope is committed only when at least one code was found; otherwise it is
                // disposed without a commit.
                if (updQueue.Any())
                {
                    _dalFacade.Repositories.DocumentRepository.SetAttachmentsKnd(updQueue);
                    scope.Commit();
                }
            }
        }
    }
}
