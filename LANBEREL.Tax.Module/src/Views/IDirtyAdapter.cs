/*
 * Wraps the IDocument exposed as Dirty with a title, creation date text, an editable check state
 * and checked flag, and a has-form flag. It raises change notifications.
 */
using System.ComponentModel;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
	public interface IDirtyAdapter : INotifyPropertyChanged
	{
		IDocument Dirty { get; }
		string Title { get; }

        CheckDocumentState CheckState { get; set; }

        bool IsChecked { get; set; }
        string CreationDate { get; }

        bool IsDocumentHasTheForm { get; }
    }
}
