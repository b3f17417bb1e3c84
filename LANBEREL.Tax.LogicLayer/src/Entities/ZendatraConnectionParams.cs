using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Tax.LogicLayer.Entities
{
	/// <summary>
	/// Параметры подключения к ФНС, полученные с сервера.
	/// </summary>
	public class ZendatraConnectionParams
	{
		private readonly List<string> _errors;

		public ZendatraConnectionParams()
		{
			_errors = new List<string>();
			Routes = new List<RoutInfo>();
		}

		public List<string> Errors
		{
			get { return _errors; }
		}

		public void AddError(string error)
		{
			_errors.Add(error);
		}

		public bool HasError
		{
			get { return _errors.Count > 0; }
		}

		/// <summary>
		/// Email абонента.
		/// </summary>
		public string Email { get; set; }

		/// <summary>
		/// Идентификатор абонента (приказ 693).
		/// </summary>
		public string Order693Guid { get; set; }

		/// <summary>
		/// Направления (КПП и код НО).
		/// </summary>
		public List<RoutInfo> Routes { get; set; }
	}
}
