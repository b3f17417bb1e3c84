namespace LANBEREL.Utility.Prism
{
	/// <summary>
	/// Handle runs calls one at a time; a new call starts only after the previous one has finished.
	/// </summary>
	public abstract class ThreadSafetyEventHandler<TPayload> : IPracticesEventHandler<TPayload>
	{
		private readonly object _handleSyncObject = new object();
		private volatile bool _isOtherCallHandler;

		protected bool IsOtherCallHandler { get { return _isOtherCallHandler; } }

		/// <summary>
		/// В общем случае события вызываются потокобезопасно
		/// В случае с отменой в неблокирующем потоке необходимо принудительно сделать обработчик событий потокобезопасным
		/// Таким образом новые вызовы обработчика будут происходить только после окончания выполения предыдущего.
		/// Связь со свойством IsOtherCallHandler - при условии что новый вызов подпадает под вызов предыдущего
		/// можно проверять, есть ли другие обработчики событий и корректировать поведения.
		/// 
		/// В случае с отменой у нас есть время на закрытие части форм при этом если будет потерян фокус ввода
		/// OnLossFocus вызывает новую загрузку данных, которая не будет учитывать текущую обработку
		/// Если поведение обработчика событий определить без использования синхронизации мы получим задачу обработки событий слишком громоздкой.
		/// </summary>
		public void Handle(TPayload parameter)
		{
			// Set before taking the lock so the running call can see that another call is queued
			// behind it.
			_isOtherCallHandler = true;
			lock (_handleSyncObject)
			{
				// Cleared once this call holds the lock; it turns true again only if a further
				// call arrives while this one runs.
				_isOtherCallHandler = false;

				ThreadSafetyHandle(parameter);
			}
		}

		protected abstract void ThreadSafetyHandle(TPayload parameter);
	}
}
