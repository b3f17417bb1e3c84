using System;
using LANBEREL.Infrastructure.DAL.Enums;
using System.Data.Linq.Mapping;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    public partial class Company
    {
        /// <summary>
        /// Получить состояние определенного флага 
        /// </summary>
        /// <param name="all">Проверять все значения или любое из перечисленных</param>
        public bool GetFlags(CompanyFlags flags, bool all)
        {
            // With all, every bit must be set: Flags 5 with mask 6 gives false. An empty mask
            // gives true.
            if (all)
                return (Flags & (long)flags) == (long)flags;
            // Otherwise any shared bit is enough: Flags 5 with mask 6 gives true. An empty mask
            // gives false.
            return (Flags & (long)flags) != 0;
        }

        /// <summary>
        /// Получить состояние флага
        /// </summary>
        public bool GetFlags(CompanyFlags flags)
        {
            return GetFlags(flags, true);
        }

        /// <summary>
        /// Установить или снять флаги
        /// </summary>
        public void SetFlags(CompanyFlags flags, bool value)
        {
            Flags = value ? Flags | (long)flags : Flags & ~(long)flags;
        }
    }
}
