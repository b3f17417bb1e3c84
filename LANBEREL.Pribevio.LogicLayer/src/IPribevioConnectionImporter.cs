using LANBEREL.Pribevio.LogicLayer.Entities;
using LANBEREL.Infrastructure.Interface;
using System;
using System.Collections.Generic;

namespace LANBEREL.Pribevio.LogicLayer
{
	/// <summary>
	/// Импортёр соединений ФСС: отдаёт активити импорта и сообщает подписчикам загруженные параметры.
	/// </summary>
	public interface IPribevioConnectionImporter : IConnectionImporter<IConnectionImportActivity>
	{
		void Subscribe(Action<ICollection<PribevioConnectionParams>> action);
	}
}
