using System;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Настройки автообновления.
    /// </summary>
    public interface IAutoUpdateSettings 
    {
        /// <summary>
        /// Использовать ли автообновление.
        /// </summary>
        bool IsUsed { get; set; }

        /// <summary>
        /// Час.
        /// </summary>
        string Hour { get; set; }

        /// <summary>
        /// Минуты.
        /// </summary>
        string Minute { get; set; }

        /// <summary>
        /// Дни недели.
        /// </summary>
        bool Monday { get; set; }

        ///<inheritdoc cref="Monday"/>
        bool Tuesday { get; set; }

        ///<inheritdoc cref="Monday"/>
        bool Wednesday { get; set; }

        ///<inheritdoc cref="Monday"/>
        bool Thursday { get; set; }

        ///<inheritdoc cref="Monday"/>
        bool Friday { get; set; }

        ///<inheritdoc cref="Monday"/>
        bool Saturday { get; set; }

        ///<inheritdoc cref="Monday"/>
        bool Sunday { get; set; }
   
        /// <summary>
        /// Заполнить.
        /// </summary>
        void FillDays(IEnumerable<DayOfWeek> days);

        /// <summary>
        /// Получить дни недели.
        /// </summary>
        IEnumerable<DayOfWeek> GetDays();
    }
}
