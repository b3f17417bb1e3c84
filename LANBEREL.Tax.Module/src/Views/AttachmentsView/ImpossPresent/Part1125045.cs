using System.Collections.ObjectModel;
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Views.AttachmentsView.ImpossPresent
{
    /// <summary>
    /// One entry of the notice of inability to submit documents with the attachments listed for it.
    /// </summary>
    public class Part1125045
    {
        public Part1125045(ViewMode viewMode)
        {
            ViewMode = viewMode;
            AttachmentsList = new ObservableCollection<IAttachment>();
        }

        public ViewMode ViewMode { get; private set; }

        public ObservableCollection<IAttachment> AttachmentsList { get; private set; }
    }
}
