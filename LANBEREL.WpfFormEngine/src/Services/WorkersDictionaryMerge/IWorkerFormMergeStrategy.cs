/*
 * Merges a sequence of WorkerMergeInfo records.
 */
using System.Collections.Generic;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    internal interface IWorkerFormMergeStrategy
    {
        void Merge(IEnumerable<WorkerMergeInfo> mergeInfos);
    }
}
