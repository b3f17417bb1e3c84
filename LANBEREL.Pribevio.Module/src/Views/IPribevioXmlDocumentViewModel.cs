/*
 * Declares a view model exposing an XML report as text and as a content stream, alongside
 * navigation, close-confirmation and can-close notification contracts.
 */
using System.IO;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioXmlDocumentViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest,
                                                INavigationAware, INotifyCanCloseChanged
    {
        string XmlReport { get; }

        Stream Content { get; }
    }
}
