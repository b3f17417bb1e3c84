/*
 * Carries two navigation callbacks: one that reports whether the page has changed, and a
 * post-action that receives such a check.
 */
using System;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	public class NavigateParams : INavigateParams
	{
		public NavigateParams(Func<bool> isPageChanged, Action<Func<bool>> postAction)
		{
			IsPageChangedFunc = isPageChanged;
			PostAction = postAction;
		}

		public Func<bool> IsPageChangedFunc { get; private set; }

		public Action<Func<bool>> PostAction { get; private set; }
	}
}
