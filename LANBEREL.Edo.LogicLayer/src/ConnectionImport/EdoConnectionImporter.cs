namespace LANBEREL.Edo.LogicLayer.ConnectionImport
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ActivitiesSet;
	using Activities;
	using Infrastructure.Interface;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Weak;

	/// <summary>
	/// ИМпортер файла приглашения для ЭДО
	/// </summary>
	public class EdoConnectionImporter : IEdoConnectionImporter, IConnectionImporter<IConnectionImportActivity>
	{
		/// <summary>
		/// набор коллекций для организации взаимодействия между потоками акторов ЭДО
		/// </summary>
		private IEdoActivitiesSet _activitySet;

		/// <summary>
		/// Активность импорта приглашения ЭДО
		/// </summary>
		private IEdoConnectionImportActivity _importActivity;

		/// <summary>
		/// Список подписчиков на событие переданности данных в InternetConnector
		/// </summary>
		private List<WeakDelegateReference> _subscribes;

		/// <summary>
		/// создает экземпляр типа <see cref="EdoConnectionImporter"/>
		/// </summary>
		/// <param name="activitySet">набор активностей</param>
		public EdoConnectionImporter(IEdoActivitiesSet activitySet)
		{
			this._activitySet = activitySet;
			// The import activity is taken once at construction; ImportActivity and Completed
			// always use this same instance.
			this._importActivity = this._activitySet.GetConnectionImportActivity();
			this._subscribes = new List<WeakDelegateReference>();
		}

		/// <summary>
		/// Подписывает делегат на событие
		/// </summary>
		/// <param name="action">делегат</param>
		public void Subscribe(Action<EdoConnectionParams> action)
		{
			// Dead references are pruned on each subscribe so the list does not grow with
			// collected handlers.
			this.RemoveDeadSubscribers();
			// Only a weak reference is held, so a subscriber that is not otherwise kept alive
			// stops receiving notifications once collected.
			this._subscribes.Add(new WeakDelegateReference(action));
		}

		/// <summary>
		/// Получает текущую активность импорта приглашения
		/// </summary>
		public IConnectionImportActivity ImportActivity
		{
			get 
			{
				return this._importActivity;
			}
		}

		/// <summary>
		/// оповещает о том, что импорт приглашения завершен
		/// </summary>
		public void Completed()
		{
			// Subscribers receive the import activity's EdoParams as they are at the moment
			// Completed is called.
			this.RaiseExpression(this._importActivity.EdoParams);
		}

		/// <summary>
		/// Убирает подписчиков которые уже удалены по сборщику мусора
		/// </summary>
		private void RemoveDeadSubscribers()
		{
			this._subscribes.RemoveAll(e => e.Target.IsNull());
		}

		/// <summary>
		/// Оповещает о событии
		/// </summary>
		/// <param name="pfrConnectionParams">параметры переданные с событием</param>
		private void RaiseExpression(EdoConnectionParams pfrConnectionParams)
		{
			// The lock covers pruning and the calls, but Subscribe does not take it, so the list
			// is only guarded against concurrent raises.
			lock (this._subscribes)
			{
				this.RemoveDeadSubscribers();
				// Targets are read again after pruning; every entry is cast to
				// Action<EdoConnectionParams>.
				foreach (Action<EdoConnectionParams> action in this._subscribes.Select(e => e.Target).Cast<Action<EdoConnectionParams>>())
				{
					action(pfrConnectionParams);	
				}
			}
		}
	}
}
