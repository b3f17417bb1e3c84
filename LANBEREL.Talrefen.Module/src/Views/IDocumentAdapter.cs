/*
 * Wraps a document for display in the documents list, exposing read-only fields plus a settable
 * check flag.
 */
namespace LANBEREL.Talrefen.Module.Views
{
    using System;

    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Talrefen.DAL.Enums;

    /// <summary>
    /// Represents Document adapter
    /// </summary>
    internal interface IDocumentAdapter
    {
        IDocument AdaptedItem { get; }

        string Description { get; }

        DateTime CreationDate { get; }

        /// <summary>
        /// The only writable member, used to mark the document in the list.
        /// </summary>
        bool IsChecked { get; set; }

        bool IsDocumentHasTheForm { get; }

        DocumentState Status { get; }

        string UserLogin { get; }
    }
}
