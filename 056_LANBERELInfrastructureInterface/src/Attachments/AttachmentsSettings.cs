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
        /// Each repeated DocumentSettings element becomes one entry. With no elements, the list may
        /// stay null.
        /// </summary>
        [XmlElement("DocumentSettings")]
        public List<DocumentSettings> DocumentsSettings { get; set; }

        #region IAttachmentsSettings Members

        IEnumerable<IDocumentAttachmentsSettings> IAttachmentsSettings.DocumentsSettings
        {
	        // Cast is lazy, so a null list throws only when the sequence is enumerated.
	        get { return DocumentsSettings.Cast<IDocumentAttachmentsSettings>(); }
        }

        #endregion
    }
}
