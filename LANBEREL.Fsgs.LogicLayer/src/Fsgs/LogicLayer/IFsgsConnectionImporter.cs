namespace LANBEREL.Fsgs.LogicLayer
{
	using System;
	using System.Collections.Generic;
	using LANBEREL.Fsgs.LogicLayer.Entities;
	using LANBEREL.Infrastructure.Interface;

	/// <summary>
	/// Импортёр соединений ФСГС: отдаёт активити импорта и сообщает подписчикам загруженные параметры.
	/// </summary>
	public interface IFsgsConnectionImporter : IConnectionImporter<IConnectionImportActivity>
	{
		void Subscribe(Action<ICollection<FsgsConnectionParams>> action);

		void Completed();
	}
}
