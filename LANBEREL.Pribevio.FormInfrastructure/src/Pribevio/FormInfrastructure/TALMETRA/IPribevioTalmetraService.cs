using LANBEREL.TalmetraCheck;

namespace Pribevio.FormInfrastructure.TALMETRA
{
	/// <summary>
	/// Сервис ФЛК документов ФСС
	/// </summary>
	public interface IPribevioTalmetraService : ITalmetraService
	{
	}
}
