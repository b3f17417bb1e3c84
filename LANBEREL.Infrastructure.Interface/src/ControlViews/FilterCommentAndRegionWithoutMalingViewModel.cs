using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Documents filter with a comment and a region for a list panel without the mailing choice.
    /// </summary>
    public abstract class FilterCommentAndRegionWithoutMalingViewModel : FilterCommentAndRegionViewModel
    {
        protected FilterCommentAndRegionWithoutMalingViewModel(ISerializableDictionaryService dictionariesService, IApplicationSettingsService appSettings)
            : base(dictionariesService, appSettings)
        {
        }
    }
}
