using System.Windows.Controls;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Services.Module.Enums
{    
    /// <summary>
    /// Статус организации
    /// </summary>
    public enum OrgInfoStatus
    {
        /// <summary>
        /// Отсутствует
        /// </summary>
        [StringValue("Заказать")]
        [UriKey("/LANBEREL.Resources;component/Common/Images/Voice_over.png", typeof(Button))]
        No,

        /// <summary>
        /// Заказана полная выписка
        /// </summary>
        [StringValue("Просмотр")]
        [UriKey("/LANBEREL.Resources;component/Common/Images/lupa_egrul.png", typeof(Button))]
        [UriKey("/LANBEREL.Resources;component/Common/Images/CheckMark.png", typeof(Image))]
        Order,

        /// <summary>
        /// Ожидание результата запроса
        /// </summary>
        [StringValue("Ожидание")]
        [UriKey("/LANBEREL.Resources;component/Common/Images/cross.png", typeof(Button))]
        Process
    }
}
