/*
 * INN received for a person, with a birth date; the full-name holder is required at construction
 * and cannot be replaced afterwards.
 */
using System;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class ReceivedInnEntity : IReceivedInn
    {
        public ReceivedInnEntity(IBaseFioEntity fio)
        {
            FIO = fio ?? throw new ArgumentNullException("fio");
        }

        public IBaseFioEntity FIO { get; }

        public DateTime BirthDate { get; set; }

        public string Inn { get; set; }
    }
}
