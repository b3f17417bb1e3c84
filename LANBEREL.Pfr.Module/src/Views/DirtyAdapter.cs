/*
 * Wraps a document exchange record for display as a selectable row, holding a title, a checkbox
 * flag and a form flag given at construction. It forwards check-state reads and writes to the
 * wrapped record and raises change notifications.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Pfr.Module.Views
{
	internal class DirtyAdapter : PropertyChangedObject, IDirtyAdapter
	{
		private bool _isChecked;

		private IDocumentExchange _dirty;

		public DirtyAdapter(IDocumentExchange documentExchange, string title, bool isDocumentHasTheForm)
		{
			_dirty = documentExchange;
			Title = title;
			IsDocumentHasTheForm = isDocumentHasTheForm;
		}

		public IDocumentExchange Dirty
		{
			get { return _dirty; }
		}

		public string Title { get; private set; }

		public bool IsChecked
		{
			get { return _isChecked; }
			set
			{
				_isChecked = value;
				RaisePropertyChanged(() => IsChecked);
			}
		}

		public CheckDocumentState CheckState
		{
			get { return Dirty.CheckState; }
			set
			{
				// The state lives on the wrapped record, not in this adapter, and notification is
				// raised only after the write.
				Dirty.CheckState = value;
				RaisePropertyChanged(() => CheckState);
			}
		}

		public string CreationDate
		{
			get
			{
				// The stored creation time goes through ToLocalTime before formatting, with a
				// 24-hour clock and seconds.
				return _dirty.CreateDate.ToLocalTime().ToString("dd.MM.yyyy HH:mm:ss");
			}
		}

		public bool IsDocumentHasTheForm { get; private set; }
	}
}
