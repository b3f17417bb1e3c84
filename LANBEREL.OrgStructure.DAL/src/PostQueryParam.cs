using System;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL
{
	/// <summary>
	/// Filter for post queries; a null member is read as no filter. Being a struct, it is copied
	/// when passed.
	/// </summary>
	public struct PostQueryParam
	{
		/// <summary>
		/// Начинать выборку с этого значения
		/// </summary>
		public Int32? SkipCount { get; set; }

		/// <summary>
		/// Получить только это количество элементов
		/// </summary>
		public Int32? TakeCount { get; set; }

		/// <summary>
		/// Получить должности только для указанной компании
		/// </summary>
		public ICompany ForCompany { get; set; }

		/// <summary>
		/// Получить должности с указанным названием
		/// </summary>
		public string PostTitle { get; set; }

		/// <summary>
		/// Получить должности по указанному идентификатору
		/// </summary>
		public string Identifier { get; set; }
	}
}
