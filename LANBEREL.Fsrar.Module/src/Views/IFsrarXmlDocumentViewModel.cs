/*
 * Declares a view model that holds editable XML text and a view mode, and adds commands and
 * can-close notifications through its base interfaces.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    internal interface IFsrarXmlDocumentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string XmlContent { get; set; }
        /// <summary>
        /// There is no setter here, so consumers can read the mode but cannot change it.
        /// </summary>
        ViewMode ViewMode { get; }
    }
}
