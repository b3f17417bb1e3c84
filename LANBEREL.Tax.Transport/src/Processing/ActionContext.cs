using System.Collections.Generic;
using LANBEREL.Tax.Transport.Builder;

namespace LANBEREL.Tax.Transport.Processing
{
	/// <summary>
	/// Контекст действия для агента.
	/// </summary>
	internal class ActionContext
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="inputBuilder">Построитель пакета, с которым будет работать агент.</param>
		/// <param name="outputBuilder">Построитель выходного пакета, с которым будет работать агент.</param>
		/// <param name="environment">Окружение, в котором работает агент.</param>
		public ActionContext(IPackageBuilder inputBuilder, IPackageBuilder outputBuilder, FlowContext environment)
		{
			// The output builders list is not set here; it stays null until something assigns it.
			InputBuilder = inputBuilder;
			OutputBuilder = outputBuilder;
			Environment = environment;
		}

		/// <summary>
		/// Построитель пакета, с которым будет работать агент.
		/// </summary>
		public IPackageBuilder InputBuilder { get; private set; }

		/// <summary>
		/// Построитель выходного пакета, с которым будет работать агент.
		/// </summary>
		public IPackageBuilder OutputBuilder { get; private set; }

		/// <summary>
		/// Окружение, в котором работает агент.
		/// </summary>
		public FlowContext Environment { get; private set; }

		/// <summary>
		/// Флаг прерывания дальнейшей обработки транзакции текущей операции.
		/// </summary>
		public bool CancelAction { get; set; }

		/// <summary>
		/// Построители выходных пакетов для данного действия.
		/// </summary>
		public IList<PackageBuilder> OutputBuilders { get; set; }
	}
}
