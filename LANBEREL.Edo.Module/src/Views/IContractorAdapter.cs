/*
 * Presents a contracting party in a list with its name, Inn, group and archive state, plus a
 * selection flag.
 */
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.Module.Views
{
    public interface IContractorAdapter
    {
        string Name { get; }

        string Inn { get; }

        string GroupName { get; }

        bool IsArchived { get; }

        IContractingParty AdaptedItem { get; }

        bool IsSelected { get; set; }
    }
}
