/*
 * A store of meta forms, addressed through summaries. Summaries can be listed, found by code, or
 * found by code or name plus a start date that selects the version, and GetBySummary loads the
 * full form for a summary.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using System;
using System.Collections.Generic;
using System.IO;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories
{
    public interface IMetaFormRepository
    {
        IEnumerable<IMetaFormSummary> GetMetaFormSummaries();
        IMetaFormSummary GetMetaFormSummaryByCode(ulong code);
        IMetaFormSummary GetMetaFormByCodeAndVersion(ulong code, DateTime startDate);
        IMetaFormSummary GetMetaFormByNameAndVersion(string name, DateTime startDate);
        void Reload();
        /// <summary>
        /// A new form arrives as a content stream plus a file name, and Delete takes a file name as
        /// well.
        /// </summary>
        void AddNew(Stream content, string fileName);
        void Delete(string fileName);
        Entities.IMetaForm GetBySummary(Entities.IMetaFormSummary summary);
    }
}
