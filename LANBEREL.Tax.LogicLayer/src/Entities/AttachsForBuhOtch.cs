using System.Collections.Generic;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.LogicLayer.Entities
{
	/// <summary>
	/// Виды приложений, допустимые для формы бухгалтерской отчётности (КНД и версия формата).
	/// </summary>
	public class AttachsForBuhOtch
	{
		public AttachsForBuhOtch(string formKnd, decimal formVersion, IEnumerable<AttachmentType> attachmentTypes)
		{
			FormKND = formKnd;
			FormVersion = formVersion;
			AttachmentTypes = attachmentTypes;
		}

		/// <summary>
		/// КНД формы.
		/// </summary>
		public string FormKND { get; private set; }

		/// <summary>
		/// Версия формата.
		/// </summary>
		public decimal FormVersion { get; private set; }

		/// <summary>
		/// Допустимые виды приложений.
		/// </summary>
		public IEnumerable<AttachmentType> AttachmentTypes { get; private set; }
	}
}
