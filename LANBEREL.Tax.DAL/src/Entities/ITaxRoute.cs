/*
 * Describes a tax route: KPP and tax code checked by project validators, a comment, main and
 * inactive flags, a sync counter and procuration content. Report templates are added and removed
 * through methods, since the Templates collection is read-only.
 */
using System.Collections.Generic;
using System.IO;

using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Validators;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Описание сущности "Налоговый маршрут"
    /// </summary>
    public interface ITaxRoute : IEntity
    {
        [KppValidator]
        string KppString { get; set; }

        [TaxCodeValidator]
        string TaxCode { get; set; }

        string Comment { get; set; }

        bool IsMain { get; set; }

        bool IsNotActive { get; set; }

        long LastSyncExchangeNumber { get; set; }

        bool IsProcurationContentChanged { get; }

        Stream ProcurationContent { get; }

        IEnumerable<ITaxReportTemplate> Templates { get; }

        ITaxReportTemplate AddTemplate();

        void RemoveTempalte(ITaxReportTemplate template);

        bool IsTemplatesLoaded { get; }
    }
}
