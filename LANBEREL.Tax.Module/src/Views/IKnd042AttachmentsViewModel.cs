/*
 * Declares a dialog view model for document attachments that also controls its own region lifetime
 * and close state.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public interface IKnd042AttachmentsViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        /// <summary>
        /// Takes the document, the attachment types to work with, and a parameterless action passed
        /// as continueAction.
        /// </summary>
        void Configure(IDocument document, Action continueAction, IEnumerable<AttachmentType> attachmentTypes);
    }
}
