/*
 * Carries filters for worker queries; as a struct, its default value has every nullable member
 * null and OrderByDivisionsAndWorkers false. Members fall into two regions: paging and company
 * scope for the user interface, and personal details for matching against external resources.
 */
using System;
using System.Collections.Generic;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.OrgStructure.DAL
{
	public struct WorkerQueryParam
	{
		#region Функционал пользовательского интрефеса

		public Int32? SkipCount { get; set; }
		public Int32? TakeCount { get; set; }

		public string ForCompanyIdentifier { get; set; }
		public IEnumerable<string> ForCompanyInns { get; set; }

		/// <summary>
		/// A public field rather than a property, unlike the other members.
		/// </summary>
		public bool OrderByDivisionsAndWorkers;

		#endregion Функционал пользовательского интрефеса

		#region Функционал системы поиска совпадений с внешними ресурсами

		public IList<string> WorkerIdentifiers { get; set; }

		public bool? IsFired { get; set; }
		public Gender? Gender { get; set; }
		public DateTime? Birthday { get; set; }
		public IDivision ForDivision { get; set; }
		public IPost ForPost { get; set; }
		public string Snils { get; set; }
		public string LastName { get; set; }
		public string FirstName { get; set; }
		public string Patronymic { get; set; }

		#endregion
	}
}
