/*
 * Wraps a document for list display. AdaptedItem is the wrapped document, and the read-only
 * members expose its description, date, state, user login and form presence. IsChecked is the only
 * settable member.
 */
using System;
using LANBEREL.Repository.Enums;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.Enums;

namespace LANBEREL.CalviNia.Module.Views
{
    interface IDocumentAdapter
    {
        IDocument AdaptedItem { get; }

        String Description
        {
            get;
        }

        DateTime CreationDate
        {
            get;
        }

        Boolean IsChecked
        {
            get;
            set;
        }

        DocumentState Status
        {
            get;
        }

        string UserLogin
        {
            get;
        }

        bool IsDocumentHasTheForm { get; }
    }
}
