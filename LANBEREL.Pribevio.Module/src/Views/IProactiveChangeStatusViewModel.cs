using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    ///     Provides interactions with view of change status by proactive message
    /// </summary>
    public interface IProactiveChangeStatusViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INavigationAware
    {
        /// <summary>
        /// Identifier of the received proactive message whose status is to be changed.
        /// </summary>
        string ResiveId { get; set; }
    }
}
