/*
 * Contract for a closable view model that shows a report as an XML string, as raw bytes and in a
 * ViewMode.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrXmlDocumentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string XmlReport { get; }
        /// <summary>
        /// Raw bytes, alongside the XmlReport text.
        /// </summary>
        byte[] Content { get; }
        ViewMode ViewMode { get; }
    }
}
