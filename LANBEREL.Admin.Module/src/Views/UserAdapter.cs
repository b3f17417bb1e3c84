/*
 * Read-only row for the user list: a user's display name and identifier plus preformatted company
 * text, captured at construction.
 */
using System;
using LANBEREL.Admin.DAL.Entities;

namespace LANBEREL.Admin.Module.Views {
	class UserAdapter: IUserAdapter {
		public UserAdapter(IUser user, string companies)
		{
			Name = user.DisplayName;
			Identifier = user.Identifier;
			Companies = companies;
		}

		public string Name
		{
			get;
		}

		public Guid Identifier
		{
			get;
		}
		public string Companies
		{
			get;
		}
	}
}
