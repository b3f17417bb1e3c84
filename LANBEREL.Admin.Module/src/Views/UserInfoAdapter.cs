/*
 * Pairs a user with a read-only flag and per-department availability, which the base class holds,
 * for the add-user dialog list. The display name is resolved once in the constructor from the
 * security identifier, while SecurityIdentifier itself reads through to the user. DepartmentsTitle
 * shows "Все ведомства" when every department is enabled and otherwise joins the enabled
 * department names with ", ".
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Admin.DAL.Converters;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.Module.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Admin.Module.Views
{
	internal class UserInfoAdapter : UserDepartmentsAvailability, IUserInfoAdapter
	{
		public UserInfoAdapter(IUser user, bool isReadOnly, IDictionary<ModuleType, bool> departmentsAvailability)
			: base(departmentsAvailability)
		{
			User = user;
			IsReadOnly = isReadOnly;
			// User must already be set here because SecurityIdentifier reads through it.
			Name = UserNameToSecurityIdentifierConverter.GetUserName(SecurityIdentifier);
		}

		public string Name { get; }

		public string SecurityIdentifier
		{
			get { return User.SecurityIdentifier; }
		}

		public IUser User { get; }

		public bool IsReadOnly { get; set; }

		public string DepartmentsTitle
		{
			get
			{
				// All returns true for an empty dictionary, so an entry with no departments also
				// shows the all-departments title.
				if (DepartmentsAvailability.All(d => d.Value))
					return "Все ведомства";

				return 
					string.Join(", ", 
						DepartmentsAvailability
						.Where(d => d.Value)
						.Select(d => d.Key.ToStringValue()).ToArray());
			}
		}
	}
}
