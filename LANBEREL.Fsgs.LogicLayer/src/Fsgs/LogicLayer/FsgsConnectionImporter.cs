namespace LANBEREL.Fsgs.LogicLayer
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using LANBEREL.Fsgs.LogicLayer.Activities;
	using LANBEREL.Fsgs.LogicLayer.Entities;
	using LANBEREL.Infrastructure.Interface;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Weak;

	/// <summary>
	/// Отслеживает появление новых параметров соединения с ФСГС.
	/// </summary>
	public class FsgsConnectionImporter : IFsgsConnectionImporter
	{
		private IFsgsActivitiesSet _activitySet;

		private IFsgsConnectionImportActivity _importActivity;

		/// <summary>
		/// Weak references let a subscriber be collected without unsubscribing. Dead entries are
		/// pruned on every Subscribe and every raise.
		/// </summary>
		private List<WeakDelegateReference> _subscribes;

		/// <summary>
		/// Создает экземпляр класса.
		/// </summary>
		public FsgsConnectionImporter(IFsgsActivitiesSet activitySet)
		{
			_activitySet = activitySet;
			_importActivity = _activitySet.GetFsgsConnectionImportActivity();
			_subscribes = new List<WeakDelegateReference>();
		}

		/// <summary>
		/// Подписывает на получение параметром конектов с ФСГС.
		/// </summary>
		public void Subscribe(Action<ICollection<FsgsConnectionParams>> action)
		{
			// Subscribe prunes and adds without taking the lock that the raise uses.
			RemoveDeadSubscribers();

			_subscribes.Add(new WeakDelegateReference(action));
		}

		public IConnectionImportActivity ImportActivity
		{
			get { return _importActivity; }
		}

		public void Completed()
		{
			// Sends the settings collected by the import activity to every subscriber that is
			// still alive.
			RaiseExpression(_importActivity.FsgsParams);
		}

		/// <summary>
		/// Удаляет подписчиков, которых уже не являются живыми.
		/// </summary>
		private void RemoveDeadSubscribers()
		{
			_subscribes.RemoveAll(e => e.Target.IsNull());
		}

		private void RaiseExpression(ICollection<FsgsConnectionParams> fsgsConnectionParams)
		{
			// Блокируем обращение из другого потока
			lock (_subscribes)
			{
				RemoveDeadSubscribers();

				// Subscribers are invoked while the lock is held. A handler that throws stops
				// delivery to the handlers after it.
				foreach (var action in _subscribes.Select(obj => obj.Target).Cast<Action<ICollection<FsgsConnectionParams>>>())
				{
					action(fsgsConnectionParams);
				}
			}
		}
	}
}
