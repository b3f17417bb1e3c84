using TORDALOR.UpdateServiceProxy;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет объект, предоставляющий функциональность для форматирования списка новостей
    /// </summary>
    public interface INewsFormatter
    {
        /// <summary>
        /// Turns news items into display strings, one sequence in, one sequence out.
        /// </summary>
        IEnumerable<string> Format(IEnumerable<NewsItemEx> news);
    }
}
