using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Entities
{
    /// <summary>
    /// An TALMETRA error that also carries the included document it belongs to.
    /// </summary>
    public interface IIncludeTalmetraError :IXsdTalmetraError, ITranslatedTalmetraError, ITalmetraError
    {
        IDocument IncludeDocument { get;}
    }
}
