/*
 * Wraps an attachment for the letter view, exposing its name, signature state, comment and
 * cancellation state. It also keeps the attachment's description in step with the chosen
 * attachment type. The constructor picks the allowed types from whether the file is an invoice and
 * preselects one. Later choices through SelectedAttachmentType write the type's description back
 * to the attachment. For invoices, Cost reads the total from the attachment's XML content.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Microsoft.Practices.Prism.ViewModel;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Attachment of a letter. An invoice is told by its type as the group exchange tells it; any
    /// other file takes one of the general kinds, whose description it carries, or the user's own.
    /// </summary>
    public class AttachmentAdapter : NotificationObject, IAttachmentAdapter
    {
        private AttachmentType? _selectedAttachmentType;
        private bool _needSignature;

        public AttachmentAdapter(IAttachment attachment, bool needSignature)
        {
            // Attachment must be set first, because IsNotInvoice, used on the next line, reads its
            // type.
            Attachment = attachment;
            _needSignature = needSignature;
            AttachmentTypes = IsNotInvoice
                ? new ObservableCollection<AttachmentType> { AttachmentType.Act, AttachmentType.Bill, AttachmentType.Contract, AttachmentType.Ticket, AttachmentType.Other }
                : new ObservableCollection<AttachmentType> { AttachmentType.CommercialInvoice };
            // Invoices have a single type and get it directly. Other files match their current
            // description against each type's description and get null when none matches, for
            // example when the description is free text. The field is set directly, so the
            // description is not rewritten here.
            _selectedAttachmentType = AttachmentTypes.Count == 1 ? AttachmentTypes[0]
                : AttachmentTypes.Cast<AttachmentType?>().FirstOrDefault(t => t.Value.ToDescription() == attachment.Description);
        }

        public IAttachment Attachment { get; private set; }

        public string Name
        {
            get { return Attachment.Name; }
        }

        public bool IsNotInvoice
        {
            get { return !(Attachment.Type.IsSellerInvoice() || Attachment.Type == DocumentType.INVOICE || Attachment.Type == DocumentType.FACTURAPG); }
        }

        public bool NeedSignature
        {
            get { return _needSignature; }
            set { _needSignature = value; RaisePropertyChanged("NeedSignature"); }
        }

        public bool CanRequestSignature
        {
            // A signature can be requested only for files that are not invoices.
            get { return IsNotInvoice; }
        }

        public bool IsSignAccepted
        {
            get { return Attachment.AttachmentStatus == AttachmentStatus.Sign; }
        }

        public bool IsSignRejected
        {
            get { return Attachment.AttachmentStatus == AttachmentStatus.FailureSign; }
        }

        public bool IsSignatureRequired
        {
            get { return Attachment.AttachmentStatus == AttachmentStatus.WaitForSignature; }
        }

        public ObservableCollection<AttachmentType> AttachmentTypes { get; private set; }

        public AttachmentType? SelectedAttachmentType
        {
            get { return _selectedAttachmentType; }
            set
            {
                _selectedAttachmentType = value;
                // Other and null leave the description untouched, so text the user typed survives;
                // any other type overwrites it with that type's description.
                if (value.HasValue && value != AttachmentType.Other)
                    Attachment.Description = value.Value.ToDescription();
                // CanAddUserDescription and UserDescription depend on the selection, so bindings
                // to them are refreshed as well.
                RaisePropertyChanged("SelectedAttachmentType", "CanAddUserDescription", "UserDescription");
            }
        }

        public bool CanAddUserDescription
        {
            get { return SelectedAttachmentType == AttachmentType.Other; }
        }

        public string UserDescription
        {
            get { return Attachment.Description; }
            set { Attachment.Description = value; RaisePropertyChanged("UserDescription"); }
        }

        public string Comment
        {
            get { return Attachment.Comment; }
        }

        public CancellationState CancellationState
        {
            get { return Attachment.CancellationState; }
        }

        /// <summary>
        /// An invoice's total with tax (ВсегоОпл/@СтТовУчНалВсего, as the invoice formats carry it); 0 for other files.
        /// </summary>
        public double Cost
        {
            get
            {
                if (IsNotInvoice || Attachment.Content == null)
                    return 0d;
                // Rewinds the content stream before each read, because loading leaves it at the
                // end; the stream must be seekable.
                Attachment.Content.Position = 0;
                var total = XDocument.Load(Attachment.Content).Descendants("ВсегоОпл").Select(e => (string)e.Attribute("СтТовУчНалВсего")).FirstOrDefault();
                // A missing element or attribute gives 0. The value is parsed with the invariant
                // culture, so a period is the decimal separator and a non-numeric value throws.
                return total == null ? 0d : double.Parse(total, CultureInfo.InvariantCulture);
            }
        }
    }
}
