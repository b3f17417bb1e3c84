using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Weak;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer
{
	/// <summary>
	/// Импортёр соединений ФСС.
	/// </summary>
	public class PribevioConnectionImporter : IPribevioConnectionImporter
	{
		private IPribevioConnectionImportActivity _importActivity;
		private List<WeakDelegateReference> _subscribes;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="activitySet">Набор активити для операций.</param>
		public PribevioConnectionImporter(IPribevioActivitiesSet activitySet)
		{
			// The activity is fetched once here, and Completed always reads its PribevioParams from
			// this same instance.
			_importActivity = activitySet.GetPribevioConnectionImportActivity();
			_subscribes = new List<WeakDelegateReference>();
		}

		/// <summary>
		/// Подписывает на результат загрузки через WeakReference.
		/// </summary>
		/// <param name="action">Действие, выполняемое по результату.</param>
		public void Subscribe(Action<ICollection<PribevioConnectionParams>> action)
		{
			// Pruning on every subscribe keeps the list from growing with entries whose delegates
			// were collected.
			RemoveDeadSubscribers();
			_subscribes.Add(new WeakDelegateReference(action));
		}
		/// <summary>
		/// Возвращает активити для импорта 
		/// </summary>
		public LANBEREL.Infrastructure.Interface.IConnectionImportActivity ImportActivity
		{ get { return _importActivity; } }

		/// <summary>
		/// Завершает выполнение работ, выполняет действия необходимые для фоновой работы в UI.
		/// </summary>
		public void Completed()
		{
			RaiseExpression(_importActivity.PribevioParams);
		}
		private void RemoveDeadSubscribers()
		{
			// A weak reference lets a subscriber be collected without unsubscribing; its entry
			// then has a null Target.
			_subscribes.RemoveAll(e => e.Target.IsNull());
		}
		private void RaiseExpression(ICollection<PribevioConnectionParams> fsgsConnectionParams)
		{
			// Locking keeps the prune and the enumeration together, so the list is not changed
			// while handlers run.
			lock (_subscribes)
			{
				RemoveDeadSubscribers();
				// Dead entries were just removed, so each Target is expected to be a live delegate
				// of this action type.
				foreach (var handler in _subscribes.Select(e => e.Target).Cast<Action<ICollection<PribevioConnectionParams>>>())
				{
					handler(fsgsConnectionParams);
				}
			}
		}
	}
}
