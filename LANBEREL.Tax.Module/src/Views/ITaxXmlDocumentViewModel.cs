/*
 * Contract for showing XML content: Configure supplies raw bytes, a view mode and a save callback
 * that receives bytes, while XmlReport and ViewMode expose what the view binds to.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxXmlDocumentViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime, INotifyCanCloseChanged
    {
        string XmlReport { get; }
        ViewMode ViewMode { get; }

        void Configure(byte[] content, ViewMode viewMode,   Action<byte[]> onSaveAction);
    }
}
