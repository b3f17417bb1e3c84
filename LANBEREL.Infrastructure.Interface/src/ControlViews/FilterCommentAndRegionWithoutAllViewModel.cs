using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Documents filter with a comment and a region for a list panel that offers no "all" choice.
    /// </summary>
    public abstract class FilterCommentAndRegionWithoutAllViewModel : FilterCommentAndRegionViewModel
    {
        protected FilterCommentAndRegionWithoutAllViewModel(ISerializableDictionaryService dictionariesService, IApplicationSettingsService appSettings)
            : base(dictionariesService, appSettings)
        {
        }
    }
}
