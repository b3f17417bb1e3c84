/*
 * Wraps a contractor group as a checkable filter entry showing the group's name. Each entry starts
 * checked, so a new filter list includes every group until the user unchecks some. IsChecked
 * notifies bindings on every assignment, even when the value is unchanged.
 */
using System.Linq.Expressions;

using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Edo.Module.Views
{
	public class GroupFilterAdapter : PropertyChangedObject
	{
		#region Fields

		protected bool _isChecked;
		protected IContractorGroup _adaptedGroup;

		#endregion

		#region Constructor

		public GroupFilterAdapter(IContractorGroup group)
		{
			_isChecked = true;
			_adaptedGroup = group;
		}

		#endregion

		#region Public Properties

		public bool IsChecked
		{
			get
			{
				return _isChecked;
			}
			set
			{
				_isChecked = value;
				RaisePropertyChanged(() => IsChecked);
			}
		}

		public IContractorGroup AdaptedItem
		{
			get
			{
				return _adaptedGroup;
			}
		}

		public string Name
		{
			get
			{
				return AdaptedItem.GroupName;
			}
		}
		#endregion
	}
}
