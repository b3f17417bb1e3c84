using System;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Компонент отображения всплывающих подсказок (значок в области уведомлений), освобождаемый
    /// владельцем.
    /// </summary>
    public interface IShowTipComponent : IShowTip, IDisposable
    {
    }
}
