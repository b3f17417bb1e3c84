using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Representation of item
	/// </summary>
	public class DirtyDocumentInfoAdapter : PropertyChangedObject, IDirtyDocumentInfoAdapter
	{
		/// <summary>
		/// Dirty file info
		/// </summary>
		private IReportingInformation _reportingInfo;

		/// <summary>
		/// Open action
		/// </summary>
		private Action<string> _openAction;

		/// <summary>
		/// Action what happen after item select was changed
		/// </summary>
		private Action _afterSelectedChangedAction;

		/// <summary>
		/// Is selected item
		/// </summary>
		private bool _isSelected;

		/// <summary>
		/// Drity document info adapter
		/// </summary>
		/// <param name="reportingInfo"></param>
		/// <param name="openAction"></param>
		/// <param name="afterSelectedChangedAction"></param>
		public DirtyDocumentInfoAdapter(IReportingInformation reportingInfo, Action<string> openAction, Action afterSelectedChangedAction)
		{
			_reportingInfo = reportingInfo;
			_openAction = openAction;
			_afterSelectedChangedAction = afterSelectedChangedAction;
		}

		/// <summary>
		/// Adaptee item
		/// </summary>
		public IReportingInformation AdaptedItem
		{
			get { return _reportingInfo; }
		}

		/// <summary>
		/// Description
		/// </summary>
		public string Description
		{
			get { return _reportingInfo.Description; }
		}

		/// <summary>
		/// Create date
		/// </summary>
		public DateTime Created
		{
			get { return _reportingInfo.CreationDate; }
		}

		/// <summary>
		/// Module type
		/// </summary>
		public ModuleType ModuleType
		{
			get { return _reportingInfo.ModuleType; }
		}

		/// <summary>
		/// Company
		/// </summary>
		public string CompanyName
		{
			get { return _reportingInfo.CompanyName; }
		}

		/// <summary>
		/// Open command
		/// </summary>
		public ICommand OpenCommand
		{
			get
			{
				// A new command is returned on each read. If the record has no OpenEditAction, the
				// command does nothing, and otherwise the stored open callback is passed to that
				// action.
				return new DelegateCommand(() =>
				{
					_reportingInfo.OpenEditAction.IfNotNullExecute(a => a(_openAction));
				});
			}
		}

		/// <summary>
		/// Identifier
		/// </summary>
		public string Identifier
		{
			// Throws if the record's Identifier is null.
			get { return _reportingInfo.Identifier.ToString(); }
		}

		/// <summary>
		/// Is selected item
		/// </summary>
		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				// The callback runs on every set, even when the value is unchanged, so the owner
				// can recount the selection.
				_isSelected = value;
				RaisePropertyChanged(() => IsSelected);
				if (_afterSelectedChangedAction.IsNotNull())
					_afterSelectedChangedAction();
			}
		}

		/// <summary>
		/// Check state
		/// </summary>
		public CheckDocumentState CheckState
		{
			get { return _reportingInfo.CheckState; }
			set
			{
				// The write goes to the wrapped record, so the new state stays on it after this
				// adapter is dropped.
				_reportingInfo.CheckState = value;
				RaisePropertyChanged(() => CheckState);
			}
		}
	}
}
