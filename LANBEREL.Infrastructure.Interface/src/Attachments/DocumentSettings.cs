/*
 * Holds one DocumentSettings entry of the attachment settings. It covers schema names, document
 * types to ignore, attach abilities by application mode, allowed attachment types, and six
 * FunctionProxy handler references that are run against an attachments environment. XmlSerializer
 * fills the public properties from child elements. IDocumentAttachmentsSettings exposes the same
 * objects through explicit members typed as interfaces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Controls;
using LANBEREL.Infrastructure.Interface.Attachments.EnvironmentUtility;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public class DocumentSettings: IDocumentAttachmentsSettings
    {
        /// <summary>
        /// The lists are created up front, so a document with no Shema or IgnoreDocumentType
        /// elements exposes empty sequences rather than null.
        /// </summary>
        public DocumentSettings()
        {
            IgnoreDocumentTypes = new List<string>();
            Shemas = new List<Shema>();
        }

        [XmlElement("Shema")]
        public List<Shema> Shemas { get; set; }

        /// <summary>
        /// AbilityAttach and AllowedTypesAttachments are not created in the constructor, so each
        /// stays null when its element is absent.
        /// </summary>
        [XmlElement("AbilityAttach")]
        public AbilityAttach AbilityAttach { get; set; }

        [XmlElement("IgnoreDocumentType")]
        public List<string> IgnoreDocumentTypes { get; set; }

        /// <summary>
        /// Each handler element names a class and a method through its class and function
        /// attributes. The method is only looked up when Execute is first called, not during
        /// deserialization.
        /// </summary>
        [XmlElement("CanAddAttachments", typeof(FunctionProxy<bool>))]
        public FunctionProxy<bool> CanAddAttachments { get; set; }

        [XmlElement("AddAttachments", typeof(FunctionProxy<bool>))]
        public FunctionProxy<bool> AddAttachments { get; set; }

        [XmlElement("SyncAttachments", typeof(FunctionProxy<bool>))]
        public FunctionProxy<bool> SyncAttachments { get; set; }

        [XmlElement("RenameAttachFile", typeof(FunctionProxy<string>))]
        public FunctionProxy<string> RenameAttachFile { get; set; }

        [XmlElement("OpenAttachments", typeof(FunctionProxy<bool>))]
        public FunctionProxy<bool> OpenAttachments { get; set; }

        [XmlElement("EditAttachment", typeof(FunctionProxy<bool>))]
        public FunctionProxy<bool> EditAttachment { get; set; }

        [XmlElement("AllowedTypesAttachments")]
        public AllowedTypesAttachments AllowedTypesAttachments { get; set; }

        #region IDocumentAttachmentsSettings Members

        IAbilityAttachInfo IDocumentAttachmentsSettings.AbilityAttach
        {
            get { return AbilityAttach; }
        }

        IEnumerable<string> IDocumentAttachmentsSettings.IgnoreDocumentTypes
        {
            // Returns the list itself, so changes to it show through this member.
            get { return IgnoreDocumentTypes; }
        }

        IEnumerable<IAttachShemaInfo> IDocumentAttachmentsSettings.Shemas
        {
            get { return Shemas.Cast<IAttachShemaInfo>(); }
        }

        #endregion

        #region IDocumentAttachmentsSettings Members

        IFunctionProxy<bool> IDocumentAttachmentsSettings.AddAttachments
        {
            get { return AddAttachments; }
        }

        IFunctionProxy<bool> IDocumentAttachmentsSettings.CanAddAttachments
        { 
            get { return CanAddAttachments; }
        }

        IFunctionProxy<string> IDocumentAttachmentsSettings.RenameAttachFile
        {
            get { return RenameAttachFile; }
        }

        IFunctionProxy<bool> IDocumentAttachmentsSettings.SyncAttachments
        {
            get { return SyncAttachments; }
        }

        IFunctionProxy<bool> IDocumentAttachmentsSettings.OpenAttachments
        {
            get { return OpenAttachments; }
        }

        IFunctionProxy<bool> IDocumentAttachmentsSettings.EditAttachment
        {
            get { return EditAttachment; }
        }
     
        #endregion

        #region IDocumentAttachmentsSettings Members


        IAllowedTypesAttachments IDocumentAttachmentsSettings.AllowedTypesAttachments
        {
	        get { return AllowedTypesAttachments; }
        }

        #endregion
    }
}
