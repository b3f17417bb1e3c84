/*
 * Declares a read-only FIO entity, a birth date and an Inn string.
 */
using System;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface IReceivedInn
    {
        IBaseFioEntity FIO { get; }

        DateTime BirthDate { get; set; }

        string Inn { get; set; }
    }
}
