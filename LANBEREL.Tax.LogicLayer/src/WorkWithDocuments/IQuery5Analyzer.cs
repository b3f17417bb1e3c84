/*
 * Internal query analyzer: Analyze runs the analysis, and the nullable service code and dates,
 * description and file ID expose its findings.
 */
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal interface IQuery5Analyzer
    {
        void Analyze();

        int? ServiceCode { get; }
        DateTime? StartDate { get; }   
        DateTime? EndDate { get; }   
        string Description { get; }   
        string FileID { get; }
    }
}
