/*
 * Runs several company-bound activities as one: the company is handed to each child, the children
 * run in order sharing one progress report, and a halt in any one stops the rest.
 */
using System.Windows.Threading;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface
{
	/// <summary>
	/// Объединенные в общую активность активности выполняющие отчетные форматы.
	/// </summary>
	public class CompoundForCompanyActivity : Activity, IForCompanyActivity
	{
		private IForCompanyActivity[] _activities;

		public CompoundForCompanyActivity(params IForCompanyActivity[] activities)
		{
			_activities = activities;
		}

		public void ForCompany(ICompany company)
		{
			foreach (var activity in _activities)
			{
				activity.ForCompany(company);
			}
		}

		protected override void InnerRun(IProgressReport progress)
		{
			foreach (var activity in _activities)
			{
				// Checked before each child, so a Halt on the compound skips the children not yet
				// started.
				if (IsHalted) break;
				activity.Run(progress);
				if (activity.IsHalted)
				{
					// The child's halt is copied up, so callers see the whole compound as halted.
					IsHalted = true;
					break;
				}
			}
		}

		public override void Halt()
		{
			foreach (var item in _activities)
			{
				item.Halt();
			}
			IsHalted = true;
		}
	}
}
