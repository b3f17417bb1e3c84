using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	/// <summary>
	/// Package rule that leaves the decision to the user: when the rule is not satisfied the user
	/// is asked with the rule's message and may send the package anyway.
	/// </summary>
	public abstract class UserDrivingSpecification : SimplePackSpecification
	{
		protected UserDrivingSpecification(string errMessage, Func<string, UserDialogResult> userDialog)
			: base(errMessage)
		{
			UserDialog = userDialog;
		}

		protected Func<string, UserDialogResult> UserDialog { get; private set; }

		public override bool IsSatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			if (SatisfiedBy(candidate))
				return true;
			if (UserDialog != null && UserDialog(ErrMessage) == UserDialogResult.UserConfirm)
				return true;
			// The user has already seen the message in the dialog.
			throw new IncorrectPackException(ErrMessage, UserDialog == null);
		}
	}
}
