using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.LogicLayer.Entities;

namespace LANBEREL.Tax.LogicLayer.Activities
{
	/// <summary>
	/// Интерфейс активности подключения к ФНС
	/// </summary>
	public interface ITaxConnectionImportActivity : IConnectionRepresentativeActivity, IActivity
	{
		/// <summary>
		/// Параметры подключения к ФНС
		/// </summary>
		ZendatraConnectionParams TaxConnectionParams { get; set; }
	}
}
