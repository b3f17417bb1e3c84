#region Usings

using LANBEREL.Infrastructure.Interface.SplashScreen;
using LANBEREL.Utility.Prism;

#endregion

namespace LANBEREL.Infrastructure.Module.EventHandlers
{
	/// <summary> Обработчик события завершения загрузки основных страниц приложения </summary>
	public class MainPagesLoadedEventHandler : IPracticesEventHandler<object>
	{
		/// <summary>
		/// MainPagesLoadedEventHandler closes the splash screen once the main pages report that
		/// they have loaded; the event parameter is ignored.
		/// </summary>
		private ISplashScreenManager _splashManager;

		/// <summary> Обработчик события завершения загрузки основных страниц приложения </summary>
		public MainPagesLoadedEventHandler(ISplashScreenManager splashManager)
		{
			_splashManager = splashManager;
		}

		/// <summary> Обработка события </summary>
		public void Handle(object parameter)
		{
			_splashManager.CloseSplash();
		}
	}
}
