using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Запрашивает тип запрашиваемого пакета обмена у пользователя
    /// </summary>
    public interface IChooseExchangePackageContentType
    {
        /// <summary>
        /// Запрашивает тип запрашиваемого пакета обмена у пользователя
        /// </summary>
        /// <returns>Выбранный тип пакета обмена</returns>
        ExchangeContentTypeEnum ChooseContentType();
    }
}
