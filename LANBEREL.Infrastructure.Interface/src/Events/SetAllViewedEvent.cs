using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Проведена обработка полученной корреспонденции.
    /// Событие генерируется, когда пользователь помечает всё полученное в рамках одной компании как прочитанное,
    /// PAK Info Changed From DB for Company
    /// </summary>
    public class SetAllViewedEvent : CompositePresentationEvent<ICompany>
    {
    }
}
