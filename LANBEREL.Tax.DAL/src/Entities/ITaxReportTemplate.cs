/*
 * Describes a report template with Knd, an optional version, a read-only content stream and a
 * loaded flag.
 */
using System.IO;

namespace LANBEREL.Tax.DAL.Entities
{
    public interface ITaxReportTemplate
    {

        string Knd { get; set; }

        decimal? Version { get; set; }

        Stream Content { get;}

        bool IsContentLoaded { get; }
    }
}
