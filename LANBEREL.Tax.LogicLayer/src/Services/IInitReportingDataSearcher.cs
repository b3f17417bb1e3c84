/*
 * Builds a reporting data searcher from a function supplying the source data descriptions.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IInitReportingDataSearcher
    {
        IReportingDataSearcher Init(Func<IEnumerable<ISourceReportingData>> getFuncSourceCollection);
    }
}
