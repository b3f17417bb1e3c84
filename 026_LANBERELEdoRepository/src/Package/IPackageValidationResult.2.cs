using System.Collections.Generic;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository.Package {
	/// <summary>
	/// Результат проверки пакета
	/// </summary>
	public interface IPackageValidationResult {
		/// <summary>
		/// Overall outcome; details of each failure are listed in Errors.
		/// </summary>
		PackageValidationStatus Status { get; }

		/// <summary>
		/// A mutable list, so a validator can append errors while it checks the package.
		/// </summary>
		List<IPackageValidationError> Errors { get; }
	}

	public interface IPackageValidationError {
		string Description { get; }
	}
}
