/*
 * Internal factory that wraps a query stream in an IQuery5Analyzer.
 */
using System.IO;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal interface ICreateQuery5Analyzer
    {
        IQuery5Analyzer Create(Stream query);
    }
}
