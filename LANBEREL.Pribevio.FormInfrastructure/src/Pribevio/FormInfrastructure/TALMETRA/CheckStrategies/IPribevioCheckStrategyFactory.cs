using System.Collections.Generic;
using System.IO;
using LANBEREL.TalmetraCheck;

namespace LANBEREL.Pribevio.FormInfrastructure.TALMETRA.CheckStrategies
{
	/// <summary>
	/// Стратегии ФЛК документов ФСС
	/// </summary>
	public interface IPribevioCheckStrategyFactory
	{
		/// <summary>
		/// Проверка документа по всем схемам формы
		/// </summary>
		ICheckStrategy CreateXsdsCheckStrategy(IEnumerable<Stream> xsdSchemas);
	}
}
