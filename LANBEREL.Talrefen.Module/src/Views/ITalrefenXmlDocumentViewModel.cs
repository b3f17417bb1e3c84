namespace LANBEREL.Talrefen.Module.Views
{
    using System;

    using Microsoft.Practices.Prism.Regions;

    using LANBEREL.FormInfrastructure;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Represents XML document view model
    /// </summary>
    public interface ITalrefenXmlDocumentViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Gets the XML text of the report
        /// </summary>
        string XmlReport { get; }

        /// <summary>
        /// Gets the view mode
        /// </summary>
        ViewMode ViewMode { get; }

        /// <summary>
        /// Configures the view model with document content
        /// </summary>
        void Configure(byte[] content, ViewMode viewMode, Action<byte[]> onSaveAction);
    }
}
