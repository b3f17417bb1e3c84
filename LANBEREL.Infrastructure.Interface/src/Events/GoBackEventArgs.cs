using System;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события возврата 
    /// </summary>
    public class GoBackEventArgs
    {
        /// <summary>
        /// Деллнгат возврата
        /// </summary>
        public Action GoBack { get; set; }
    }
}
