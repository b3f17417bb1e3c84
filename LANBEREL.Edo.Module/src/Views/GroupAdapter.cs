/*
 * Presents a contractor group with its name and a count that the supplied function computes on
 * every read. Count is never cached, so callers invoke RaiseCounter after the underlying data
 * changes so that bound views read it again.
 */
using System;
using System.Linq.Expressions;

using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Edo.Module.Views
{
	public class GroupAdapter : PropertyChangedObject
	{
		#region Fields

		private Func<int> _getCountFunc;

		#endregion

		#region Constructor

		public GroupAdapter(IContractorGroup adaptedGroup, Func<int> getCountFunc)
		{
			AdaptedItem = adaptedGroup;
			_getCountFunc = getCountFunc;
		}

		#endregion

		#region Public Properties

		public string Name
		{
			get
			{
				return AdaptedItem.GroupName;
			}
		}

		public int Count
		{
			get
			{
				return _getCountFunc();
			}
		}

		public IContractorGroup AdaptedItem {get;}
		#endregion

		#region Public Methods

		public void RaiseCounter()
		{
			RaisePropertyChanged(() => Count);
		}

		#endregion
	}
}
