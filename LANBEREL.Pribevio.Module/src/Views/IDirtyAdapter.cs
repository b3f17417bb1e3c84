/*
 * Change-notifying wrapper around a document exposed as Dirty, adding a display title, creation
 * date, a settable checked flag and a check state for list rows.
 */
using System;
using System.ComponentModel;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IDirtyAdapter : INotifyPropertyChanged
    {
        IDocument Dirty { get; }

        string Title { get;  }
        bool IsChecked { get; set; }
        DateTime CreationDate { get; }
        CheckDocumentState CheckState { get; set; }
        bool IsDocumentHasTheForm { get; }
    }
}
