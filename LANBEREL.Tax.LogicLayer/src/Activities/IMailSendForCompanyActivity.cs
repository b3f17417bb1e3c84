using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Tax.LogicLayer.Activities
{
	/// <summary>
	/// Интерфейс групповой активности отправка исходящей почты
	/// </summary>
	public interface IMailSendForCompanyActivity : IForCompanyActivity
	{
		/// <summary>
		/// True when sending mail for some company ended with an error.
		/// </summary>
		bool HasErrorsWithSend { get; }
	}
}
