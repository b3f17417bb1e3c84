/*
 * Wraps a document as a selectable list row with title, creation date, check state and a
 * form-presence flag, and notifies bindings of property changes.
 */
using System;
using System.ComponentModel;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IDirtyAdapter : INotifyPropertyChanged
    {
        IDocument Dirty { get; }
        string Title { get;}
      

        bool IsChecked { get; set; }
        DateTime CreationDate { get; }
        CheckDocumentState CheckState { get; set; }
        bool IsDocumentHasTheForm { get; }
    }
}
