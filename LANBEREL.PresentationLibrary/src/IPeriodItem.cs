/*
 * Read-only contract for a described item with optional start and end dates.
 */
using System;

namespace LANBEREL.PresentationLibrary
{
    public interface IPeriodItem
    {
        string Description { get; }
        DateTime? FromDate { get; }
        DateTime? ToDate { get; }
    }
}
