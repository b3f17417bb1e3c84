/*
 * Produces the period dictionary for an IDP value as a sequence of IDicElement entries, the same
 * shape as the entries of other dictionaries.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using System.Collections.Generic;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.PeriodGeneration
{
    public interface IPeriodFactory
    {
        IEnumerable<IDicElement> CreatePeriodsDictionary(IDP idp);
    }
}
