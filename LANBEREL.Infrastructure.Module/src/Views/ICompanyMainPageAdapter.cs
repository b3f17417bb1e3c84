using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Адаптер для компании отбражаемой на странице "Главная"
    /// </summary>
	public interface ICompanyMainPageAdapter
	{
        /// <summary>
        /// Компания
        /// </summary>
		ICompany Company { get; }
        /// <summary>
        /// Количество писем
        /// </summary>
		int NewMailCount { get; set; }
	} 

}
