/*
 * Wraps a company for display: UserNames joins with ", " the first two user logins that are not
 * null, empty or whitespace, so logins "a", " ", "b", "c" give "a, b".
 */
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using System.Linq;

namespace LANBEREL.Admin.Module.Views
{
    public class CompanyInfoAdapter : BaseViewModel, ICompanyInfoAdapter
	{
		public CompanyInfoAdapter(ICompany company)
		{
			Company = company;
		}

		public ICompany Company { get; }

		public string UserNames
		{
			get
			{
				return string.Join(", ", Company.Users.Where(cu => cu.User.Login.IsNotNullEmptyOrWhiteSpace())
					.Select(x => x.User.Login).Take(2).ToArray());
			}
		}
	}
}
