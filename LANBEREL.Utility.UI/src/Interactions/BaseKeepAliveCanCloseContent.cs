using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// Dialog host whose keep-alive flag is chosen when it is made (see IHostContentFactory).
    /// </summary>
    public abstract class BaseKeepAliveCanCloseContent : BaseCanCloseContent
    {
        protected BaseKeepAliveCanCloseContent(IRegionManager regionManager)
            : base(regionManager)
        {
        }

        public abstract void SetKeepAlive(bool keepAlive);
    }
}
