using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Controls;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    /// <summary>
    /// Root of the embedded attachment settings: one DocumentSettings per document kind.
    /// </summary>
    [Serializable]
    [XmlRoot("Settings", Namespace="urn:attsettings")]
    public class AttachmentsSettings: IAttachmentsSettings
    {
        /// <summary>
        /// The list is created up front, so settings with no DocumentSettings element (or no settings
        /// resource at all) give an empty list, not null.
        /// </summary>
        public AttachmentsSettings()
        {
            DocumentsSettings = new List<DocumentSettings>();
        }

        /// <summary>
        /// Each repeated DocumentSettings element becomes one entry.
        /// </summary>
        [XmlElement("DocumentSettings")]
        public List<DocumentSettings> DocumentsSettings { get; set; }

        #region IAttachmentsSettings Members

        IEnumerable<IDocumentAttachmentsSettings> IAttachmentsSettings.DocumentsSettings
        {
	        get { return DocumentsSettings.Cast<IDocumentAttachmentsSettings>(); }
        }

        #endregion
    }
}
