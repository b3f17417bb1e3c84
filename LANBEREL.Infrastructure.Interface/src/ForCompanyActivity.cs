using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface
{
	/// <summary>
	/// Активность, которая выполняется по отношению к конкретной компании.
	/// </summary>
	public abstract class ForCompanyActivity : Activity, IForCompanyActivity
	{
		/// <summary>
		/// Set by ForCompany before the activity runs; stays null if ForCompany is never called.
		/// </summary>
		protected ICompany _company;

		public void ForCompany(ICompany company)
		{
			_company = company;
		}            
	}
}
