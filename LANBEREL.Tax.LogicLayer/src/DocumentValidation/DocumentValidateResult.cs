using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.LogicLayer.DocumentValidation
{
	/// <summary>
	/// Результат проверки документа перед отправкой.
	/// </summary>
	public class DocumentValidateResult
	{
		private readonly List<string> _errors;

		private DocumentValidateResult(IEnumerable<string> errors)
		{
			_errors = errors.ToList();
		}

		/// <summary>
		/// Документ прошёл проверку (ошибок нет).
		/// </summary>
		public bool IsCorrect
		{
			get { return _errors.Count == 0; }
		}

		/// <summary>
		/// Найденные ошибки.
		/// </summary>
		public IEnumerable<string> Errors
		{
			get { return _errors; }
		}

		/// <summary>
		/// Результат без ошибок.
		/// </summary>
		public static DocumentValidateResult CreateCorrectResult()
		{
			return new DocumentValidateResult(Enumerable.Empty<string>());
		}

		/// <summary>
		/// Результат с одной ошибкой.
		/// </summary>
		public static DocumentValidateResult CreateErrorResult(string error)
		{
			return new DocumentValidateResult(new[] { error });
		}

		/// <summary>
		/// Объединяет ошибки этого и другого результата.
		/// </summary>
		public DocumentValidateResult Union(DocumentValidateResult other)
		{
			return new DocumentValidateResult(_errors.Concat(other.Errors));
		}
	}
}
