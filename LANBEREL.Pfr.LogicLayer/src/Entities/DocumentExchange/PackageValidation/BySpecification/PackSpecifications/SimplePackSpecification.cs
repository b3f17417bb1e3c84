using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	/// <summary>
	/// Package rule that fails with its error message: an unsatisfied rule throws
	/// <see cref="IncorrectPackException"/>, which the validator shows to the user.
	/// </summary>
	public abstract class SimplePackSpecification : CompositeSpecification<IEnumerable<IDocumentInfo>>
	{
		protected SimplePackSpecification(string errMessage)
		{
			ErrMessage = errMessage;
		}

		/// <summary>
		/// Message of the failed rule; a rule may set it while checking.
		/// </summary>
		public string ErrMessage { get; protected set; }

		public abstract bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate);

		public override bool IsSatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			if (SatisfiedBy(candidate))
				return true;
			throw new IncorrectPackException(ErrMessage);
		}
	}
}
