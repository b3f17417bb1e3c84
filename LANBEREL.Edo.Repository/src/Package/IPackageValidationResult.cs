/*
 * Collects validation errors. Status is worked out from the Errors list each time it is read.
 */
using System.Collections.Generic;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository.Package {
  public struct PackageValidationError : IPackageValidationError {
    private string _errDescr;
    /// <summary>
    /// A default struct leaves the description null.
    /// </summary>
    public PackageValidationError(string errDesc) {
      _errDescr = errDesc;
    }
    public string Description {
      get { return _errDescr; }
    }
  }

  public class PackageValidationResult : IPackageValidationResult {
    private List<IPackageValidationError> _errors;
    public PackageValidationResult() {
      _errors = new List<IPackageValidationError>();
    }

    public PackageValidationStatus Status {
      get {
        // One error is enough for Error. An empty list gives Correct. Because Errors is the live
        // list, adding to it changes Status at once.
        if(Errors.Count > 0)
          return PackageValidationStatus.Error;
        return PackageValidationStatus.Correct;
      }
    }

    public List<IPackageValidationError> Errors {
      get { return _errors; }
    }
  }

	/// <summary>
	/// Результат проверки пакета
	/// </summary>
	public interface IPackageValidationResult {
		PackageValidationStatus Status { get; }

		/// <summary>
		/// This is the list itself, not a copy.
		/// </summary>
		List<IPackageValidationError> Errors { get; }
	}

	public interface IPackageValidationError {
		string Description { get; }
	}
}
