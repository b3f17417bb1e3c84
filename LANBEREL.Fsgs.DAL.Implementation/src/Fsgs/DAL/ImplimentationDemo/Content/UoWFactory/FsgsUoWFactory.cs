using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Fsgs.DAL.ImplimentationDemo.Content.UoWFactory
{
    /// <summary>
    /// Unit of work factory of the demo mode: units of work over the data store the demo settings
    /// name, built as in the normal mode.
    /// </summary>
    public class FsgsUoWFactory : LANBEREL.Infrastructure.DAL.Implimentation.Content.UoWFactory.FsgsUoWFactory
    {
        public FsgsUoWFactory(IApplicationSettingsService settings) : base(settings)
        {
        }
    }
}
