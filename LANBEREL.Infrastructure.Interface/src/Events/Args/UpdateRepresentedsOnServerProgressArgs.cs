/*
 * Pairs a company with a progress message text for the progress event.
 */
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events.Args
{
    public class UpdateRepresentedsOnServerProgressArgs
    {
        public ICompany Company { get; set; }
        public string ProgressMessage { get; set; }
    }
}
