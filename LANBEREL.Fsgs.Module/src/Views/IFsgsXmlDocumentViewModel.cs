/*
 * Contract for an XML document view exposing the report both as text and as a Stream, which can
 * also veto navigation away.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.IO;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsXmlDocumentViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged
    {
        string XmlReport { get; }
        Stream Content { get; }
    }
}
